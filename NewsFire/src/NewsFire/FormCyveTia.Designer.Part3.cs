namespace NewsFire
{
    public partial class FormCyveTia : System.Windows.Forms.Form
    {        
        private void InitializeComponentPart3()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCyveTia));
			GlacialComponents.Controls.GLColumn columnEmbType = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnEmbDateTime = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnEmbFilename = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnEmbMessage = new GlacialComponents.Controls.GLColumn();
			
			this.labelSearchSizeBetween.Location = new System.Drawing.Point(274, 91);
			this.labelSearchSizeBetween.Name = "labelSearchSizeBetween";
			this.labelSearchSizeBetween.Size = new System.Drawing.Size(80, 14);
			this.labelSearchSizeBetween.TabIndex = 32;
			this.labelSearchSizeBetween.Text = "Size between :";
			
			this.groupBoxSearchExperimentalOptions.Controls.Add(this.checkBoxSearchShowPostsNfo);
			this.groupBoxSearchExperimentalOptions.Controls.Add(this.checkBoxSearchShowCollections);
			this.groupBoxSearchExperimentalOptions.Location = new System.Drawing.Point(354, 19);
			this.groupBoxSearchExperimentalOptions.Name = "groupBoxSearchExperimentalOptions";
			this.groupBoxSearchExperimentalOptions.Size = new System.Drawing.Size(266, 62);
			this.groupBoxSearchExperimentalOptions.TabIndex = 31;
			this.groupBoxSearchExperimentalOptions.TabStop = false;
			this.groupBoxSearchExperimentalOptions.Text = "Experimental options";
			
			this.checkBoxSearchShowPostsNfo.AutoSize = true;
			this.checkBoxSearchShowPostsNfo.Enabled = false;
			this.checkBoxSearchShowPostsNfo.Location = new System.Drawing.Point(6, 41);
			this.checkBoxSearchShowPostsNfo.Name = "checkBoxSearchShowPostsNfo";
			this.checkBoxSearchShowPostsNfo.Size = new System.Drawing.Size(188, 18);
			this.checkBoxSearchShowPostsNfo.TabIndex = 1;
			this.checkBoxSearchShowPostsNfo.Text = "Only show posts that have a .nfo";
			this.checkBoxSearchShowPostsNfo.UseVisualStyleBackColor = true;
			
			this.checkBoxSearchShowCollections.AutoSize = true;
			this.checkBoxSearchShowCollections.Enabled = false;
			this.checkBoxSearchShowCollections.Location = new System.Drawing.Point(6, 21);
			this.checkBoxSearchShowCollections.Name = "checkBoxSearchShowCollections";
			this.checkBoxSearchShowCollections.Size = new System.Drawing.Size(234, 18);
			this.checkBoxSearchShowCollections.TabIndex = 0;
			this.checkBoxSearchShowCollections.Text = "Only show collections (hide individual files)";
			this.checkBoxSearchShowCollections.UseVisualStyleBackColor = true;
			
			this.checkBoxSearchEnableAdvancedSearch.AutoSize = true;
			this.checkBoxSearchEnableAdvancedSearch.Location = new System.Drawing.Point(9, 19);
			this.checkBoxSearchEnableAdvancedSearch.Name = "checkBoxSearchEnableAdvancedSearch";
			this.checkBoxSearchEnableAdvancedSearch.Size = new System.Drawing.Size(149, 18);
			this.checkBoxSearchEnableAdvancedSearch.TabIndex = 30;
			this.checkBoxSearchEnableAdvancedSearch.Text = "Enable Advanced Search";
			this.checkBoxSearchEnableAdvancedSearch.UseVisualStyleBackColor = true;
			this.checkBoxSearchEnableAdvancedSearch.CheckedChanged += new System.EventHandler(this.checkBoxSearchEnableAdvancedSearch_CheckedChanged);
			
			this.comboBoxSearchSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearchSortBy.Enabled = false;
			this.comboBoxSearchSortBy.FormattingEnabled = true;
			this.comboBoxSearchSortBy.Items.AddRange(new object[] {
            "Date (Most recent first)",
            "Date (Oldest first)",
            "Poster",
            "Subject"});
			this.comboBoxSearchSortBy.Location = new System.Drawing.Point(84, 88);
			this.comboBoxSearchSortBy.Name = "comboBoxSearchSortBy";
			this.comboBoxSearchSortBy.Size = new System.Drawing.Size(175, 22);
			this.comboBoxSearchSortBy.TabIndex = 17;
			
			this.labelSearchSortBy.AutoSize = true;
			this.labelSearchSortBy.Location = new System.Drawing.Point(6, 91);
			this.labelSearchSortBy.Name = "labelSearchSortBy";
			this.labelSearchSortBy.Size = new System.Drawing.Size(48, 14);
			this.labelSearchSortBy.TabIndex = 5;
			this.labelSearchSortBy.Text = "Sort by :";
			
			this.textBoxSearchNewsgroup.Enabled = false;
			this.textBoxSearchNewsgroup.Location = new System.Drawing.Point(84, 61);
			this.textBoxSearchNewsgroup.MaxLength = 512;
			this.textBoxSearchNewsgroup.Name = "textBoxSearchNewsgroup";
			this.textBoxSearchNewsgroup.Size = new System.Drawing.Size(264, 20);
			this.textBoxSearchNewsgroup.TabIndex = 4;
			this.textBoxSearchNewsgroup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyUp);
			
			this.labelSearchNewsgroup.AutoSize = true;
			this.labelSearchNewsgroup.Location = new System.Drawing.Point(6, 64);
			this.labelSearchNewsgroup.Name = "labelSearchNewsgroup";
			this.labelSearchNewsgroup.Size = new System.Drawing.Size(70, 14);
			this.labelSearchNewsgroup.TabIndex = 3;
			this.labelSearchNewsgroup.Text = "Newsgroup :";
			
			this.radioButtonSearchTypeBody.AutoSize = true;
			this.radioButtonSearchTypeBody.Enabled = false;
			this.radioButtonSearchTypeBody.Location = new System.Drawing.Point(199, 38);
			this.radioButtonSearchTypeBody.Name = "radioButtonSearchTypeBody";
			this.radioButtonSearchTypeBody.Size = new System.Drawing.Size(129, 18);
			this.radioButtonSearchTypeBody.TabIndex = 2;
			this.radioButtonSearchTypeBody.Text = "body (yEnc .nfo only)";
			this.radioButtonSearchTypeBody.UseVisualStyleBackColor = true;
			
			this.radioButtonSearchTypeSubjectFile.AutoSize = true;
			this.radioButtonSearchTypeSubjectFile.Checked = true;
			this.radioButtonSearchTypeSubjectFile.Enabled = false;
			this.radioButtonSearchTypeSubjectFile.Location = new System.Drawing.Point(84, 38);
			this.radioButtonSearchTypeSubjectFile.Name = "radioButtonSearchTypeSubjectFile";
			this.radioButtonSearchTypeSubjectFile.Size = new System.Drawing.Size(109, 18);
			this.radioButtonSearchTypeSubjectFile.TabIndex = 1;
			this.radioButtonSearchTypeSubjectFile.TabStop = true;
			this.radioButtonSearchTypeSubjectFile.Text = "subject / filename";
			this.radioButtonSearchTypeSubjectFile.UseVisualStyleBackColor = true;
			
			this.labelSearchSearchType.AutoSize = true;
			this.labelSearchSearchType.Location = new System.Drawing.Point(6, 40);
			this.labelSearchSearchType.Name = "labelSearchSearchType";
			this.labelSearchSearchType.Size = new System.Drawing.Size(72, 14);
			this.labelSearchSearchType.TabIndex = 0;
			this.labelSearchSearchType.Text = "Search type :";
			
			this.groupBoxSearchGroups.Controls.Add(this.radioButtonSearchPopGroups);
			this.groupBoxSearchGroups.Controls.Add(this.radioButtonSearchOtherGroups);
			this.groupBoxSearchGroups.Location = new System.Drawing.Point(12, 68);
			this.groupBoxSearchGroups.Name = "groupBoxSearchGroups";
			this.groupBoxSearchGroups.Size = new System.Drawing.Size(259, 58);
			this.groupBoxSearchGroups.TabIndex = 28;
			this.groupBoxSearchGroups.TabStop = false;
			this.groupBoxSearchGroups.Text = "Groups";
			
			this.radioButtonSearchPopGroups.AutoSize = true;
			this.radioButtonSearchPopGroups.Checked = true;
			this.radioButtonSearchPopGroups.Location = new System.Drawing.Point(6, 14);
			this.radioButtonSearchPopGroups.Name = "radioButtonSearchPopGroups";
			this.radioButtonSearchPopGroups.Size = new System.Drawing.Size(191, 18);
			this.radioButtonSearchPopGroups.TabIndex = 19;
			this.radioButtonSearchPopGroups.TabStop = true;
			this.radioButtonSearchPopGroups.Text = "Search in the most popular groups";
			this.radioButtonSearchPopGroups.UseVisualStyleBackColor = true;
			
			this.radioButtonSearchOtherGroups.AutoSize = true;
			this.radioButtonSearchOtherGroups.Location = new System.Drawing.Point(6, 38);
			this.radioButtonSearchOtherGroups.Name = "radioButtonSearchOtherGroups";
			this.radioButtonSearchOtherGroups.Size = new System.Drawing.Size(154, 18);
			this.radioButtonSearchOtherGroups.TabIndex = 20;
			this.radioButtonSearchOtherGroups.Text = "Search in the other groups";
			this.radioButtonSearchOtherGroups.UseVisualStyleBackColor = true;
			
			this.checkBoxSearchInverseSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxSearchInverseSel.AutoSize = true;
			this.checkBoxSearchInverseSel.Location = new System.Drawing.Point(6, 487);
			this.checkBoxSearchInverseSel.Name = "checkBoxSearchInverseSel";
			this.checkBoxSearchInverseSel.Size = new System.Drawing.Size(123, 18);
			this.checkBoxSearchInverseSel.TabIndex = 27;
			this.checkBoxSearchInverseSel.Text = "Inverser la sélection";
			this.checkBoxSearchInverseSel.UseVisualStyleBackColor = true;
			this.checkBoxSearchInverseSel.CheckedChanged += new System.EventHandler(this.checkBoxSearchInverseSel_CheckedChanged);
			
			this.checkBoxSearchSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxSearchSelectAll.AutoSize = true;
			this.checkBoxSearchSelectAll.Location = new System.Drawing.Point(6, 468);
			this.checkBoxSearchSelectAll.Name = "checkBoxSearchSelectAll";
			this.checkBoxSearchSelectAll.Size = new System.Drawing.Size(109, 18);
			this.checkBoxSearchSelectAll.TabIndex = 26;
			this.checkBoxSearchSelectAll.Text = "Tout sélectionner";
			this.checkBoxSearchSelectAll.UseVisualStyleBackColor = true;
			this.checkBoxSearchSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSearchSelectAll_CheckedChanged);
			
			this.buttonSearchPageNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSearchPageNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchPageNext.BackgroundImage")));
			this.buttonSearchPageNext.Enabled = false;
			this.buttonSearchPageNext.Location = new System.Drawing.Point(700, 460);
			this.buttonSearchPageNext.Name = "buttonSearchPageNext";
			this.buttonSearchPageNext.Size = new System.Drawing.Size(32, 32);
			this.buttonSearchPageNext.TabIndex = 25;
			this.buttonSearchPageNext.UseVisualStyleBackColor = true;
			this.buttonSearchPageNext.Click += new System.EventHandler(this.buttonSearchPageNext_Click);
			
			this.buttonSearchPagePrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSearchPagePrev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchPagePrev.BackgroundImage")));
			this.buttonSearchPagePrev.Enabled = false;
			this.buttonSearchPagePrev.Location = new System.Drawing.Point(637, 460);
			this.buttonSearchPagePrev.Name = "buttonSearchPagePrev";
			this.buttonSearchPagePrev.Size = new System.Drawing.Size(32, 32);
			this.buttonSearchPagePrev.TabIndex = 24;
			this.buttonSearchPagePrev.UseVisualStyleBackColor = true;
			this.buttonSearchPagePrev.Click += new System.EventHandler(this.buttonSearchPagePrev_Click);
			
			this.labelSearchPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelSearchPageNumber.AutoSize = true;
			this.labelSearchPageNumber.Location = new System.Drawing.Point(683, 467);
			this.labelSearchPageNumber.Name = "labelSearchPageNumber";
			this.labelSearchPageNumber.Size = new System.Drawing.Size(0, 14);
			this.labelSearchPageNumber.TabIndex = 23;
			
			this.labelSearchNbResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelSearchNbResults.AutoSize = true;
			this.labelSearchNbResults.Location = new System.Drawing.Point(766, 466);
			this.labelSearchNbResults.Name = "labelSearchNbResults";
			this.labelSearchNbResults.Size = new System.Drawing.Size(0, 14);
			this.labelSearchNbResults.TabIndex = 22;
			
			this.buttonSearchSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchSearch.Image")));
			this.buttonSearchSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSearchSearch.Location = new System.Drawing.Point(459, 41);
			this.buttonSearchSearch.Name = "buttonSearchSearch";
			this.buttonSearchSearch.Size = new System.Drawing.Size(91, 23);
			this.buttonSearchSearch.TabIndex = 21;
			this.buttonSearchSearch.Text = "Search !";
			this.buttonSearchSearch.UseVisualStyleBackColor = true;
			this.buttonSearchSearch.Click += new System.EventHandler(this.buttonSearchSearch_Click);
			
			this.comboBoxMaxAge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMaxAge.FormattingEnabled = true;
			this.comboBoxMaxAge.Location = new System.Drawing.Point(130, 159);
			this.comboBoxMaxAge.MaxDropDownItems = 10;
			this.comboBoxMaxAge.Name = "comboBoxMaxAge";
			this.comboBoxMaxAge.Size = new System.Drawing.Size(105, 22);
			this.comboBoxMaxAge.TabIndex = 18;
			
			this.labelSearchMaxAge.AutoSize = true;
			this.labelSearchMaxAge.Location = new System.Drawing.Point(9, 162);
			this.labelSearchMaxAge.Name = "labelSearchMaxAge";
			this.labelSearchMaxAge.Size = new System.Drawing.Size(114, 14);
			this.labelSearchMaxAge.TabIndex = 17;
			this.labelSearchMaxAge.Text = "Maximum age (Days) :";
			
			this.comboBoxResultsPerPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxResultsPerPage.FormattingEnabled = true;
			this.comboBoxResultsPerPage.Location = new System.Drawing.Point(130, 132);
			this.comboBoxResultsPerPage.Name = "comboBoxResultsPerPage";
			this.comboBoxResultsPerPage.Size = new System.Drawing.Size(83, 22);
			this.comboBoxResultsPerPage.TabIndex = 16;
			
			this.labelResultsPerPage.AutoSize = true;
			this.labelResultsPerPage.Location = new System.Drawing.Point(9, 135);
			this.labelResultsPerPage.Name = "labelResultsPerPage";
			this.labelResultsPerPage.Size = new System.Drawing.Size(95, 14);
			this.labelResultsPerPage.TabIndex = 15;
			this.labelResultsPerPage.Text = "Results per page :";
			
			this.textBoxSearch.Location = new System.Drawing.Point(12, 42);
			this.textBoxSearch.MaxLength = 256;
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(432, 20);
			this.textBoxSearch.TabIndex = 14;
			this.textBoxSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyUp);
			
			this.labelSearch.AutoSize = true;
			this.labelSearch.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSearch.Location = new System.Drawing.Point(8, 17);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(313, 19);
			this.labelSearch.TabIndex = 12;
			this.labelSearch.Text = "Search for NZB - Powered by BinSearch";
			this.labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.listViewSearch.AllowColumnReorder = true;
			this.listViewSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewSearch.AutoArrange = false;
			this.listViewSearch.CheckBoxes = true;
			this.listViewSearch.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
			this.listViewSearch.FullRowSelect = true;
			this.listViewSearch.GridLines = true;
			this.listViewSearch.HideSelection = false;
			this.listViewSearch.Location = new System.Drawing.Point(6, 192);
			this.listViewSearch.Name = "listViewSearch";
			this.listViewSearch.Size = new System.Drawing.Size(997, 258);
			this.listViewSearch.TabIndex = 11;
			this.listViewSearch.UseCompatibleStateImageBehavior = false;
			this.listViewSearch.View = System.Windows.Forms.View.Details;
			this.listViewSearch.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewSearch_ItemChecked);
			this.listViewSearch.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewSearch_ColumnClick);
			
			this.columnHeader1.Text = "Subject";
			this.columnHeader1.Width = 250;
			
			this.columnHeader2.Text = "Size";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 100;
			
			this.columnHeader3.Text = "Parts available";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 158;
			
			this.columnHeader4.Text = "Poster";
			this.columnHeader4.Width = 250;
			
			this.columnHeader5.Text = "Groups";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			
			this.columnHeader6.Text = "Age";
			this.columnHeader6.Width = 143;
			
			this.tabPageWEB.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageWEB.Controls.Add(this.labelWebBrowserZoom);
			this.tabPageWEB.Controls.Add(this.comboBoxWebBrowserZoom);
			this.tabPageWEB.Controls.Add(this.wbHomePage);
			this.tabPageWEB.Controls.Add(this.toolStripButtonBrowserGo);
			this.tabPageWEB.Controls.Add(this.wbNextBt);
			this.tabPageWEB.Controls.Add(this.wbLastBt);
			this.tabPageWEB.Controls.Add(this.splitButtonFavoris);
			this.tabPageWEB.Controls.Add(this.textBoxBrowserUrl);
			this.tabPageWEB.Controls.Add(this.wbStatut);
			this.tabPageWEB.Controls.Add(this.wbProgress);
			this.tabPageWEB.Controls.Add(this.webBrowser);
			this.tabPageWEB.ImageIndex = 4;
			this.tabPageWEB.Location = new System.Drawing.Point(4, 23);
			this.tabPageWEB.Name = "tabPageWEB";
			this.tabPageWEB.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageWEB.Size = new System.Drawing.Size(1013, 518);
			this.tabPageWEB.TabIndex = 5;
			this.tabPageWEB.Text = "Navigateur";
			
			this.labelWebBrowserZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWebBrowserZoom.AutoSize = true;
			this.labelWebBrowserZoom.Location = new System.Drawing.Point(725, 484);
			this.labelWebBrowserZoom.Name = "labelWebBrowserZoom";
			this.labelWebBrowserZoom.Size = new System.Drawing.Size(34, 14);
			this.labelWebBrowserZoom.TabIndex = 40;
			this.labelWebBrowserZoom.Text = "Zoom";
			
			this.comboBoxWebBrowserZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxWebBrowserZoom.FormattingEnabled = true;
			this.comboBoxWebBrowserZoom.Items.AddRange(new object[] {
            "50",
            "75",
            "100",
            "125",
            "150",
            "175",
            "200"});
			this.comboBoxWebBrowserZoom.Location = new System.Drawing.Point(765, 481);
			this.comboBoxWebBrowserZoom.Name = "comboBoxWebBrowserZoom";
			this.comboBoxWebBrowserZoom.Size = new System.Drawing.Size(121, 22);
			this.comboBoxWebBrowserZoom.TabIndex = 39;
			this.comboBoxWebBrowserZoom.SelectedIndexChanged += new System.EventHandler(this.comboBoxWebBrowserZoom_SelectedIndexChanged);
			
			this.wbHomePage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wbHomePage.BackgroundImage")));
			this.wbHomePage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.wbHomePage.Location = new System.Drawing.Point(57, 4);
			this.wbHomePage.Name = "wbHomePage";
			this.wbHomePage.Size = new System.Drawing.Size(24, 24);
			this.wbHomePage.TabIndex = 38;
			this.wbHomePage.UseVisualStyleBackColor = true;
			this.wbHomePage.Click += new System.EventHandler(this.wbHomePage_Click);
			
			this.toolStripButtonBrowserGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolStripButtonBrowserGo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBrowserGo.BackgroundImage")));
			this.toolStripButtonBrowserGo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.toolStripButtonBrowserGo.Location = new System.Drawing.Point(978, 4);
			this.toolStripButtonBrowserGo.Name = "toolStripButtonBrowserGo";
			this.toolStripButtonBrowserGo.Size = new System.Drawing.Size(24, 24);
			this.toolStripButtonBrowserGo.TabIndex = 37;
			this.toolStripButtonBrowserGo.UseVisualStyleBackColor = true;
			this.toolStripButtonBrowserGo.Click += new System.EventHandler(this.toolStripButtonBrowserGo_Click);
			
			this.wbNextBt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wbNextBt.BackgroundImage")));
			this.wbNextBt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.wbNextBt.Location = new System.Drawing.Point(27, 4);
			this.wbNextBt.Name = "wbNextBt";
			this.wbNextBt.Size = new System.Drawing.Size(24, 24);
			this.wbNextBt.TabIndex = 36;
			this.wbNextBt.UseVisualStyleBackColor = true;
			this.wbNextBt.Click += new System.EventHandler(this.wbNextBt_Click);
			
			this.wbLastBt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wbLastBt.BackgroundImage")));
			this.wbLastBt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.wbLastBt.Location = new System.Drawing.Point(3, 4);
			this.wbLastBt.Name = "wbLastBt";
			this.wbLastBt.Size = new System.Drawing.Size(24, 24);
			this.wbLastBt.TabIndex = 35;
			this.wbLastBt.UseVisualStyleBackColor = true;
			this.wbLastBt.Click += new System.EventHandler(this.wbLastBt_Click);
			
			this.splitButtonFavoris.AutoSize = true;
			this.splitButtonFavoris.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.splitButtonFavoris.ContextMenuStrip = this.contextMenuStripBrowserFavoris;
			this.splitButtonFavoris.Image = ((System.Drawing.Image)(resources.GetObject("splitButtonFavoris.Image")));
			this.splitButtonFavoris.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.splitButtonFavoris.Location = new System.Drawing.Point(87, 4);
			this.splitButtonFavoris.Name = "splitButtonFavoris";
			this.splitButtonFavoris.Size = new System.Drawing.Size(40, 24);
			this.splitButtonFavoris.SplitMenuStrip = this.contextMenuStripBrowserFavoris;
			this.splitButtonFavoris.TabIndex = 34;
			this.splitButtonFavoris.UseVisualStyleBackColor = true;
			this.splitButtonFavoris.Click += new System.EventHandler(this.buttonAddFavoris_Click);
			
			this.contextMenuStripBrowserFavoris.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddFav,
            this.toolStripSeparator9});
			this.contextMenuStripBrowserFavoris.Name = "contextMenuStripBrowserFavoris";
			this.contextMenuStripBrowserFavoris.Size = new System.Drawing.Size(179, 32);
			
			this.toolStripMenuItemAddFav.Name = "toolStripMenuItemAddFav";
			this.toolStripMenuItemAddFav.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemAddFav.Text = "Ajouter aux favoris";
			
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(175, 6);
			
			this.textBoxBrowserUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBrowserUrl.Location = new System.Drawing.Point(133, 6);
			this.textBoxBrowserUrl.Name = "textBoxBrowserUrl";
			this.textBoxBrowserUrl.Size = new System.Drawing.Size(839, 20);
			this.textBoxBrowserUrl.TabIndex = 4;
			this.textBoxBrowserUrl.Text = "http://";
			this.textBoxBrowserUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxBrowserUrl_KeyUp);
			
			this.wbStatut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.wbStatut.AutoSize = true;
			this.wbStatut.Location = new System.Drawing.Point(6, 490);
			this.wbStatut.Name = "wbStatut";
			this.wbStatut.Size = new System.Drawing.Size(38, 14);
			this.wbStatut.TabIndex = 3;
			this.wbStatut.Text = "Status";
			
			this.wbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.wbProgress.Location = new System.Drawing.Point(906, 481);
			this.wbProgress.Name = "wbProgress";
			this.wbProgress.Size = new System.Drawing.Size(100, 23);
			this.wbProgress.TabIndex = 2;
			
			this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.webBrowser.Location = new System.Drawing.Point(3, 31);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScriptErrorsSuppressed = true;
			this.webBrowser.Size = new System.Drawing.Size(1003, 444);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.Url = new System.Uri("", System.UriKind.Relative);
			this.webBrowser.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.webBrowser_ProgressChanged);
			this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
			this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
			
			this.tabPageHistoLogs.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageHistoLogs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPageHistoLogs.Controls.Add(this.labelHistoNbResults);
			this.tabPageHistoLogs.Controls.Add(this.buttonHistoRefresh);
			this.tabPageHistoLogs.Controls.Add(this.labelHistoDlName);
			this.tabPageHistoLogs.Controls.Add(this.textBoxHistoDlName);
			this.tabPageHistoLogs.Controls.Add(this.buttonHistoNzbDetails);
			this.tabPageHistoLogs.Controls.Add(this.buttonLogsExportLogs);
			this.tabPageHistoLogs.Controls.Add(this.buttonLogsRefresh);
			this.tabPageHistoLogs.Controls.Add(this.checkBoxLogFilterException);
			this.tabPageHistoLogs.Controls.Add(this.checkBoxLogFilterError);
			this.tabPageHistoLogs.Controls.Add(this.checkBoxLogFilterWarning);
			this.tabPageHistoLogs.Controls.Add(this.checkBoxLogFilterInfo);
			this.tabPageHistoLogs.Controls.Add(this.labelLogFilter);
			this.tabPageHistoLogs.Controls.Add(this.buttonHistoDelete);
			this.tabPageHistoLogs.Controls.Add(this.buttonHistoPurge);
			this.tabPageHistoLogs.Controls.Add(this.glacialListLogs);
			this.tabPageHistoLogs.Controls.Add(this.labelHistoLogs);
			this.tabPageHistoLogs.Controls.Add(this.dateTimePickerToDate);
			this.tabPageHistoLogs.Controls.Add(this.labelToDate);
			this.tabPageHistoLogs.Controls.Add(this.dateTimePickerFromDate);
			this.tabPageHistoLogs.Controls.Add(this.labelFromDate);
			this.tabPageHistoLogs.Controls.Add(this.labelHistoNzb);
			this.tabPageHistoLogs.Controls.Add(this.listViewHistoNzb);
			this.tabPageHistoLogs.ImageIndex = 2;
			this.tabPageHistoLogs.Location = new System.Drawing.Point(4, 23);
			this.tabPageHistoLogs.Name = "tabPageHistoLogs";
			this.tabPageHistoLogs.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageHistoLogs.Size = new System.Drawing.Size(1013, 518);
			this.tabPageHistoLogs.TabIndex = 1;
			this.tabPageHistoLogs.Text = "Historique & Logs";
			
			this.labelHistoNbResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelHistoNbResults.AutoSize = true;
			this.labelHistoNbResults.Location = new System.Drawing.Point(331, 478);
			this.labelHistoNbResults.Name = "labelHistoNbResults";
			this.labelHistoNbResults.Size = new System.Drawing.Size(78, 14);
			this.labelHistoNbResults.TabIndex = 21;
			this.labelHistoNbResults.Text = "labelNbResults";
			
			this.buttonHistoRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHistoRefresh.BackgroundImage")));
			this.buttonHistoRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.buttonHistoRefresh.Location = new System.Drawing.Point(234, 70);
			this.buttonHistoRefresh.Name = "buttonHistoRefresh";
			this.buttonHistoRefresh.Size = new System.Drawing.Size(25, 25);
			this.buttonHistoRefresh.TabIndex = 20;
			this.buttonHistoRefresh.UseVisualStyleBackColor = true;
			this.buttonHistoRefresh.Click += new System.EventHandler(this.buttonHistoRefresh_Click);
			
			this.labelHistoDlName.AutoSize = true;
			this.labelHistoDlName.Location = new System.Drawing.Point(9, 75);
			this.labelHistoDlName.Name = "labelHistoDlName";
			this.labelHistoDlName.Size = new System.Drawing.Size(37, 14);
			this.labelHistoDlName.TabIndex = 5;
			this.labelHistoDlName.Text = "Nom : ";
			
			this.textBoxHistoDlName.Location = new System.Drawing.Point(54, 72);
			this.textBoxHistoDlName.MaxLength = 255;
			this.textBoxHistoDlName.Name = "textBoxHistoDlName";
			this.textBoxHistoDlName.Size = new System.Drawing.Size(172, 20);
			this.textBoxHistoDlName.TabIndex = 6;
			this.textBoxHistoDlName.TextChanged += new System.EventHandler(this.textBoxHistoDlName_TextChanged);
			
			this.buttonHistoNzbDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonHistoNzbDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHistoNzbDetails.BackgroundImage")));
			this.buttonHistoNzbDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonHistoNzbDetails.Location = new System.Drawing.Point(8, 468);
			this.buttonHistoNzbDetails.Name = "buttonHistoNzbDetails";
			this.buttonHistoNzbDetails.Size = new System.Drawing.Size(35, 35);
			this.buttonHistoNzbDetails.TabIndex = 7;
			this.buttonHistoNzbDetails.UseVisualStyleBackColor = true;
			this.buttonHistoNzbDetails.Click += new System.EventHandler(this.buttonHistoNzbDetails_Click);
			
			this.buttonLogsExportLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLogsExportLogs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLogsExportLogs.BackgroundImage")));
			this.buttonLogsExportLogs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonLogsExportLogs.Location = new System.Drawing.Point(905, 468);
			this.buttonLogsExportLogs.Name = "buttonLogsExportLogs";
			this.buttonLogsExportLogs.Size = new System.Drawing.Size(35, 35);
			this.buttonLogsExportLogs.TabIndex = 18;
			this.buttonLogsExportLogs.UseVisualStyleBackColor = true;
			this.buttonLogsExportLogs.Click += new System.EventHandler(this.buttonLogsExportLogs_Click);
			
			this.buttonLogsRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLogsRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLogsRefresh.BackgroundImage")));
			this.buttonLogsRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonLogsRefresh.Location = new System.Drawing.Point(946, 468);
			this.buttonLogsRefresh.Name = "buttonLogsRefresh";
			this.buttonLogsRefresh.Size = new System.Drawing.Size(35, 35);
			this.buttonLogsRefresh.TabIndex = 17;
			this.buttonLogsRefresh.UseVisualStyleBackColor = true;
			this.buttonLogsRefresh.Click += new System.EventHandler(this.buttonRefreshLogs_Click);
			
			this.checkBoxLogFilterException.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxLogFilterException.AutoSize = true;
			this.checkBoxLogFilterException.Checked = true;
			this.checkBoxLogFilterException.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxLogFilterException.Location = new System.Drawing.Point(723, 477);
			this.checkBoxLogFilterException.Name = "checkBoxLogFilterException";
			this.checkBoxLogFilterException.Size = new System.Drawing.Size(79, 18);
			this.checkBoxLogFilterException.TabIndex = 16;
			this.checkBoxLogFilterException.Text = "Exceptions";
			this.checkBoxLogFilterException.UseVisualStyleBackColor = true;
			this.checkBoxLogFilterException.CheckedChanged += new System.EventHandler(this.checkBoxLogFilter_CheckedChanged);
			
			this.checkBoxLogFilterError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxLogFilterError.AutoSize = true;
			this.checkBoxLogFilterError.Checked = true;
			this.checkBoxLogFilterError.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxLogFilterError.Location = new System.Drawing.Point(655, 477);
			this.checkBoxLogFilterError.Name = "checkBoxLogFilterError";
			this.checkBoxLogFilterError.Size = new System.Drawing.Size(62, 18);
			this.checkBoxLogFilterError.TabIndex = 15;
			this.checkBoxLogFilterError.Text = "Erreurs";
			this.checkBoxLogFilterError.UseVisualStyleBackColor = true;
			this.checkBoxLogFilterError.CheckedChanged += new System.EventHandler(this.checkBoxLogFilter_CheckedChanged);
			
			this.checkBoxLogFilterWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxLogFilterWarning.AutoSize = true;
			this.checkBoxLogFilterWarning.Checked = true;
			this.checkBoxLogFilterWarning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxLogFilterWarning.Location = new System.Drawing.Point(577, 477);
			this.checkBoxLogFilterWarning.Name = "checkBoxLogFilterWarning";
			this.checkBoxLogFilterWarning.Size = new System.Drawing.Size(72, 18);
			this.checkBoxLogFilterWarning.TabIndex = 14;
			this.checkBoxLogFilterWarning.Text = "Warnings";
			this.checkBoxLogFilterWarning.UseVisualStyleBackColor = true;
			this.checkBoxLogFilterWarning.CheckedChanged += new System.EventHandler(this.checkBoxLogFilter_CheckedChanged);
			
			this.checkBoxLogFilterInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxLogFilterInfo.AutoSize = true;
			this.checkBoxLogFilterInfo.Checked = true;
			this.checkBoxLogFilterInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxLogFilterInfo.Location = new System.Drawing.Point(521, 477);
			this.checkBoxLogFilterInfo.Name = "checkBoxLogFilterInfo";
			this.checkBoxLogFilterInfo.Size = new System.Drawing.Size(50, 18);
			this.checkBoxLogFilterInfo.TabIndex = 13;
			this.checkBoxLogFilterInfo.Text = "Infos";
			this.checkBoxLogFilterInfo.UseVisualStyleBackColor = true;
			this.checkBoxLogFilterInfo.CheckedChanged += new System.EventHandler(this.checkBoxLogFilter_CheckedChanged);
			
			this.labelLogFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLogFilter.AutoSize = true;
			this.labelLogFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLogFilter.Location = new System.Drawing.Point(469, 478);
			this.labelLogFilter.Name = "labelLogFilter";
			this.labelLogFilter.Size = new System.Drawing.Size(46, 14);
			this.labelLogFilter.TabIndex = 12;
			this.labelLogFilter.Text = "Filtrer :";
			
			this.buttonHistoDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonHistoDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHistoDelete.BackgroundImage")));
			this.buttonHistoDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonHistoDelete.Location = new System.Drawing.Point(49, 468);
			this.buttonHistoDelete.Name = "buttonHistoDelete";
			this.buttonHistoDelete.Size = new System.Drawing.Size(35, 35);
			this.buttonHistoDelete.TabIndex = 8;
			this.buttonHistoDelete.UseVisualStyleBackColor = true;
			this.buttonHistoDelete.Click += new System.EventHandler(this.buttonHistoDelete_Click);
			
			this.buttonHistoPurge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonHistoPurge.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHistoPurge.BackgroundImage")));
			this.buttonHistoPurge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonHistoPurge.Location = new System.Drawing.Point(282, 468);
			this.buttonHistoPurge.Name = "buttonHistoPurge";
			this.buttonHistoPurge.Size = new System.Drawing.Size(35, 35);
			this.buttonHistoPurge.TabIndex = 9;
			this.buttonHistoPurge.UseVisualStyleBackColor = true;
			this.buttonHistoPurge.Click += new System.EventHandler(this.buttonHistoPurge_Click);
			
			this.glacialListLogs.AllowColumnResize = true;
			this.glacialListLogs.AllowMultiselect = false;
			this.glacialListLogs.AlternateBackground = System.Drawing.Color.Transparent;
			this.glacialListLogs.AlternatingColors = false;
			this.glacialListLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.glacialListLogs.AutoHeight = true;
			this.glacialListLogs.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListLogs.BackgroundStretchToFit = true;
			columnEmbType.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnEmbType.CheckBoxes = false;
			columnEmbType.ImageIndex = -1;
			columnEmbType.Name = "TypeLog";
			columnEmbType.NumericSort = false;
			columnEmbType.Text = "Type";
			columnEmbType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnEmbType.Width = 40;

			columnEmbDateTime.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnEmbDateTime.CheckBoxes = false;
			columnEmbDateTime.ImageIndex = -1;
			columnEmbDateTime.Name = "DateTime";
			columnEmbDateTime.NumericSort = false;
			columnEmbDateTime.Text = "Date/Heure";
			columnEmbDateTime.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnEmbDateTime.Width = 115;

			columnEmbFilename.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnEmbFilename.CheckBoxes = false;
			columnEmbFilename.ImageIndex = -1;
			columnEmbFilename.Name = "FileName";
			columnEmbFilename.NumericSort = false;
			columnEmbFilename.Text = "Nom du Fichier";
			columnEmbFilename.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnEmbFilename.Width = 123;

			columnEmbMessage.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnEmbMessage.CheckBoxes = false;
			columnEmbMessage.ImageIndex = -1;
			columnEmbMessage.Name = "Message";
			columnEmbMessage.NumericSort = false;
			columnEmbMessage.Text = "Message";
			columnEmbMessage.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnEmbMessage.Width = 225;

			this.glacialListLogs.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            columnEmbType,
            columnEmbDateTime,
            columnEmbFilename,
            columnEmbMessage});
			this.glacialListLogs.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glacialListLogs.FullRowSelect = true;
			this.glacialListLogs.GridColor = System.Drawing.Color.LightGray;
			this.glacialListLogs.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.glacialListLogs.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glacialListLogs.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glacialListLogs.HeaderHeight = 22;
			this.glacialListLogs.HeaderVisible = true;
			this.glacialListLogs.HeaderWordWrap = false;
			this.glacialListLogs.HotColumnTracking = false;
			this.glacialListLogs.HotItemTracking = false;
			this.glacialListLogs.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListLogs.HoverEvents = false;
			this.glacialListLogs.HoverTime = 1;
			this.glacialListLogs.ImageList = this.imageListLogs;
			this.glacialListLogs.ItemHeight = 17;
			this.glacialListLogs.ItemWordWrap = false;
			this.glacialListLogs.Location = new System.Drawing.Point(470, 46);
			this.glacialListLogs.Name = "glacialListLogs";
			this.glacialListLogs.Selectable = true;
			this.glacialListLogs.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListLogs.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glacialListLogs.ShowBorder = true;
			this.glacialListLogs.ShowFocusRect = false;
			this.glacialListLogs.Size = new System.Drawing.Size(533, 417);
			this.glacialListLogs.SortType = GlacialComponents.Controls.SortTypes.QuickSort;
			this.glacialListLogs.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListLogs.TabIndex = 19;
			this.glacialListLogs.Text = "glacialList1";
			
			this.imageListLogs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLogs.ImageStream")));
			this.imageListLogs.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListLogs.Images.SetKeyName(0, "information.png");
			this.imageListLogs.Images.SetKeyName(1, "error.png");
			this.imageListLogs.Images.SetKeyName(2, "cancel.png");
			this.imageListLogs.Images.SetKeyName(3, "lightning.png");
			
			this.labelHistoLogs.AutoSize = true;
			this.labelHistoLogs.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHistoLogs.Location = new System.Drawing.Point(466, 17);
			this.labelHistoLogs.Name = "labelHistoLogs";
			this.labelHistoLogs.Size = new System.Drawing.Size(48, 19);
			this.labelHistoLogs.TabIndex = 11;
			this.labelHistoLogs.Text = "Logs";
			this.labelHistoLogs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.dateTimePickerToDate.Location = new System.Drawing.Point(281, 46);
			this.dateTimePickerToDate.Name = "dateTimePickerToDate";
			this.dateTimePickerToDate.Size = new System.Drawing.Size(172, 20);
			this.dateTimePickerToDate.TabIndex = 4;
			this.dateTimePickerToDate.ValueChanged += new System.EventHandler(this.dateTimePickerToDate_ValueChanged);
			
			this.labelToDate.AutoSize = true;
			this.labelToDate.Location = new System.Drawing.Point(245, 49);
			this.labelToDate.Name = "labelToDate";
			this.labelToDate.Size = new System.Drawing.Size(30, 14);
			this.labelToDate.TabIndex = 3;
			this.labelToDate.Text = "Au : ";
			
			this.dateTimePickerFromDate.Location = new System.Drawing.Point(54, 44);
			this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
			this.dateTimePickerFromDate.Size = new System.Drawing.Size(172, 20);
			this.dateTimePickerFromDate.TabIndex = 2;
			this.dateTimePickerFromDate.ValueChanged += new System.EventHandler(this.dateTimePickerFromDate_ValueChanged);
			
			this.labelFromDate.AutoSize = true;
			this.labelFromDate.Location = new System.Drawing.Point(8, 49);
			this.labelFromDate.Name = "labelFromDate";
			this.labelFromDate.Size = new System.Drawing.Size(29, 14);
			this.labelFromDate.TabIndex = 1;
			this.labelFromDate.Text = "Du : ";
			
			this.labelHistoNzb.AutoSize = true;
			this.labelHistoNzb.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHistoNzb.Location = new System.Drawing.Point(8, 17);
			this.labelHistoNzb.Name = "labelHistoNzb";
			this.labelHistoNzb.Size = new System.Drawing.Size(251, 19);
			this.labelHistoNzb.TabIndex = 0;
			this.labelHistoNzb.Text = "Historique des téléchargements";
			this.labelHistoNzb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.listViewHistoNzb.AllowColumnReorder = true;
			this.listViewHistoNzb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.listViewHistoNzb.AutoArrange = false;
			this.listViewHistoNzb.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderAddDate,
            this.columnHeaderNzbName,
            this.columnHeaderEndDate});
			this.listViewHistoNzb.ContextMenuStrip = this.contextMenuStripHistoDownload;
			this.listViewHistoNzb.FullRowSelect = true;
			this.listViewHistoNzb.GridLines = true;
			this.listViewHistoNzb.HideSelection = false;
			this.listViewHistoNzb.Location = new System.Drawing.Point(8, 98);
			this.listViewHistoNzb.Name = "listViewHistoNzb";
			this.listViewHistoNzb.Size = new System.Drawing.Size(445, 365);
			this.listViewHistoNzb.SmallImageList = this.imageListHistoStatus;
			this.listViewHistoNzb.TabIndex = 10;
			this.listViewHistoNzb.UseCompatibleStateImageBehavior = false;
			this.listViewHistoNzb.View = System.Windows.Forms.View.Details;
			this.listViewHistoNzb.SelectedIndexChanged += new System.EventHandler(this.listViewHistoNzb_SelectedIndexChanged);
			this.listViewHistoNzb.DoubleClick += new System.EventHandler(this.buttonHistoNzbDetails_Click);
			this.listViewHistoNzb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewHistoNzb_KeyDown);
			
			this.columnHeaderAddDate.Text = "Date d\'ajout";
			this.columnHeaderAddDate.Width = 125;
			
			this.columnHeaderNzbName.Text = "Nom du Téléchargement";
			this.columnHeaderNzbName.Width = 200;
			
			this.columnHeaderEndDate.Text = "Date de fin";
			this.columnHeaderEndDate.Width = 115;
			
			this.contextMenuStripHistoDownload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDlDetails,
            this.toolStripMenuItemDeleteSelectedDl,
            this.toolStripMenuItemPurge});
			this.contextMenuStripHistoDownload.Name = "contextMenuStripHistoDownload";
			this.contextMenuStripHistoDownload.ShowImageMargin = false;
			this.contextMenuStripHistoDownload.Size = new System.Drawing.Size(277, 70);
			
			this.toolStripMenuItemDlDetails.Name = "toolStripMenuItemDlDetails";
			this.toolStripMenuItemDlDetails.Size = new System.Drawing.Size(276, 22);
			this.toolStripMenuItemDlDetails.Text = "Afficher les détails du téléchargement";
			this.toolStripMenuItemDlDetails.Click += new System.EventHandler(this.toolStripMenuItemDlDetails_Click);
			
			this.toolStripMenuItemDeleteSelectedDl.Name = "toolStripMenuItemDeleteSelectedDl";
			this.toolStripMenuItemDeleteSelectedDl.Size = new System.Drawing.Size(276, 22);
			this.toolStripMenuItemDeleteSelectedDl.Text = "Supprimer les téléchargements sélectionnés";
			this.toolStripMenuItemDeleteSelectedDl.Click += new System.EventHandler(this.toolStripMenuItemDeleteSelectedDl_Click);
			
			this.toolStripMenuItemPurge.Name = "toolStripMenuItemPurge";
			this.toolStripMenuItemPurge.Size = new System.Drawing.Size(276, 22);
			this.toolStripMenuItemPurge.Text = "Effacer tous les Historiques et Logs existants";
			this.toolStripMenuItemPurge.Click += new System.EventHandler(this.toolStripMenuItemPurge_Click);
			
			this.imageListHistoStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHistoStatus.ImageStream")));
			this.imageListHistoStatus.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListHistoStatus.Images.SetKeyName(0, "tick.png");
			this.imageListHistoStatus.Images.SetKeyName(1, "error.png");
			
			this.tabPagePoster.BackColor = System.Drawing.SystemColors.Control;
			this.tabPagePoster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPagePoster.Controls.Add(this.buttonPostGeneratePar2);
			this.tabPagePoster.Controls.Add(this.groupBoxPosterServer);
			this.tabPagePoster.Controls.Add(this.buttonPosterMoveBottom);
			this.tabPagePoster.Controls.Add(this.buttonPosterMoveTop);
			this.tabPagePoster.Controls.Add(this.buttonPosterMoveDown);
			this.tabPagePoster.Controls.Add(this.buttonPosterMoveUp);
			this.tabPagePoster.Controls.Add(this.buttonPosterPlayUpload);
			this.tabPagePoster.Controls.Add(this.buttonPosterPauseUpload);
			this.tabPagePoster.Controls.Add(this.buttonPosterStopUpload);
			this.tabPagePoster.Controls.Add(this.buttonPosterRemoveFiles);
			this.tabPagePoster.Controls.Add(this.buttonPosterAddFiles);
			this.tabPagePoster.Controls.Add(this.glacialListPoster);
			this.tabPagePoster.Controls.Add(this.groupBoxPosterHeaders);
			this.tabPagePoster.Controls.Add(this.groupBoxPosterSubject);
			this.tabPagePoster.Controls.Add(this.labelPoster);
			this.tabPagePoster.ImageIndex = 3;
			this.tabPagePoster.Location = new System.Drawing.Point(4, 23);
			this.tabPagePoster.Name = "tabPagePoster";
			this.tabPagePoster.Size = new System.Drawing.Size(1013, 518);
			this.tabPagePoster.TabIndex = 4;
			this.tabPagePoster.Text = "Posteur";
			
			this.buttonPostGeneratePar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonPostGeneratePar2.Image = ((System.Drawing.Image)(resources.GetObject("buttonPostGeneratePar2.Image")));
			this.buttonPostGeneratePar2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonPostGeneratePar2.Location = new System.Drawing.Point(167, 473);
			this.buttonPostGeneratePar2.Name = "buttonPostGeneratePar2";
			this.buttonPostGeneratePar2.Size = new System.Drawing.Size(267, 30);
			this.buttonPostGeneratePar2.TabIndex = 12;
			this.buttonPostGeneratePar2.Text = "Générer les fichiers de réparation associés";
			this.buttonPostGeneratePar2.UseVisualStyleBackColor = true;
			this.buttonPostGeneratePar2.Click += new System.EventHandler(this.buttonPostGeneratePar2_Click);
			
			this.groupBoxPosterServer.Controls.Add(this.labelPosterServer);
			this.groupBoxPosterServer.Controls.Add(this.buttonPosterNzbPath);
			this.groupBoxPosterServer.Controls.Add(this.comboBoxPosterServer);
			this.groupBoxPosterServer.Controls.Add(this.textBoxPosterNzbPath);
			this.groupBoxPosterServer.Controls.Add(this.labelPosterNzbName);
			this.groupBoxPosterServer.Controls.Add(this.labelPosterNzbPath);
			this.groupBoxPosterServer.Controls.Add(this.textBoxPosterNzbName);
			this.groupBoxPosterServer.Controls.Add(this.labelPosterNbConnections);
			this.groupBoxPosterServer.Controls.Add(this.comboBoxPosterNbConnections);
			this.groupBoxPosterServer.Controls.Add(this.labelPosterNewsgroup);
			this.groupBoxPosterServer.Controls.Add(this.buttonPosterRefreshGroupList);
			this.groupBoxPosterServer.Controls.Add(this.textBoxPosterGroup);
			this.groupBoxPosterServer.Controls.Add(this.labelPosterDlGroupsInfo);
			this.groupBoxPosterServer.Location = new System.Drawing.Point(13, 38);
			this.groupBoxPosterServer.Name = "groupBoxPosterServer";
			this.groupBoxPosterServer.Size = new System.Drawing.Size(984, 80);
			this.groupBoxPosterServer.TabIndex = 1;
			this.groupBoxPosterServer.TabStop = false;
			this.groupBoxPosterServer.Text = "Serveur";
			
			this.labelPosterServer.AutoSize = true;
			this.labelPosterServer.Location = new System.Drawing.Point(9, 20);
			this.labelPosterServer.Name = "labelPosterServer";
			this.labelPosterServer.Size = new System.Drawing.Size(98, 14);
			this.labelPosterServer.TabIndex = 1;
			this.labelPosterServer.Text = "Serveur à utiliser : ";
			this.labelPosterServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.buttonPosterNzbPath.Location = new System.Drawing.Point(942, 53);
			this.buttonPosterNzbPath.Name = "buttonPosterNzbPath";
			this.buttonPosterNzbPath.Size = new System.Drawing.Size(26, 23);
			this.buttonPosterNzbPath.TabIndex = 12;
			this.buttonPosterNzbPath.Text = "...";
			this.buttonPosterNzbPath.UseVisualStyleBackColor = true;
			this.buttonPosterNzbPath.Click += new System.EventHandler(this.buttonPosterNzbPath_Click);
			
			this.comboBoxPosterServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPosterServer.FormattingEnabled = true;
			this.comboBoxPosterServer.Location = new System.Drawing.Point(154, 17);
			this.comboBoxPosterServer.Name = "comboBoxPosterServer";
			this.comboBoxPosterServer.Size = new System.Drawing.Size(199, 22);
			this.comboBoxPosterServer.TabIndex = 2;
			
			this.textBoxPosterNzbPath.Location = new System.Drawing.Point(579, 54);
			this.textBoxPosterNzbPath.MaxLength = 64;
			this.textBoxPosterNzbPath.Name = "textBoxPosterNzbPath";
			this.textBoxPosterNzbPath.Size = new System.Drawing.Size(355, 20);
			this.textBoxPosterNzbPath.TabIndex = 11;
			this.textBoxPosterNzbPath.Leave += new System.EventHandler(this.textBoxPosterNzbPath_Leave);
			
			this.labelPosterNzbName.AutoSize = true;
			this.labelPosterNzbName.Location = new System.Drawing.Point(9, 57);
			this.labelPosterNzbName.Name = "labelPosterNzbName";
			this.labelPosterNzbName.Size = new System.Drawing.Size(126, 14);
			this.labelPosterNzbName.TabIndex = 8;
			this.labelPosterNzbName.Text = "Nom du NZB à générer : ";
			this.labelPosterNzbName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.labelPosterNzbPath.AutoSize = true;
			this.labelPosterNzbPath.Location = new System.Drawing.Point(362, 57);
			this.labelPosterNzbPath.Name = "labelPosterNzbPath";
			this.labelPosterNzbPath.Size = new System.Drawing.Size(178, 14);
			this.labelPosterNzbPath.TabIndex = 10;
			this.labelPosterNzbPath.Text = "Répertoire où le NZB va être créé : ";
			this.labelPosterNzbPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.textBoxPosterNzbName.Location = new System.Drawing.Point(154, 54);
			this.textBoxPosterNzbName.MaxLength = 64;
			this.textBoxPosterNzbName.Name = "textBoxPosterNzbName";
			this.textBoxPosterNzbName.Size = new System.Drawing.Size(199, 20);
			this.textBoxPosterNzbName.TabIndex = 9;
			this.textBoxPosterNzbName.Leave += new System.EventHandler(this.textBoxPosterNzbName_Leave);
			
			this.labelPosterNbConnections.AutoSize = true;
			this.labelPosterNbConnections.Location = new System.Drawing.Point(362, 20);
			this.labelPosterNbConnections.Name = "labelPosterNbConnections";
			this.labelPosterNbConnections.Size = new System.Drawing.Size(56, 14);
			this.labelPosterNbConnections.TabIndex = 3;
			this.labelPosterNbConnections.Text = "Nb conn. :";
			this.labelPosterNbConnections.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.comboBoxPosterNbConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPosterNbConnections.FormattingEnabled = true;
			this.comboBoxPosterNbConnections.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
			this.comboBoxPosterNbConnections.Location = new System.Drawing.Point(431, 17);
			this.comboBoxPosterNbConnections.Name = "comboBoxPosterNbConnections";
			this.comboBoxPosterNbConnections.Size = new System.Drawing.Size(60, 22);
			this.comboBoxPosterNbConnections.TabIndex = 4;
			
			this.labelPosterNewsgroup.AutoSize = true;
			this.labelPosterNewsgroup.Location = new System.Drawing.Point(498, 20);
			this.labelPosterNewsgroup.Name = "labelPosterNewsgroup";
			this.labelPosterNewsgroup.Size = new System.Drawing.Size(248, 14);
			this.labelPosterNewsgroup.TabIndex = 5;
			this.labelPosterNewsgroup.Text = "Groupe dans lequel les fichiers vont être postés : ";
			this.labelPosterNewsgroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.buttonPosterRefreshGroupList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterRefreshGroupList.BackgroundImage")));
			this.buttonPosterRefreshGroupList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.buttonPosterRefreshGroupList.Location = new System.Drawing.Point(942, 14);
			this.buttonPosterRefreshGroupList.Name = "buttonPosterRefreshGroupList";
			this.buttonPosterRefreshGroupList.Size = new System.Drawing.Size(26, 26);
			this.buttonPosterRefreshGroupList.TabIndex = 7;
			this.buttonPosterRefreshGroupList.UseVisualStyleBackColor = true;
			this.buttonPosterRefreshGroupList.Click += new System.EventHandler(this.buttonPosterRefreshGroupList_Click);
			
			this.textBoxPosterGroup.Location = new System.Drawing.Point(758, 16);
			this.textBoxPosterGroup.MaxLength = 512;
			this.textBoxPosterGroup.Name = "textBoxPosterGroup";
			this.textBoxPosterGroup.Size = new System.Drawing.Size(176, 20);
			this.textBoxPosterGroup.TabIndex = 6;
			this.textBoxPosterGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPosterGroup_KeyPress);
			
			this.labelPosterDlGroupsInfo.AutoSize = true;
			this.labelPosterDlGroupsInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPosterDlGroupsInfo.Location = new System.Drawing.Point(658, 37);
			this.labelPosterDlGroupsInfo.Name = "labelPosterDlGroupsInfo";
			this.labelPosterDlGroupsInfo.Size = new System.Drawing.Size(0, 14);
			this.labelPosterDlGroupsInfo.TabIndex = 30;
			this.labelPosterDlGroupsInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.buttonPosterMoveBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPosterMoveBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterMoveBottom.BackgroundImage")));
			this.buttonPosterMoveBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonPosterMoveBottom.Location = new System.Drawing.Point(964, 425);
			this.buttonPosterMoveBottom.Name = "buttonPosterMoveBottom";
			this.buttonPosterMoveBottom.Size = new System.Drawing.Size(30, 30);
			this.buttonPosterMoveBottom.TabIndex = 8;
			this.buttonPosterMoveBottom.UseVisualStyleBackColor = true;
			this.buttonPosterMoveBottom.Click += new System.EventHandler(this.buttonPosterMoveBottom_Click);
        }
    }
}
