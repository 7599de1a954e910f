using System;
using System.Collections;

namespace NewsFire
{
	/// <summary>
	/// Represents a list groups command.
	/// Get the list of groups on the server.
	/// </summary>
	public class CCommandList : CAbstractCommand
	{
		// Constructor =========================================================
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oTask">Task to exec.</param>
		/// <param name="oServer">Server used to exec the task.</param>
		/// <param name="oNntp">NNTP object used to exec the task.</param>
		public CCommandList(CTask oTask, CServer oServer, ClassLibraryNNTP.CNntpFacade oNntp, CThreadNntp oThreadNntp)
			: base(oTask, oServer, oNntp, oThreadNntp)
		{
		}

		//**********************************************************************
		/// <summary>
		/// Exec the task.
		/// </summary>
		public override void Execute()
		{
			System.Collections.ArrayList oList;
			bool bIsFini = false;

			// Try to connect to the server ----------------------------------
			int iWaitCount = 1;
			while (bIsFini == false)
			{
				if (UpConnection() == false)
				{
					_oThreadNntp.MessageHandler(ClassLibraryNNTP.EnumMessageType.CannotConnect, _oNntp.LastErrorMessage, 0, _oNntp.SslConnect);
					// Pauses before the next attempt so retries are not immediate.
					System.Threading.Thread.Sleep(1000);

					if (iWaitCount++ > 3) // We leave the command...
					{
						_oTask.Result = CTask.TaskResult.ErrorConnect;
						_oTask.ErrorMessage = _oNntp.LastErrorMessage;
						return;
					}
				}
				else if (_oNntp.IsConnected == true)
				{
					bIsFini = true;
					iWaitCount = 1;
				}
			}
			// ---------------------------------------------------------------

			switch (_oNntp.CmdGroupList(out oList))
			{
			case ClassLibraryNNTP.CNntpFacade.CmdStatus.Ok:
				_oTask.Result = CTask.TaskResult.Ok;
				// The connection stays open on success and is closed only on failure.
				_oTask.SetGroupList(oList);
				break;

			default:
				_oTask.Result = CTask.TaskResult.ErrorCmd;
				_oTask.ErrorMessage = _oNntp.LastErrorMessage;
				_oNntp.Disconnect();
				break;

			case ClassLibraryNNTP.CNntpFacade.CmdStatus.Exception:
				_oTask.Result = CTask.TaskResult.ErrorException;
				_oTask.ErrorMessage = _oNntp.LastErrorMessage;
				_oNntp.Disconnect();
				break;
			}
		}
	}
}
