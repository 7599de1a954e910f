using System;
using System.Net.Sockets;

namespace ClassLibraryNNTP
{
    /// <summary>
    /// Plain TCP NNTP connection.
    /// </summary>
    public class CNntpConnection : ANntpConnection
    {
        public CNntpConnection(ref CNntpFacade.MessageHandler eMessageHandler, AddressFamily oAddressFamily, int iTimeout)
            : base(ref eMessageHandler, oAddressFamily, iTimeout)
        {
        }

        public override void NNTPConnect(string strServer, int iPort)
        {
            OpenSocket(strServer, iPort);
            _stream = GetStream();
            ReadGreeting();
        }

        public override string GetSslInfo(bool bVerbose)
        {
            return "";
        }

        /// <summary>
        /// TCP connect within the timeout; reads then time out after the same delay (Response and
        /// ResponseBinary have no timeout of their own). Writes have none: a 1 MiB post chunk may
        /// take longer on a slow line.
        /// </summary>
        protected void OpenSocket(string strServer, int iPort)
        {
            OnMsgHandler(EnumMessageType.MESSAGE_CONNECT, strServer + ":" + iPort);
            _strServer = strServer;
            _iPort = iPort;

            IAsyncResult oResult = BeginConnect(strServer, iPort, null, null);
            if (!oResult.AsyncWaitHandle.WaitOne(_iTimeout))
            {
                Close();
                throw new TimeoutException("Timeout connecting to " + strServer + ":" + iPort);
            }
            EndConnect(oResult);
            ReceiveTimeout = _iTimeout;
        }

        /// <summary>
        /// Server greeting: 200 (posting allowed) or 201 (no posting), else the reply line is raised.
        /// </summary>
        protected void ReadGreeting()
        {
            _strMsg = Response();
            if (_strMsg.Length < 3 || (_strMsg.Substring(0, 3) != "200" && _strMsg.Substring(0, 3) != "201"))
            {
                _stream.Dispose();
                _stream = null;
                Close();
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
        }
    }
}
