/*
 * Defines the main window's constants, fields and the constructor that starts the application up.
 * The constructor opens a local-only TCP remoting endpoint that publishes a singleton
 * communication object, then builds the controls and hands two of its grids to the shared task
 * list. It then opens the database, loads the configuration and applies the language, and upgrades
 * or rejects the database depending on its version. On a fresh install it picks the language, and
 * then it loads categories and history and starts the optional home page, web server and taskbar
 * progress bar. A fatal startup error does not throw; the constructor returns early with
 * _bCanLaunchAppli set to false.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;

using ClassLibraryEncryption;
using ClassLibraryFileSplitter;
using ClassLibraryNNTP;
using ClassLibraryNNTP.NzbSearch;
using HttpServer;
using Microsoft.Win32;
using NewsFire.Data;
using NewsFire.Http;
using NewsFire.Http.Component;
using NewsFire.Utils;
using ZedGraph;

namespace NewsFire
{
	public partial class FormCyveTia : Form
    {
		#region ****************************************************************** Variables
		///////////////////////////////////////////////////////////////////////////////////////
		// Constantes
        public const int C_iTcpRemotingPort = 20567;
        /// <summary>
        /// Timer periods are in milliseconds, so 1000 fires once a second. The pause, player and
        /// elapsed-time periods share that one-second tick.
        /// </summary>
        public const int C_TimerIntervalPauseDuration = 1000;
        public const int C_TimerIntervalPlayerDuration = 1000;
        public const int C_TimerIntervalElapsedTimeDuration = 1000;
        /// <summary>
        /// 6000 ms refreshes drive information every 6 seconds.
        /// </summary>
        public const int C_TimerIntervalInfosDrive = 6000;
        /// <summary>
        /// 3 * 1000 = 3000 ms, so the auto-import check runs every 3 seconds.
        /// </summary>
        public const int C_TimerIntervalAutoImport = 3 * 1000;
        /// <summary>
        /// 1500 ms gives a 1.5-second cycle for remote NZB handling.
        /// </summary>
        public const int C_TimerIntervalRemoteNzb = 1500;
        /// <summary>
        /// 15000 ms is 15 seconds, paired by name with the SetThreadExecutionState import declared
        /// further down.
        /// </summary>
        public const int C_TimerIntervalPreventComputerSuspend = 15000;
        /// <summary>
        /// 25000 ms saves the downloaded-byte counter every 25 seconds.
        /// </summary>
        public const int C_TimerIntervalSaveBytesDownloaded = 25000;
        public const int C_MaxDownloadDirLength = 65;
        /// <summary>
        /// 200 * 1024 * 1024 is evaluated as an int constant (209,715,200) and then widened to
        /// ulong. It fits under int.MaxValue, but a multiplier above about 10,240 MB would overflow
        /// the checked constant expression and fail to compile.
        /// </summary>
        public const ulong C_CacheMinSize = 200 * 1024 * 1024; //200M
        /// <summary>
        /// Same 209,715,200-byte threshold as the cache minimum, computed the same way in int
        /// before widening.
        /// </summary>
        public const ulong C_DownloadMinSize = 200 * 1024 * 1024; //200M
        /// <summary>
        /// The constructor publishes the remoting singleton under this object URI, so local clients
        /// must use the same string to reach it.
        /// </summary>
        public const string C_strObjectCommManager = "CObjectCommManager";
        private const string C_NiouzeCfg = "CyveTia.cfg";

		/// <summary>
		/// Fetched through GetInstance when the form is created, so this field refers to the poster
		/// manager's shared instance rather than a per-form object.
		/// </summary>
		private ClassLibraryNNTP.YEncEncoder.CPosterManager _oPosterManager = ClassLibraryNNTP.YEncEncoder.CPosterManager.GetInstance();

		private Thread _oThreadCheckVersionAuto = null;
		private Thread _oThreadCheckVersion = null;
		///////////////////////////////////////////////////////////////////////////////////////
		// Variables Static
		public static string _strVersion;
        /// <summary>
        /// Static, so every part of the program reads strings through the same manager. The
        /// constructor's database version-mismatch branch calls GetString on it without a null
        /// check, so it must be set before that point.
        /// </summary>
        public static ResourceManager _resourceManager;
        /// <summary>
        /// Static and reassigned in the constructor, so all code shares one task-list object. It
        /// only refers to the grids of the most recently constructed form.
        /// </summary>
        public static CSynchroTaskList _oSyncTaskList;
		///////////////////////////////////////////////////////////////////////////////////////
		// Variables
		private CManageDatabase _oManageDatabase = null;
		/// <summary>
		/// The ThreadManager property returns this field as it is; callers get null for as long as
		/// it remains unassigned.
		/// </summary>
		private CManageThreads _oManagerThreads = null;
		
		/// <summary>
		/// Holds the history/log DataSet; it starts as null.
		/// </summary>
		private DataSet _dsHistoLogs = null;

		/// <summary>
		/// System.Timers.Timer raises Elapsed on thread-pool threads unless a SynchronizingObject
		/// is set, so handlers on these timers must marshal back to the UI thread before touching
		/// controls.
		/// </summary>
		private System.Timers.Timer _timerPauseDuration = null;
		private System.Timers.Timer _timerElapsedTime = null;
		private System.Timers.Timer _timerInfoDrives = null;
		private System.Timers.Timer _timerAutoImport = null;
        private System.Timers.Timer _timerRemoteNzb = null;
        private System.Timers.Timer _timerPreventComputerSuspend = null;
        private System.Timers.Timer _timerSaveBytesDownloaded = null;

        /// <summary>
        /// Starts at TimeSpan.Zero; elapsed time accumulates from there.
        /// </summary>
        private TimeSpan _timeSpanTimeElapsed = new TimeSpan();

        /// <summary>
        /// Left at DateTime.MinValue until a value is assigned.
        /// </summary>
        private DateTime _dtResumeThreads;

        /// <summary>
        /// Starts true; the constructor sets it to false when database initialization throws or the
        /// database version is newer than the application. The constructor can't return a failure,
        /// so this flag is the only signal of a failed start.
        /// </summary>
        public bool _bCanLaunchAppli = true;

        private Thread _oThreadNzb = null;

		///////////////////////////////////////////////////////////////////////////////////////
		// NZB Search
		private int _iSearchPageNumber = 1;
		/// <summary>
		/// Null until a search object is created.
		/// </summary>
		private CBinSearch _oBinSearch = null;

		/// <summary>
		/// Every search column's sort direction starts ascending.
		/// </summary>
		private E_SortType E_ColSubjectSort = E_SortType.ASC;
		private E_SortType E_ColSizeSort = E_SortType.ASC;
		private E_SortType E_ColAvailPartsSort = E_SortType.ASC;
		private E_SortType E_ColPosterSort = E_SortType.ASC;
		private E_SortType E_ColGroupSort = E_SortType.ASC;
		private E_SortType E_ColAgeSort = E_SortType.ASC;
		///////////////////////////////////////////////////////////////////////////////////////
		// Post
		private Thread _oThreadPosterGetGroupsList = null;
		/// <summary>
		/// The group-list load starts in the Idle state with no list (_tabStringGroups is null).
		/// </summary>
		private E_LoadGroupsListState E_PosterGroupsListState = E_LoadGroupsListState.Idle;
        private string[] _tabStringGroups = null;
        
        /// <summary>
        /// Non-generic Hashtable, so keys and values come back as object and need casts.
        /// </summary>
        private Hashtable _oHashPostFile_GLItems = new Hashtable();
        ///////////////////////////////////////////////////////////////////////////////////////
        // Notification
        private string _strTooltipBalloonFolder = "";
        private Icon _NotifyIconOrigin = null;
        /// <summary>
        /// Stays null until the last part of the constructor creates it. Any path that returns
        /// early from the constructor leaves it null.
        /// </summary>
        private wyDay.Controls.Windows7ProgressBar oWindows7ProgressBar = null;
        private int _lastPercentShowed = -1;
        ///////////////////////////////////////////////////////////////////////////////////////
        // Web browser
        private object _oSyncWebXmlInfos = new object();
        private string footerScript = "-1";
        private System.Collections.ArrayList lstUrlBrowsed = new System.Collections.ArrayList();

        ///////////////////////////////////////////////////////////////////////////////////////
        // Controls
        private System.Windows.Forms.NotifyIcon NotifyIcon;
        private System.Windows.Forms.ToolStrip menuButton3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenNewsOnline;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.TabPage tabPageServerGroups;
        private System.Windows.Forms.ImageList imageListTabControl;
        private System.Windows.Forms.ToolStripButton toolStripButtonChangeLanguage;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Unlike the System.Timers fields above, a Windows Forms Timer ticks on the UI thread, so
        /// its handlers can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timerNntpNzb;
        private System.Windows.Forms.ImageList imageListDlList;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoadNzb;
        private System.Windows.Forms.ToolStripButton toolStripButtonPreferences;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTaskList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRedo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonShutdown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShutdownWhenFinished;
        private System.Windows.Forms.ImageList imageListPar2Unrar;
        /// <summary>
        /// Also a Windows Forms Timer, so it ticks on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timerGlacialTaskBtnReloadDel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label labelManageServers;
        private System.Windows.Forms.ListView listViewServers;
        private System.Windows.Forms.Button buttonModifyServer;
        private System.Windows.Forms.Button buttonDelServer;
        private System.Windows.Forms.Button buttonAddServer;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// The constructor assigns this grid to the shared task list as its main task list.
        /// </summary>
        private GlacialComponents.Controls.GlacialList glacialListNzbDL;
        private System.Windows.Forms.Button buttonNZBNntpPlay;
        private System.Windows.Forms.Button buttonNZBNntpPause;
        private System.Windows.Forms.Button buttonNZBNntpDel;
        private System.Windows.Forms.Button buttonNZBNntpRedoDl;
        private System.Windows.Forms.Button buttonNZBNntpClearDlOk;
        private System.Windows.Forms.Button buttonNZBNntpStopDownload;
        private GlacialComponents.Controls.GlacialList glacialListThreadStatus;
        private System.Windows.Forms.Button buttonNZBNntpGoTop;
        private System.Windows.Forms.Button buttonNZBNntpGoBottom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCancelAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMoveToTop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMoveToBottom;
        private System.Windows.Forms.ToolStripButton toolStripButtonRepairExtract;
        private System.Windows.Forms.ImageList imageListVarious;
        private GlacialComponents.Controls.GlacialList glacialListNntpInfos;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPause;
        private System.Windows.Forms.ToolStripMenuItem PauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe5MnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe15MnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe30MnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseD1HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe2HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe3HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe4HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe5HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseDe6HToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
        private System.Windows.Forms.TabPage tabPageHistoLogs;
        private System.Windows.Forms.DateTimePicker dateTimePickerToDate;
        private System.Windows.Forms.Label labelToDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerFromDate;
        private System.Windows.Forms.Label labelFromDate;
        private System.Windows.Forms.Label labelHistoNzb;
        private System.Windows.Forms.ListView listViewHistoNzb;
        private System.Windows.Forms.ColumnHeader columnHeaderAddDate;
        private System.Windows.Forms.ColumnHeader columnHeaderNzbName;
        private System.Windows.Forms.ColumnHeader columnHeaderEndDate;
        private System.Windows.Forms.Label labelHistoLogs;
        private GlacialComponents.Controls.GlacialList glacialListLogs;
        private System.Windows.Forms.ImageList imageListLogs;
        private System.Windows.Forms.Button buttonHistoPurge;
        private System.Windows.Forms.Button buttonHistoDelete;
        private System.Windows.Forms.Label labelLogFilter;
        private System.Windows.Forms.CheckBox checkBoxLogFilterWarning;
        private System.Windows.Forms.CheckBox checkBoxLogFilterInfo;
        private System.Windows.Forms.CheckBox checkBoxLogFilterException;
        private System.Windows.Forms.CheckBox checkBoxLogFilterError;
        private System.Windows.Forms.Button buttonLogsRefresh;
        private System.Windows.Forms.Button buttonLogsExportLogs;
        private System.Windows.Forms.Button buttonHistoNzbDetails;
        private System.Windows.Forms.TrackBar trackBarBandwidthLimit;
        private System.Windows.Forms.CheckBox checkBoxBtnPause;
        private System.Windows.Forms.TextBox textBoxHistoDlName;
        private System.Windows.Forms.Label labelHistoDlName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripHistoDownload;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDlDetails;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteSelectedDl;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPurge;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripThreadList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPauseOrResume;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStart;
        private System.Windows.Forms.Label labelInfoDrive1;
        private System.Windows.Forms.Label labelInfoDrive2;
        private System.Windows.Forms.Label labelInfoDrive3;
        private System.Windows.Forms.ImageList imageListHistoStatus;
        private System.Windows.Forms.Button buttonHistoRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrefs;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoadNzb2;
        private System.Windows.Forms.ToolStripButton toolStripButtonRepairExtract2;
        private System.Windows.Forms.ToolStripButton toolStripButtonShutdown2;
        private System.Windows.Forms.ListView listViewSearch;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.ComboBox comboBoxResultsPerPage;
        private System.Windows.Forms.Label labelResultsPerPage;
        private System.Windows.Forms.Label labelSearchMaxAge;
        private System.Windows.Forms.ComboBox comboBoxMaxAge;
        private System.Windows.Forms.RadioButton radioButtonSearchOtherGroups;
        private System.Windows.Forms.RadioButton radioButtonSearchPopGroups;
        /// <summary>
        /// Public, like several search and browser controls below, so code outside the form can
        /// read or drive it directly.
        /// </summary>
        public System.Windows.Forms.Button buttonSearchSearch;
        private System.Windows.Forms.Label labelSearchNbResults;
        private System.Windows.Forms.Label labelSearchPageNumber;
        private System.Windows.Forms.Button buttonSearchPageNext;
        private System.Windows.Forms.Button buttonSearchPagePrev;
        private System.Windows.Forms.CheckBox checkBoxSearchSelectAll;
        private System.Windows.Forms.CheckBox checkBoxSearchInverseSel;
        private GlacialComponents.Controls.GlacialList glacialListNntpServersSpeed;
        private System.Windows.Forms.GroupBox groupBoxSearchGroups;
        private System.Windows.Forms.GroupBox groupBoxAdvancedSearch;
        private System.Windows.Forms.RadioButton radioButtonSearchTypeBody;
        private System.Windows.Forms.RadioButton radioButtonSearchTypeSubjectFile;
        private System.Windows.Forms.Label labelSearchSearchType;
        private System.Windows.Forms.ComboBox comboBoxSearchSortBy;
        private System.Windows.Forms.Label labelSearchSortBy;
        private System.Windows.Forms.TextBox textBoxSearchNewsgroup;
        private System.Windows.Forms.Label labelSearchNewsgroup;
        private System.Windows.Forms.CheckBox checkBoxSearchEnableAdvancedSearch;
        private System.Windows.Forms.GroupBox groupBoxSearchExperimentalOptions;
        private System.Windows.Forms.CheckBox checkBoxSearchShowPostsNfo;
        private System.Windows.Forms.CheckBox checkBoxSearchShowCollections;
        private System.Windows.Forms.Label labelSearchMb2;
        private System.Windows.Forms.Label labelSearchMb;
        private System.Windows.Forms.TextBox textBoxSearchSize2;
        private System.Windows.Forms.TextBox textBoxSearchSize1;
        private System.Windows.Forms.Label labelSearchSizeBetween;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPauseStartThreads;
        private System.Windows.Forms.CheckBox checkBoxServerActivateInfos;
        private System.Windows.Forms.CheckBox checkBoxThreadsActivateInfos;
        private System.Windows.Forms.GroupBox groupBoxDecodingPrioruty;
        private System.Windows.Forms.RadioButton radioButtonDecodingPriorityHigh;
        private System.Windows.Forms.RadioButton radioButtonDecodingPriorityLow;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label labelHistoNbResults;
        private System.Windows.Forms.CheckBox checkBoxSearchSwitchToFirstTab;
        private System.Windows.Forms.Label labelServerBandwith;
        private System.Windows.Forms.ToolTip toolTipInfoSelectionDownload;
        private System.Windows.Forms.Button buttonSearchClearSearchWords;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPauseResume;
        private System.Windows.Forms.Button buttonNZBNntpPlayPauseFile;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonOpenFolder;
        private wyDay.Controls.SplitButton splitButtonDownloadNzb;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDownloadNzb;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderCounter;
        private System.Windows.Forms.CheckBox checkBoxViewDetails;
        /// <summary>
        /// Assigned to the shared task list as its resume list, next to the main download grid.
        /// </summary>
        private GlacialComponents.Controls.GlacialList glacialListNzbResume;
        private System.Windows.Forms.TabPage tabPagePoster;
        private System.Windows.Forms.Label labelPosterServer;
        private System.Windows.Forms.Label labelPoster;
        private System.Windows.Forms.ComboBox comboBoxPosterServer;
        private System.Windows.Forms.Label labelPosterNewsgroup;
        private System.Windows.Forms.Button buttonPosterRefreshGroupList;
        private System.Windows.Forms.GroupBox groupBoxPosterSubject;
        private System.Windows.Forms.Label labelPosterSubject;
        private System.Windows.Forms.TextBox textBoxPosterSubjectName;
        private System.Windows.Forms.TextBox textBoxPosterTemplate;
        private System.Windows.Forms.Label labelPosterTemplateGenerated;
        private System.Windows.Forms.Label labelPosterMaxLines;
        private System.Windows.Forms.Label labelPosterTemplateInfo;
        private System.Windows.Forms.TextBox textBoxMaxLines;
        private System.Windows.Forms.Label labelPosterLinesInfo;
        private System.Windows.Forms.ImageList imageListPoster;
        private System.Windows.Forms.TextBox textBoxPosterGroup;
        private System.Windows.Forms.Label labelPosterDlGroupsInfo;
        private System.Windows.Forms.GroupBox groupBoxPosterHeaders;
        private System.Windows.Forms.Label labelPosterFrom;
        private System.Windows.Forms.TextBox textBoxPosterNickname;
        private System.Windows.Forms.Label labelPosterNickname;
        private System.Windows.Forms.TextBox textBoxPosterFrom;
        private System.Windows.Forms.Label labelPosterReplyTo;
        private System.Windows.Forms.TextBox textBoxPosterReplyTo;
        private System.Windows.Forms.TextBox textBoxPosterOrganization;
        private System.Windows.Forms.Label labelPosterOrganization;
        private System.Windows.Forms.CheckBox checkBoxPosterXNoArchive;
        private System.Windows.Forms.Label labelPosterDomainId;
        private System.Windows.Forms.TextBox textBoxPosterDomainId;
        private GlacialComponents.Controls.GlacialList glacialListPoster;
        private System.Windows.Forms.Button buttonPosterRemoveFiles;
        private System.Windows.Forms.Button buttonPosterAddFiles;
        private System.Windows.Forms.Button buttonPosterStopUpload;
        private System.Windows.Forms.Button buttonPosterPlayUpload;
        private System.Windows.Forms.Button buttonPosterPauseUpload;
        private System.Windows.Forms.Button buttonPosterMoveDown;
        private System.Windows.Forms.Button buttonPosterMoveUp;
        private System.Windows.Forms.Button buttonPosterMoveBottom;
        private System.Windows.Forms.Button buttonPosterMoveTop;
        private System.Windows.Forms.Label labelPosterNbConnections;
        private System.Windows.Forms.ComboBox comboBoxPosterNbConnections;
        private System.Windows.Forms.Label labelPosterNzbPath;
        private System.Windows.Forms.TextBox textBoxPosterNzbName;
        private System.Windows.Forms.Label labelPosterNzbName;
        private System.Windows.Forms.TextBox textBoxPosterNzbPath;
        private System.Windows.Forms.Button buttonPosterNzbPath;
        private System.Windows.Forms.GroupBox groupBoxPosterServer;
        private System.Windows.Forms.Label labelSegmentSizeInfos;
        private System.Windows.Forms.Button buttonPostGeneratePar2;
        private System.Windows.Forms.Label labelServerInfoCheckServer;
        private System.Windows.Forms.ToolStrip menuButton1;
        private System.Windows.Forms.ToolStripButton checkBoxPunaise;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ouvrirUnNZBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem;
        private wyDay.Controls.VistaMenu vistaMenu;
        private System.Windows.Forms.ToolStripMenuItem outilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem préférencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aProposDeCyveTiaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vérifierLesMisesÀJourToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem faireUnDonToolStripMenuItem;
        private System.Windows.Forms.Button buttonDonate;
        private System.Windows.Forms.ToolStripMenuItem réparationExtractionUnsplitToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageWEB;
        private NewsFire.Http.Component.CZoomBrowser webBrowser;
        /// <summary>
        /// Public, so other classes can select or inspect this tab without going through the form.
        /// </summary>
        public System.Windows.Forms.TabPage tabPageNzbSearch;
        public System.Windows.Forms.TextBox textBoxSearch;
        public System.Windows.Forms.TabControl tabControls;
        private ZedGraph.ZedGraphControl zedGraphControl;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripManageServer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddServer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModifyServer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveServer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExportServers;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportServers;
        private System.Windows.Forms.ProgressBar wbProgress;
        private System.Windows.Forms.Label wbStatut;
        /// <summary>
        /// Public, so the URL can be set from outside the form.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxBrowserUrl;
        private wyDay.Controls.SplitButton splitButtonFavoris;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripBrowserFavoris;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddFav;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.Button wbLastBt;
        private System.Windows.Forms.Button wbNextBt;
        private System.Windows.Forms.Button toolStripButtonBrowserGo;
        private System.Windows.Forms.Button wbHomePage;
        private System.Windows.Forms.ToolStripButton toolStripButtonWebAccess;
        private System.Windows.Forms.ToolStripMenuItem démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabelNewzFinders;
        private System.Windows.Forms.ComboBox comboBoxWebBrowserZoom;
        private System.Windows.Forms.Label labelWebBrowserZoom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetCounter;

		#endregion
        ///////////////////////////////////////////////////////////////////////////////////////
        // Win32
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);

        /// <summary>
        /// Imports the Windows API that tells the system the thread is in use, so it does not sleep
        /// while flags are set. SetLastError = true lets Marshal.GetLastWin32Error report a
        /// failure.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

		/// <summary>
		/// Exposes the thread-manager field without copying it; it returns whatever the field
		/// holds, including null.
		/// </summary>
		public CManageThreads ThreadManager
		{
			get { return _oManagerThreads; }
		}
        /// <summary>
        /// Returns the web server field as stored, so it can be null when no server object exists.
        /// </summary>
        public CCyveTiaServer WebServer
        {
            get { return _oCyveTiaWebServer; }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
 		// Constructeur
        public FormCyveTia()
        {
            // Stored before anything else, so the reference is already set when the constructor
            // returns early after a database failure.
            _oRefForm = this;

            ////////////////////////////////////////////////////////////////
            // Register remoting channel listening port
            try
            {
                //Create a TCP channel on the remoting port, answering local requests only. 
                Hashtable oChannelProperties = new Hashtable();
                // Listens on port 20567. The rejectRemoteRequests property makes the channel
                // answer only connections from the local machine.
                oChannelProperties["port"] = C_iTcpRemotingPort;
                // Without this property the remoting endpoint would accept connections from other
                // machines as well.
                oChannelProperties["rejectRemoteRequests"] = true;
                // The binary server formatter decodes incoming remoting calls. TypeFilterLevel.Low
                // limits deserialization to the basic set of types allowed at that level.
                BinaryServerFormatterSinkProvider oServerProvider = new BinaryServerFormatterSinkProvider();
                oServerProvider.TypeFilterLevel = TypeFilterLevel.Low;
                // Null is passed as the client sink provider, so the channel uses its default
                // client formatter.
                TcpChannel oChannel = new TcpChannel(oChannelProperties, null, oServerProvider);
                // The second argument, false, registers the channel without requiring channel
                // security.
                ChannelServices.RegisterChannel(oChannel, false);
                //Register the CObjectCommManager class with the .NET Runtime.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(NewsFire.Utils.CObjectCommManager), C_strObjectCommManager, WellKnownObjectMode.Singleton);
            }
            catch (Exception e)
            {
                // Any failure here, such as the port already being bound, is only shown as a
                // message box. Startup then continues without the remoting endpoint, and
                // _bCanLaunchAppli is left unchanged.
                MessageBox.Show(e.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Creates every designer control; the lines after this touch NotifyIcon, the grids and
            // the date pickers, which are null before this call.
            InitializeComponent();
            ////////////////////////////////////////////////////////////////
            // Create Synchronized TaskLis
            _oSyncTaskList = CSynchroTaskList.GetSynchroTaskListObject();
            // Hands the two grids to the shared task-list object, so code using _oSyncTaskList can
            // update them.
            _oSyncTaskList.GlacialTaskList = glacialListNzbDL;
            _oSyncTaskList.GlacialTaskListResume = glacialListNzbResume;

            ////////////////////////////////////////////////////////////////
            // Set Version
            _strVersion = CAssemblyInfos.GetAssemblyInfos().AssemblyVersion;
            if(_bIsBeta)		
                _strVersion += " Beta";

			NotifyIcon.Visible = true;
			
			// The title is the application title, a space-dash-space separator, and the version
			// string. The same text is reused as the tray icon tooltip.
			Text = _strAppTitle +" - "+ _strVersion;
			NotifyIcon.Text = Text;

			///////////////////////////////////////////////////////////
			// Initialize Database Connection
			_oManageDatabase = CManageDatabase.GetCyveTiaManageDb();
			// Defaults to true so that, if initialization threw, the value is never used, because
			// that path returns early.
			bool bGoInstall = true;
			try
			{
				// The returned flag decides the language step further down: when it is false, the
				// language is chosen from the registry or a dialog.
				bGoInstall = _oManageDatabase.InitializeDatabase();
			}
			catch(Exception theException)
			{
				// On failure, the message is shown, the form is marked as unable to launch, and
				// the constructor returns. Every later setup step is skipped, including the
				// language, history and web server.
				MessageBox.Show(theException.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_bCanLaunchAppli = false;
				return;
			}

            // Get application configuration
			_oManageDatabase.GetAppConfiguration();

            // Always resets the bandwidth slider to 10 at startup, whatever was configured.
            trackBarBandwidthLimit.Value = 10;

			// Launch Application in the right language
			ApplyLanguage();
			
            int iDBverRes;
            int iDBver;
            int iAppliVer;
            // A zero result means the versions match and nothing happens. A negative result
            // upgrades the database, and a positive result aborts startup. Both versions are
            // returned through the out parameters for either case.
            if((iDBverRes = _oManageDatabase.CheckUpgradeDatabaseIsNeeded(out iDBver, out iAppliVer)) != 0)
            {
                if(iDBverRes < 0)        
                {
                    // Upgrades starting from the current database version, for example from
                    // version 3 when iDBver is 3. The configuration is then reloaded, because the
                    // upgrade can change the stored values read before it.
                    _oManageDatabase.UpgradeDatabase(iDBver);
                    _oManageDatabase.GetAppConfiguration();
                }
				else
				{
					// A positive result means the database is newer than the application can use.
					// The message shows both versions, startup stops, and _bCanLaunchAppli becomes
					// false.
					MessageBox.Show(_resourceManager.GetString("ErrorDbVersionVsAppli")+"\r\nDB_VERSION="+iDBver+"\r\nAPPLI_VERSION="+iAppliVer, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					_bCanLaunchAppli = false;
					return;
				}
            }

			// Runs only when InitializeDatabase returned false; otherwise the stored language from
			// the configuration stays in effect.
			if(!bGoInstall)
			{
				// if it's not an update
				string strLang = null;
				// The portable build never reads the registry, so strLang stays null and the
				// dialog branch is taken.
				if(!_bIsAppliPortable)
					strLang = CRegistry.GetInstallLanguage();
				if(null != strLang)
				{
					// Sets the language from the registry, re-applies it, and writes it to the
					// "language" configuration parameter so later starts read it from the
					// database.
					CCyveTiaConfigurationDB.getInstance().Language = strLang;
					ApplyLanguage();
					CManageDatabase.GetCyveTiaManageDb().UpdateConfigurationParam("language", CCyveTiaConfigurationDB.getInstance().Language);
				}
				else
				{
					// Asks the user for a language. Only an OK result re-applies and saves it; if
					// the dialog is cancelled, the language already in effect is kept and nothing
					// is written.
					FormChangeLanguage oFormChangeLanguage = new FormChangeLanguage();
					DialogResult oDr = oFormChangeLanguage.ShowDialog();
					if(oDr == DialogResult.OK)
					{
						ApplyLanguage();
						CManageDatabase.GetCyveTiaManageDb().UpdateConfigurationParam("language", CCyveTiaConfigurationDB.getInstance().Language);
					}
				}
			}
			// Registry maintenance and install-path updates are skipped entirely in the portable
			// build.
			if(!_bIsAppliPortable)
			{
                // Manage registry path
                CRegistry.ManageRegistry();

                // Update the install path from config file
                CRegistry.UpdateInstallPath();
			}

            // Load Catégories from Database in memory
            CManageDownloadCategory.getInstance().LoadCategories();

			// Init history dates picker
			dateTimePickerFromDate.Value = DateTime.Now.AddDays(-30);
			
			// The end date is the current moment, so the default range ends now.
			dateTimePickerToDate.Value = DateTime.Now;

			// Disable histo btns
			buttonHistoNzbDetails.Enabled = false;
			// Both history actions start disabled together with the details button.
			buttonHistoDelete.Enabled = false;

            // Loads the history table only after the date range and button states are set.
            LoadNzbHistoTable();

			// Disable Default Renderer and Use Custom
            menuButton1.Renderer = new CMySystemRenderer();
            menuButton3.Renderer = new CMySystemRenderer();

			///////////////////////////////////////////////////////////
			// Initialize NZB Search form
			initializeComboResultsPerPage();
            
            ///////////////////////////////////////////////////////////
            // Launch help page

            if (CCyveTiaConfigurationDB.getInstance().LaunchBrowserHomePage)
            {
                // Reuses the home-page button handler with null sender and arguments, so that
                // handler must not depend on either parameter.
                this.wbHomePage_Click(null, null);
            }
            if (CCyveTiaConfigurationDB.getInstance().WebServerToStart)
            {
                // Starts the web server at launch only when the configuration flag is set; passing
                // true requests the start.
                this.StartStopWebServer(true);
            }
            // The taskbar progress bar is tied to this form and is created last, so the
            // early-return paths above never create it.
            oWindows7ProgressBar = new wyDay.Controls.Windows7ProgressBar(this);
            oWindows7ProgressBar.Name = "CyveTia ProgressBar";
            // Sets the marquee animation speed to 50, which matters only when the bar is switched
            // to marquee style.
            oWindows7ProgressBar.MarqueeAnimationSpeed = 50;

            // Manage state setting
            oWindows7ProgressBar.State = wyDay.Controls.ProgressBarState.Normal;

            // Manage value
            oWindows7ProgressBar.Value = 0;
            
            // Shows the bar's progress in the taskbar, starting in the Normal state at 0.
            oWindows7ProgressBar.ShowInTaskbar = true;
        }
		//----------------------------------------------------------------------------------------
	}
}
