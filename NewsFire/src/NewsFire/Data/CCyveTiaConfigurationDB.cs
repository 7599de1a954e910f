using System;

namespace NewsFire.Data
{
    /// <summary>
    /// Process-wide copy of the Configuration table. CManageDatabase.GetAppConfiguration fills it;
    /// a label the table does not hold (CreateDatabase seeds most) keeps the default given here.
    /// </summary>
    public class CCyveTiaConfigurationDB
    {
        private static CCyveTiaConfigurationDB _oConfiguration = null;

        private CCyveTiaConfigurationDB()
        {
        }

        /// <summary>
        /// Creates the single instance on first call; every later call returns that same object.
        /// </summary>
        public static CCyveTiaConfigurationDB getInstance()
        {
            if (null == _oConfiguration)
            {
                _oConfiguration = new CCyveTiaConfigurationDB();
            }
            return _oConfiguration;
        }

        // Folders
        public string Language { get; set; } = "fr-FR";
        public string CacheDir { get; set; }
        public string DownloadDir { get; set; }
        public string ExtractedDir { get; set; }
        public string AutoImportDir { get; set; }
        public bool AutoImportEnabled { get; set; } = false;
        // Downloads
        public bool SeparateFolders { get; set; } = true;
        public int BandwidthLimit { get; set; } = 0;
        public int ConnectionTimeout { get; set; } = 5000;
        public bool SmartDownload { get; set; } = true;
        public bool CheckOpenExtractInFolder { get; set; } = true;
        // Post-processing
        public bool AutoDelDlFolder { get; set; } = true;
        public bool AutoPar2Unrar { get; set; } = true;
        public bool AutoDelCompleteDlFromBatchList { get; set; } = true;
        public string ExtensionsToDeleteAfterDl { get; set; } = "";
        // Behaviour
        public bool AskForConfirmationBeforeLeaving { get; set; } = true;
        public bool CyveTiaRemainsIcon { get; set; } = false;
        public bool CyveTiaIconized { get; set; } = true;
        public bool CyveTiaIconizedAtStartup { get; set; } = false;
        public bool PopupBeforeShutdown { get; set; } = true;
        public bool CheckCyvetiaUpdate { get; set; } = true;
        public bool DisplayTooltip { get; set; } = true;
        public bool StoreLogs { get; set; } = true;
        public bool StoreNzb { get; set; } = true;
        // Web browser tab
        public bool LaunchBrowserHomePage { get; set; } = false;
        public string BrowserHomePage { get; set; } = "about:blank";
        // Remote control web server
        public int RemoteServerPort { get; set; } = 8080;
        public int RemoteServerTimeout { get; set; } = 10;
        public bool RemoteServerIsSecured { get; set; } = false;
        public string RemoteServerP12Path { get; set; } = "";
        public string RemoteServerP12Password { get; set; } = "";
        public string RemoteServerLogin { get; set; } = "admin";
        public string RemoteServerPwd { get; set; } = "admin";
        public bool WebServerToStart { get; set; } = false;
    }
}
