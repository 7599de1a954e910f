namespace NewsFire
{
    public partial class FormCyveTia : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCyveTia));
            GlacialComponents.Controls.GLColumn glacialColumnServerDesc = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glacialColumnServerSpeed = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glacialColumnServerDesc2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glacialColumnServerInfo = new GlacialComponents.Controls.GLColumn();
            this.NotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpenNewsOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPauseStartThreads = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShutdownWhenFinished = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuButton3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPrefs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoadNzb2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRepairExtract2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonOpenFolder = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonShutdown2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWebAccess = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonChangeLanguage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPreferences = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoadNzb = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRepairExtract = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShutdown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
            this.tabControls = new System.Windows.Forms.TabControl();
            this.tabPageServerGroups = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.labelServerInfoCheckServer = new System.Windows.Forms.Label();
            this.labelManageServers = new System.Windows.Forms.Label();
            this.listViewServers = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCounter = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripManageServer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModifyServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExportServers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImportServers = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListTabControl = new System.Windows.Forms.ImageList(this.components);
            this.buttonModifyServer = new System.Windows.Forms.Button();
            this.buttonDelServer = new System.Windows.Forms.Button();
            this.buttonAddServer = new System.Windows.Forms.Button();
            this.zedGraphControl = new ZedGraph.ZedGraphControl();
            this.labelServerBandwith = new System.Windows.Forms.Label();
            this.checkBoxServerActivateInfos = new System.Windows.Forms.CheckBox();
            this.glacialListNntpServersSpeed = new GlacialComponents.Controls.GlacialList();
            this.trackBarBandwidthLimit = new System.Windows.Forms.TrackBar();
            this.glacialListNntpInfos = new GlacialComponents.Controls.GlacialList();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.glacialListNzbResume = new GlacialComponents.Controls.GlacialList();
            this.imageListDlList = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxViewDetails = new System.Windows.Forms.CheckBox();
            this.buttonNZBNntpPlayPauseFile = new System.Windows.Forms.Button();
            this.groupBoxDecodingPrioruty = new System.Windows.Forms.GroupBox();
            this.radioButtonDecodingPriorityHigh = new System.Windows.Forms.RadioButton();
            this.radioButtonDecodingPriorityLow = new System.Windows.Forms.RadioButton();
            this.checkBoxBtnPause = new System.Windows.Forms.CheckBox();
            this.buttonNZBNntpGoBottom = new System.Windows.Forms.Button();
            this.buttonNZBNntpGoTop = new System.Windows.Forms.Button();
            this.glacialListNzbDL = new GlacialComponents.Controls.GlacialList();
            this.contextMenuStripTaskList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCancelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMoveToTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMoveToBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPauseResume = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonNZBNntpPlay = new System.Windows.Forms.Button();
            this.buttonNZBNntpPause = new System.Windows.Forms.Button();
            this.buttonNZBNntpDel = new System.Windows.Forms.Button();
            this.buttonNZBNntpRedoDl = new System.Windows.Forms.Button();
            this.buttonNZBNntpClearDlOk = new System.Windows.Forms.Button();
            this.buttonNZBNntpStopDownload = new System.Windows.Forms.Button();
            this.checkBoxThreadsActivateInfos = new System.Windows.Forms.CheckBox();
            this.labelInfoDrive3 = new System.Windows.Forms.Label();
            this.labelInfoDrive2 = new System.Windows.Forms.Label();
            this.labelInfoDrive1 = new System.Windows.Forms.Label();
            this.glacialListThreadStatus = new GlacialComponents.Controls.GlacialList();
            this.contextMenuStripThreadList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemStart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPauseOrResume = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListPar2Unrar = new System.Windows.Forms.ImageList(this.components);
            this.tabPageNzbSearch = new System.Windows.Forms.TabPage();
            this.linkLabelNewzFinders = new System.Windows.Forms.LinkLabel();
            this.splitButtonDownloadNzb = new wyDay.Controls.SplitButton();
            this.contextMenuStripDownloadNzb = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonSearchClearSearchWords = new System.Windows.Forms.Button();
            this.checkBoxSearchSwitchToFirstTab = new System.Windows.Forms.CheckBox();
            this.groupBoxAdvancedSearch = new System.Windows.Forms.GroupBox();
            this.labelSearchMb2 = new System.Windows.Forms.Label();
            this.labelSearchMb = new System.Windows.Forms.Label();
            this.textBoxSearchSize2 = new System.Windows.Forms.TextBox();
            this.textBoxSearchSize1 = new System.Windows.Forms.TextBox();
            this.labelSearchSizeBetween = new System.Windows.Forms.Label();
            this.groupBoxSearchExperimentalOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxSearchShowPostsNfo = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchShowCollections = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchEnableAdvancedSearch = new System.Windows.Forms.CheckBox();
            this.comboBoxSearchSortBy = new System.Windows.Forms.ComboBox();
            this.labelSearchSortBy = new System.Windows.Forms.Label();
            this.textBoxSearchNewsgroup = new System.Windows.Forms.TextBox();
            this.labelSearchNewsgroup = new System.Windows.Forms.Label();
            this.radioButtonSearchTypeBody = new System.Windows.Forms.RadioButton();
            this.radioButtonSearchTypeSubjectFile = new System.Windows.Forms.RadioButton();
            this.labelSearchSearchType = new System.Windows.Forms.Label();
            this.groupBoxSearchGroups = new System.Windows.Forms.GroupBox();
            this.radioButtonSearchPopGroups = new System.Windows.Forms.RadioButton();
            this.radioButtonSearchOtherGroups = new System.Windows.Forms.RadioButton();
            this.checkBoxSearchInverseSel = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchSelectAll = new System.Windows.Forms.CheckBox();
            this.buttonSearchPageNext = new System.Windows.Forms.Button();
            this.buttonSearchPagePrev = new System.Windows.Forms.Button();
            this.labelSearchPageNumber = new System.Windows.Forms.Label();
            this.labelSearchNbResults = new System.Windows.Forms.Label();
            this.buttonSearchSearch = new System.Windows.Forms.Button();
            this.comboBoxMaxAge = new System.Windows.Forms.ComboBox();
            this.labelSearchMaxAge = new System.Windows.Forms.Label();
            this.comboBoxResultsPerPage = new System.Windows.Forms.ComboBox();
            this.labelResultsPerPage = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.listViewSearch = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabPageWEB = new System.Windows.Forms.TabPage();
            this.labelWebBrowserZoom = new System.Windows.Forms.Label();
            this.comboBoxWebBrowserZoom = new System.Windows.Forms.ComboBox();
            this.wbHomePage = new System.Windows.Forms.Button();
            this.toolStripButtonBrowserGo = new System.Windows.Forms.Button();
            this.wbNextBt = new System.Windows.Forms.Button();
            this.wbLastBt = new System.Windows.Forms.Button();
            this.splitButtonFavoris = new wyDay.Controls.SplitButton();
            this.contextMenuStripBrowserFavoris = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddFav = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.textBoxBrowserUrl = new System.Windows.Forms.TextBox();
            this.wbStatut = new System.Windows.Forms.Label();
            this.wbProgress = new System.Windows.Forms.ProgressBar();
            this.webBrowser = new NewsFire.Http.Component.CZoomBrowser();
            this.tabPageHistoLogs = new System.Windows.Forms.TabPage();
            this.labelHistoNbResults = new System.Windows.Forms.Label();
            this.buttonHistoRefresh = new System.Windows.Forms.Button();
            this.labelHistoDlName = new System.Windows.Forms.Label();
            this.textBoxHistoDlName = new System.Windows.Forms.TextBox();
            this.buttonHistoNzbDetails = new System.Windows.Forms.Button();
            this.buttonLogsExportLogs = new System.Windows.Forms.Button();
            this.buttonLogsRefresh = new System.Windows.Forms.Button();
            this.checkBoxLogFilterException = new System.Windows.Forms.CheckBox();
            this.checkBoxLogFilterError = new System.Windows.Forms.CheckBox();
            this.checkBoxLogFilterWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxLogFilterInfo = new System.Windows.Forms.CheckBox();
            this.labelLogFilter = new System.Windows.Forms.Label();
            this.buttonHistoDelete = new System.Windows.Forms.Button();
            this.buttonHistoPurge = new System.Windows.Forms.Button();
            this.glacialListLogs = new GlacialComponents.Controls.GlacialList();
            this.imageListLogs = new System.Windows.Forms.ImageList(this.components);
            this.labelHistoLogs = new System.Windows.Forms.Label();
            this.dateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.labelToDate = new System.Windows.Forms.Label();
            this.dateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.labelFromDate = new System.Windows.Forms.Label();
            this.labelHistoNzb = new System.Windows.Forms.Label();
            this.listViewHistoNzb = new System.Windows.Forms.ListView();
            this.columnHeaderAddDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNzbName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEndDate = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripHistoDownload = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDlDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteSelectedDl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPurge = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListHistoStatus = new System.Windows.Forms.ImageList(this.components);
            this.tabPagePoster = new System.Windows.Forms.TabPage();
            this.buttonPostGeneratePar2 = new System.Windows.Forms.Button();
            this.groupBoxPosterServer = new System.Windows.Forms.GroupBox();
            this.labelPosterServer = new System.Windows.Forms.Label();
            this.buttonPosterNzbPath = new System.Windows.Forms.Button();
            this.comboBoxPosterServer = new System.Windows.Forms.ComboBox();
            this.textBoxPosterNzbPath = new System.Windows.Forms.TextBox();
            this.labelPosterNzbName = new System.Windows.Forms.Label();
            this.labelPosterNzbPath = new System.Windows.Forms.Label();
            this.textBoxPosterNzbName = new System.Windows.Forms.TextBox();
            this.labelPosterNbConnections = new System.Windows.Forms.Label();
            this.comboBoxPosterNbConnections = new System.Windows.Forms.ComboBox();
            this.labelPosterNewsgroup = new System.Windows.Forms.Label();
            this.buttonPosterRefreshGroupList = new System.Windows.Forms.Button();
            this.textBoxPosterGroup = new System.Windows.Forms.TextBox();
            this.labelPosterDlGroupsInfo = new System.Windows.Forms.Label();
            this.buttonPosterMoveBottom = new System.Windows.Forms.Button();
            this.buttonPosterMoveTop = new System.Windows.Forms.Button();
            this.buttonPosterMoveDown = new System.Windows.Forms.Button();
            this.buttonPosterMoveUp = new System.Windows.Forms.Button();
            this.buttonPosterPlayUpload = new System.Windows.Forms.Button();
            this.buttonPosterPauseUpload = new System.Windows.Forms.Button();
            this.buttonPosterStopUpload = new System.Windows.Forms.Button();
            this.buttonPosterRemoveFiles = new System.Windows.Forms.Button();
            this.buttonPosterAddFiles = new System.Windows.Forms.Button();
            this.glacialListPoster = new GlacialComponents.Controls.GlacialList();
            this.groupBoxPosterHeaders = new System.Windows.Forms.GroupBox();
            this.textBoxPosterDomainId = new System.Windows.Forms.TextBox();
            this.checkBoxPosterXNoArchive = new System.Windows.Forms.CheckBox();
            this.labelPosterDomainId = new System.Windows.Forms.Label();
            this.textBoxPosterOrganization = new System.Windows.Forms.TextBox();
            this.labelPosterOrganization = new System.Windows.Forms.Label();
            this.textBoxPosterReplyTo = new System.Windows.Forms.TextBox();
            this.labelPosterReplyTo = new System.Windows.Forms.Label();
            this.textBoxPosterNickname = new System.Windows.Forms.TextBox();
            this.labelPosterNickname = new System.Windows.Forms.Label();
            this.textBoxPosterFrom = new System.Windows.Forms.TextBox();
            this.labelPosterFrom = new System.Windows.Forms.Label();
            this.groupBoxPosterSubject = new System.Windows.Forms.GroupBox();
            this.labelSegmentSizeInfos = new System.Windows.Forms.Label();
            this.labelPosterLinesInfo = new System.Windows.Forms.Label();
            this.textBoxMaxLines = new System.Windows.Forms.TextBox();
            this.labelPosterTemplateInfo = new System.Windows.Forms.Label();
            this.labelPosterMaxLines = new System.Windows.Forms.Label();
            this.textBoxPosterTemplate = new System.Windows.Forms.TextBox();
            this.labelPosterTemplateGenerated = new System.Windows.Forms.Label();
            this.textBoxPosterSubjectName = new System.Windows.Forms.TextBox();
            this.labelPosterSubject = new System.Windows.Forms.Label();
            this.labelPoster = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerNntpNzb = new System.Windows.Forms.Timer(this.components);
            this.timerGlacialTaskBtnReloadDel = new System.Windows.Forms.Timer(this.components);
            this.imageListVarious = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripPause = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe5MnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe15MnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe30MnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseD1HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe2HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe3HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe4HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe5HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseDe6HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipInfoSelectionDownload = new System.Windows.Forms.ToolTip(this.components);
            this.imageListPoster = new System.Windows.Forms.ImageList(this.components);
            this.menuButton1 = new System.Windows.Forms.ToolStrip();
            this.checkBoxPunaise = new System.Windows.Forms.ToolStripButton();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.buttonDonate = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ouvrirUnNZBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.préférencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.réparationExtractionUnsplitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vérifierLesMisesÀJourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aProposDeCyveTiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.faireUnDonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vistaMenu = new wyDay.Controls.VistaMenu(this.components);
            this.toolStripMenuItemResetCounter = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.menuButton3.SuspendLayout();
            this.tabControls.SuspendLayout();
            this.tabPageServerGroups.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.contextMenuStripManageServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBandwidthLimit)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBoxDecodingPrioruty.SuspendLayout();
            this.contextMenuStripTaskList.SuspendLayout();
            this.contextMenuStripThreadList.SuspendLayout();
            this.tabPageNzbSearch.SuspendLayout();
            this.contextMenuStripDownloadNzb.SuspendLayout();
            this.groupBoxAdvancedSearch.SuspendLayout();
            this.groupBoxSearchExperimentalOptions.SuspendLayout();
            this.groupBoxSearchGroups.SuspendLayout();
            this.tabPageWEB.SuspendLayout();
            this.contextMenuStripBrowserFavoris.SuspendLayout();
            this.tabPageHistoLogs.SuspendLayout();
            this.contextMenuStripHistoDownload.SuspendLayout();
            this.tabPagePoster.SuspendLayout();
            this.groupBoxPosterServer.SuspendLayout();
            this.groupBoxPosterHeaders.SuspendLayout();
            this.groupBoxPosterSubject.SuspendLayout();
            this.contextMenuStripPause.SuspendLayout();
            this.menuButton1.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vistaMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // NotifyIcon
            // 
            this.NotifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.NotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon.Icon")));
            this.NotifyIcon.Visible = true;
            this.NotifyIcon.BalloonTipClicked += new System.EventHandler(this.NotifyIcon_BalloonTipClicked);
            this.NotifyIcon.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenNewsOnline,
            this.toolStripMenuItemPauseStartThreads,
            this.toolStripMenuItemShutdownWhenFinished,
            this.toolStripMenuItemExit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip.Size = new System.Drawing.Size(255, 92);
            // 
            // toolStripMenuItemOpenNewsOnline
            // 
            this.toolStripMenuItemOpenNewsOnline.Enabled = false;
            this.toolStripMenuItemOpenNewsOnline.Name = "toolStripMenuItemOpenNewsOnline";
            this.toolStripMenuItemOpenNewsOnline.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItemOpenNewsOnline.Text = "Ouvrir NewsFire";
            this.toolStripMenuItemOpenNewsOnline.Click += new System.EventHandler(this.toolStripMenuItemOpenNewsOnline_Click);
            // 
            // toolStripMenuItemPauseStartThreads
            // 
            this.toolStripMenuItemPauseStartThreads.Name = "toolStripMenuItemPauseStartThreads";
            this.toolStripMenuItemPauseStartThreads.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItemPauseStartThreads.Text = "Mettre en pause les connexions";
            this.toolStripMenuItemPauseStartThreads.Click += new System.EventHandler(this.toolStripMenuItemPauseStartThreads_Click);
            // 
            // toolStripMenuItemShutdownWhenFinished
            // 
            this.toolStripMenuItemShutdownWhenFinished.Name = "toolStripMenuItemShutdownWhenFinished";
            this.toolStripMenuItemShutdownWhenFinished.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItemShutdownWhenFinished.Text = "Eteindre l\'ordinateur quand terminé";
            this.toolStripMenuItemShutdownWhenFinished.Click += new System.EventHandler(this.toolStripMenuItemShutdownWhenFinished_Click);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItemExit.Text = "Quitter";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // menuButton3
            // 
            this.menuButton3.BackColor = System.Drawing.SystemColors.Control;
            this.menuButton3.Dock = System.Windows.Forms.DockStyle.None;
            this.menuButton3.ImageScalingSize = new System.Drawing.Size(50, 50);
            this.menuButton3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPrefs,
            this.toolStripButtonLoadNzb2,
            this.toolStripButtonRepairExtract2,
            this.toolStripDropDownButtonOpenFolder,
            this.toolStripButtonShutdown2,
            this.toolStripButtonWebAccess});
            this.menuButton3.Location = new System.Drawing.Point(0, 26);
            this.menuButton3.Name = "menuButton3";
            this.menuButton3.Padding = new System.Windows.Forms.Padding(0);
            this.menuButton3.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuButton3.Size = new System.Drawing.Size(320, 57);
            this.menuButton3.Stretch = true;
            this.menuButton3.TabIndex = 0;
            this.menuButton3.Text = "Barre d\'outils";
            // 
            // toolStripButtonPrefs
            // 
            this.toolStripButtonPrefs.AutoSize = false;
            this.toolStripButtonPrefs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrefs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrefs.Image")));
            this.toolStripButtonPrefs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonPrefs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrefs.Name = "toolStripButtonPrefs";
            this.toolStripButtonPrefs.Size = new System.Drawing.Size(50, 50);
            this.toolStripButtonPrefs.Click += new System.EventHandler(this.toolStripButtonPreferences_Click);
            // 
            // toolStripButtonLoadNzb2
            // 
            this.toolStripButtonLoadNzb2.AutoSize = false;
            this.toolStripButtonLoadNzb2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadNzb2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoadNzb2.Image")));
            this.toolStripButtonLoadNzb2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonLoadNzb2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadNzb2.Name = "toolStripButtonLoadNzb2";
            this.toolStripButtonLoadNzb2.Size = new System.Drawing.Size(50, 50);
            this.toolStripButtonLoadNzb2.Click += new System.EventHandler(this.toolStripButtonLoadNzb_Click);
            // 
            // toolStripButtonRepairExtract2
            // 
            this.toolStripButtonRepairExtract2.AutoSize = false;
            this.toolStripButtonRepairExtract2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRepairExtract2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRepairExtract2.Image")));
            this.toolStripButtonRepairExtract2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonRepairExtract2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRepairExtract2.Name = "toolStripButtonRepairExtract2";
            this.toolStripButtonRepairExtract2.Size = new System.Drawing.Size(50, 50);
            this.toolStripButtonRepairExtract2.Click += new System.EventHandler(this.toolStripButtonRepairExtract_Click);
            // 
            // toolStripDropDownButtonOpenFolder
            // 
            this.toolStripDropDownButtonOpenFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonOpenFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonOpenFolder.Image")));
            this.toolStripDropDownButtonOpenFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButtonOpenFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonOpenFolder.Name = "toolStripDropDownButtonOpenFolder";
            this.toolStripDropDownButtonOpenFolder.Size = new System.Drawing.Size(63, 54);
            // 
            // toolStripButtonShutdown2
            // 
            this.toolStripButtonShutdown2.AutoSize = false;
            this.toolStripButtonShutdown2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShutdown2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShutdown2.Image")));
            this.toolStripButtonShutdown2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonShutdown2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShutdown2.Name = "toolStripButtonShutdown2";
            this.toolStripButtonShutdown2.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolStripButtonShutdown2.Size = new System.Drawing.Size(50, 54);
            this.toolStripButtonShutdown2.Click += new System.EventHandler(this.toolStripButtonShutdown_Click);
            // 
            // toolStripButtonWebAccess
            // 
            this.toolStripButtonWebAccess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWebAccess.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWebAccess.Image")));
            this.toolStripButtonWebAccess.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonWebAccess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWebAccess.Name = "toolStripButtonWebAccess";
            this.toolStripButtonWebAccess.Size = new System.Drawing.Size(46, 54);
            this.toolStripButtonWebAccess.Click += new System.EventHandler(this.toolStripButtonWebAccess_Click);
            // 
            // toolStripButtonChangeLanguage
            // 
            this.toolStripButtonChangeLanguage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonChangeLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonChangeLanguage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonChangeLanguage.Image")));
            this.toolStripButtonChangeLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonChangeLanguage.Name = "toolStripButtonChangeLanguage";
            this.toolStripButtonChangeLanguage.Size = new System.Drawing.Size(26, 26);
            this.toolStripButtonChangeLanguage.Text = "Sélectionner une langue pour l\'application";
            // 
            // toolStripButtonPreferences
            // 
            this.toolStripButtonPreferences.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonPreferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPreferences.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPreferences.Image")));
            this.toolStripButtonPreferences.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPreferences.Name = "toolStripButtonPreferences";
            this.toolStripButtonPreferences.Size = new System.Drawing.Size(26, 26);
            this.toolStripButtonPreferences.Click += new System.EventHandler(this.toolStripButtonPreferences_Click);
            // 
            // toolStripButtonLoadNzb
            // 
            this.toolStripButtonLoadNzb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonLoadNzb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoadNzb.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoadNzb.Image")));
            this.toolStripButtonLoadNzb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadNzb.Name = "toolStripButtonLoadNzb";
            this.toolStripButtonLoadNzb.Size = new System.Drawing.Size(26, 26);
            this.toolStripButtonLoadNzb.Click += new System.EventHandler(this.toolStripButtonLoadNzb_Click);
            // 
            // toolStripButtonRepairExtract
            // 
            this.toolStripButtonRepairExtract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRepairExtract.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRepairExtract.Image")));
            this.toolStripButtonRepairExtract.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRepairExtract.Name = "toolStripButtonRepairExtract";
            this.toolStripButtonRepairExtract.Size = new System.Drawing.Size(26, 26);
            this.toolStripButtonRepairExtract.Text = "toolStripButton1";
            this.toolStripButtonRepairExtract.Click += new System.EventHandler(this.toolStripButtonRepairExtract_Click);
            // 
            // toolStripButtonShutdown
            // 
            this.toolStripButtonShutdown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonShutdown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShutdown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShutdown.Image")));
            this.toolStripButtonShutdown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShutdown.Name = "toolStripButtonShutdown";
            this.toolStripButtonShutdown.Size = new System.Drawing.Size(26, 26);
            this.toolStripButtonShutdown.Click += new System.EventHandler(this.toolStripButtonShutdown_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripButtonAbout
            // 
            this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAbout.Image")));
            this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAbout.Name = "toolStripButtonAbout";
            this.toolStripButtonAbout.Size = new System.Drawing.Size(26, 26);
            this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // tabControls
            // 
            this.tabControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControls.Controls.Add(this.tabPageServerGroups);
            this.tabControls.Controls.Add(this.tabPageNzbSearch);
            this.tabControls.Controls.Add(this.tabPageWEB);
            this.tabControls.Controls.Add(this.tabPageHistoLogs);
            this.tabControls.Controls.Add(this.tabPagePoster);
            this.tabControls.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControls.ImageList = this.imageListTabControl;
            this.tabControls.Location = new System.Drawing.Point(-4, 88);
            this.tabControls.Name = "tabControls";
            this.tabControls.SelectedIndex = 0;
            this.tabControls.Size = new System.Drawing.Size(1021, 545);
            this.tabControls.TabIndex = 1;
            this.tabControls.SelectedIndexChanged += new System.EventHandler(this.tabControls_SelectedIndexChanged);
            // 
            // tabPageServerGroups
            // 
            this.tabPageServerGroups.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tabPageServerGroups.Controls.Add(this.splitContainer1);
            this.tabPageServerGroups.ImageIndex = 0;
            this.tabPageServerGroups.Location = new System.Drawing.Point(4, 23);
            this.tabPageServerGroups.Name = "tabPageServerGroups";
            this.tabPageServerGroups.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServerGroups.Size = new System.Drawing.Size(1013, 518);
            this.tabPageServerGroups.TabIndex = 0;
            this.tabPageServerGroups.Text = "Servers & Groups";
            this.tabPageServerGroups.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 130;
            this.splitContainer1.Size = new System.Drawing.Size(1007, 512);
            this.splitContainer1.SplitterDistance = 284;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 5;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer3.Panel1.Controls.Add(this.labelServerInfoCheckServer);
            this.splitContainer3.Panel1.Controls.Add(this.labelManageServers);
            this.splitContainer3.Panel1.Controls.Add(this.listViewServers);
            this.splitContainer3.Panel1.Controls.Add(this.buttonModifyServer);
            this.splitContainer3.Panel1.Controls.Add(this.buttonDelServer);
            this.splitContainer3.Panel1.Controls.Add(this.buttonAddServer);
            this.splitContainer3.Panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
            this.splitContainer3.Panel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer3.Panel2.Controls.Add(this.zedGraphControl);
            this.splitContainer3.Panel2.Controls.Add(this.labelServerBandwith);
            this.splitContainer3.Panel2.Controls.Add(this.checkBoxServerActivateInfos);
            this.splitContainer3.Panel2.Controls.Add(this.glacialListNntpServersSpeed);
            this.splitContainer3.Panel2.Controls.Add(this.trackBarBandwidthLimit);
            this.splitContainer3.Panel2.Controls.Add(this.glacialListNntpInfos);
            this.splitContainer3.Panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
            this.splitContainer3.Panel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
            this.splitContainer3.Size = new System.Drawing.Size(279, 505);
            this.splitContainer3.SplitterDistance = 208;
            this.splitContainer3.SplitterWidth = 3;
            this.splitContainer3.TabIndex = 0;
            this.splitContainer3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer3_SplitterMoved);
            // 
            // labelServerInfoCheckServer
            // 
            this.labelServerInfoCheckServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelServerInfoCheckServer.AutoSize = true;
            this.labelServerInfoCheckServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerInfoCheckServer.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelServerInfoCheckServer.Location = new System.Drawing.Point(8, 135);
            this.labelServerInfoCheckServer.Name = "labelServerInfoCheckServer";
            this.labelServerInfoCheckServer.Size = new System.Drawing.Size(252, 14);
            this.labelServerInfoCheckServer.TabIndex = 5;
            this.labelServerInfoCheckServer.Text = "Cocher un serveur pour commencer à télécharger";
            this.labelServerInfoCheckServer.Visible = false;
            // 
            // labelManageServers
            // 
            this.labelManageServers.AutoSize = true;
            this.labelManageServers.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManageServers.Location = new System.Drawing.Point(3, 9);
            this.labelManageServers.Name = "labelManageServers";
            this.labelManageServers.Size = new System.Drawing.Size(171, 19);
            this.labelManageServers.TabIndex = 0;
            this.labelManageServers.Text = "Gestion des serveurs";
            this.labelManageServers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listViewServers
            // 
            this.listViewServers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewServers.CheckBoxes = true;
            this.listViewServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderCounter});
            this.listViewServers.ContextMenuStrip = this.contextMenuStripManageServer;
            this.listViewServers.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewServers.FullRowSelect = true;
            this.listViewServers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewServers.HideSelection = false;
            this.listViewServers.Location = new System.Drawing.Point(7, 31);
            this.listViewServers.MultiSelect = false;
            this.listViewServers.Name = "listViewServers";
            this.listViewServers.Size = new System.Drawing.Size(265, 101);
            this.listViewServers.SmallImageList = this.imageListTabControl;
            this.listViewServers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewServers.TabIndex = 1;
            this.listViewServers.UseCompatibleStateImageBehavior = false;
            this.listViewServers.View = System.Windows.Forms.View.Details;
            this.listViewServers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewServers_ItemChecked);
            this.listViewServers.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
            this.listViewServers.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Label";
            this.columnHeaderName.Width = 117;
            // 
            // columnHeaderCounter
            // 
            this.columnHeaderCounter.Text = "Counter";
            this.columnHeaderCounter.Width = 78;
            // 
            // contextMenuStripManageServer
            // 
            this.contextMenuStripManageServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddServer,
            this.toolStripMenuItemModifyServer,
            this.toolStripMenuItemRemoveServer,
            this.toolStripMenuItemResetCounter,
            this.toolStripSeparator8,
            this.toolStripMenuItemExportServers,
            this.toolStripMenuItemImportServers});
            this.contextMenuStripManageServer.Name = "contextMenuStripManageServer";
            this.contextMenuStripManageServer.Size = new System.Drawing.Size(201, 164);
            this.contextMenuStripManageServer.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripManageServer_Opening);
            // 
            // toolStripMenuItemAddServer
            // 
            this.toolStripMenuItemAddServer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemAddServer.Image")));
            this.toolStripMenuItemAddServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuItemAddServer.Name = "toolStripMenuItemAddServer";
            this.toolStripMenuItemAddServer.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemAddServer.Text = "Ajouter un serveur";
            this.toolStripMenuItemAddServer.Click += new System.EventHandler(this.buttonAddServer_Click);
            // 
            // toolStripMenuItemModifyServer
            // 
            this.toolStripMenuItemModifyServer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemModifyServer.Image")));
            this.toolStripMenuItemModifyServer.Name = "toolStripMenuItemModifyServer";
            this.toolStripMenuItemModifyServer.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemModifyServer.Text = "Modifier le serveur";
            this.toolStripMenuItemModifyServer.Click += new System.EventHandler(this.buttonModifyServer_Click);
            // 
            // toolStripMenuItemRemoveServer
            // 
            this.toolStripMenuItemRemoveServer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemRemoveServer.Image")));
            this.toolStripMenuItemRemoveServer.Name = "toolStripMenuItemRemoveServer";
            this.toolStripMenuItemRemoveServer.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemRemoveServer.Text = "Supprimer le serveur";
            this.toolStripMenuItemRemoveServer.Click += new System.EventHandler(this.buttonDelServer_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(197, 6);
            // 
            // toolStripMenuItemExportServers
            // 
            this.toolStripMenuItemExportServers.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemExportServers.Image")));
            this.toolStripMenuItemExportServers.Name = "toolStripMenuItemExportServers";
            this.toolStripMenuItemExportServers.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemExportServers.Text = "Exporter les serveurs";
            this.toolStripMenuItemExportServers.Click += new System.EventHandler(this.toolStripMenuItemExportServers_Click);
            // 
            // toolStripMenuItemImportServers
            // 
            this.toolStripMenuItemImportServers.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemImportServers.Image")));
            this.toolStripMenuItemImportServers.Name = "toolStripMenuItemImportServers";
            this.toolStripMenuItemImportServers.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemImportServers.Text = "Importer les serveurs";
            this.toolStripMenuItemImportServers.Click += new System.EventHandler(this.toolStripMenuItemImportServers_Click);
            // 
            // imageListTabControl
            // 
            this.imageListTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabControl.ImageStream")));
            this.imageListTabControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTabControl.Images.SetKeyName(0, "server.png");
            this.imageListTabControl.Images.SetKeyName(1, "zoom.ico");
            this.imageListTabControl.Images.SetKeyName(2, "book_link.ico");
            this.imageListTabControl.Images.SetKeyName(3, "upload4_16x16.png");
            this.imageListTabControl.Images.SetKeyName(4, "world.png");
            // 
            // buttonModifyServer
            // 
            this.buttonModifyServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonModifyServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonModifyServer.BackgroundImage")));
            this.buttonModifyServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonModifyServer.Enabled = false;
            this.buttonModifyServer.Location = new System.Drawing.Point(116, 157);
            this.buttonModifyServer.Name = "buttonModifyServer";
            this.buttonModifyServer.Size = new System.Drawing.Size(42, 44);
            this.buttonModifyServer.TabIndex = 3;
            this.buttonModifyServer.UseVisualStyleBackColor = true;
            this.buttonModifyServer.Click += new System.EventHandler(this.buttonModifyServer_Click);
            // 
            // buttonDelServer
            // 
            this.buttonDelServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDelServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelServer.BackgroundImage")));
            this.buttonDelServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonDelServer.Enabled = false;
            this.buttonDelServer.Location = new System.Drawing.Point(172, 157);
            this.buttonDelServer.Name = "buttonDelServer";
            this.buttonDelServer.Size = new System.Drawing.Size(42, 44);
            this.buttonDelServer.TabIndex = 4;
            this.buttonDelServer.UseVisualStyleBackColor = true;
            this.buttonDelServer.Click += new System.EventHandler(this.buttonDelServer_Click);
            // 
            // buttonAddServer
            // 
            this.buttonAddServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddServer.BackgroundImage")));
            this.buttonAddServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonAddServer.Location = new System.Drawing.Point(60, 157);
            this.buttonAddServer.Name = "buttonAddServer";
            this.buttonAddServer.Size = new System.Drawing.Size(42, 44);
            this.buttonAddServer.TabIndex = 2;
            this.buttonAddServer.UseVisualStyleBackColor = true;
            this.buttonAddServer.Click += new System.EventHandler(this.buttonAddServer_Click);
            // 
            // zedGraphControl
            // 
            this.zedGraphControl.IsEnableHPan = false;
            this.zedGraphControl.IsEnableHZoom = false;
            this.zedGraphControl.IsEnableVPan = false;
            this.zedGraphControl.IsEnableVZoom = false;
            this.zedGraphControl.IsEnableWheelZoom = false;
            this.zedGraphControl.IsPrintFillPage = false;
            this.zedGraphControl.IsShowContextMenu = false;
            this.zedGraphControl.Location = new System.Drawing.Point(36, 20);
            this.zedGraphControl.Name = "zedGraphControl";
            this.zedGraphControl.ScrollGrace = 0;
            this.zedGraphControl.ScrollMaxX = 0;
            this.zedGraphControl.ScrollMaxY = 0;
            this.zedGraphControl.ScrollMaxY2 = 0;
            this.zedGraphControl.ScrollMinX = 0;
            this.zedGraphControl.ScrollMinY = 0;
            this.zedGraphControl.ScrollMinY2 = 0;
            this.zedGraphControl.Size = new System.Drawing.Size(231, 86);
            this.zedGraphControl.TabIndex = 6;
            // 
            // labelServerBandwith
            // 
            this.labelServerBandwith.AutoSize = true;
            this.labelServerBandwith.Location = new System.Drawing.Point(4, 4);
            this.labelServerBandwith.Name = "labelServerBandwith";
            this.labelServerBandwith.Size = new System.Drawing.Size(53, 14);
            this.labelServerBandwith.TabIndex = 5;
            this.labelServerBandwith.Text = "Bandwith";
            // 
            // checkBoxServerActivateInfos
            // 
            this.checkBoxServerActivateInfos.AutoSize = true;
            this.checkBoxServerActivateInfos.Checked = true;
            this.checkBoxServerActivateInfos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxServerActivateInfos.Location = new System.Drawing.Point(176, 2);
            this.checkBoxServerActivateInfos.Name = "checkBoxServerActivateInfos";
            this.checkBoxServerActivateInfos.Size = new System.Drawing.Size(88, 18);
            this.checkBoxServerActivateInfos.TabIndex = 4;
            this.checkBoxServerActivateInfos.Text = "Activer infos";
            this.checkBoxServerActivateInfos.UseVisualStyleBackColor = true;
            this.checkBoxServerActivateInfos.CheckedChanged += new System.EventHandler(this.checkBoxServerActivateInfos_CheckedChanged);
            // 
            // glacialListNntpServersSpeed
            // 
            this.glacialListNntpServersSpeed.AllowColumnResize = true;
            this.glacialListNntpServersSpeed.AllowMultiselect = false;
            this.glacialListNntpServersSpeed.AlternateBackground = System.Drawing.Color.Transparent;
            this.glacialListNntpServersSpeed.AlternatingColors = false;
            this.glacialListNntpServersSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.glacialListNntpServersSpeed.AutoHeight = true;
            this.glacialListNntpServersSpeed.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListNntpServersSpeed.BackgroundStretchToFit = true;
            glacialColumnServerDesc.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialColumnServerDesc.CheckBoxes = false;
            glacialColumnServerDesc.ImageIndex = -1;
            glacialColumnServerDesc.Name = "Desc";
            glacialColumnServerDesc.NumericSort = false;
            glacialColumnServerDesc.Text = "";
            glacialColumnServerDesc.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glacialColumnServerDesc.Width = 123;
            glacialColumnServerSpeed.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialColumnServerSpeed.CheckBoxes = false;
            glacialColumnServerSpeed.ImageIndex = -1;
            glacialColumnServerSpeed.Name = "Infos";
            glacialColumnServerSpeed.NumericSort = false;
            glacialColumnServerSpeed.Text = "";
            glacialColumnServerSpeed.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            glacialColumnServerSpeed.Width = 123;
            this.glacialListNntpServersSpeed.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glacialColumnServerDesc,
            glacialColumnServerSpeed});
            this.glacialListNntpServersSpeed.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListNntpServersSpeed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glacialListNntpServersSpeed.FullRowSelect = true;
            this.glacialListNntpServersSpeed.GridColor = System.Drawing.Color.LightGray;
            this.glacialListNntpServersSpeed.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListNntpServersSpeed.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListNntpServersSpeed.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListNntpServersSpeed.HeaderHeight = 0;
            this.glacialListNntpServersSpeed.HeaderVisible = false;
            this.glacialListNntpServersSpeed.HeaderWordWrap = false;
            this.glacialListNntpServersSpeed.HotColumnTracking = false;
            this.glacialListNntpServersSpeed.HotItemTracking = false;
            this.glacialListNntpServersSpeed.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListNntpServersSpeed.HoverEvents = false;
            this.glacialListNntpServersSpeed.HoverTime = 1;
            this.glacialListNntpServersSpeed.ImageList = null;
            this.glacialListNntpServersSpeed.ItemHeight = 17;
            this.glacialListNntpServersSpeed.ItemWordWrap = false;
            this.glacialListNntpServersSpeed.Location = new System.Drawing.Point(3, 216);
            this.glacialListNntpServersSpeed.Name = "glacialListNntpServersSpeed";
            this.glacialListNntpServersSpeed.Selectable = false;
            this.glacialListNntpServersSpeed.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListNntpServersSpeed.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glacialListNntpServersSpeed.ShowBorder = true;
            this.glacialListNntpServersSpeed.ShowFocusRect = false;
            this.glacialListNntpServersSpeed.Size = new System.Drawing.Size(266, 73);
            this.glacialListNntpServersSpeed.SortType = GlacialComponents.Controls.SortTypes.None;
            this.glacialListNntpServersSpeed.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListNntpServersSpeed.TabIndex = 3;
            this.glacialListNntpServersSpeed.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
            this.glacialListNntpServersSpeed.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
            // 
            // trackBarBandwidthLimit
            // 
            this.trackBarBandwidthLimit.BackColor = System.Drawing.SystemColors.Control;
            this.trackBarBandwidthLimit.LargeChange = 1;
            this.trackBarBandwidthLimit.Location = new System.Drawing.Point(-9, 15);
            this.trackBarBandwidthLimit.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarBandwidthLimit.Minimum = 1;
            this.trackBarBandwidthLimit.Name = "trackBarBandwidthLimit";
            this.trackBarBandwidthLimit.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBandwidthLimit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.trackBarBandwidthLimit.RightToLeftLayout = true;
            this.trackBarBandwidthLimit.Size = new System.Drawing.Size(45, 96);
            this.trackBarBandwidthLimit.TabIndex = 0;
            this.trackBarBandwidthLimit.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarBandwidthLimit.Value = 10;
            this.trackBarBandwidthLimit.ValueChanged += new System.EventHandler(this.trackBarBandwidthLimit_ValueChanged);
            // 
            // glacialListNntpInfos
            // 
            this.glacialListNntpInfos.AllowColumnResize = false;
            this.glacialListNntpInfos.AllowMultiselect = false;
            this.glacialListNntpInfos.AlternateBackground = System.Drawing.Color.Transparent;
            this.glacialListNntpInfos.AlternatingColors = false;
            this.glacialListNntpInfos.AutoHeight = true;
            this.glacialListNntpInfos.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListNntpInfos.BackgroundStretchToFit = true;
            glacialColumnServerDesc2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialColumnServerDesc2.CheckBoxes = false;
            glacialColumnServerDesc2.ImageIndex = -1;
            glacialColumnServerDesc2.Name = "Desc";
            glacialColumnServerDesc2.NumericSort = false;
            glacialColumnServerDesc2.Text = "";
            glacialColumnServerDesc2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glacialColumnServerDesc2.Width = 123;
            glacialColumnServerInfo.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glacialColumnServerInfo.CheckBoxes = false;
            glacialColumnServerInfo.ImageIndex = -1;
            glacialColumnServerInfo.Name = "Infos";
            glacialColumnServerInfo.NumericSort = false;
            glacialColumnServerInfo.Text = "";
            glacialColumnServerInfo.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            glacialColumnServerInfo.Width = 123;
            this.glacialListNntpInfos.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glacialColumnServerDesc2,
            glacialColumnServerInfo});
            this.glacialListNntpInfos.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListNntpInfos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glacialListNntpInfos.FullRowSelect = true;
            this.glacialListNntpInfos.GridColor = System.Drawing.Color.LightGray;
            this.glacialListNntpInfos.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glacialListNntpInfos.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListNntpInfos.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListNntpInfos.HeaderHeight = 0;
            this.glacialListNntpInfos.HeaderVisible = false;
            this.glacialListNntpInfos.HeaderWordWrap = false;
            this.glacialListNntpInfos.HotColumnTracking = false;
            this.glacialListNntpInfos.HotItemTracking = false;
            this.glacialListNntpInfos.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListNntpInfos.HoverEvents = false;
            this.glacialListNntpInfos.HoverTime = 1;
            this.glacialListNntpInfos.ImageList = null;
            this.glacialListNntpInfos.ItemHeight = 17;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        #endregion
    }
}
