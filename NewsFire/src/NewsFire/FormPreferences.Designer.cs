namespace NewsFire
{
    partial class FormPreferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageFolders;
        private System.Windows.Forms.TabPage tabPageDownloads;
        private System.Windows.Forms.TabPage tabPageCategories;
        private System.Windows.Forms.TabPage tabPageWeb;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.CheckBox checkBoxAskConfirmLeaving;
        private System.Windows.Forms.CheckBox checkBoxRemainsIcon;
        private System.Windows.Forms.CheckBox checkBoxIconized;
        private System.Windows.Forms.CheckBox checkBoxIconizedAtStartup;
        private System.Windows.Forms.CheckBox checkBoxPopupBeforeShutdown;
        private System.Windows.Forms.CheckBox checkBoxCheckUpdates;
        private System.Windows.Forms.CheckBox checkBoxDisplayTooltip;
        private System.Windows.Forms.CheckBox checkBoxStoreLogs;
        private System.Windows.Forms.CheckBox checkBoxStoreNzb;
        private System.Windows.Forms.Label labelCacheDir;
        private System.Windows.Forms.TextBox textBoxCacheDir;
        private System.Windows.Forms.Button buttonCacheDir;
        private System.Windows.Forms.Label labelDownloadDir;
        private System.Windows.Forms.TextBox textBoxDownloadDir;
        private System.Windows.Forms.Button buttonDownloadDir;
        private System.Windows.Forms.Label labelExtractedDir;
        private System.Windows.Forms.TextBox textBoxExtractedDir;
        private System.Windows.Forms.Button buttonExtractedDir;
        private System.Windows.Forms.Label labelAutoImportDir;
        private System.Windows.Forms.TextBox textBoxAutoImportDir;
        private System.Windows.Forms.Button buttonAutoImportDir;
        private System.Windows.Forms.CheckBox checkBoxAutoImportEnabled;
        private System.Windows.Forms.Label labelFoldersLocked;
        private System.Windows.Forms.CheckBox checkBoxSeparateFolders;
        private System.Windows.Forms.Label labelBandwidthLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownBandwidthLimit;
        private System.Windows.Forms.Label labelConnectionTimeout;
        private System.Windows.Forms.NumericUpDown numericUpDownConnectionTimeout;
        private System.Windows.Forms.CheckBox checkBoxSmartDownload;
        private System.Windows.Forms.CheckBox checkBoxCheckOpenExtractInFolder;
        private System.Windows.Forms.CheckBox checkBoxAutoPar2Unrar;
        private System.Windows.Forms.CheckBox checkBoxAutoDelDlFolder;
        private System.Windows.Forms.CheckBox checkBoxAutoDelCompleteFromBatch;
        private System.Windows.Forms.Label labelExtensionsToDelete;
        private System.Windows.Forms.TextBox textBoxExtensionsToDelete;
        private System.Windows.Forms.ListView listViewCategories;
        private System.Windows.Forms.Label labelCategoryLabel;
        private System.Windows.Forms.TextBox textBoxCategoryLabel;
        private System.Windows.Forms.Label labelCategoryPath;
        private System.Windows.Forms.TextBox textBoxCategoryPath;
        private System.Windows.Forms.Button buttonCategoryPath;
        private System.Windows.Forms.Button buttonCategoryAdd;
        private System.Windows.Forms.Button buttonCategoryRemove;
        private System.Windows.Forms.CheckBox checkBoxLaunchBrowserHomePage;
        private System.Windows.Forms.Label labelBrowserHomePage;
        private System.Windows.Forms.TextBox textBoxBrowserHomePage;
        private System.Windows.Forms.GroupBox groupBoxRemoteControl;
        private System.Windows.Forms.Label labelRemotePort;
        private System.Windows.Forms.NumericUpDown numericUpDownRemotePort;
        private System.Windows.Forms.Label labelRemoteTimeout;
        private System.Windows.Forms.NumericUpDown numericUpDownRemoteTimeout;
        private System.Windows.Forms.Label labelRemoteLogin;
        private System.Windows.Forms.TextBox textBoxRemoteLogin;
        private System.Windows.Forms.Label labelRemotePassword;
        private System.Windows.Forms.TextBox textBoxRemotePassword;
        private System.Windows.Forms.CheckBox checkBoxRemoteSecured;
        private System.Windows.Forms.Label labelRemoteP12Path;
        private System.Windows.Forms.TextBox textBoxRemoteP12Path;
        private System.Windows.Forms.Button buttonRemoteP12Path;
        private System.Windows.Forms.Label labelRemoteP12Password;
        private System.Windows.Forms.TextBox textBoxRemoteP12Password;
        private System.Windows.Forms.ColumnHeader columnHeaderCategoryLabel;
        private System.Windows.Forms.ColumnHeader columnHeaderCategoryPath;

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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageFolders = new System.Windows.Forms.TabPage();
            this.tabPageDownloads = new System.Windows.Forms.TabPage();
            this.tabPageCategories = new System.Windows.Forms.TabPage();
            this.tabPageWeb = new System.Windows.Forms.TabPage();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.checkBoxAskConfirmLeaving = new System.Windows.Forms.CheckBox();
            this.checkBoxRemainsIcon = new System.Windows.Forms.CheckBox();
            this.checkBoxIconized = new System.Windows.Forms.CheckBox();
            this.checkBoxIconizedAtStartup = new System.Windows.Forms.CheckBox();
            this.checkBoxPopupBeforeShutdown = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckUpdates = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayTooltip = new System.Windows.Forms.CheckBox();
            this.checkBoxStoreLogs = new System.Windows.Forms.CheckBox();
            this.checkBoxStoreNzb = new System.Windows.Forms.CheckBox();
            this.labelCacheDir = new System.Windows.Forms.Label();
            this.textBoxCacheDir = new System.Windows.Forms.TextBox();
            this.buttonCacheDir = new System.Windows.Forms.Button();
            this.labelDownloadDir = new System.Windows.Forms.Label();
            this.textBoxDownloadDir = new System.Windows.Forms.TextBox();
            this.buttonDownloadDir = new System.Windows.Forms.Button();
            this.labelExtractedDir = new System.Windows.Forms.Label();
            this.textBoxExtractedDir = new System.Windows.Forms.TextBox();
            this.buttonExtractedDir = new System.Windows.Forms.Button();
            this.labelAutoImportDir = new System.Windows.Forms.Label();
            this.textBoxAutoImportDir = new System.Windows.Forms.TextBox();
            this.buttonAutoImportDir = new System.Windows.Forms.Button();
            this.checkBoxAutoImportEnabled = new System.Windows.Forms.CheckBox();
            this.labelFoldersLocked = new System.Windows.Forms.Label();
            this.checkBoxSeparateFolders = new System.Windows.Forms.CheckBox();
            this.labelBandwidthLimit = new System.Windows.Forms.Label();
            this.numericUpDownBandwidthLimit = new System.Windows.Forms.NumericUpDown();
            this.labelConnectionTimeout = new System.Windows.Forms.Label();
            this.numericUpDownConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSmartDownload = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckOpenExtractInFolder = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoPar2Unrar = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoDelDlFolder = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoDelCompleteFromBatch = new System.Windows.Forms.CheckBox();
            this.labelExtensionsToDelete = new System.Windows.Forms.Label();
            this.textBoxExtensionsToDelete = new System.Windows.Forms.TextBox();
            this.listViewCategories = new System.Windows.Forms.ListView();
            this.labelCategoryLabel = new System.Windows.Forms.Label();
            this.textBoxCategoryLabel = new System.Windows.Forms.TextBox();
            this.labelCategoryPath = new System.Windows.Forms.Label();
            this.textBoxCategoryPath = new System.Windows.Forms.TextBox();
            this.buttonCategoryPath = new System.Windows.Forms.Button();
            this.buttonCategoryAdd = new System.Windows.Forms.Button();
            this.buttonCategoryRemove = new System.Windows.Forms.Button();
            this.checkBoxLaunchBrowserHomePage = new System.Windows.Forms.CheckBox();
            this.labelBrowserHomePage = new System.Windows.Forms.Label();
            this.textBoxBrowserHomePage = new System.Windows.Forms.TextBox();
            this.groupBoxRemoteControl = new System.Windows.Forms.GroupBox();
            this.labelRemotePort = new System.Windows.Forms.Label();
            this.numericUpDownRemotePort = new System.Windows.Forms.NumericUpDown();
            this.labelRemoteTimeout = new System.Windows.Forms.Label();
            this.numericUpDownRemoteTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelRemoteLogin = new System.Windows.Forms.Label();
            this.textBoxRemoteLogin = new System.Windows.Forms.TextBox();
            this.labelRemotePassword = new System.Windows.Forms.Label();
            this.textBoxRemotePassword = new System.Windows.Forms.TextBox();
            this.checkBoxRemoteSecured = new System.Windows.Forms.CheckBox();
            this.labelRemoteP12Path = new System.Windows.Forms.Label();
            this.textBoxRemoteP12Path = new System.Windows.Forms.TextBox();
            this.buttonRemoteP12Path = new System.Windows.Forms.Button();
            this.labelRemoteP12Password = new System.Windows.Forms.Label();
            this.textBoxRemoteP12Password = new System.Windows.Forms.TextBox();
            this.columnHeaderCategoryLabel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCategoryPath = new System.Windows.Forms.ColumnHeader();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageFolders.SuspendLayout();
            this.tabPageDownloads.SuspendLayout();
            this.tabPageCategories.SuspendLayout();
            this.tabPageWeb.SuspendLayout();
            this.groupBoxRemoteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBandwidthLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemotePort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemoteTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageFolders);
            this.tabControl.Controls.Add(this.tabPageDownloads);
            this.tabControl.Controls.Add(this.tabPageCategories);
            this.tabControl.Controls.Add(this.tabPageWeb);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(504, 380);
            this.tabControl.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(356, 396);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(437, 396);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.labelLanguage);
            this.tabPageGeneral.Controls.Add(this.comboBoxLanguage);
            this.tabPageGeneral.Controls.Add(this.checkBoxAskConfirmLeaving);
            this.tabPageGeneral.Controls.Add(this.checkBoxRemainsIcon);
            this.tabPageGeneral.Controls.Add(this.checkBoxIconized);
            this.tabPageGeneral.Controls.Add(this.checkBoxIconizedAtStartup);
            this.tabPageGeneral.Controls.Add(this.checkBoxPopupBeforeShutdown);
            this.tabPageGeneral.Controls.Add(this.checkBoxCheckUpdates);
            this.tabPageGeneral.Controls.Add(this.checkBoxDisplayTooltip);
            this.tabPageGeneral.Controls.Add(this.checkBoxStoreLogs);
            this.tabPageGeneral.Controls.Add(this.checkBoxStoreNzb);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(496, 354);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPageFolders
            // 
            this.tabPageFolders.Controls.Add(this.labelCacheDir);
            this.tabPageFolders.Controls.Add(this.textBoxCacheDir);
            this.tabPageFolders.Controls.Add(this.buttonCacheDir);
            this.tabPageFolders.Controls.Add(this.labelDownloadDir);
            this.tabPageFolders.Controls.Add(this.textBoxDownloadDir);
            this.tabPageFolders.Controls.Add(this.buttonDownloadDir);
            this.tabPageFolders.Controls.Add(this.labelExtractedDir);
            this.tabPageFolders.Controls.Add(this.textBoxExtractedDir);
            this.tabPageFolders.Controls.Add(this.buttonExtractedDir);
            this.tabPageFolders.Controls.Add(this.labelAutoImportDir);
            this.tabPageFolders.Controls.Add(this.textBoxAutoImportDir);
            this.tabPageFolders.Controls.Add(this.buttonAutoImportDir);
            this.tabPageFolders.Controls.Add(this.checkBoxAutoImportEnabled);
            this.tabPageFolders.Controls.Add(this.labelFoldersLocked);
            this.tabPageFolders.Location = new System.Drawing.Point(4, 22);
            this.tabPageFolders.Name = "tabPageFolders";
            this.tabPageFolders.Size = new System.Drawing.Size(496, 354);
            this.tabPageFolders.TabIndex = 1;
            this.tabPageFolders.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFolders.UseVisualStyleBackColor = true;
            // 
            // tabPageDownloads
            // 
            this.tabPageDownloads.Controls.Add(this.checkBoxSeparateFolders);
            this.tabPageDownloads.Controls.Add(this.labelBandwidthLimit);
            this.tabPageDownloads.Controls.Add(this.numericUpDownBandwidthLimit);
            this.tabPageDownloads.Controls.Add(this.labelConnectionTimeout);
            this.tabPageDownloads.Controls.Add(this.numericUpDownConnectionTimeout);
            this.tabPageDownloads.Controls.Add(this.checkBoxSmartDownload);
            this.tabPageDownloads.Controls.Add(this.checkBoxCheckOpenExtractInFolder);
            this.tabPageDownloads.Controls.Add(this.checkBoxAutoPar2Unrar);
            this.tabPageDownloads.Controls.Add(this.checkBoxAutoDelDlFolder);
            this.tabPageDownloads.Controls.Add(this.checkBoxAutoDelCompleteFromBatch);
            this.tabPageDownloads.Controls.Add(this.labelExtensionsToDelete);
            this.tabPageDownloads.Controls.Add(this.textBoxExtensionsToDelete);
            this.tabPageDownloads.Location = new System.Drawing.Point(4, 22);
            this.tabPageDownloads.Name = "tabPageDownloads";
            this.tabPageDownloads.Size = new System.Drawing.Size(496, 354);
            this.tabPageDownloads.TabIndex = 2;
            this.tabPageDownloads.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDownloads.UseVisualStyleBackColor = true;
            // 
            // tabPageCategories
            // 
            this.tabPageCategories.Controls.Add(this.listViewCategories);
            this.tabPageCategories.Controls.Add(this.labelCategoryLabel);
            this.tabPageCategories.Controls.Add(this.textBoxCategoryLabel);
            this.tabPageCategories.Controls.Add(this.labelCategoryPath);
            this.tabPageCategories.Controls.Add(this.textBoxCategoryPath);
            this.tabPageCategories.Controls.Add(this.buttonCategoryPath);
            this.tabPageCategories.Controls.Add(this.buttonCategoryAdd);
            this.tabPageCategories.Controls.Add(this.buttonCategoryRemove);
            this.tabPageCategories.Location = new System.Drawing.Point(4, 22);
            this.tabPageCategories.Name = "tabPageCategories";
            this.tabPageCategories.Size = new System.Drawing.Size(496, 354);
            this.tabPageCategories.TabIndex = 3;
            this.tabPageCategories.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCategories.UseVisualStyleBackColor = true;
            // 
            // tabPageWeb
            // 
            this.tabPageWeb.Controls.Add(this.checkBoxLaunchBrowserHomePage);
            this.tabPageWeb.Controls.Add(this.labelBrowserHomePage);
            this.tabPageWeb.Controls.Add(this.textBoxBrowserHomePage);
            this.tabPageWeb.Controls.Add(this.groupBoxRemoteControl);
            this.tabPageWeb.Location = new System.Drawing.Point(4, 22);
            this.tabPageWeb.Name = "tabPageWeb";
            this.tabPageWeb.Size = new System.Drawing.Size(496, 354);
            this.tabPageWeb.TabIndex = 4;
            this.tabPageWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWeb.UseVisualStyleBackColor = true;
            // 
            // labelLanguage
            // 
            this.labelLanguage.Location = new System.Drawing.Point(12, 15);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(150, 20);
            this.labelLanguage.TabIndex = 0;
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.Location = new System.Drawing.Point(170, 12);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(200, 21);
            this.comboBoxLanguage.TabIndex = 1;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // checkBoxAskConfirmLeaving
            // 
            this.checkBoxAskConfirmLeaving.Location = new System.Drawing.Point(12, 48);
            this.checkBoxAskConfirmLeaving.Name = "checkBoxAskConfirmLeaving";
            this.checkBoxAskConfirmLeaving.Size = new System.Drawing.Size(470, 22);
            this.checkBoxAskConfirmLeaving.TabIndex = 2;
            this.checkBoxAskConfirmLeaving.UseVisualStyleBackColor = true;
            // 
            // checkBoxRemainsIcon
            // 
            this.checkBoxRemainsIcon.Location = new System.Drawing.Point(12, 76);
            this.checkBoxRemainsIcon.Name = "checkBoxRemainsIcon";
            this.checkBoxRemainsIcon.Size = new System.Drawing.Size(470, 22);
            this.checkBoxRemainsIcon.TabIndex = 3;
            this.checkBoxRemainsIcon.UseVisualStyleBackColor = true;
            // 
            // checkBoxIconized
            // 
            this.checkBoxIconized.Location = new System.Drawing.Point(12, 104);
            this.checkBoxIconized.Name = "checkBoxIconized";
            this.checkBoxIconized.Size = new System.Drawing.Size(470, 22);
            this.checkBoxIconized.TabIndex = 4;
            this.checkBoxIconized.UseVisualStyleBackColor = true;
            // 
            // checkBoxIconizedAtStartup
            // 
            this.checkBoxIconizedAtStartup.Location = new System.Drawing.Point(12, 132);
            this.checkBoxIconizedAtStartup.Name = "checkBoxIconizedAtStartup";
            this.checkBoxIconizedAtStartup.Size = new System.Drawing.Size(470, 22);
            this.checkBoxIconizedAtStartup.TabIndex = 5;
            this.checkBoxIconizedAtStartup.UseVisualStyleBackColor = true;
            // 
            // checkBoxPopupBeforeShutdown
            // 
            this.checkBoxPopupBeforeShutdown.Location = new System.Drawing.Point(12, 160);
            this.checkBoxPopupBeforeShutdown.Name = "checkBoxPopupBeforeShutdown";
            this.checkBoxPopupBeforeShutdown.Size = new System.Drawing.Size(470, 22);
            this.checkBoxPopupBeforeShutdown.TabIndex = 6;
            this.checkBoxPopupBeforeShutdown.UseVisualStyleBackColor = true;
            // 
            // checkBoxCheckUpdates
            // 
            this.checkBoxCheckUpdates.Location = new System.Drawing.Point(12, 188);
            this.checkBoxCheckUpdates.Name = "checkBoxCheckUpdates";
            this.checkBoxCheckUpdates.Size = new System.Drawing.Size(470, 22);
            this.checkBoxCheckUpdates.TabIndex = 7;
            this.checkBoxCheckUpdates.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayTooltip
            // 
            this.checkBoxDisplayTooltip.Location = new System.Drawing.Point(12, 216);
            this.checkBoxDisplayTooltip.Name = "checkBoxDisplayTooltip";
            this.checkBoxDisplayTooltip.Size = new System.Drawing.Size(470, 22);
            this.checkBoxDisplayTooltip.TabIndex = 8;
            this.checkBoxDisplayTooltip.UseVisualStyleBackColor = true;
            // 
            // checkBoxStoreLogs
            // 
            this.checkBoxStoreLogs.Location = new System.Drawing.Point(12, 244);
            this.checkBoxStoreLogs.Name = "checkBoxStoreLogs";
            this.checkBoxStoreLogs.Size = new System.Drawing.Size(470, 22);
            this.checkBoxStoreLogs.TabIndex = 9;
            this.checkBoxStoreLogs.UseVisualStyleBackColor = true;
            // 
            // checkBoxStoreNzb
            // 
            this.checkBoxStoreNzb.Location = new System.Drawing.Point(12, 272);
            this.checkBoxStoreNzb.Name = "checkBoxStoreNzb";
            this.checkBoxStoreNzb.Size = new System.Drawing.Size(470, 22);
            this.checkBoxStoreNzb.TabIndex = 10;
            this.checkBoxStoreNzb.UseVisualStyleBackColor = true;
            // 
            // labelCacheDir
            // 
            this.labelCacheDir.Location = new System.Drawing.Point(12, 15);
            this.labelCacheDir.Name = "labelCacheDir";
            this.labelCacheDir.Size = new System.Drawing.Size(190, 20);
            this.labelCacheDir.TabIndex = 0;
            // 
            // textBoxCacheDir
            // 
            this.textBoxCacheDir.Location = new System.Drawing.Point(205, 12);
            this.textBoxCacheDir.Name = "textBoxCacheDir";
            this.textBoxCacheDir.Size = new System.Drawing.Size(235, 20);
            this.textBoxCacheDir.TabIndex = 1;
            // 
            // buttonCacheDir
            // 
            this.buttonCacheDir.Location = new System.Drawing.Point(446, 10);
            this.buttonCacheDir.Name = "buttonCacheDir";
            this.buttonCacheDir.Size = new System.Drawing.Size(36, 24);
            this.buttonCacheDir.TabIndex = 2;
            this.buttonCacheDir.Text = "...";
            this.buttonCacheDir.UseVisualStyleBackColor = true;
            this.buttonCacheDir.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // labelDownloadDir
            // 
            this.labelDownloadDir.Location = new System.Drawing.Point(12, 47);
            this.labelDownloadDir.Name = "labelDownloadDir";
            this.labelDownloadDir.Size = new System.Drawing.Size(190, 20);
            this.labelDownloadDir.TabIndex = 3;
            // 
            // textBoxDownloadDir
            // 
            this.textBoxDownloadDir.Location = new System.Drawing.Point(205, 44);
            this.textBoxDownloadDir.Name = "textBoxDownloadDir";
            this.textBoxDownloadDir.Size = new System.Drawing.Size(235, 20);
            this.textBoxDownloadDir.TabIndex = 4;
            // 
            // buttonDownloadDir
            // 
            this.buttonDownloadDir.Location = new System.Drawing.Point(446, 42);
            this.buttonDownloadDir.Name = "buttonDownloadDir";
            this.buttonDownloadDir.Size = new System.Drawing.Size(36, 24);
            this.buttonDownloadDir.TabIndex = 5;
            this.buttonDownloadDir.Text = "...";
            this.buttonDownloadDir.UseVisualStyleBackColor = true;
            this.buttonDownloadDir.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // labelExtractedDir
            // 
            this.labelExtractedDir.Location = new System.Drawing.Point(12, 79);
            this.labelExtractedDir.Name = "labelExtractedDir";
            this.labelExtractedDir.Size = new System.Drawing.Size(190, 20);
            this.labelExtractedDir.TabIndex = 6;
            // 
            // textBoxExtractedDir
            // 
            this.textBoxExtractedDir.Location = new System.Drawing.Point(205, 76);
            this.textBoxExtractedDir.Name = "textBoxExtractedDir";
            this.textBoxExtractedDir.Size = new System.Drawing.Size(235, 20);
            this.textBoxExtractedDir.TabIndex = 7;
            // 
            // buttonExtractedDir
            // 
            this.buttonExtractedDir.Location = new System.Drawing.Point(446, 74);
            this.buttonExtractedDir.Name = "buttonExtractedDir";
            this.buttonExtractedDir.Size = new System.Drawing.Size(36, 24);
            this.buttonExtractedDir.TabIndex = 8;
            this.buttonExtractedDir.Text = "...";
            this.buttonExtractedDir.UseVisualStyleBackColor = true;
            this.buttonExtractedDir.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // labelAutoImportDir
            // 
            this.labelAutoImportDir.Location = new System.Drawing.Point(12, 111);
            this.labelAutoImportDir.Name = "labelAutoImportDir";
            this.labelAutoImportDir.Size = new System.Drawing.Size(190, 20);
            this.labelAutoImportDir.TabIndex = 9;
            // 
            // textBoxAutoImportDir
            // 
            this.textBoxAutoImportDir.Location = new System.Drawing.Point(205, 108);
            this.textBoxAutoImportDir.Name = "textBoxAutoImportDir";
            this.textBoxAutoImportDir.Size = new System.Drawing.Size(235, 20);
            this.textBoxAutoImportDir.TabIndex = 10;
            // 
            // buttonAutoImportDir
            // 
            this.buttonAutoImportDir.Location = new System.Drawing.Point(446, 106);
            this.buttonAutoImportDir.Name = "buttonAutoImportDir";
            this.buttonAutoImportDir.Size = new System.Drawing.Size(36, 24);
            this.buttonAutoImportDir.TabIndex = 11;
            this.buttonAutoImportDir.Text = "...";
            this.buttonAutoImportDir.UseVisualStyleBackColor = true;
            this.buttonAutoImportDir.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // checkBoxAutoImportEnabled
            // 
            this.checkBoxAutoImportEnabled.Location = new System.Drawing.Point(12, 140);
            this.checkBoxAutoImportEnabled.Name = "checkBoxAutoImportEnabled";
            this.checkBoxAutoImportEnabled.Size = new System.Drawing.Size(470, 22);
            this.checkBoxAutoImportEnabled.TabIndex = 12;
            this.checkBoxAutoImportEnabled.UseVisualStyleBackColor = true;
            // 
            // labelFoldersLocked
            // 
            this.labelFoldersLocked.Location = new System.Drawing.Point(12, 176);
            this.labelFoldersLocked.Name = "labelFoldersLocked";
            this.labelFoldersLocked.Size = new System.Drawing.Size(470, 40);
            this.labelFoldersLocked.TabIndex = 13;
            this.labelFoldersLocked.ForeColor = System.Drawing.Color.Firebrick;
            this.labelFoldersLocked.Visible = false;
            // 
            // checkBoxSeparateFolders
            // 
            this.checkBoxSeparateFolders.Location = new System.Drawing.Point(12, 12);
            this.checkBoxSeparateFolders.Name = "checkBoxSeparateFolders";
            this.checkBoxSeparateFolders.Size = new System.Drawing.Size(470, 22);
            this.checkBoxSeparateFolders.TabIndex = 0;
            this.checkBoxSeparateFolders.UseVisualStyleBackColor = true;
            // 
            // labelBandwidthLimit
            // 
            this.labelBandwidthLimit.Location = new System.Drawing.Point(12, 43);
            this.labelBandwidthLimit.Name = "labelBandwidthLimit";
            this.labelBandwidthLimit.Size = new System.Drawing.Size(300, 20);
            this.labelBandwidthLimit.TabIndex = 1;
            // 
            // numericUpDownBandwidthLimit
            // 
            this.numericUpDownBandwidthLimit.Location = new System.Drawing.Point(320, 40);
            this.numericUpDownBandwidthLimit.Name = "numericUpDownBandwidthLimit";
            this.numericUpDownBandwidthLimit.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownBandwidthLimit.TabIndex = 2;
            this.numericUpDownBandwidthLimit.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
            // 
            // labelConnectionTimeout
            // 
            this.labelConnectionTimeout.Location = new System.Drawing.Point(12, 71);
            this.labelConnectionTimeout.Name = "labelConnectionTimeout";
            this.labelConnectionTimeout.Size = new System.Drawing.Size(300, 20);
            this.labelConnectionTimeout.TabIndex = 3;
            // 
            // numericUpDownConnectionTimeout
            // 
            this.numericUpDownConnectionTimeout.Location = new System.Drawing.Point(320, 68);
            this.numericUpDownConnectionTimeout.Name = "numericUpDownConnectionTimeout";
            this.numericUpDownConnectionTimeout.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownConnectionTimeout.TabIndex = 4;
            this.numericUpDownConnectionTimeout.Maximum = new decimal(new int[] {600000, 0, 0, 0});
            this.numericUpDownConnectionTimeout.Increment = new decimal(new int[] {1000, 0, 0, 0});
            // 
            // checkBoxSmartDownload
            // 
            this.checkBoxSmartDownload.Location = new System.Drawing.Point(12, 98);
            this.checkBoxSmartDownload.Name = "checkBoxSmartDownload";
            this.checkBoxSmartDownload.Size = new System.Drawing.Size(470, 22);
            this.checkBoxSmartDownload.TabIndex = 5;
            this.checkBoxSmartDownload.UseVisualStyleBackColor = true;
            // 
            // checkBoxCheckOpenExtractInFolder
            // 
            this.checkBoxCheckOpenExtractInFolder.Location = new System.Drawing.Point(12, 126);
            this.checkBoxCheckOpenExtractInFolder.Name = "checkBoxCheckOpenExtractInFolder";
            this.checkBoxCheckOpenExtractInFolder.Size = new System.Drawing.Size(470, 22);
            this.checkBoxCheckOpenExtractInFolder.TabIndex = 6;
            this.checkBoxCheckOpenExtractInFolder.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoPar2Unrar
            // 
            this.checkBoxAutoPar2Unrar.Location = new System.Drawing.Point(12, 154);
            this.checkBoxAutoPar2Unrar.Name = "checkBoxAutoPar2Unrar";
            this.checkBoxAutoPar2Unrar.Size = new System.Drawing.Size(470, 22);
            this.checkBoxAutoPar2Unrar.TabIndex = 7;
            this.checkBoxAutoPar2Unrar.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoDelDlFolder
            // 
            this.checkBoxAutoDelDlFolder.Location = new System.Drawing.Point(12, 182);
            this.checkBoxAutoDelDlFolder.Name = "checkBoxAutoDelDlFolder";
            this.checkBoxAutoDelDlFolder.Size = new System.Drawing.Size(470, 22);
            this.checkBoxAutoDelDlFolder.TabIndex = 8;
            this.checkBoxAutoDelDlFolder.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoDelCompleteFromBatch
            // 
            this.checkBoxAutoDelCompleteFromBatch.Location = new System.Drawing.Point(12, 210);
            this.checkBoxAutoDelCompleteFromBatch.Name = "checkBoxAutoDelCompleteFromBatch";
            this.checkBoxAutoDelCompleteFromBatch.Size = new System.Drawing.Size(470, 22);
            this.checkBoxAutoDelCompleteFromBatch.TabIndex = 9;
            this.checkBoxAutoDelCompleteFromBatch.UseVisualStyleBackColor = true;
            // 
            // labelExtensionsToDelete
            // 
            this.labelExtensionsToDelete.Location = new System.Drawing.Point(12, 241);
            this.labelExtensionsToDelete.Name = "labelExtensionsToDelete";
            this.labelExtensionsToDelete.Size = new System.Drawing.Size(300, 20);
            this.labelExtensionsToDelete.TabIndex = 10;
            // 
            // textBoxExtensionsToDelete
            // 
            this.textBoxExtensionsToDelete.Location = new System.Drawing.Point(320, 238);
            this.textBoxExtensionsToDelete.Name = "textBoxExtensionsToDelete";
            this.textBoxExtensionsToDelete.Size = new System.Drawing.Size(162, 20);
            this.textBoxExtensionsToDelete.TabIndex = 11;
            // 
            // listViewCategories
            // 
            this.listViewCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCategoryLabel,
            this.columnHeaderCategoryPath});
            this.listViewCategories.Location = new System.Drawing.Point(12, 12);
            this.listViewCategories.Name = "listViewCategories";
            this.listViewCategories.Size = new System.Drawing.Size(470, 210);
            this.listViewCategories.TabIndex = 0;
            this.listViewCategories.FullRowSelect = true;
            this.listViewCategories.HideSelection = false;
            this.listViewCategories.MultiSelect = false;
            this.listViewCategories.View = System.Windows.Forms.View.Details;
            this.listViewCategories.UseCompatibleStateImageBehavior = false;
            this.listViewCategories.SelectedIndexChanged += new System.EventHandler(this.listViewCategories_SelectedIndexChanged);
            // 
            // labelCategoryLabel
            // 
            this.labelCategoryLabel.Location = new System.Drawing.Point(12, 235);
            this.labelCategoryLabel.Name = "labelCategoryLabel";
            this.labelCategoryLabel.Size = new System.Drawing.Size(150, 20);
            this.labelCategoryLabel.TabIndex = 1;
            // 
            // textBoxCategoryLabel
            // 
            this.textBoxCategoryLabel.Location = new System.Drawing.Point(170, 232);
            this.textBoxCategoryLabel.Name = "textBoxCategoryLabel";
            this.textBoxCategoryLabel.Size = new System.Drawing.Size(270, 20);
            this.textBoxCategoryLabel.TabIndex = 2;
            // 
            // labelCategoryPath
            // 
            this.labelCategoryPath.Location = new System.Drawing.Point(12, 263);
            this.labelCategoryPath.Name = "labelCategoryPath";
            this.labelCategoryPath.Size = new System.Drawing.Size(150, 20);
            this.labelCategoryPath.TabIndex = 3;
            // 
            // textBoxCategoryPath
            // 
            this.textBoxCategoryPath.Location = new System.Drawing.Point(170, 260);
            this.textBoxCategoryPath.Name = "textBoxCategoryPath";
            this.textBoxCategoryPath.Size = new System.Drawing.Size(270, 20);
            this.textBoxCategoryPath.TabIndex = 4;
            // 
            // buttonCategoryPath
            // 
            this.buttonCategoryPath.Location = new System.Drawing.Point(446, 258);
            this.buttonCategoryPath.Name = "buttonCategoryPath";
            this.buttonCategoryPath.Size = new System.Drawing.Size(36, 24);
            this.buttonCategoryPath.TabIndex = 5;
            this.buttonCategoryPath.Text = "...";
            this.buttonCategoryPath.UseVisualStyleBackColor = true;
            this.buttonCategoryPath.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // buttonCategoryAdd
            // 
            this.buttonCategoryAdd.Location = new System.Drawing.Point(290, 294);
            this.buttonCategoryAdd.Name = "buttonCategoryAdd";
            this.buttonCategoryAdd.Size = new System.Drawing.Size(92, 25);
            this.buttonCategoryAdd.TabIndex = 6;
            this.buttonCategoryAdd.UseVisualStyleBackColor = true;
            this.buttonCategoryAdd.Click += new System.EventHandler(this.buttonCategoryAdd_Click);
            // 
            // buttonCategoryRemove
            // 
            this.buttonCategoryRemove.Location = new System.Drawing.Point(390, 294);
            this.buttonCategoryRemove.Name = "buttonCategoryRemove";
            this.buttonCategoryRemove.Size = new System.Drawing.Size(92, 25);
            this.buttonCategoryRemove.TabIndex = 7;
            this.buttonCategoryRemove.UseVisualStyleBackColor = true;
            this.buttonCategoryRemove.Click += new System.EventHandler(this.buttonCategoryRemove_Click);
            // 
            // checkBoxLaunchBrowserHomePage
            // 
            this.checkBoxLaunchBrowserHomePage.Location = new System.Drawing.Point(12, 12);
            this.checkBoxLaunchBrowserHomePage.Name = "checkBoxLaunchBrowserHomePage";
            this.checkBoxLaunchBrowserHomePage.Size = new System.Drawing.Size(470, 22);
            this.checkBoxLaunchBrowserHomePage.TabIndex = 0;
            this.checkBoxLaunchBrowserHomePage.UseVisualStyleBackColor = true;
            // 
            // labelBrowserHomePage
            // 
            this.labelBrowserHomePage.Location = new System.Drawing.Point(12, 43);
            this.labelBrowserHomePage.Name = "labelBrowserHomePage";
            this.labelBrowserHomePage.Size = new System.Drawing.Size(150, 20);
            this.labelBrowserHomePage.TabIndex = 1;
            // 
            // textBoxBrowserHomePage
            // 
            this.textBoxBrowserHomePage.Location = new System.Drawing.Point(170, 40);
            this.textBoxBrowserHomePage.Name = "textBoxBrowserHomePage";
            this.textBoxBrowserHomePage.Size = new System.Drawing.Size(312, 20);
            this.textBoxBrowserHomePage.TabIndex = 2;
            // 
            // groupBoxRemoteControl
            // 
            this.groupBoxRemoteControl.Controls.Add(this.labelRemotePort);
            this.groupBoxRemoteControl.Controls.Add(this.numericUpDownRemotePort);
            this.groupBoxRemoteControl.Controls.Add(this.labelRemoteTimeout);
            this.groupBoxRemoteControl.Controls.Add(this.numericUpDownRemoteTimeout);
            this.groupBoxRemoteControl.Controls.Add(this.labelRemoteLogin);
            this.groupBoxRemoteControl.Controls.Add(this.textBoxRemoteLogin);
            this.groupBoxRemoteControl.Controls.Add(this.labelRemotePassword);
            this.groupBoxRemoteControl.Controls.Add(this.textBoxRemotePassword);
            this.groupBoxRemoteControl.Controls.Add(this.checkBoxRemoteSecured);
            this.groupBoxRemoteControl.Controls.Add(this.labelRemoteP12Path);
            this.groupBoxRemoteControl.Controls.Add(this.textBoxRemoteP12Path);
            this.groupBoxRemoteControl.Controls.Add(this.buttonRemoteP12Path);
            this.groupBoxRemoteControl.Controls.Add(this.labelRemoteP12Password);
            this.groupBoxRemoteControl.Controls.Add(this.textBoxRemoteP12Password);
            this.groupBoxRemoteControl.Location = new System.Drawing.Point(12, 74);
            this.groupBoxRemoteControl.Name = "groupBoxRemoteControl";
            this.groupBoxRemoteControl.Size = new System.Drawing.Size(470, 266);
            this.groupBoxRemoteControl.TabIndex = 3;
            // 
            // labelRemotePort
            // 
            this.labelRemotePort.Location = new System.Drawing.Point(12, 25);
            this.labelRemotePort.Name = "labelRemotePort";
            this.labelRemotePort.Size = new System.Drawing.Size(150, 20);
            this.labelRemotePort.TabIndex = 0;
            // 
            // numericUpDownRemotePort
            // 
            this.numericUpDownRemotePort.Location = new System.Drawing.Point(170, 22);
            this.numericUpDownRemotePort.Name = "numericUpDownRemotePort";
            this.numericUpDownRemotePort.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownRemotePort.TabIndex = 1;
            this.numericUpDownRemotePort.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numericUpDownRemotePort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numericUpDownRemotePort.Value = new decimal(new int[] {8080, 0, 0, 0});
            // 
            // labelRemoteTimeout
            // 
            this.labelRemoteTimeout.Location = new System.Drawing.Point(12, 53);
            this.labelRemoteTimeout.Name = "labelRemoteTimeout";
            this.labelRemoteTimeout.Size = new System.Drawing.Size(150, 20);
            this.labelRemoteTimeout.TabIndex = 2;
            // 
            // numericUpDownRemoteTimeout
            // 
            this.numericUpDownRemoteTimeout.Location = new System.Drawing.Point(170, 50);
            this.numericUpDownRemoteTimeout.Name = "numericUpDownRemoteTimeout";
            this.numericUpDownRemoteTimeout.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownRemoteTimeout.TabIndex = 3;
            this.numericUpDownRemoteTimeout.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            // 
            // labelRemoteLogin
            // 
            this.labelRemoteLogin.Location = new System.Drawing.Point(12, 81);
            this.labelRemoteLogin.Name = "labelRemoteLogin";
            this.labelRemoteLogin.Size = new System.Drawing.Size(150, 20);
            this.labelRemoteLogin.TabIndex = 4;
            // 
            // textBoxRemoteLogin
            // 
            this.textBoxRemoteLogin.Location = new System.Drawing.Point(170, 78);
            this.textBoxRemoteLogin.Name = "textBoxRemoteLogin";
            this.textBoxRemoteLogin.Size = new System.Drawing.Size(180, 20);
            this.textBoxRemoteLogin.TabIndex = 5;
            // 
            // labelRemotePassword
            // 
            this.labelRemotePassword.Location = new System.Drawing.Point(12, 109);
            this.labelRemotePassword.Name = "labelRemotePassword";
            this.labelRemotePassword.Size = new System.Drawing.Size(150, 20);
            this.labelRemotePassword.TabIndex = 6;
            // 
            // textBoxRemotePassword
            // 
            this.textBoxRemotePassword.Location = new System.Drawing.Point(170, 106);
            this.textBoxRemotePassword.Name = "textBoxRemotePassword";
            this.textBoxRemotePassword.Size = new System.Drawing.Size(180, 20);
            this.textBoxRemotePassword.TabIndex = 7;
            this.textBoxRemotePassword.UseSystemPasswordChar = true;
            // 
            // checkBoxRemoteSecured
            // 
            this.checkBoxRemoteSecured.Location = new System.Drawing.Point(12, 136);
            this.checkBoxRemoteSecured.Name = "checkBoxRemoteSecured";
            this.checkBoxRemoteSecured.Size = new System.Drawing.Size(450, 22);
            this.checkBoxRemoteSecured.TabIndex = 8;
            this.checkBoxRemoteSecured.UseVisualStyleBackColor = true;
            this.checkBoxRemoteSecured.CheckedChanged += new System.EventHandler(this.checkBoxRemoteSecured_CheckedChanged);
            // 
            // labelRemoteP12Path
            // 
            this.labelRemoteP12Path.Location = new System.Drawing.Point(12, 167);
            this.labelRemoteP12Path.Name = "labelRemoteP12Path";
            this.labelRemoteP12Path.Size = new System.Drawing.Size(150, 20);
            this.labelRemoteP12Path.TabIndex = 9;
            // 
            // textBoxRemoteP12Path
            // 
            this.textBoxRemoteP12Path.Location = new System.Drawing.Point(170, 164);
            this.textBoxRemoteP12Path.Name = "textBoxRemoteP12Path";
            this.textBoxRemoteP12Path.Size = new System.Drawing.Size(248, 20);
            this.textBoxRemoteP12Path.TabIndex = 10;
            // 
            // buttonRemoteP12Path
            // 
            this.buttonRemoteP12Path.Location = new System.Drawing.Point(424, 162);
            this.buttonRemoteP12Path.Name = "buttonRemoteP12Path";
            this.buttonRemoteP12Path.Size = new System.Drawing.Size(36, 24);
            this.buttonRemoteP12Path.TabIndex = 11;
            this.buttonRemoteP12Path.Text = "...";
            this.buttonRemoteP12Path.UseVisualStyleBackColor = true;
            this.buttonRemoteP12Path.Click += new System.EventHandler(this.buttonRemoteP12Path_Click);
            // 
            // labelRemoteP12Password
            // 
            this.labelRemoteP12Password.Location = new System.Drawing.Point(12, 195);
            this.labelRemoteP12Password.Name = "labelRemoteP12Password";
            this.labelRemoteP12Password.Size = new System.Drawing.Size(155, 20);
            this.labelRemoteP12Password.TabIndex = 12;
            // 
            // textBoxRemoteP12Password
            // 
            this.textBoxRemoteP12Password.Location = new System.Drawing.Point(170, 192);
            this.textBoxRemoteP12Password.Name = "textBoxRemoteP12Password";
            this.textBoxRemoteP12Password.Size = new System.Drawing.Size(180, 20);
            this.textBoxRemoteP12Password.TabIndex = 13;
            this.textBoxRemoteP12Password.UseSystemPasswordChar = true;
            // 
            // columnHeaderCategoryLabel
            // 
            this.columnHeaderCategoryLabel.Width = 150;
            // 
            // columnHeaderCategoryPath
            // 
            this.columnHeaderCategoryPath.Width = 300;
            // 
            // FormPreferences
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(520, 429);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CyveTia";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBandwidthLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemotePort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemoteTimeout)).EndInit();
            this.groupBoxRemoteControl.ResumeLayout(false);
            this.groupBoxRemoteControl.PerformLayout();
            this.tabPageWeb.ResumeLayout(false);
            this.tabPageWeb.PerformLayout();
            this.tabPageCategories.ResumeLayout(false);
            this.tabPageCategories.PerformLayout();
            this.tabPageDownloads.ResumeLayout(false);
            this.tabPageDownloads.PerformLayout();
            this.tabPageFolders.ResumeLayout(false);
            this.tabPageFolders.PerformLayout();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
