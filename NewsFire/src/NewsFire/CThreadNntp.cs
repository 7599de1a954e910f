using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using GlacialComponents.Controls;
using ClassLibraryNNTP.NZBParser;

using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
	/// <summary>
	/// Thread d'une connexion NNTP : prend les segments à télécharger dans la CTaskQueue, les
	/// télécharge sur son serveur et les passe à la queue de décodage.
	/// </summary>
	public class CThreadNntp
	{
		/// <summary> Etat de la connexion, rangé dans le Tag de sa ligne </summary>
		public enum Status { Working, Paused }

		#region attributes

		/// <summary> Attente quand il n'y a rien à faire (ms) </summary>
		public const int C_iIdleSleep = 500;
		/// <summary> Attente après une erreur de connexion (ms) </summary>
		public const int C_iErrorSleep = 5000;

		// images de imageListPar2Unrar
		private const int C_iImgStop = 3;
		private const int C_iImgLock = 4;
		private const int C_iImgWorking = 5;

		private CServer				_oServer			;
		private ArrayQueue			_queueDecode		;
		private GLItem				_oGLItem			;
		private CManageCommandType	_oManageCommandType	;

		private volatile bool _bStop = false;
		private volatile bool _bPause = false;
		private long _lLimitBandwidth = 0;
		private int _iNumber = 0;

		private volatile CTask _oCurrentTask = null;
		private volatile CNntpSegment _oCurrentSegment = null;

		public long AverageDownloadSpeed{
			get {return _oManageCommandType.GetAverageSpeed();}
		}

		public CServer Server{
			get {return _oServer;}
		}

		public long LimitBandwidth{
			get {return Interlocked.Read(ref _lLimitBandwidth);}
			set {
				Interlocked.Exchange(ref _lLimitBandwidth, value);
				_oManageCommandType.LimitBandwidth(value);
			}
		}

		public bool PauseThread{
			get {return _bPause;}
			set {
				_bPause = value;
				ShowStatus();
			}
		}

		public bool StopThread{
			get {return _bStop;}
			set {_bStop = value;}
		}

		public GLItem GLItem{
			get {return _oGLItem;}
		}

		public CNntpSegment CurrentSegment{
			get {return _oCurrentSegment;}
			set {_oCurrentSegment = value;}
		}

		/// <summary> Index du slot ; la ligne affiche le numéro à partir de 1 </summary>
		public int Number{
			get {return _iNumber;}
			set {
				_iNumber = value;
				_oGLItem.Text = (_iNumber + 1).ToString();
			}
		}

		#endregion

		public CThreadNntp(CServer oServer, ArrayQueue queueDecode, int iNumber, GLItem oGLItem, bool bIsPaused){
			_oServer = oServer;
			_queueDecode = queueDecode;
			_oGLItem = oGLItem;
			_bPause = bIsPaused;
			_oManageCommandType = new CManageCommandType(_oServer, this);

			Number = iNumber;
			_oGLItem.SubItems[1].Text = _oServer.Nickname;
			_oGLItem.SubItems[1].ImageIndex = _oServer.IsSsl ? C_iImgLock : -1;
			ShowStatus();
		}

		public void ThreadRun(){
			CTaskQueue oTaskQueue = CTaskQueue.getInstance();
			try{
				while (!_bStop){
					if (_bPause){
						// une connexion en pause libère sa place sur le serveur
						if (_oManageCommandType.IsConnected()){
							_oManageCommandType.DisconnectFromServer();
						}
						Thread.Sleep(C_iIdleSleep);
						continue;
					}

					CTask oTask = oTaskQueue.GetNextTask(_oServer.Id);
					if (null == oTask){
						Thread.Sleep(C_iIdleSleep);
						continue;
					}

					_oCurrentTask = oTask;
					_oCurrentSegment = oTask.NntpSegment;
					CSynchroTaskList.GetSynchroTaskListObject().UpdateItemImage(oTask.NntpSegment, 2);

					try{
						_oManageCommandType.GetCommand(oTask).Execute();

						HandleResult(oTask);
					}
					catch (Exception oEx) when (!(oEx is ThreadAbortException)){
						if (null != _oCurrentTask){
							CTaskQueue.getInstance().PutBackTask(_oCurrentTask);
						}
						_oCurrentTask = null;
						_oCurrentSegment = null;
						CManageDatabase.GetCyveTiaManageDb().InsertLog(oTask.NntpSegment.File.NzbFiles.NzbId, EnumTypeLog.TYPE_LOG_EXCEPTION,
							oTask.NntpSegment.File.Subject, EnumLogger.LOGGER_THREAD_NNTP, _oServer.Nickname + ": " + oEx.Message);
						Thread.Sleep(C_iErrorSleep);
					}
				}
			}
			catch (ThreadAbortException){
				// AbortNntpThread(s) : le segment en cours est remis en file (ses indicateurs sont
				// remis à zéro par l'appelant). Ne pas prendre oSyncNntpThreadAccess ici.
				CTask oTask = _oCurrentTask;
				if (null != oTask){
					CTaskQueue.getInstance().PutBackTask(oTask);
				}
			}
			finally{
				_oCurrentTask = null;
				_oCurrentSegment = null;
				try{
					_oManageCommandType.DisconnectFromServer();
				}
				catch (Exception){
				}
			}
		}

		/// <summary>
		/// Suite à donner au segment téléchargé (ou non) selon le résultat de la commande
		/// </summary>
		private void HandleResult(CTask oTask){
			CNntpSegment oSegment = oTask.NntpSegment;
			int iNzbId = oSegment.File.NzbFiles.NzbId;
			string strError = (null == oTask.ErrorMessage ? "" : oTask.ErrorMessage.Trim());

			switch (oTask.Result){
				case CTask.TaskResult.Ok:
					CManageServers.getInstance().UpdateServerAddBytesDownloaded(_oServer, ulong.Parse(oSegment.NbBytes));
					ToDecoder(oTask);
					break;

				case CTask.TaskResult.ErrorFileNotFoundOnServer:
					oTask.AddServerIdUsed(_oServer.Id);
					if (oTask.ServerIdUsedCount >= CManageServers.getInstance().ActiveServersCount){
						// aucun serveur actif n'a l'article
						oSegment.SetFileIsMissing();
						CSynchroTaskList.GetSynchroTaskListObject().UpdateItemAlert(oSegment, strError, Color.Red);
						CManageDatabase.GetCyveTiaManageDb().InsertLog(iNzbId, EnumTypeLog.TYPE_LOG_WARNING, oSegment.File.Subject,
							EnumLogger.LOGGER_THREAD_NNTP, "Segment " + oSegment.Number + " <" + oSegment.SegmentId + "> missing: " + strError);
						// le décodeur poursuit l'assemblage au-delà du segment manquant
						ToDecoder(oTask);
					}
					else{
						// un autre serveur actif essaiera
						_oCurrentTask = null;
						_oCurrentSegment = null;
						CTaskQueue.getInstance().PutBackTask(oTask);
					}
					break;

				default:
					// connexion ou commande en échec : le segment est remis en file
					_oCurrentTask = null;
					_oCurrentSegment = null;
					CTaskQueue.getInstance().PutBackTask(oTask);
					MessageHandler(ClassLibraryNNTP.EnumMessageType.CannotConnect, _oManageCommandType.GetLastCmdError().Trim(), 0, _oServer.IsSsl);
					CManageDatabase.GetCyveTiaManageDb().InsertLog(iNzbId, EnumTypeLog.TYPE_LOG_ERROR, oSegment.File.Subject,
						EnumLogger.LOGGER_THREAD_NNTP, _oServer.Nickname + ": " + strError);
					Thread.Sleep(C_iErrorSleep);
					break;
			}
			_oCurrentTask = null;
			_oCurrentSegment = null;
		}

		private void ToDecoder(CTask oTask){
			// la tâche n'est plus à remettre en file en cas d'abort
			_oCurrentTask = null;
			_oCurrentSegment = null;
			lock (((ICollection)_queueDecode).SyncRoot){
				_queueDecode.Enqueue(oTask);
			}
		}

		private void ShowStatus(){
			_oGLItem.Tag = _bPause ? Status.Paused : Status.Working;
			_oGLItem.SubItems[0].ImageIndex = _bPause ? C_iImgStop : C_iImgWorking;
			if (_bPause){
				_oGLItem.SubItems[2].Text = "";
				_oGLItem.SubItems[3].Text = "";
			}
		}

		/// <summary>
		/// Messages de la facade NNTP (commande en cours, vitesse, SSL) affichés sur la ligne
		/// </summary>
		public void MessageHandler(ClassLibraryNNTP.EnumMessageType eMsgType, string strParam, long lAvgDlSpeed, bool bIsSsl){
			if (!FormCyveTia._bIsInfosThreadsActivated){
				return;
			}
			string strMsg = eMsgType.ToString().Replace("MESSAGE_", "");
			if (eMsgType == ClassLibraryNNTP.EnumMessageType.CannotConnect){
				strMsg = strParam;
			}
			else if (null != strParam){
				strMsg += " " + strParam;
			}
			_oGLItem.SubItems[1].ImageIndex = bIsSsl ? C_iImgLock : -1;
			_oGLItem.SubItems[2].Text = strMsg;
			_oGLItem.SubItems[3].Text = FormCyveTia.ConvertKBytesPerSecToPreferedUnit(lAvgDlSpeed / 1024);
		}
	}
}
