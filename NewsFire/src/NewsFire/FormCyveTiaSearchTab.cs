/*
 * Serves three tabs of the main form: the download history of NZB files with their logs, a search
 * of binary posts whose hits can be fetched as NZB files, and the poster's server and group
 * inputs. History actions go through _oManageDatabase, reload the history list, then empty the log
 * list and drop the cached log dataset. A search stores the page in _iSearchPageNumber and starts
 * ThreadNzbSearch on a new thread, which pushes list changes to the UI thread with Invoke and
 * keeps each hit's CResult in its item Tag. The download button starts ThreadNzbDownload, which
 * reads those Tags through the _oBinSearch left by the last search, loads the fetched files and
 * deletes their cache copies; _strUserDefinedFolder must be set before it starts and is reset when
 * it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

using ICSharpCode.SharpZipLib.Zip;
using ClassLibraryNNTP;
using ClassLibraryNNTP.NzbSearch;
using NewsFire.Data;
using NewsFire.Utils;


namespace NewsFire
{
    public partial class FormCyveTia : Form
    {
        //
        // NZB HISTO TAB
        private void buttonHistoPurge_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user answers Yes. Setting _dsHistoLogs to null afterwards
            // drops the cached log dataset, so the log view can't be refilled from rows that the
            // purge has just removed.
            if (MessageBox.Show(_resourceManager.GetString("HistoConfirmNzbLogsPurge"), _resourceManager.GetString("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                 
                _oManageDatabase.PurgeNzbAndLogs();
                LoadNzbHistoTable();
                glacialListLogs.Items.Clear();
                glacialListLogs.Refresh();
                _dsHistoLogs = null;


                this.Cursor = Cursors.Default;
            }
        }

        private void buttonHistoDelete_Click(object sender, EventArgs e)
        {
            // Each selected row's Tag must hold a boxed long download id, because it is unboxed
            // and passed straight to DeleteNzbAndLogs.
            if (listViewHistoNzb.SelectedItems.Count > 0)
            {

                if (MessageBox.Show(_resourceManager.GetString("HistoConfirmNzbLogsDelete"), _resourceManager.GetString("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    
                    foreach (ListViewItem oItem in listViewHistoNzb.SelectedItems)
                    {
                        _oManageDatabase.DeleteNzbAndLogs((long)oItem.Tag);
                    }
                    // once nzbs are deleted from histo table, delete from database logs that are not nzb associated anymore
                    _oManageDatabase.DeleteNonAssociatedLogs();
                    LoadNzbHistoTable();
                    glacialListLogs.Items.Clear();
                    glacialListLogs.Refresh();
                    _dsHistoLogs = null;

                    // CleanDatabase is only called when IsNzbToFinish returns false; otherwise the
                    // selected rows and orphan logs are still deleted, but the wider cleanup is
                    // skipped.
                    if (!_oManagerThreads.IsNzbToFinish())
                    {
                        CManageDatabase.GetCyveTiaManageDb().CleanDatabase();
                    }
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void buttonRefreshLogs_Click(object sender, EventArgs e)
        {
            // simulate click event on cyvetia nzb download histo tab
            this.listViewHistoNzb_SelectedIndexChanged(sender, e);
        }

        private void buttonHistoNzbDetails_Click(object sender, EventArgs e)
        {
            if (listViewHistoNzb.SelectedItems.Count > 0)
            {
                // Only the first selected row is used, even when several are selected: its Tag
                // gives the id and its second column's text is handed to the details form.
                long lCyveTiaDownloadId = (long)listViewHistoNzb.SelectedItems[0].Tag;
                this.Cursor = Cursors.WaitCursor;

                FormHistoNzbDetails formDetails = new FormHistoNzbDetails(lCyveTiaDownloadId, listViewHistoNzb.SelectedItems[0].SubItems[1].Text);
                this.Cursor = Cursors.Default;
                // When the form could not load its data it is never shown, and the buttons keep
                // their current state.
                if (formDetails.InfosLoaded)
                {
                    DialogResult eDialogResult = formDetails.ShowDialog();
                    if (eDialogResult == DialogResult.OK)
                    {
                        // An OK result from the dialog switches the main tab control to its first
                        // tab.
                        tabControls.SelectedIndex = 0;
                    }

                    // The history list is reloaded only when the dialog reports a renamed
                    // download, which avoids a database round trip after a plain view.
                    if (formDetails._bNameModified)
                    {
                        LoadNzbHistoTable();
                    }

                    // After the dialog, details and delete are both disabled until a new selection
                    // enables them, while purge stays available.
                    UpdateContextMenuStripHistoDownloadItemsAndButtons(false, false);
                }
            }
        }

        private void textBoxHistoDlName_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke in the name filter reloads the history table and empties the log
            // list, since the logs shown belonged to the previous selection.
            this.LoadNzbHistoTable();
            glacialListLogs.Items.Clear();
            glacialListLogs.Refresh();
        }

        private void UpdateContextMenuStripHistoDownloadItemsAndButtons(bool bEnabledDetails, bool bEnabledDelete)
        {
            // Menu items are addressed by position (0 details, 1 delete, 2 purge), so reordering
            // the context menu changes which item each flag drives.
            ToolStripItemCollection myCollection = contextMenuStripHistoDownload.Items;

            buttonHistoNzbDetails.Enabled = bEnabledDetails;
            buttonHistoDelete.Enabled = bEnabledDelete;
            myCollection[0].Enabled = bEnabledDetails;
            myCollection[1].Enabled = bEnabledDelete;
            // The purge button and the third menu item are enabled on every call, whatever the two
            // flags say.
            buttonHistoPurge.Enabled = myCollection[2].Enabled = true;
        }

        private void toolStripMenuItemDlDetails_Click(object sender, EventArgs e)
        {
            // The context menu entries reuse the button handlers, so they get the same selection
            // checks and confirmation prompts.
            this.buttonHistoNzbDetails_Click(sender, e);
        }


        // click the delete button in the desktop cyvetia nzbs downloads list
        private void toolStripMenuItemDeleteSelectedDl_Click(object sender, EventArgs e)
        {
            this.buttonHistoDelete_Click(sender, e);
        }


        // click the purge button in the desktop cyvetia nzbs downloads list
        private void toolStripMenuItemPurge_Click(object sender, EventArgs e)
        {
            this.buttonHistoPurge_Click(sender, e);
        }



        //
        // SEARCH TAB
        public void initializeComboResultsPerPage()
        {
            // The culture is set from the configured language before the ResourceManager is
            // rebuilt, so the localized "show all" entry below comes out in that language; other
            // handlers of the form use this _resourceManager afterwards.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
            _resourceManager = new ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());

            comboBoxResultsPerPage.Items.Clear();
            // Entries are added in array order so that a combo index can later be cast straight to
            // ANzbSearch.E_NbResults in ThreadNzbSearch.
            for (int iIndex = 0; iIndex < ANzbSearch.tabNbResults.Length; iIndex++)
            {
                comboBoxResultsPerPage.Items.Add(ANzbSearch.tabNbResults[iIndex]);
            }
            comboBoxResultsPerPage.SelectedIndex = 0;

            comboBoxMaxAge.Items.Clear();
            for (int iIndex = 0; iIndex < ANzbSearch.tabAdvAge.Length; iIndex++)
            {
                // A zero age is shown as the localized "show all" text instead of the number, but
                // it keeps its position, so the index still maps to E_AdvAge.
                if (0 != ANzbSearch.tabAdvAge[iIndex])
                {
                    comboBoxMaxAge.Items.Add(ANzbSearch.tabAdvAge[iIndex]);
                }
                else
                {
                    comboBoxMaxAge.Items.Add(_resourceManager.GetString("SearchShowAllResults"));
                }
            }
            // The default is the last age entry.
            comboBoxMaxAge.SelectedIndex = ANzbSearch.tabAdvAge.Length - 1;

            comboBoxSearchSortBy.SelectedIndex = 0;
        }

        public void buttonSearchSearch_Click(object sender, EventArgs e)
        {
            // A blank search sets _bIsSearchKo, so the KeyUp that follows (for instance from Enter
            // closing the warning) only clears the flag instead of starting a search.
            if (textBoxSearch.Text.Trim().Equals(""))
            {
                _bIsSearchKo = true;
                MessageBox.Show(_resourceManager.GetString("ErrorSearchEnterSearch"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxSearch.Text = "";
                textBoxSearch.Focus();
            }
            else
            {
                // The settings object is created on the first search and kept for the rest of the
                // form's life.
                if (null == _oCyveTiaSettings)
                {
                    _oCyveTiaSettings = new CCyveTiaSettings();
                }
                // The new string is stored first, and the autocomplete source is then rebuilt from
                // the whole stored list, so it always holds every saved search.
                _oCyveTiaSettings.AddSearchString(textBoxSearch.Text);

                if (_oCyveTiaSettings.SearchStrings.Count > 0)
                {
                    // SearchStrings holds untyped entries, so they are cast one by one into a
                    // string[] for AddRange.
                    string[] tabSearchStrings = new string[_oCyveTiaSettings.SearchStrings.Count];
                    for (int iIndex = 0; iIndex < _oCyveTiaSettings.SearchStrings.Count; iIndex++)
                    {
                        tabSearchStrings[iIndex] = (string)_oCyveTiaSettings.SearchStrings[iIndex];
                    }

                    textBoxSearch.AutoCompleteCustomSource.Clear();
                    textBoxSearch.AutoCompleteCustomSource.AddRange(tabSearchStrings);
                    textBoxSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    textBoxSearch.AutoCompleteMode = AutoCompleteMode.Suggest;
                }

                // The selection boxes are reset because the list will be replaced; the search
                // button stays disabled until the worker thread re-enables it, so this button
                // can't start a second search while one runs.
                checkBoxSearchSelectAll.Checked = false;
                checkBoxSearchInverseSel.Checked = false;
                buttonSearchSearch.Enabled = false;
                _iSearchPageNumber = 1;
                // _oThreadNzb only keeps the most recently started search thread.
                _oThreadNzb = new Thread(new ThreadStart(this.ThreadNzbSearch));
                _oThreadNzb.Start();
            }
        }

        private void textBoxSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter searches only when no error was just shown, the text equals what the previous
            // KeyUp recorded, and the search button is enabled, meaning no search is already
            // running.
            if (e.KeyCode == Keys.Return && !_bIsSearchKo && _strLastSearchWord.Equals(textBoxSearch.Text) && buttonSearchSearch.Enabled)
            {
                buttonSearchSearch_Click(null, null);
            }
            else if (_bIsSearchKo)
            {
                _bIsSearchKo = false;
            }

            // The text is recorded on every KeyUp, including the one that started a search.
            _strLastSearchWord = textBoxSearch.Text;
        }

        private void buttonSearchClearSearchWords_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(_resourceManager.GetString("SearchConfirmClearSearchWords"), _resourceManager.GetString("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _oCyveTiaSettings.ClearSearchStrings();
                textBoxSearch.AutoCompleteCustomSource.Clear();
                textBoxSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
                textBoxSearch.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
        }

        /// <summary>
        /// Runs on a worker thread started by the search and paging buttons. It reads the text,
        /// check and combo controls, fills the result list through the UI thread, and always
        /// re-enables the search button before it leaves, on both the error path and the success
        /// path.
        /// </summary>
        private void ThreadNzbSearch()
        {
            // Each Invoke runs its delegate on the UI thread and blocks this worker until it
            // completes, so the steps below happen in order.
            Invoke((MethodInvoker)delegate { this.Cursor = Cursors.WaitCursor; });

            // bIsNextpossible is filled by ref by the search call and later decides whether the
            // Next button is enabled.
            bool bIsNextpossible = false;
            ArrayList alResults = null;

            // A new thread does not inherit the UI culture here, so the configured language is
            // applied again and a local ResourceManager is used for the messages of this search.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
            ResourceManager resourceManager = new ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());

            // A fresh CBinSearch replaces _oBinSearch for every search and every page; the
            // download thread uses this same instance, so downloads go through the last search
            // run.
            _oBinSearch = new CBinSearch();
            ANzbSearch.E_Error eError = ANzbSearch.E_Error.NO_ERROR;
            String strWordsToSearch = textBoxSearch.Text.Trim();
            // Combo indexes are cast straight to the enums, relying on
            // initializeComboResultsPerPage having filled the combos in enum order; index 0 gives
            // the first E_NbResults value.
            ANzbSearch.E_NbResults eNbResults = (ANzbSearch.E_NbResults)comboBoxResultsPerPage.SelectedIndex;
            ANzbSearch.E_AdvAge eAdvAge = (ANzbSearch.E_AdvAge)comboBoxMaxAge.SelectedIndex;
            ANzbSearch.E_GroupType eGroupType;
            // The popular or other groups choice is used only by the simple search; the advanced
            // call takes a newsgroup text instead.
            if (radioButtonSearchPopGroups.Checked)
            {
                eGroupType = ANzbSearch.E_GroupType.POP;
            }
            else
            {
                eGroupType = ANzbSearch.E_GroupType.OTHER;
            }

            // Old hits, labels, paging and the download button are cleared before the query, so
            // nothing stale can be acted on while it runs.
            Invoke((MethodInvoker)delegate
            {
                listViewSearch.Items.Clear();
                labelSearchPageNumber.Text = "";
                labelSearchNbResults.Text = "";
                buttonSearchPagePrev.Enabled = buttonSearchPageNext.Enabled = false;
                splitButtonDownloadNzb.Enabled = false;
            });
            if (checkBoxSearchEnableAdvancedSearch.Checked)
            {
                string strSearchMode = radioButtonSearchTypeSubjectFile.Checked ? "" : "n"; // "" for subject/filename, "n" for message body and subject
                // The advanced search passes both size bounds as raw text, the newsgroup filter,
                // the sort combo index, the two display flags and the page number.
                alResults = _oBinSearch.getAdvancedResults(strWordsToSearch, textBoxSearchSize1.Text.Trim(), textBoxSearchSize2.Text.Trim(), strSearchMode, eAdvAge, eNbResults, textBoxSearchNewsgroup.Text.Trim(), comboBoxSearchSortBy.SelectedIndex, checkBoxSearchShowCollections.Checked, checkBoxSearchShowPostsNfo.Checked, _iSearchPageNumber, ref bIsNextpossible, ref eError);
            }
            else
            {
                alResults = _oBinSearch.getResults(strWordsToSearch, eAdvAge, eNbResults, eGroupType, _iSearchPageNumber, ref bIsNextpossible, ref eError);
            }

            Invoke((MethodInvoker)delegate
            {
                // On any error the message depends on its kind, the search button and cursor are
                // restored, and return leaves the delegate early, so the list stays empty from the
                // clear above. An error value not listed in the switch shows no message but takes
                // the same path.
                if (eError != ANzbSearch.E_Error.NO_ERROR)
                {
                    _bIsSearchKo = true;
                    switch (eError)
                    {
                        case ANzbSearch.E_Error.NO_RESULT:
                            MessageBox.Show(resourceManager.GetString("ErrorSearchNoResult"), resourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case ANzbSearch.E_Error.TAG_EXCEPTION:
                            MessageBox.Show(resourceManager.GetString("ErrorSearchTagException"), resourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case ANzbSearch.E_Error.EXCEPTION:
                            MessageBox.Show(_oBinSearch.LastError, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                    }
                    buttonSearchSearch.Enabled = true;

                    this.Cursor = Cursors.Default;
                    return;
                }

                if (alResults.Count >= 1)
                {
                    listViewSearch.BeginUpdate();
                    for (int iIndex = 0; iIndex < alResults.Count; iIndex++)
                    {
                        CResult oResult = (CResult)alResults[iIndex];
                        Color partsColor = Color.Black;
                        // Red markup in the details marks the row red and is stripped, so the
                        // parsing below sees plain text; otherwise "parts available" in any case
                        // marks it green, and all other rows stay black.
                        if (oResult.strDetails.Contains("<font color='red'>"))
                        {
                            partsColor = Color.Red;
                            oResult.strDetails = oResult.strDetails.Replace("<font color='red'>", "");
                            oResult.strDetails = oResult.strDetails.Replace("</font>", "");
                        }
                        else if (oResult.strDetails.ToUpper().Contains("PARTS AVAILABLE"))
                        {
                            partsColor = Color.Green;
                        }

                        // Both columns fall back to "?" unless the details text is not "?" and
                        // contains a comma.
                        string strDetails = "?";
                        string strInfos = "?";
                        if (!oResult.strDetails.Trim().Equals("?"))
                        {
                            if (oResult.strDetails.Trim().Contains(","))
                            {
                                if (oResult.strDetails.Trim().ToUpper().Contains("SIZE:"))
                                {
                                    // The size is read from just past "SIZE:" and one more
                                    // character up to the first comma, which assumes the text
                                    // starts with the size label: "Size: 700 MB, Parts available:
                                    // 50" has its comma at 12, so Substring(6, 6) gives "700 MB".
                                    strDetails = oResult.strDetails.Substring("SIZE:".Length + 1, oResult.strDetails.IndexOf(',') - ("SIZE:".Length + 1));
                                }
                                if (oResult.strDetails.Trim().ToUpper().Contains("PARTS AVAILABLE:"))
                                {
                                    // Everything after "PARTS AVAILABLE" plus one character,
                                    // normally the colon, becomes the parts text; from "... Parts
                                    // available: 50 / 50" this yields " 50 / 50" with its leading
                                    // space.
                                    strInfos = oResult.strDetails.Substring(oResult.strDetails.ToUpper().IndexOf("PARTS AVAILABLE") + "PARTS AVAILABLE".Length + 1);
                                }
                            }
                        }

                        // Column order is subject, size, age, groups, parts, poster, which is the
                        // order of the column indexes that listViewSearch_ColumnClick switches on.
                        ListViewItem listViewItem = new ListViewItem();
                        ListViewItem.ListViewSubItem listViewSubItemDetails = new ListViewItem.ListViewSubItem();
                        ListViewItem.ListViewSubItem listViewSubItemAge = new ListViewItem.ListViewSubItem();
                        ListViewItem.ListViewSubItem listViewSubItemGroups = new ListViewItem.ListViewSubItem();
                        ListViewItem.ListViewSubItem listViewSubItemInfos = new ListViewItem.ListViewSubItem();
                        ListViewItem.ListViewSubItem listViewSubItemPoster = new ListViewItem.ListViewSubItem();

                        listViewItem.Text = oResult.strSubject;
                        listViewItem.ForeColor = partsColor;
                        listViewSubItemDetails.Text = strDetails;
                        listViewSubItemDetails.ForeColor = partsColor;
                        listViewSubItemAge.Text = oResult.strAge;
                        listViewSubItemAge.ForeColor = partsColor;
                        listViewSubItemGroups.Text = oResult.strGroups;
                        listViewSubItemGroups.ForeColor = partsColor;
                        listViewSubItemInfos.Text = strInfos;
                        listViewSubItemInfos.ForeColor = partsColor;
                        listViewSubItemPoster.Text = oResult.strPoster;
                        listViewSubItemPoster.ForeColor = partsColor;
                        // The CResult in the Tag is what ThreadNzbDownload later turns into a post
                        // string to fetch the NZB.
                        listViewItem.Tag = oResult;
                        listViewItem.SubItems.Add(listViewSubItemDetails);
                        listViewItem.SubItems.Add(listViewSubItemAge);
                        listViewItem.SubItems.Add(listViewSubItemGroups);
                        listViewItem.SubItems.Add(listViewSubItemInfos);
                        listViewItem.SubItems.Add(listViewSubItemPoster);

                        listViewSearch.Items.Add(listViewItem);
                    }
                    listViewSearch.EndUpdate();
                }

                // The count is the number of hits on this page only, not a total across pages.
                labelSearchNbResults.Text = resourceManager.GetString("SearchNbResults") + alResults.Count;
                if (alResults.Count > 0)
                {
                    labelSearchPageNumber.Text = _iSearchPageNumber.ToString();
                }
                else
                {
                    labelSearchPageNumber.Text = "";
                }
                // The Next button is placed 13 pixels after the page label, because the label's
                // width changes with the page number.
                buttonSearchPageNext.Left = labelSearchPageNumber.Left + labelSearchPageNumber.Width + 13;

                // Prev is disabled on page 1, which keeps the page number from going below 1
                // through the buttons.
                buttonSearchPagePrev.Enabled = _iSearchPageNumber == 1 ? false : true;
                buttonSearchPageNext.Enabled = bIsNextpossible;
                buttonSearchSearch.Enabled = true;

                this.Cursor = Cursors.Default;
            });
        }

        private void buttonSearchPagePrev_Click(object sender, EventArgs e)
        {
            if (textBoxSearch.Text.Trim().Equals(""))
            {
                MessageBox.Show(_resourceManager.GetString("ErrorSearchEnterSearch"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxSearch.Text = "";
                textBoxSearch.Focus();
            }
            else
            {
                // The page number is changed before the thread starts, because ThreadNzbSearch
                // reads the shared field when it builds the query.
                buttonSearchSearch.Enabled = false;
                _iSearchPageNumber--;
                _oThreadNzb = new Thread(new ThreadStart(this.ThreadNzbSearch));
                _oThreadNzb.Start();
            }
        }

        private void buttonSearchPageNext_Click(object sender, EventArgs e)
        {
            if (textBoxSearch.Text.Trim().Equals(""))
            {
                MessageBox.Show(_resourceManager.GetString("ErrorSearchEnterSearch"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxSearch.Text = "";
                textBoxSearch.Focus();
            }
            else
            {
                buttonSearchSearch.Enabled = false;
                // Next is only enabled when the last search reported another page through
                // bIsNextpossible.
                _iSearchPageNumber++;
                _oThreadNzb = new Thread(new ThreadStart(this.ThreadNzbSearch));
                _oThreadNzb.Start();
            }
        }


        /// <summary>
        /// The download button is enabled if at least one item is checked; the scan stops at the
        /// first checked item, so a long list with an early check is cheap.
        /// </summary>
        private void listViewSearch_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // check that at least one nzb is checked before activate the download button
            foreach (ListViewItem oItem in listViewSearch.Items)
            {
                if (oItem.Checked)
                {
                    splitButtonDownloadNzb.Enabled = true;
                    return;
                }
            }

            splitButtonDownloadNzb.Enabled = false;
        }

        private void buttonGetNzb_Click(object sender, EventArgs e)
        {
            // Every control that could start another search or change the list is disabled, and
            // the paging buttons' states are saved in fields so ThreadNzbDownload can restore them
            // exactly when it ends.
            checkBoxPunaise.Checked = false;
            splitButtonDownloadNzb.Enabled = false;
            listViewSearch.Enabled = false;
            buttonSearchSearch.Enabled = false;
            _bSavePreviousSearchBtn = buttonSearchPagePrev.Enabled;
            _bSaveNextSearchBtn = buttonSearchPageNext.Enabled;
            buttonSearchPagePrev.Enabled = false;
            buttonSearchPageNext.Enabled = false;

            // The download thread is not stored in a field, unlike the search thread.
            Thread oThread = new Thread(new ThreadStart(this.ThreadNzbDownload));
            oThread.Start();
        }

        private void buttonGetNzbInUserDefinedExtractFolder_Click(object sender, EventArgs e)
        {
            FormExtractInFolder oFormExtractInFolder = new FormExtractInFolder();

            // Cancel leaves without downloading; OK either sets a new extract folder or resets it
            // to null, meaning the default configured folder.
            if (oFormExtractInFolder.ShowDialog() == DialogResult.OK)
            {
                if (oFormExtractInFolder.bChangeExtractDir)
                {
                    // get new extract folder ..
                    _strUserDefinedFolder = oFormExtractInFolder.strNewExtractDir;
                }
                else
                {
                    // or reset to default config extract folder
                    _strUserDefinedFolder = null;
                }
            }
            else
            {
                return;
            }

            buttonGetNzb_Click(null, null);
        }

        private void buttonGetNzbInCategory_Click(object sender, EventArgs e)
        {
            string strFullFolderPath = "";
            try
            {
                // The category menu item carries its folder path in its Tag; a path that can't be
                // made absolute shows the error and stops before any download.
                strFullFolderPath = Path.GetFullPath((string)((ToolStripMenuItem)sender).Tag);
            }
            catch (Exception oExcept)
            {
                MessageBox.Show(oExcept.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _strUserDefinedFolder = strFullFolderPath;

            buttonGetNzb_Click(null, null);
        }



        /// <summary>
        /// For each checked item a one-entry list holding its CResult is turned into a post string,
        /// then a dictionary, and getNzb saves the NZB into the configured cache folder under a
        /// name taken from the subject.
        /// </summary>
        private void ThreadNzbDownload()
        {
            this.Cursor = Cursors.WaitCursor;

            ArrayList alNzbDownloaded = new ArrayList();
            foreach (ListViewItem oItem in listViewSearch.Items)
            {
                if (oItem.Checked)
                {
                    ArrayList alNzb = new ArrayList(2);
                    alNzb.Add(oItem.Tag);

                    // The name is the text between the first two double quotes with its last
                    // extension removed: from Movie [01/10] - "holiday.part01.rar" yEnc the steps
                    // give holiday.part01.rar" yEnc, then holiday.part01.rar, then holiday.part01.
                    // An empty result or any exception gives null, which leaves the naming to
                    // getNzb.
                    string strFilename = oItem.Text;
                    try
                    {
                        if (strFilename.IndexOf('"') != -1)
                        {
                            strFilename = strFilename.Substring(strFilename.IndexOf('"') + 1);
                        }
                        if (strFilename.IndexOf('"') != -1)
                        {
                            strFilename = strFilename.Substring(0, strFilename.IndexOf('"'));
                        }
                        if (strFilename.LastIndexOf('.') != -1)
                        {
                            strFilename = strFilename.Substring(0, strFilename.LastIndexOf('.')).Trim();
                        }
                        if (strFilename.Equals(""))
                        {
                            strFilename = null;
                        }
                    }
                    catch (Exception)
                    {
                        strFilename = null;
                    }

                    string strNzbPath = _oBinSearch.getNzb(ANzbSearch.postStringToDictionary(_oBinSearch.getPostString(alNzb)), CCyveTiaConfigurationDB.getInstance().CacheDir, strFilename);
                    // A failed item shows the search object's last error and is skipped, while the
                    // remaining checked items are still fetched.
                    if (null == strNzbPath)
                    {
                        // download issue for this nzb file
                        MessageBox.Show(_oBinSearch.LastError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        alNzbDownloaded.Add(strNzbPath);
                    }
                }
            }

            // Files are loaded only after every checked item has been fetched, and they are loaded
            // in the order they were checked in the list.
            foreach (string strNzbCacheFilePath in alNzbDownloaded)
            {
                LoadNzbFile(strNzbCacheFilePath, true, false);
            }

            // The folder choice is reset after loading, so a user-defined or category folder
            // applies to this batch only.
            _strUserDefinedFolder = null; // reset to default download folder
            // The tab switch happens only when the option is checked and at least one NZB was
            // fetched.
            if (checkBoxSearchSwitchToFirstTab.Checked && alNzbDownloaded.Count > 0)
            {
                tabControls.SelectedIndex = 0;
            }

            // The cache copies are deleted once they are loaded, and any error during deletion is
            // ignored.
            foreach (string strNzbCacheFilePath in alNzbDownloaded)
            {
                try
                {
                    File.Delete(strNzbCacheFilePath);
                }
                catch (Exception)
                {
                }
            }

            // The download button is re-enabled even if no item is still checked, and the paging
            // buttons get back the states saved when the download began.
            splitButtonDownloadNzb.Enabled = true;
            listViewSearch.Enabled = true;
            buttonSearchSearch.Enabled = true;
            buttonSearchPagePrev.Enabled = _bSavePreviousSearchBtn;
            buttonSearchPageNext.Enabled = _bSaveNextSearchBtn;

            this.Cursor = Cursors.Default;
        }


        private void checkBoxSearchSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem oItem in listViewSearch.Items)
            {
                // Setting Checked raises ItemChecked for each item, which keeps the download
                // button state in step.
                oItem.Checked = checkBoxSearchSelectAll.Checked;
            }
        }

        private void checkBoxSearchInverseSel_CheckedChanged(object sender, EventArgs e)
        {
            // The checked items are captured first, because unchecking "select all" below runs its
            // handler and unchecks every item, losing the current selection.
            ArrayList alChecked = new ArrayList();
            foreach (ListViewItem oItem in listViewSearch.Items)
            {
                if (oItem.Checked)
                {
                    alChecked.Add(oItem);
                }
            }

            if (checkBoxSearchSelectAll.Checked)
            {
                checkBoxSearchSelectAll.Checked = false;
            }
            foreach (ListViewItem oItem in listViewSearch.Items)
            {
                bool bFound = false;
                foreach (ListViewItem oItemTemp in alChecked)
                {
                    if (oItem == oItemTemp)
                    {
                        bFound = true;
                        break;
                    }
                }

                // Each item is set to the opposite of its captured state; the handler runs on both
                // checking and unchecking the box, so each toggle inverts the selection again.
                oItem.Checked = !bFound;
            }
        }

        private void checkBoxSearchEnableAdvancedSearch_CheckedChanged(object sender, EventArgs e)
        {
            // The group radios apply only to the simple search and the other inputs only to the
            // advanced one, matching the two branches in ThreadNzbSearch.
            radioButtonSearchPopGroups.Enabled = !checkBoxSearchEnableAdvancedSearch.Checked;
            radioButtonSearchOtherGroups.Enabled = !checkBoxSearchEnableAdvancedSearch.Checked;

            radioButtonSearchTypeSubjectFile.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            radioButtonSearchTypeBody.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            textBoxSearchNewsgroup.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            comboBoxSearchSortBy.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            checkBoxSearchShowCollections.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            checkBoxSearchShowPostsNfo.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            textBoxSearchSize1.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
            textBoxSearchSize2.Enabled = checkBoxSearchEnableAdvancedSearch.Checked;
        }

        private void listViewSearch_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The items are copied into a list, sorted there with the comparer for the clicked
            // column, and then put back; each column keeps its own order state, which flips after
            // every sort so the next click on it reverses the order.
            ArrayList alItems = new ArrayList();
            foreach (ListViewItem oItem in listViewSearch.Items)
            {
                if (null != oItem)
                {
                    alItems.Add(oItem);
                }
            }

            switch (e.Column)
            {
                case 0: // subject
                    if (E_ColSubjectSort == E_SortType.ASC)
                    {
                        sortBySubjectAscComparer oSubAscComparer = new sortBySubjectAscComparer();
                        alItems.Sort(oSubAscComparer);
                        E_ColSubjectSort = E_SortType.DESC;
                    }
                    else
                    {
                        sortBySubjectDescComparer oSubDescComparer = new sortBySubjectDescComparer();
                        alItems.Sort(oSubDescComparer);
                        E_ColSubjectSort = E_SortType.ASC;
                    }
                    break;
                case 1: // size
                    if (E_ColSizeSort == E_SortType.ASC)
                    {
                        sortBySizeAscComparer oSizeAscComparer = new sortBySizeAscComparer();
                        alItems.Sort(oSizeAscComparer);
                        E_ColSizeSort = E_SortType.DESC;
                    }
                    else
                    {
                        sortBySizeDescComparer oSizeDescComparer = new sortBySizeDescComparer();
                        alItems.Sort(oSizeDescComparer);
                        E_ColSizeSort = E_SortType.ASC;
                    }
                    break;
                case 4: // parts
                    if (E_ColAvailPartsSort == E_SortType.ASC)
                    {
                        sortByAvailPartsAscComparer oAvPartsAscComparer = new sortByAvailPartsAscComparer();
                        alItems.Sort(oAvPartsAscComparer);
                        E_ColAvailPartsSort = E_SortType.DESC;
                    }
                    else
                    {
                        sortByAvailPartsDescComparer oAvPartsDescComparer = new sortByAvailPartsDescComparer();
                        alItems.Sort(oAvPartsDescComparer);
                        E_ColAvailPartsSort = E_SortType.ASC;
                    }
                    break;
                case 5: // poster
                    if (E_ColPosterSort == E_SortType.ASC)
                    {
                        sortByPosterAscComparer oPosterAscComparer = new sortByPosterAscComparer();
                        alItems.Sort(oPosterAscComparer);
                        E_ColPosterSort = E_SortType.DESC;
                    }
                    else
                    {
                        sortByPosterDescComparer oPosterDescComparer = new sortByPosterDescComparer();
                        alItems.Sort(oPosterDescComparer);
                        E_ColPosterSort = E_SortType.ASC;
                    }
                    break;
                case 3: // group
                    if (E_ColGroupSort == E_SortType.ASC)
                    {
                        sortByGroupAscComparer oGroupAscComparer = new sortByGroupAscComparer();
                        alItems.Sort(oGroupAscComparer);
                        E_ColGroupSort = E_SortType.DESC;
                    }
                    else
                    {
                        sortByGroupDescComparer oGroupDescComparer = new sortByGroupDescComparer();
                        alItems.Sort(oGroupDescComparer);
                        E_ColGroupSort = E_SortType.ASC;
                    }
                    break;
                case 2: // date
                    if (E_ColAgeSort == E_SortType.ASC)
                    {
                        sortByDateAscComparer oDateAscComparer = new sortByDateAscComparer();
                        alItems.Sort(oDateAscComparer);
                        E_ColAgeSort = E_SortType.DESC;
                    }
                    else
                    {
                        sortByDateDescComparer oDateDescComparer = new sortByDateDescComparer();
                        alItems.Sort(oDateDescComparer);
                        E_ColAgeSort = E_SortType.ASC;
                    }
                    break;
            }

            // The list is cleared before the sorted items are added again, since a ListViewItem
            // can belong to only one list at a time.
            listViewSearch.BeginUpdate();
            listViewSearch.Items.Clear();

            foreach (ListViewItem oItem in alItems)
            {
                listViewSearch.Items.Add(oItem);
            }

            listViewSearch.EndUpdate();
        }


        //
        // POSTER TAB
        private void InitPoster()
        {
            this.RefreshComboBoxPosterServer();

            // update na groups list textbox AutoComplete
            string[] tabGroups = _oManageDatabase.LoadGroups();
            // The autocomplete list for groups is replaced only when LoadGroups returns an array;
            // on null the previous suggestions stay.
            if (tabGroups != null)
            {
                textBoxPosterGroup.AutoCompleteCustomSource.Clear();
                textBoxPosterGroup.AutoCompleteCustomSource.AddRange(tabGroups);
                textBoxPosterGroup.AutoCompleteSource = AutoCompleteSource.CustomSource;
                textBoxPosterGroup.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        //
        // Refresh the servers combobox for the poster
        private void RefreshComboBoxPosterServer()
        {
            // First, save the current one
            int iCurrentId = -1;
            // The selection is remembered by server Id rather than by object, because Items.Clear
            // drops it and the refreshed entries are matched again by Id.
            if (comboBoxPosterServer.SelectedItem != null)
            {
                iCurrentId = ((CServer)comboBoxPosterServer.SelectedItem).Id;
            }

            // Refresh
            comboBoxPosterServer.Items.Clear();
            for (int iIndex = 0; iIndex < CManageServers.getInstance().NbServers; iIndex++)
            {
                CServer oServer = CManageServers.getInstance().GetServer(iIndex);
                comboBoxPosterServer.Items.Add(oServer);
            }

            // Apply the last current one if it was already selected
            bool bIsFoundCurrentSave = false;
            if (iCurrentId != -1)
            {
                for (int iIndex = 0; iIndex < comboBoxPosterServer.Items.Count; iIndex++)
                {
                    if (((CServer)comboBoxPosterServer.Items[iIndex]).Id == iCurrentId)
                    {
                        comboBoxPosterServer.SelectedItem = comboBoxPosterServer.Items[iIndex];
                        bIsFoundCurrentSave = true;
                        break;
                    }
                }
            }

            // When the saved server is no longer listed, or none was selected, the combo is left
            // enabled with no selection.
            if (!bIsFoundCurrentSave)
            {
                comboBoxPosterServer.Enabled = true;
            }
        }

        private void textBoxPosterSubjectName_TextChanged(object sender, EventArgs e)
        {
            // The template is the subject followed by a fixed pattern, so a subject of MyFiles
            // gives MyFiles [$1/$2] - "$F" yEnc.
            textBoxPosterTemplate.Text = textBoxPosterSubjectName.Text + @" [$1/$2] - ""$F"" yEnc";
        }
    }
}
