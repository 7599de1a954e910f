using System;
using System.Collections;
using System.Windows.Forms;

using NewsFire.Data;
using NewsFire.Http;

namespace NewsFire
{
	/// <summary>
	/// Sort direction of a list column.
	/// </summary>
	public enum E_SortType { ASC, DESC }

	/// <summary>
	/// State of the poster's newsgroups list download.
	/// </summary>
	public enum E_LoadGroupsListState { Idle, Downloading }

	/// <summary>
	/// Flags of kernel32 SetThreadExecutionState.
	/// </summary>
	[Flags]
	public enum EXECUTION_STATE : uint
	{
		ES_SYSTEM_REQUIRED = 0x00000001,
		ES_DISPLAY_REQUIRED = 0x00000002,
		ES_CONTINUOUS = 0x80000000
	}

	/// <summary>
	/// Fields of the main window that its partial files share.
	/// </summary>
	public partial class FormCyveTia
	{
		///////////////////////////////////////////////////////////////////////////////////////
		// Variables Static
		public static FormCyveTia _oRefForm = null;
		public static readonly string _strAppTitle = "CyveTia";
		public static bool _bIsAppliPortable = false;
		public static bool _bIsAppliPaused = false;
		public static bool _bIsInfosActivated = true;
		public static bool _bIsInfosThreadsActivated = true;
		public static int _iDecodingPriority = 0;
		public static long _lCurrentDownloadSpeed = 0;
		public static long _lAvgDownloadSpeed = 0;
		public static ArrayList _arrServersAvgSpeed = new ArrayList();
		public static volatile string _strRemoteNzbToLoad = null;
		public static bool _bIsDownloadInSameFolderQuestion = false;
		public static bool _bIsDownloadInSameFolderYes = false;
		///////////////////////////////////////////////////////////////////////////////////////
		// Variables
		private const bool _bIsBeta = false;
		private CCyveTiaServer _oCyveTiaWebServer = new CCyveTiaServer();
		private CCyveTiaSettings _oCyveTiaSettings = null;
		private bool _bGlacialListNzbViewDetails = true;
		private bool _bIsTaskInfosToDisplay = true;
		private bool _bIsUpdatingServersParams = false;
		private bool _bIsSearchKo = false;
		private bool _bIsAutoImportRunning = false;
		private bool _bIsFormLoaded = false;
		private bool _bPreventSuspend = false;
		private bool _bIsInfosToClear = false;
		private bool _bIsAppliMaximizedBeforeMinimize = false;
		private bool _bSavePreviousSearchBtn = false;
		private bool _bSaveNextSearchBtn = false;
		private bool _bClosingAlreadyDone = false;
		private bool _bAppliShutdown = false;
		private int _iPercentNzbCompleted = 0;
		private int _iBandwidthMaxValue = 0;
		private long _lNbBytesTotal = 0;
		private long _lNbBytesNeeded = 0;
		private long _lNbHistoryResults = 0;
		private string _strUserDefinedFolder = null;
		private string _strWebXmlInfos = "";
		private string _strLastSearchWord = "";

		private TabControl tabControlMain { get { return tabControls; } }
	}
}
