using System;
using ClassLibraryNNTP;

namespace NewsFire
{
    /// <summary>
    /// Base des commandes exécutées par un thread NNTP sur sa connexion.
    /// </summary>
    public abstract class CAbstractCommand
    {
        protected CTask _oTask;
        protected CServer _oServer;
        protected CNntpFacade _oNntp;
        protected CThreadNntp _oThreadNntp;

        public CAbstractCommand(CTask oTask, CServer oServer, CNntpFacade oNntp, CThreadNntp oThreadNntp)
        {
            _oTask = oTask;
            _oServer = oServer;
            _oNntp = oNntp;
            _oThreadNntp = oThreadNntp;
        }

        public abstract void Execute();

        /// <summary>
        /// Connecte la facade si elle ne l'est pas ; vrai si la connexion est ouverte.
        /// </summary>
        protected bool UpConnection()
        {
            if (_oNntp.IsConnected)
                return true;

            if (_oNntp.Connect(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().ConnectionTimeout) != CNntpFacade.ConnectStatus.ConnectOk)
                return false;

            // La facade oublie la limite de bande passante à chaque connexion : on la réapplique.
            _oNntp.LimitBandwidth = _oThreadNntp.LimitBandwidth;
            return true;
        }
    }
}
