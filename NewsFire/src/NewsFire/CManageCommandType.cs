/*
 * Builds the command object that runs one download task against one news server, with every
 * command sharing a single NNTP connection. The constructor copies the server's address, port,
 * login, password and SSL flag into a private CNntpFacade. It also subscribes the facade's
 * messages to the given CThreadNntp's handler. The speed, bandwidth, error and connection members
 * pass straight through to that facade. GetCommand then hands the same facade, server and thread
 * to each command it creates, so all commands from one instance use one connection.
 */
using System;
using NewsFire.Data;
using ClassLibraryFileSplitter;
using NewsFire.Utils;

using ClassLibraryNNTP;

namespace NewsFire
{
    public class CManageCommandType
    {
        #region "private memebers"
        private CServer _oServer;
        private CNntpFacade _oNntp = new CNntpFacade();
        private CThreadNntp _oThreadNntp;
        #endregion

        #region "accesseurs publics"
        public bool QuickStop
        {
            get
            {
                return _oNntp.QuickStop;
            }
            set
            {
                _oNntp.QuickStop = value;
            }
        }
        #endregion

        #region "fonctions publiques"

        public CManageCommandType(CServer oServer, CThreadNntp oThreadNntp)
        {
            _oServer = oServer;
            _oNntp.ServerName = oServer.ServerAddress;
            _oNntp.ServerPort = oServer.ServerPort;
            _oNntp.UserName = oServer.Login;
            _oNntp.UserPassword = oServer.Password;
            _oNntp.SslConnect = oServer.IsSsl;
            _oThreadNntp = oThreadNntp;
            // The facade only knows about this handler once the instance is built, so messages
            // raised before construction ends are not forwarded.
            _oNntp.eMessageHandler += new CNntpFacade.MessageHandler(_oThreadNntp.MessageHandler);
        }

        public long GetAverageSpeed()
        {
            return _oNntp.AverageDownloadSpeed;
        }
        public void LimitBandwidth(long lValue)
        {
            _oNntp.LimitBandwidth = lValue;
        }

        public string GetLastCmdError()
        {
            return _oNntp.LastErrorMessage;
        }

        public void DisconnectFromServer()
        {
            _oNntp.Disconnect();
        }

        public bool IsConnected()
        {
            return _oNntp.IsConnected;
        }

        /// <summary>
        /// Picks the command class from the task type. The task, server, shared facade and thread
        /// are passed to it unchanged.
        /// </summary>
        public CAbstractCommand GetCommand(CTask oTask)
        {
            switch (oTask.Type)
            {
                case CTask.TaskType.ListGroups:
                    return new CCommandList(oTask, _oServer, _oNntp, _oThreadNntp);
                case CTask.TaskType.DownloadNzbSegment:
                    return new CCommandDownloadNzbSegment(oTask, _oServer, _oNntp, _oThreadNntp);
            }
            // Any task type other than ListGroups or DownloadNzbSegment gives null, so callers
            // must check the result before running it.
            return null;
        }
        #endregion
    }
}
