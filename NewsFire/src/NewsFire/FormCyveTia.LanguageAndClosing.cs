/*
 * Applies the configured language to the main window's texts and tears the application down on
 * exit. ApplyLanguage sets the thread cultures from the configured language and reloads the string
 * resources. It then rewrites menu, tab, column, tooltip and label texts from those resources,
 * ending with helpers that rebuild lists on their own. The closing path runs through
 * FormCyveTia_FormClosing, which CloseApplicationWithoutAsking also calls directly with null
 * arguments before Application.Exit; the flags _bAppliShutdown and _bClosingAlreadyDone keep the
 * settings save and the saving of pending work from repeating when the handler runs twice. On
 * closing, timers are stopped, worker threads and the web server are shut down, and unfinished
 * downloads and posts are persisted.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Net.Security;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Web;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;

using NewsFire.Utils;
using NewsFire.Data;

using ClassLibraryNNTP;
using ClassLibraryNNTP.NZBParser;

using ClassLibraryFileSplitter;

using Microsoft.Win32;


using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;

namespace NewsFire
{
    /// <summary>
    /// Summary description for FormCyveTia.
    /// </summary>
    public partial class FormCyveTia : System.Windows.Forms.Form
    {
        //-------------------------------------------------
        public void ApplyLanguage() {
            // Any exception thrown part-way, for instance a culture name the framework rejects or
            // a missing list index, stops the remaining text updates and is reported in a message
            // box; texts already assigned before the failure keep their new values.
            try
            {
                // CreateSpecificCulture turns a neutral name such as "fr" into a specific culture,
                // which CurrentCulture needs for number and date formatting, while the UI culture
                // on the next line, used for resource lookup, may stay neutral.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
                // A fresh ResourceManager over the assembly's embedded String resources; each
                // GetString call below has no culture argument, so it resolves against the UI
                // culture just set and falls back to the neutral resources when that culture lacks
                // an entry.
                _resourceManager = new System.Resources.ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());

                //Tool Bar
                toolStripButtonLoadNzb2.Text = _resourceManager.GetString("LoadNzbFile");
                toolStripButtonPrefs.Text = _resourceManager.GetString("PreferencesSetup");
                // When a shutdown is scheduled, the button shows the shutdown object's own
                // description instead of the generic setup label; the null checks let this run
                // while the thread manager or its shutdown settings do not exist yet.
                if (_oManagerThreads != null && _oManagerThreads._oShutdown != null && _oManagerThreads._oShutdown.ShutdownType != CShutdown.EShutdownType.NoShutdown)
                    toolStripButtonShutdown2.Text = _oManagerThreads._oShutdown.ToString();
                else
                    toolStripButtonShutdown2.Text = _resourceManager.GetString("ShutdownSetup");

                // The donate picture is chosen by an exact, case-sensitive match on "fr-FR"; any
                // other language, including other French cultures, gets the English image. The
                // file is loaded from an Icons folder beside the executable, whose directory comes
                // from the first command-line argument.
                buttonDonate.Image = CCyveTiaConfigurationDB.getInstance().Language.Equals("fr-FR")
                                         ? Image.FromFile(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + Path.AltDirectorySeparatorChar + "Icons/Donate_FR.png")
                                         : Image.FromFile(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + Path.AltDirectorySeparatorChar + "Icons/Donate_EN.png");
                // The width uses the same test so the button fits the chosen picture: 116 pixels
                // for the French image, 79 for the English one.
                buttonDonate.Width = CCyveTiaConfigurationDB.getInstance().Language.Equals("fr-FR") ? 116 : 79;

                // Re-runs the web-access tool strip update with the current server state as part
                // of this language pass, after the resource manager has been replaced.
                UpdateWebAccessToolStrip(WebServer.ServerStarted);

                toolStripButtonRepairExtract2.Text = _resourceManager.GetString("ManualRepairAndExtract");

                toolStripDropDownButtonOpenFolder.Text = _resourceManager.GetString("ChooseOpenFolder");

                //Menu principal
                groupBoxDecodingPrioruty.Text = _resourceManager.GetString("ServerDecodingPriority");
                radioButtonDecodingPriorityHigh.Text = _resourceManager.GetString("ServerDecodingPriorityHigh");
                radioButtonDecodingPriorityLow.Text = _resourceManager.GetString("ServerDecodingPriorityLow");

                fileToolStripMenuItem.Text = _resourceManager.GetString("menuFile");
                ouvrirUnNZBToolStripMenuItem.Text = _resourceManager.GetString("LoadNzbFile");
                préférencesToolStripMenuItem.Text = _resourceManager.GetString("PreferencesSetup");
                quitterToolStripMenuItem.Text = _resourceManager.GetString("CloseApp");
                outilsToolStripMenuItem.Text = _resourceManager.GetString("menuTools");
                vérifierLesMisesÀJourToolStripMenuItem.Text = _resourceManager.GetString("menuSearchForUpdates");
                aideToolStripMenuItem.Text = _resourceManager.GetString("menuHelp");
                aProposDeCyveTiaToolStripMenuItem.Text = _resourceManager.GetString("menuAbout");

                réparationExtractionUnsplitToolStripMenuItem.Text = _resourceManager.GetString("menuRepairExtractUnsplit");

                faireUnDonToolStripMenuItem.Text = _resourceManager.GetString("Donate");

        
                // context menu
                ToolStripItemCollection cmi = contextMenuStrip.Items;
                // Context-menu items are addressed by position, so these indices must follow the
                // item order set in the designer; inserting or reordering an item moves the texts
                // onto the wrong entries.
                cmi[0].Text = _resourceManager.GetString("OpenApplication");
                // The second tray entry switches between start and pause wording according to the
                // paused flag, so it names the action a click would take at the moment this runs.
                if (_bIsAppliPaused)
                    cmi[1].Text = _resourceManager.GetString("StartThreads");
                else
                    cmi[1].Text = _resourceManager.GetString("PauseThreads");
                cmi[2].Text = _resourceManager.GetString("ShutdownSystemWhenFinished");
                cmi[3].Text = _resourceManager.GetString("CloseApp");

                // Positions 1, 4, 6 and 9 of the task-list menu are not given text here, so
                // whatever those items hold is left unchanged.
                cmi = contextMenuStripTaskList.Items;
                cmi[0].Text = _resourceManager.GetString("CancelAll");
                cmi[2].Text = _resourceManager.GetString("DownloadBis");
                cmi[3].Text = _resourceManager.GetString("DeleteFromList");
                cmi[5].Text = _resourceManager.GetString("SelectAll");
                cmi[7].Text = _resourceManager.GetString("MoveToTop");
                cmi[8].Text = _resourceManager.GetString("MoveToBottom");
                cmi[10].Text = _resourceManager.GetString("PauseResume");

                // The ten pause entries are labelled in order, from the plain pause through the
                // timed durations from five minutes up to six hours.
                cmi = contextMenuStripPause.Items;
                cmi[0].Text = _resourceManager.GetString("ContextMenuPause");
                cmi[1].Text = _resourceManager.GetString("ContextMenuPause5mns");
                cmi[2].Text = _resourceManager.GetString("ContextMenuPause15mns");
                cmi[3].Text = _resourceManager.GetString("ContextMenuPause30mns");
                cmi[4].Text = _resourceManager.GetString("ContextMenuPause1H");
                cmi[5].Text = _resourceManager.GetString("ContextMenuPause2H");
                cmi[6].Text = _resourceManager.GetString("ContextMenuPause3H");
                cmi[7].Text = _resourceManager.GetString("ContextMenuPause4H");
                cmi[8].Text = _resourceManager.GetString("ContextMenuPause5H");
                cmi[9].Text = _resourceManager.GetString("ContextMenuPause6H");

                // Position 4 of the server menu is not relabelled; positions 5 and 6 carry the
                // export and import texts.
                cmi = contextMenuStripManageServer.Items;
                cmi[0].Text = _resourceManager.GetString("AddServer");
                cmi[1].Text = _resourceManager.GetString("ModifyServer");
                cmi[2].Text = _resourceManager.GetString("DeleteServer");
                cmi[3].Text = _resourceManager.GetString("ResetCounter");
                cmi[5].Text = _resourceManager.GetString("SettingsExportServers");
                cmi[6].Text = _resourceManager.GetString("SettingsImportServers");

                //Onglets
                tabControls.TabPages[0].Text = _resourceManager.GetString("ServersAndGroups");
                // Tabs 0, 1, 3 and 4 are reached by index and so depend on the designer's tab
                // order, while the browser tab on the next line is reached through its own field.
                tabControls.TabPages[1].Text = _resourceManager.GetString("TabFureteur");
                tabPageWEB.Text = _resourceManager.GetString("WebBrowser");
                tabControls.TabPages[3].Text = _resourceManager.GetString("TabHistoryLogs");
                tabControls.TabPages[4].Text = _resourceManager.GetString("SearchPoster");

                //Serveurs
                labelServerInfoCheckServer.Text = _resourceManager.GetString("InfoServerCheckServerToStartDl");
                labelManageServers.Text = _resourceManager.GetString("ManageServers");
                checkBoxServerActivateInfos.Text = _resourceManager.GetString("ServerActivateInfos");
                checkBoxThreadsActivateInfos.Text = _resourceManager.GetString("ServerActivateInfos");

                listViewServers.Columns[0].Text = _resourceManager.GetString("ServerNickname");
                listViewServers.Columns[1].Text = _resourceManager.GetString("ServerCounter");

                // The detailed and summary download lists share titles except for column 4, which
                // is the date in the detailed list and the category in the summary list.
                glacialListNzbDL.Columns[0].Text = _resourceManager.GetString("GlacialListColStatus");
                glacialListNzbDL.Columns[1].Text = _resourceManager.GetString("GlacialListColSubject");
                glacialListNzbDL.Columns[2].Text = _resourceManager.GetString("GlacialListColProgress");
                glacialListNzbDL.Columns[3].Text = _resourceManager.GetString("GlacialListColNbBytes");
                glacialListNzbDL.Columns[4].Text = _resourceManager.GetString("GlacialListColDate");
                glacialListNzbDL.Columns[5].Text = _resourceManager.GetString("GlacialListColAlerts");

                glacialListNzbResume.Columns[0].Text = _resourceManager.GetString("GlacialListColStatus");
                glacialListNzbResume.Columns[1].Text = _resourceManager.GetString("GlacialListColSubject");
                glacialListNzbResume.Columns[2].Text = _resourceManager.GetString("GlacialListColProgress");
                glacialListNzbResume.Columns[3].Text = _resourceManager.GetString("GlacialListColNbBytes");
                glacialListNzbResume.Columns[4].Text = _resourceManager.GetString("GlacialListColCategory");
                glacialListNzbResume.Columns[5].Text = _resourceManager.GetString("GlacialListColAlerts");

                glacialListThreadStatus.Columns[0].Text = _resourceManager.GetString("Sharp");
                glacialListThreadStatus.Columns[1].Text = _resourceManager.GetString("Server");
                glacialListThreadStatus.Columns[2].Text = _resourceManager.GetString("Description");
                glacialListThreadStatus.Columns[3].Text = _resourceManager.GetString("Speed");

                // Row labels of the statistics list are written into the first subitem of each of
                // its six rows, so the list must already contain those rows when this runs.
                glacialListNntpInfos.Items[0].SubItems[0].Text = _resourceManager.GetString("NntpInfosSpeed");
                glacialListNntpInfos.Items[1].SubItems[0].Text = _resourceManager.GetString("NntpInfosAvgSpeed");
                glacialListNntpInfos.Items[2].SubItems[0].Text = _resourceManager.GetString("BytesDownloaded");
                glacialListNntpInfos.Items[3].SubItems[0].Text = _resourceManager.GetString("BytesRemaining");
                glacialListNntpInfos.Items[4].SubItems[0].Text = _resourceManager.GetString("TimeRemaining");
                glacialListNntpInfos.Items[5].SubItems[0].Text = _resourceManager.GetString("TimeElapsed");

                labelServerBandwith.Text = _resourceManager.GetString("ServerBandwith");

                //Tool tip
                toolTip.SetToolTip(listViewServers, _resourceManager.GetString("ManageServers"));
                toolTip.SetToolTip(buttonAddServer, _resourceManager.GetString("AddServer"));
                toolTip.SetToolTip(buttonDelServer, _resourceManager.GetString("DeleteServer"));
                toolTip.SetToolTip(buttonModifyServer, _resourceManager.GetString("ModifyServer"));

                toolTip.SetToolTip(buttonNZBNntpPause, _resourceManager.GetString("PauseDownloads"));
                toolTip.SetToolTip(checkBoxBtnPause, _resourceManager.GetString("TimerPauseDownloads"));

                toolTip.SetToolTip(buttonNZBNntpPlay, _resourceManager.GetString("ResumeDownloads"));
                toolTip.SetToolTip(buttonNZBNntpStopDownload, _resourceManager.GetString("StopDownloads"));

                toolTip.SetToolTip(buttonNZBNntpClearDlOk, _resourceManager.GetString("ClearDownloadsOk"));
                toolTip.SetToolTip(buttonNZBNntpRedoDl, _resourceManager.GetString("DownloadBis"));
                toolTip.SetToolTip(buttonNZBNntpDel, _resourceManager.GetString("DeleteFromList"));

                toolTip.SetToolTip(buttonNZBNntpGoTop, _resourceManager.GetString("MoveSelectionToTop"));
                toolTip.SetToolTip(buttonNZBNntpGoBottom, _resourceManager.GetString("MoveSelectionBottom"));
                toolTip.SetToolTip(buttonNZBNntpPlayPauseFile, _resourceManager.GetString("PlayPauseSelection"));

                toolTip.SetToolTip(labelInfoDrive1, _resourceManager.GetString("InfoFreeSpace"));
                toolTip.SetToolTip(labelInfoDrive2, _resourceManager.GetString("InfoFreeSpace"));
                toolTip.SetToolTip(labelInfoDrive3, _resourceManager.GetString("InfoFreeSpace"));

                // The pin tooltip describes the opposite of the current state: unchecked offers to
                // keep the window on top, checked offers to return it to normal.
                string tooltip = (!checkBoxPunaise.Checked) ? _resourceManager.GetString("InfoPunaiseSetTopMost") : _resourceManager.GetString("InfoPunaiseSetNormal");
                checkBoxPunaise.ToolTipText = tooltip;

                // In the same way the details toggle tooltip names the view a click would switch
                // to: when checked it shows the summary hint, when unchecked the details hint.
                string ssTip = (checkBoxViewDetails.Checked) ? _resourceManager.GetString("InfoSetTasksResume") : _resourceManager.GetString("InfoSetTasksDetails");
                toolTip.SetToolTip(checkBoxViewDetails, ssTip);

                // This tooltip is not a resource string but the slider value times ten followed by
                // a percent sign, so a value of 7 shows "70 %"; it reflects the value at the time
                // ApplyLanguage runs.
                toolTip.SetToolTip(trackBarBandwidthLimit, (trackBarBandwidthLimit.Value*10).ToString() + " %");

                //Historique
                labelHistoNzb.Text = _resourceManager.GetString("DownloadsHistory");
                labelHistoLogs.Text = _resourceManager.GetString("HistoryLogs");
                labelHistoDlName.Text = _resourceManager.GetString("Name");
                listViewHistoNzb.Columns[0].Text = _resourceManager.GetString("HistoAddDate");
                listViewHistoNzb.Columns[1].Text = _resourceManager.GetString("HistoNzbName");
                listViewHistoNzb.Columns[2].Text = _resourceManager.GetString("HistoEndDate");
                labelFromDate.Text = _resourceManager.GetString("FromDate");
                labelToDate.Text = _resourceManager.GetString("ToDate");
                glacialListLogs.Columns[0].Text = _resourceManager.GetString("LogsColType");
                glacialListLogs.Columns[1].Text = _resourceManager.GetString("LogsColDateTime");
                glacialListLogs.Columns[2].Text = _resourceManager.GetString("LogsColFilename");
                glacialListLogs.Columns[3].Text = _resourceManager.GetString("LogsColMessage");

                toolTip.SetToolTip(buttonHistoDelete, _resourceManager.GetString("HistoDeleteSelectedItems"));
                toolTip.SetToolTip(buttonHistoPurge, _resourceManager.GetString("HistoPurge"));
                toolTip.SetToolTip(buttonHistoNzbDetails, _resourceManager.GetString("HistoNzbDetails"));
                toolTip.SetToolTip(buttonLogsRefresh, _resourceManager.GetString("LogsRefresh"));
                toolTip.SetToolTip(buttonLogsExportLogs, _resourceManager.GetString("LogsExport"));
                toolTip.SetToolTip(buttonHistoRefresh, _resourceManager.GetString("HistoRefresh"));

                labelLogFilter.Text = _resourceManager.GetString("HistoLabelFilter");
                checkBoxLogFilterInfo.Text = _resourceManager.GetString("HistoFilterInfos");
                checkBoxLogFilterWarning.Text = _resourceManager.GetString("HistoFilterWarning");
                checkBoxLogFilterError.Text = _resourceManager.GetString("HistoFilterError");
                checkBoxLogFilterException.Text = _resourceManager.GetString("HistoFilterException");

                // The result count is concatenated in front of the translated suffix, so with 42
                // results the label is "42" followed directly by the resource text; any spacing
                // has to come from the resource string itself.
                labelHistoNbResults.Text = _lNbHistoryResults + _resourceManager.GetString("HistoryNbResults");
                
                cmi = contextMenuStripHistoDownload.Items;
                cmi[0].Text = _resourceManager.GetString("HistoNzbDetails");
                cmi[1].Text = _resourceManager.GetString("HistoDeleteSelectedItems");
                cmi[2].Text = _resourceManager.GetString("HistoPurge");

                //Recherche
                labelSearch.Text = _resourceManager.GetString("SearchSearch");
                listViewSearch.Columns[0].Text = _resourceManager.GetString("SearchSubject");
                listViewSearch.Columns[1].Text = _resourceManager.GetString("SearchSize");
                listViewSearch.Columns[2].Text = _resourceManager.GetString("SearchAge");
                listViewSearch.Columns[3].Text = _resourceManager.GetString("SearchGroups");
                listViewSearch.Columns[4].Text = _resourceManager.GetString("SearchPartsAvailable");
                listViewSearch.Columns[5].Text = _resourceManager.GetString("SearchPoster");

                labelResultsPerPage.Text = _resourceManager.GetString("SearchResultsPerPage");
                labelSearchMaxAge.Text = _resourceManager.GetString("SearchMaxAge");
                radioButtonSearchPopGroups.Text = _resourceManager.GetString("SearchPopularGroups");
                radioButtonSearchOtherGroups.Text = _resourceManager.GetString("SearchOtherGroups");
                buttonSearchSearch.Text = _resourceManager.GetString("SearchButton");
                checkBoxSearchSelectAll.Text = _resourceManager.GetString("SelectAll");
                checkBoxSearchInverseSel.Text = _resourceManager.GetString("SearchReverseSelection");

                groupBoxSearchGroups.Text = _resourceManager.GetString("SearchGroups");
                groupBoxAdvancedSearch.Text = _resourceManager.GetString("SearchAdvancedSearch");
                checkBoxSearchEnableAdvancedSearch.Text = _resourceManager.GetString("SearchEnableAdvancedSearch");

                labelSearchSearchType.Text = _resourceManager.GetString("SearchSearchType");
                radioButtonSearchTypeSubjectFile.Text = _resourceManager.GetString("SearchSubjectFilename");
                radioButtonSearchTypeBody.Text = _resourceManager.GetString("SearchBody");
                labelSearchNewsgroup.Text = _resourceManager.GetString("SearchNewsgroup");
                labelSearchSortBy.Text = _resourceManager.GetString("SearchSortBy");
                groupBoxSearchExperimentalOptions.Text = _resourceManager.GetString("SearchExperimentalOptions");
                checkBoxSearchShowCollections.Text = _resourceManager.GetString("SearchShowCollections");
                checkBoxSearchShowPostsNfo.Text = _resourceManager.GetString("SearchShowNfo");
                labelSearchSizeBetween.Text = _resourceManager.GetString("SearchSizeBetween");
                labelSearchMb.Text = _resourceManager.GetString("SearchMbAnd");
                labelSearchMb2.Text = _resourceManager.GetString("SearchMb");
                // The sort entries are replaced in place by index, so the combo box must already
                // hold at least four items, and the item order stays the same.
                comboBoxSearchSortBy.Items[0] = _resourceManager.GetString("SearchSortByDateRecent");
                comboBoxSearchSortBy.Items[1] = _resourceManager.GetString("SearchSortByDateOldest");
                comboBoxSearchSortBy.Items[2] = _resourceManager.GetString("SearchSortByDatePoster");
                comboBoxSearchSortBy.Items[3] = _resourceManager.GetString("SearchSortByDateSubject");
                checkBoxSearchSwitchToFirstTab.Text = _resourceManager.GetString("SearchSwitchWhenNzbDl");

                toolTip.SetToolTip(buttonSearchClearSearchWords, _resourceManager.GetString("SearchClearSearchWords"));

                linkLabelNewzFinders.Text = _resourceManager.GetString("SearchNewZFinders");

                //Post
                labelPoster.Text = _resourceManager.GetString("PosterTitle");
                groupBoxPosterServer.Text = _resourceManager.GetString("Server");
                labelPosterServer.Text = _resourceManager.GetString("PosterServer");
                labelPosterNewsgroup.Text = _resourceManager.GetString("PosterGroup");
                groupBoxPosterSubject.Text = _resourceManager.GetString("PosterGroupSubjectOptions");
                labelPosterSubject.Text = _resourceManager.GetString("PosterSubject");
                labelPosterTemplateGenerated.Text = _resourceManager.GetString("PosterTemplateGenerated");
                labelPosterTemplateInfo.Text = _resourceManager.GetString("PosterTemplateInfo");
                labelPosterMaxLines.Text = _resourceManager.GetString("PosterMaxLines");
                labelPosterLinesInfo.Text = _resourceManager.GetString("PosterLinesInfo");
                groupBoxPosterHeaders.Text = _resourceManager.GetString("PosterHeaders");
                labelPosterFrom.Text = _resourceManager.GetString("PosterFrom");
                labelPosterNickname.Text = _resourceManager.GetString("PosterNickname");
                labelPosterReplyTo.Text = _resourceManager.GetString("PosterReplyTo");
                labelPosterOrganization.Text = _resourceManager.GetString("PosterOrganization");
                labelPosterDomainId.Text = _resourceManager.GetString("PosterDomainID");
                checkBoxPosterXNoArchive.Text = _resourceManager.GetString("PosterXNoArchive");
                
                glacialListPoster.Columns[0].Text = _resourceManager.GetString("GlacialListColStatus");
                glacialListPoster.Columns[1].Text = _resourceManager.GetString("GlacialListColFilename");
                glacialListPoster.Columns[2].Text = _resourceManager.GetString("GlacialListColProgress");
                glacialListPoster.Columns[3].Text = _resourceManager.GetString("GlacialListColNbBytes");
                glacialListPoster.Columns[4].Text = _resourceManager.GetString("GlacialListColAlerts");

                labelPosterNbConnections.Text = _resourceManager.GetString("PosterNbConnections");
                labelPosterNzbName.Text = _resourceManager.GetString("PosterNzbName");
                labelPosterNzbPath.Text = _resourceManager.GetString("PosterNzbPath");

                buttonPostGeneratePar2.Text = _resourceManager.GetString("PosterGenPar2");

                // Refreshes the segment-size information on the poster tab as part of this
                // language pass.
                UpdateSegmentSizeInfos();

                toolTip.SetToolTip(buttonPosterAddFiles, _resourceManager.GetString("PosterAddFiles"));
                toolTip.SetToolTip(buttonPosterRemoveFiles, _resourceManager.GetString("PosterRemoveFiles"));
                toolTip.SetToolTip(buttonPosterStopUpload, _resourceManager.GetString("PosterStopUpload"));
                toolTip.SetToolTip(buttonPosterPauseUpload, _resourceManager.GetString("PosterPauseUpload"));
                toolTip.SetToolTip(buttonPosterPlayUpload, _resourceManager.GetString("PosterPlayUpload"));
                toolTip.SetToolTip(buttonPosterRefreshGroupList, _resourceManager.GetString("PosterRefreshGroupsList"));
                toolTip.SetToolTip(buttonPosterMoveUp, _resourceManager.GetString("PosterMoveFilesUp"));
                toolTip.SetToolTip(buttonPosterMoveDown, _resourceManager.GetString("PosterMoveFilesDown"));
                toolTip.SetToolTip(buttonPosterMoveTop, _resourceManager.GetString("PosterMoveFilesTop"));
                toolTip.SetToolTip(buttonPosterMoveBottom, _resourceManager.GetString("PosterMoveFilesBottom"));
                toolTip.SetToolTip(buttonPosterNzbPath, _resourceManager.GetString("PosterChooseNzbPath"));

                //Browser
                toolTip.SetToolTip(wbLastBt, _resourceManager.GetString("BrowserPrevious"));
                toolTip.SetToolTip(wbNextBt, _resourceManager.GetString("BrowserNext"));
                toolTip.SetToolTip(wbHomePage, _resourceManager.GetString("BrowserHomePage"));
                toolTip.SetToolTip(toolStripButtonBrowserGo, _resourceManager.GetString("BrowserGo"));

                // The open-folder and favourites lists are rebuilt last by their own update
                // methods, after the resource manager and the fixed texts have been set.
                updateOpenFolderItemsList();
                updateFavorisItemsList();
            }
            catch (Exception e)
            {
                // The error caption is looked up through whatever resource manager
                // _resourceManager holds at the time of the failure.
                MessageBox.Show(e.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the search site through the shell, which hands the address to the default browser;
        /// a failure to start it is shown in an error box instead of escaping the event handler.
        /// </summary>
        private void linkLabelNewzFinders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://NewZFinders.com");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves focus onto the server list whenever a different tab is selected, whichever tab
        /// that is.
        /// </summary>
        private void tabControls_SelectedIndexChanged(object sender, EventArgs e)
        {
            listViewServers.Select(); // To avoid to display selection on list view
        }

        //-------------------------------------------------
        //--------- SHUTDOWN APPLICATION ------------------
        public void CloseApplicationWithoutAsking()
        {
            // Turning confirmation off first makes the closing handler below take its closing
            // branch without a prompt; this matters because it receives a null event argument, and
            // the refusing branch would set e.Cancel on it.
            CCyveTiaConfigurationDB.getInstance().AskForConfirmationBeforeLeaving = false;
            // Marks the shutdown as already handled so the closing handler skips its own
            // SaveCyveTiaSettings call and the settings are saved once, on the next line.
            _bAppliShutdown = true;
            SaveCyveTiaSettings();
            // Runs the full teardown directly with null arguments; the null event argument also
            // skips the Windows-shutdown check, which reads e.CloseReason.
            FormCyveTia_FormClosing(null, null);
            // Application.Exit closes the open forms, which raises FormClosing again; by then
            // _bClosingAlreadyDone is set, so unfinished downloads and posts are not saved a
            // second time.
            Application.Exit();
        }

        private void FormCyveTia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved before the confirmation question, so they are also written when
            // the user then answers No; when CloseApplicationWithoutAsking started the shutdown it
            // has already saved them.
            if(!_bAppliShutdown)
                SaveCyveTiaSettings();

            //Pour laisser finir le décodage en cours avant de fermer l'application
            if (null != e && e.CloseReason.Equals(CloseReason.WindowsShutDown))
            {
                // During a Windows shutdown the close is refused while the thread manager reports
                // an NZB still to finish; no prompt is shown and nothing is torn down in that
                // case.
                if (_oManagerThreads.IsNzbToFinish())
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Closing proceeds when confirmation is disabled or the user answers Yes, and because
            // of the short-circuit the dialog appears only when confirmation is enabled; answering
            // No cancels the close and leaves the window open.
            if (!CCyveTiaConfigurationDB.getInstance().AskForConfirmationBeforeLeaving || MessageBox.Show(_resourceManager.GetString("ConfirmFormClose"), _resourceManager.GetString("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The teardown steps share one try whose catch swallows every exception, so a
                // failing step skips the steps after it but the form still closes and
                // _bClosingAlreadyDone is still set.
                try
                {
                    //arrete tt les timer
                    timerNntpNzb.Enabled = false;
                    // The timers are disabled before the thread manager and web server are shut
                    // down, so their tick handlers stop firing during the teardown.
                    timerGlacialTaskBtnReloadDel.Enabled = false;
                    _timerPauseDuration.Enabled = false;
                    _timerElapsedTime.Enabled = false;
                    _timerInfoDrives.Enabled = false;
                    _timerRemoteNzb.Enabled = false;
                    _timerPreventComputerSuspend.Enabled = false;
                    _timerSaveBytesDownloaded.Enabled = false;
                    // Only the auto-import timer is checked for null; the other timers are used as
                    // if they always exist.
                    if (null != _timerAutoImport)
                        _timerAutoImport.Enabled = false;

                    // Stops the download threads first, then the web server, whose field is
                    // cleared once it has stopped.
                    _oManagerThreads.Shutdown();
                    _oCyveTiaWebServer.StopServer();
                    _oCyveTiaWebServer = null;

                    // Writes the per-server byte counters to the database after the threads have
                    // stopped, so the stored totals include the last bytes received.
                    CManageServers.getInstance().UpdateInDbServerBytesDownloaded();

                    // The saving of unfinished work runs only on the first pass through this
                    // handler that reaches this point.
                    if (!_bClosingAlreadyDone)
                    {
                        ArrayList arrayNzb = _oManagerThreads.ArrayNzb;
                        
                        ArrayList array = new ArrayList();
                        // Only NZBs that are neither already batched nor complete are kept. For
                        // example, with three entries where one is complete, one batched and one
                        // still downloading, only the third is collected.
                        for (int i = 0; i < arrayNzb.Count; i++)
                        {
                            if (!((CNzbFiles)arrayNzb[i]).IsBatched && !((CNzbFiles)arrayNzb[i]).IsComplete)
                                array.Add(arrayNzb[i]);
                        }
                        if(array.Count > 0)
                        {
                            // The task queue tags its files for the batch before the filtered list
                            // is written, and SaveBatch receives that list with true as its second
                            // argument.
                            CTaskQueue.getInstance().TagNntpFilesInTasksForBatch();
                            _oManageDatabase.SaveBatch(array, true);
                        }
                        else
                        {
                            // With nothing left to resume, any stored download batch is deleted,
                            // so the database holds no batch when nothing is pending.
                            _oManageDatabase.DeleteBatch(); //Supprime au cas ou nzb messed up
                        }

                        //Post nzbs
                        if (_oPosterManager.GetPostFilesToSerialize().IsTreatmentComplete())
                        {
                            // The post queue follows the same rule as downloads: when its
                            // treatment is complete the stored post batch is deleted, otherwise
                            // the queue returned by GetPostFilesToSerialize is saved.
                            _oManageDatabase.DeleteBatchPost();
                        }
                        else
                        {
                            _oManageDatabase.SaveBatchPost(_oPosterManager.GetPostFilesToSerialize());
                        }
                    }

                    // The group-list thread is aborted and then joined, so closing waits until
                    // that thread has actually ended.
                    if (null != _oThreadPosterGetGroupsList)
                    {
                        _oThreadPosterGetGroupsList.Abort();
                        _oThreadPosterGetGroupsList.Join();
                    }

                    // The version-check threads are aborted only while still alive and are not
                    // joined; any exception from Abort is ignored so it cannot stop the remaining
                    // steps.
                    if (null != _oThreadCheckVersionAuto && _oThreadCheckVersionAuto.IsAlive)
                    {
                        try
                        {
                            _oThreadCheckVersionAuto.Abort();
                        }
                        catch (Exception)
                        {

                        }
                    }

                    if (null != _oThreadCheckVersion && _oThreadCheckVersion.IsAlive)
                    {
                        try
                        {
                            _oThreadCheckVersion.Abort();
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                catch (Exception)
                {

                }
                // Set after the try block so the flag is raised even when a teardown step threw,
                // which keeps a second pass from saving batches again.
                _bClosingAlreadyDone = true;
            }
            else
                e.Cancel = true;
        }

        //-------------------------------------------------

    }
}
