/*
 * Keeps two GlacialList views of the download queue in step with the download objects: a detail
 * list with one row per CNntpFile and a resume list with one row per CNzbFiles, each row carrying
 * its object in Tag. Two hashtables map those objects back to their rows, so progress, icon and
 * alert updates that arrive with a segment or file can find the right row without scanning.
 * AddNewTask creates a file row and, the first time an NZB is met, its resume row; update, remove
 * and move methods then edit, drop or rebuild rows while keeping each map in step with its list.
 * One lazily created instance is shared, and most methods hold one lock object while they touch
 * the lists and maps. Clicking a sortable column of the detail list sorts its files, empties the
 * list and hands the new order to CTaskQueue.ReorderArrTasks.
 */
using System;
using System.Web;
using System.Text;
using System.Collections;
using System.Drawing;

using System.Windows.Forms;

using ClassLibraryNNTP.NZBParser;

using GotXtraCC;
using GlacialComponents.Controls;

using NewsFire.Data;

namespace NewsFire.Utils
{
    public class CSynchroTaskList
    {
        #region Classe sorters
        /// <summary>
        /// Orders files by Date from oldest to newest. The Date string is parsed as an unsigned
        /// 64-bit number on every comparison, so a Date that is not all digits makes Parse throw
        /// and the whole sort fails.
        /// </summary>
        private class sortByDateAscComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                // For example, Dates "1000" and "900" parse to 1000 and 900, so the first file
                // compares greater and sorts after the second.
                return System.UInt64.Parse(nntpFileFirst.Date).CompareTo(System.UInt64.Parse(nntpFileSecond.Date));
            }
        }

        /// <summary>
        /// Descending date order is obtained by swapping the two operands of CompareTo rather than
        /// negating the result.
        /// </summary>
        private class sortByDateDescComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                return System.UInt64.Parse(nntpFileSecond.Date).CompareTo(System.UInt64.Parse(nntpFileFirst.Date));
            }
        }

        /// <summary>
        /// Orders files by NbBytes, smallest first, using the numeric CompareTo of the byte count.
        /// </summary>
        private class sortByBytesAscComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                return nntpFileFirst.NbBytes.CompareTo(nntpFileSecond.NbBytes);
            }
        }

        /// <summary>
        /// Same byte comparison with the operands swapped, so the largest files come first.
        /// </summary>
        private class sortByBytesDescComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                return nntpFileSecond.NbBytes.CompareTo(nntpFileFirst.NbBytes);
            }
        }

        /// <summary>
        /// Orders by Subject with String.Compare, which compares using the current culture and
        /// places a null subject before any non-null one.
        /// </summary>
        private class sortBySubjectAscComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                return String.Compare(nntpFileFirst.Subject, nntpFileSecond.Subject);
            }
        }

        /// <summary>
        /// Swapping the operands of String.Compare gives reverse alphabetical order of subjects.
        /// </summary>
        private class sortBySubjectDescComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                return String.Compare(nntpFileSecond.Subject, nntpFileFirst.Subject);
            }
        }

        /// <summary>
        /// Sorts on the fraction of segments not yet downloaded correctly, (segments - ok) /
        /// segments, computed in Decimal so the fraction is not truncated to zero.
        /// </summary>
        private class sortByProgressAscComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                // Worked case: a file with 10 segments and 8 ok gives 0.2, one with 4 segments and
                // 1 ok gives 0.75, so in this ascending order the nearly finished file comes
                // first.
                return ((Decimal)(nntpFileFirst.GetNbSegments()-nntpFileFirst.NbSegmentsDownloadedOk)/(Decimal)nntpFileFirst.GetNbSegments()).CompareTo(((Decimal)(nntpFileSecond.GetNbSegments()-nntpFileSecond.NbSegmentsDownloadedOk)) / (Decimal)nntpFileSecond.GetNbSegments());
            }
        }

        /// <summary>
        /// Mirror of the ascending progress comparer with the operands swapped, so files with the
        /// largest remaining fraction come first.
        /// </summary>
        private class sortByProgressDescComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                CNntpFile nntpFileFirst = (CNntpFile)x;
                CNntpFile nntpFileSecond = (CNntpFile)y;

                return ((Decimal)(nntpFileSecond.GetNbSegments() - nntpFileSecond.NbSegmentsDownloadedOk) / (Decimal)nntpFileSecond.GetNbSegments()).CompareTo(((Decimal)(nntpFileFirst.GetNbSegments() - nntpFileFirst.NbSegmentsDownloadedOk)) / (Decimal)nntpFileFirst.GetNbSegments());
            }
        }
        #endregion
        
        #region Propriétés
        /// <summary>
        /// Detail list with one row per CNntpFile.
        /// </summary>
        public GlacialList GlacialTaskList
        {
            get { return _oGlacialTaskList; }
            // Assigning the list also attaches the column-click sorting handler, so sorting only
            // works on a list handed in through this setter.
            set
            {
                _oGlacialTaskList = value;
                _oGlacialTaskList.ColumnClickedEvent += new GlacialList.ClickedEventHandler(glacialTaskList_ColumnClickedEvent);
            }
        }

        /// <summary>
        /// Resume list with one row per CNzbFiles; unlike the detail list, no event handler is
        /// attached here.
        /// </summary>
        public GlacialList GlacialTaskListResume
        {
            get { return _oGlacialTaskListResume; }
            set { _oGlacialTaskListResume = value;}
        }
        #endregion
        
        #region Donnees membres

        /// <summary>
        /// Shared instance, created on the first call to GetSynchroTaskListObject.
        /// </summary>
        private static CSynchroTaskList _oSynchroTaskList = null;

        /// <summary>
        /// Sub-item layout used throughout: 0 icon, 1 subject, 2 XtraProgressBar control, 3 size
        /// text, 4 date, 5 alert message.
        /// </summary>
        private GlacialList _oGlacialTaskList = null;
        /// <summary>
        /// Same six-column layout as the detail list, except that column 1 holds the NZB label and
        /// column 4 the destination folder.
        /// </summary>
        private GlacialList _oGlacialTaskListResume = null;

        /// <summary>
        /// Maps each CNntpFile to its row in the detail list; every row added or removed there must
        /// be added to or removed from this map as well, or later updates will miss or reach a
        /// stale row.
        /// </summary>
        private Hashtable _oHashFile_GLItems = null;
        /// <summary>
        /// Maps each CNzbFiles to its single row in the resume list; AddNewTask checks it to create
        /// that row only once per NZB.
        /// </summary>
        private Hashtable _oHashNzb_GLItems = null;

        /// <summary>
        /// Most methods hold this object's lock while they touch the two lists and two maps, so
        /// their edits do not interleave.
        /// </summary>
        private object _oSynchro = new object();
        
        /// <summary>
        /// Private so that instances come only from GetSynchroTaskListObject; both maps start empty
        /// and the lists are supplied later through the properties.
        /// </summary>
        private CSynchroTaskList()
        {
            _oHashFile_GLItems = new Hashtable();
            _oHashNzb_GLItems = new Hashtable();
        }
        #endregion

        #region Default Instance
        /// <summary>
        /// Retourne l'objet synchro task list
        /// </summary>
        public static CSynchroTaskList GetSynchroTaskListObject()
        {
            // Lazy creation: the first call builds the instance and later calls return that same
            // object.
            if (_oSynchroTaskList == null)
            {
                _oSynchroTaskList = new CSynchroTaskList();
            }
            return _oSynchroTaskList;
        }
        #endregion

        #region Tri des colonnes
        /// <summary>
        /// Values match the sub-item indexes of the sortable columns, so a clicked ColumnIndex can
        /// be cast straight to this enum.
        /// </summary>
        private enum E_Column
        {
            Subject = 1,
            Progress = 2, 
            Bytes = 3,
            Date = 4
        }

        /// <summary>
        /// Direction the next click on a column will apply.
        /// </summary>
        private enum E_SortType
        {
            ASC,DESC
        }

        /// <summary>
        /// One toggle per column: each starts at ASC, so the first click sorts ascending and every
        /// later click on the same column flips direction.
        /// </summary>
        private E_SortType E_ColSubjectSort = E_SortType.ASC;
        private E_SortType E_ColProgressSort = E_SortType.ASC;
        private E_SortType E_ColBytesSort = E_SortType.ASC;
        private E_SortType E_ColDateSort = E_SortType.ASC;

        /// <summary>
        /// Sorts the detail list by the clicked column. Only columns 1 to 4 are handled; the
        /// current files are collected from the rows, sorted with the matching comparer, and the
        /// list and its map are emptied before the sorted files go to CTaskQueue.
        /// </summary>
        private void glacialTaskList_ColumnClickedEvent(object source, ClickEventArgs e)
        {
            // On ne tri pas les colonnes images, groupes, alercontents
            if (e.ColumnIndex < 1 || e.ColumnIndex > (int)E_Column.Date)
            {
                return;
            }

            // Collects the CNntpFile objects, not the rows, because the rows are discarded once
            // the files are sorted.
            ArrayList arrItems = new ArrayList();

            lock (_oSynchro)
            {
                // Recupere tous les items dans l'ordre actuel
                foreach (GLItem item in _oGlacialTaskList.Items)
                {
                    // Rows whose Tag is null are left out of the sort and disappear with the Clear
                    // below.
                    CNntpFile nntpFile = (CNntpFile)item.Tag;
                    if (nntpFile != null)
                        arrItems.Add(nntpFile);
                }

                // Les triers
                switch ((E_Column)e.ColumnIndex)
                {
                    // Each case sorts in the direction stored for its column and then flips that
                    // stored direction, so two clicks in a row give ascending then descending.
                    case E_Column.Subject:
                        if (E_ColSubjectSort == E_SortType.ASC)
                        {
                            sortBySubjectAscComparer oSubjectAscSorter = new sortBySubjectAscComparer();
                            arrItems.Sort(oSubjectAscSorter);
                            E_ColSubjectSort = E_SortType.DESC;
                        }
                        else
                        {
                            sortBySubjectDescComparer oSubjectDescSorter = new sortBySubjectDescComparer();
                            arrItems.Sort(oSubjectDescSorter);
                            E_ColSubjectSort = E_SortType.ASC;
                        }
                        break;

                    case E_Column.Progress:
                        if (E_ColProgressSort == E_SortType.ASC)
                        {
                            sortByProgressAscComparer oProgressAscSorter = new sortByProgressAscComparer();
                            arrItems.Sort(oProgressAscSorter);
                            E_ColProgressSort = E_SortType.DESC;
                        }
                        else
                        {
                            sortByProgressDescComparer oProgressDescSorter = new sortByProgressDescComparer();
                            arrItems.Sort(oProgressDescSorter);
                            E_ColProgressSort = E_SortType.ASC;
                        }
                        break;

                    case E_Column.Bytes:
                        if (E_ColBytesSort == E_SortType.ASC)
                        {
                            sortByBytesAscComparer oBytesAscSorter = new sortByBytesAscComparer();
                            arrItems.Sort(oBytesAscSorter);
                            E_ColBytesSort = E_SortType.DESC;
                        }
                        else
                        {
                            sortByBytesDescComparer oBytesDescSorter = new sortByBytesDescComparer();
                            arrItems.Sort(oBytesDescSorter);
                            E_ColBytesSort = E_SortType.ASC;
                        }
                        break;

                    case E_Column.Date:
                        if (E_ColDateSort == E_SortType.ASC)
                        {
                            sortByDateAscComparer oDateAscSorter = new sortByDateAscComparer();
                            arrItems.Sort(oDateAscSorter);
                            E_ColDateSort = E_SortType.DESC;
                        }
                        else
                        {
                            sortByDateDescComparer oDateDescSorter = new sortByDateDescComparer();
                            arrItems.Sort(oDateDescSorter);
                            E_ColDateSort = E_SortType.ASC;
                        }
                        break;
                }

                // Et on repart
                _oGlacialTaskList.Items.Clear();
                // The map is cleared together with the list so that no file still points to a row
                // that has been removed.
                _oHashFile_GLItems.Clear();
            }
            // This call is made after the lock is released and is skipped when no file was
            // collected, leaving the emptied list as it is.
            if (arrItems.Count > 0)
                CTaskQueue.getInstance().ReorderArrTasks(arrItems);
        }
        #endregion

        #region Selection
        /// <summary>
        /// Sets the selection state of every row in both lists at once; passing false clears all
        /// selections.
        /// </summary>
        public void SelectAllItems(bool bSelectAll)
        {
            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskList.Items)
                {
                    oItem.Selected = bSelectAll;
                }

                foreach (GLItem oItem in _oGlacialTaskListResume.Items)
                {
                    oItem.Selected = bSelectAll;
                }
            }
        }

        /// <summary>
        /// Selectionne les indexe du fichier resume meme s'ils ne sont pas visible
        /// </summary>
        public void SelectResumeIndexItems(System.Collections.ArrayList arrItems)
        {
            // arrItems holds boxed int row indexes of the resume list, and rows are selected by
            // position whether or not they are scrolled into view.
            lock (_oSynchro)
            {
                for (int i = 0; i < arrItems.Count; i++)
                {
                    try
                    {
                        // An index out of range or an element that is not an int throws here and
                        // is swallowed, so that entry is skipped and the remaining indexes are
                        // still processed.
                        _oGlacialTaskListResume.Items[(int)arrItems[i]].Selected = true;
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Extends the selection from the resume list to the detail list: every file row whose
        /// NzbFiles is the same object as a selected resume row's Tag gets selected; if nothing is
        /// selected in the resume list, both lists are deselected instead.
        /// </summary>
        public void SelectAllRelatedResumeItems()
        {
            if (_oGlacialTaskListResume.SelectedItems.Count == 0)
            {
                SelectAllItems(false);
            }
            else
            {
                lock (_oSynchro)
                {
                    foreach (GLItem oItemResume in _oGlacialTaskListResume.SelectedItems)
                    {
                        CNzbFiles oNzbFilesResume = (CNzbFiles)oItemResume.Tag;

                        foreach (GLItem oItem in _oGlacialTaskList.Items)
                        {
                            CNntpFile oNntpFile = (CNntpFile)oItem.Tag;

                            // Matching is by object identity, not by equal content, so only files
                            // that share the very same CNzbFiles instance are selected; rows
                            // already selected stay selected.
                            if (oNzbFilesResume != null && oNntpFile != null && object.ReferenceEquals(oNntpFile.NzbFiles, oNzbFilesResume))
                            {
                                oItem.Selected = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the detail selection exactly the files of one NZB: matching rows are selected and
        /// all others with a file Tag are deselected; a null argument changes nothing.
        /// </summary>
        public void SelectAllRelatedResumeItems(CNzbFiles oNzbFilesResume)
        {
            if (oNzbFilesResume == null)
                return;

            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskList.Items)
                {
                    CNntpFile oNntpFile = (CNntpFile)oItem.Tag;

                    if (oNntpFile != null)
                    {
                        // Assigning the comparison result both selects matches and clears
                        // non-matches in a single pass.
                        oItem.Selected = object.ReferenceEquals(oNntpFile.NzbFiles, oNzbFilesResume);
                    }
                }
            }
        }

        /// <summary>
        /// Retourne les CNntpFile des GLItems selectionnés
        /// </summary>
        public ArrayList GetSelectedFiles()
        {
            // Returns a new list of the CNntpFile objects behind the selected detail rows, in
            // selection order, skipping rows without a Tag.
            ArrayList oList1 = new ArrayList();

            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskList.SelectedItems)
                {
                    CNntpFile nntpFile = (CNntpFile)oItem.Tag;

                    if (nntpFile != null)
                        oList1.Add(nntpFile);
                }
            }

            return oList1;
        }

        /// <summary>
        /// Retourne les CNzbFiles des GLItems selectionnés (pour l'historique)
        /// </summary>
        public ArrayList GetSelectedResumeFiles()
        {
            // Same as GetSelectedFiles but for the resume list, returning the CNzbFiles objects of
            // the selected rows.
            ArrayList oList1 = new ArrayList();

            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskListResume.SelectedItems)
                {
                    CNzbFiles nzbFiles = (CNzbFiles)oItem.Tag;

                    if (nzbFiles != null)
                        oList1.Add(nzbFiles);
                }
            }

            return oList1;
        }

        /// <summary>
        /// Returns the SelectedItems collection exposed by the detail list itself; unlike the other
        /// getters it takes no lock and does not filter out rows without a Tag.
        /// </summary>
        public ArrayList GetSelectedItems()
        {
            return _oGlacialTaskList.SelectedItems;
        }

        /// <summary>
        /// Retourne les CNntpFile des GLItems selectionnés terminés
        /// </summary>
        public ArrayList GetSelectedFilesTerminated()
        {
            // A file counts as terminated when its progress bar reads exactly 100.
            ArrayList oList1 = new ArrayList();

            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskList.SelectedItems)
                {
                    CNntpFile nntpFile = (CNntpFile)oItem.Tag;

                    // Because the bar counts failed-CRC and missing segments as processed, a file
                    // whose segments all failed also reads 100 and is returned here.
                    if (nntpFile != null && ((XtraProgressBar)oItem.SubItems[2].Control).BarValue == 100)
                        oList1.Add(nntpFile);
                }
            }

            return oList1;
        }

        /// <summary>
        /// Sums NbBytes into lTotalSize and NbBytes minus NbBytesDownloaded into lRemainingSize
        /// over the selected detail rows; both are 0 when nothing is selected.
        /// </summary>
        public void GetTotalAndRemainingSizeOfSelectedFiles(out long lTotalSize, out long lRemainingSize)
        {
            lTotalSize = lRemainingSize = 0;

            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskList.SelectedItems)
                {
                    lTotalSize += ((CNntpFile)oItem.Tag).NbBytes;
                    // Example: files of 1000 bytes with 250 downloaded and 500 bytes with 500
                    // downloaded give a total of 1500 and a remaining size of 750.
                    lRemainingSize += ( ((CNntpFile)oItem.Tag).NbBytes - ((CNntpFile)oItem.Tag).NbBytesDownloaded );
                }
            }
        }

        /// <summary>
        /// Same filter as GetSelectedFilesTerminated, but returns the GLItem rows instead of their
        /// files.
        /// </summary>
        public ArrayList GetSelectedItemsTerminated()
        {
            ArrayList oList1 = new ArrayList();
            
            lock (_oSynchro)
            {
                foreach (GLItem oItem in _oGlacialTaskList.SelectedItems)
                {
                    CNntpFile nntpFile = (CNntpFile)oItem.Tag;

                    if (nntpFile != null && ((XtraProgressBar)oItem.SubItems[2].Control).BarValue == 100)
                        oList1.Add(oItem);
                }
            }

            return oList1;
        }
        #endregion

        #region Ajout d'une tache
        /// <summary>
        /// Appends a detail row for the file and records it in the file map; when the file's NZB
        /// has no resume row yet, one is appended and recorded as well. Returns the new detail row.
        /// </summary>
        public GLItem AddNewTask(CNntpFile oNntpFile)
        {
            GLItem item = null;

            XtraProgressBar oXtraProgressBar = new XtraProgressBar();
            double dDate = 0.0;

            lock (_oSynchro)
            {
                // Ajout dans la liste normale
                item = _oGlacialTaskList.Items.Add("");
                item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                // Icon index 5 is used for a paused file and 3 otherwise; the update methods
                // change it later.
                if (oNntpFile.IsPaused)
                    item.SubItems[0].ImageIndex = 5;
                else
                    item.SubItems[0].ImageIndex = 3;
            
                oXtraProgressBar.BarMin = 0;
                oXtraProgressBar.BarMax = 100;
                oXtraProgressBar.TextBegin = "";
                oXtraProgressBar.TextContentShown = XtraProgressBar.TextShown.Percentage;
                oXtraProgressBar.BackColor1 = Color.WhiteSmoke;
                oXtraProgressBar.BackColor2 = Color.PaleTurquoise;
                oXtraProgressBar.BarColor1 = Color.LightCyan;
                oXtraProgressBar.BarColor2 = Color.DarkBlue;
                oXtraProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
                // Progress counts ok, CRC-failed and missing segments as processed: 10 segments
                // with 6 ok, 1 failed and 1 missing give 8 * 100 / 10 = 80. A file with no
                // segments starts at 100, which also avoids dividing by zero.
                if (oNntpFile.GetNbSegments() > 0)
                    oXtraProgressBar.BarValue = (int)(oNntpFile.NbSegmentsDownloadedOk + oNntpFile.NbSegmentsCrcFailed + oNntpFile.NbSegmentsMissing) * 100 / oNntpFile.GetNbSegments();
                else
                    oXtraProgressBar.BarValue = 100;
            
                item.SubItems[1].Text = oNntpFile.Subject; // Subject
                item.SubItems[2].Control = oXtraProgressBar; // Download
                item.SubItems[3].Text = FormCyveTia.ConvertBytesToPreferedUnit(oNntpFile.NbBytes); // Size
                try
                {
                    // Date is read as a number of seconds; text that cannot be parsed falls back
                    // to 0.
                    dDate = Double.Parse(oNntpFile.Date);
                }
                catch(Exception)
                {
                    dDate = 0;
                }
                // Seconds are added to the Unix epoch, so "86400" is shown as one day after it.
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                try
                {
                    // A seconds value too large for DateTime throws here; the exception is
                    // swallowed and the epoch itself is shown.
                    dt = dt.AddSeconds(dDate);
                }
                catch (Exception) { }
                item.SubItems[4].Text = dt.ToString(); // Date
                item.Tag = oNntpFile;
                // Hashtable.Add throws ArgumentException if this same file was already added, so a
                // file may have only one detail row.
                _oHashFile_GLItems.Add(oNntpFile, item);

                // The resume row is created only for the first file of each NZB; later files of
                // the same NZB reuse the existing row.
                if (!_oHashNzb_GLItems.ContainsKey(oNntpFile.NzbFiles))
                {
                    XtraProgressBar oXtraProgressBarResume = new XtraProgressBar();

                    // Ajout dans la liste de téléchargement
                    GLItem item2 = _oGlacialTaskListResume.Items.Add("");
                    item2.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                    item2.SubItems[0].ImageIndex = 3;

                    oXtraProgressBarResume.BarMin = 0;
                    oXtraProgressBarResume.BarMax = 100;
                    oXtraProgressBarResume.TextBegin = "";
                    oXtraProgressBarResume.TextContentShown = XtraProgressBar.TextShown.Percentage;
                    oXtraProgressBarResume.BackColor1 = Color.WhiteSmoke;
                    oXtraProgressBarResume.BackColor2 = Color.PaleTurquoise;
                    oXtraProgressBarResume.BarColor1 = Color.LightCyan;
                    oXtraProgressBarResume.BarColor2 = Color.DarkBlue;
                    oXtraProgressBarResume.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    long lNbBytesDownloaded = oNntpFile.NzbFiles.NbTotalBytesDownloaded;
                    long lNbBytes = oNntpFile.NzbFiles.NbTotalBytes;
                    long lNbBytesWithoutPausedFiles = oNntpFile.NzbFiles.NbTotalBytesWithoutPausedFiles;
                    // When some files of the NZB are paused, progress is measured against the
                    // unpaused bytes: total 1000, unpaused 800 and 400 downloaded give 50 rather
                    // than 40. The product is taken in long before the division, so large byte
                    // counts do not overflow int.
                    if ((lNbBytes != lNbBytesWithoutPausedFiles) && (lNbBytesWithoutPausedFiles != 0))
                        oXtraProgressBarResume.BarValue = (int)((lNbBytesDownloaded * 100) / lNbBytesWithoutPausedFiles);
                    else
                        oXtraProgressBarResume.BarValue = (int)((lNbBytesDownloaded * 100) / lNbBytes);

                    // An empty SeparatedFolderName makes the resume row show the subject of the
                    // file that created it.
                    item2.SubItems[1].Text = (oNntpFile.NzbFiles.SeparatedFolderName.Equals("") == true ? oNntpFile.Subject : oNntpFile.NzbFiles.SeparatedFolderName);
                    item2.SubItems[2].Control = oXtraProgressBarResume;
                    item2.SubItems[3].Text = FormCyveTia.ConvertBytesToPreferedUnit(oNntpFile.NzbFiles.NbTotalBytes);
                    // Column 4 of the resume row shows the NZB's own ExtractDirectory, or the
                    // configured ExtractedDir when that is empty.
                    item2.SubItems[4].Text = (oNntpFile.NzbFiles.ExtractDirectory.Equals("") == true ? CCyveTiaConfigurationDB.getInstance().ExtractedDir : oNntpFile.NzbFiles.ExtractDirectory);
                    item2.Tag = oNntpFile.NzbFiles;
                    // The NZB becomes the key for every later progress, icon and alert update of
                    // this resume row.
                    _oHashNzb_GLItems.Add(oNntpFile.NzbFiles, item2);
                }
            }

            return item;
        }
        #endregion

        #region Export de la liste des tasks dans XML
        /// <summary>
        /// Serialises the resume list, in its current row order, to an XML string with one Task
        /// element per row.
        /// </summary>
        public string ResumeTaskListToXml()
        {
            StringBuilder sbAllTasks = new StringBuilder();
            int iCmpt = 1;

            // The declaration and root element are written by hand; the string is built in memory,
            // so the UTF-8 label describes how the caller is expected to save it.
            sbAllTasks.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?><Tasks>");

            // Recupere tous les items dans l'ordre actuel
            lock (_oSynchro)
            {
                foreach (GLItem item in _oGlacialTaskListResume.Items)
                {
                    // Text attributes go through HtmlEncode so quotes, ampersands and angle
                    // brackets in subjects or folders do not break the XML; progress and status
                    // are written as plain integers, status being the row's icon index, and id
                    // counts 1, 2, 3 in row order.
                    sbAllTasks.Append(@"<Task id=""" + iCmpt + @""" subject=""" + HttpUtility.HtmlEncode(item.SubItems[1].Text) + @""" progress=""" + ((XtraProgressBar)item.SubItems[2].Control).BarValue + @""" size=""" + HttpUtility.HtmlEncode(item.SubItems[3].Text) + @""" destfolder=""" + HttpUtility.HtmlEncode(item.SubItems[4].Text) + @""" alert=""" + HttpUtility.HtmlEncode(item.SubItems[5].Text) + @""" status=""" + item.SubItems[0].ImageIndex + @""" /> ");
                    iCmpt++;
                }
            }

            // The root element is closed even when the resume list is empty, giving a valid
            // document with no Task elements.
            sbAllTasks.Append("</Tasks>");

            return sbAllTasks.ToString();
        }
        #endregion
        
        #region Remove des items
        /// <summary>
        /// Deletes the selected detail rows together with their map entries; BeginUpdate and
        /// EndUpdate batch the changes so the list repaints once.
        /// </summary>
        public void RemoveSelectedItems()
        {
            lock (_oSynchro)
            {
                _oGlacialTaskList.BeginUpdate();

                foreach (GLItem item in _oGlacialTaskList.SelectedItems)
                {
                    CNntpFile nntpFile = (CNntpFile)item.Tag;

                    if (nntpFile != null)
                    {
                        // The map entry is dropped with the row so later updates for this file
                        // find nothing and leave the list alone.
                        _oHashFile_GLItems.Remove(nntpFile);
                        _oGlacialTaskList.Items.Remove(item);
                    }
                }
                
                _oGlacialTaskList.EndUpdate();
                _oGlacialTaskList.Refresh();
            }
        }

        /// <summary>
        /// Resume-list counterpart of RemoveSelectedItems, dropping the NZB map entries with their
        /// rows.
        /// </summary>
        public void RemoveResumeSelectedItems()
        {
            lock (_oSynchro)
            {
                _oGlacialTaskListResume.BeginUpdate();

                foreach (GLItem item in _oGlacialTaskListResume.SelectedItems)
                {
                    CNzbFiles nzbFiles = (CNzbFiles)item.Tag;

                    if (nzbFiles != null)
                    {
                        _oHashNzb_GLItems.Remove(nzbFiles);
                        _oGlacialTaskListResume.Items.Remove(item);
                    }
                }

                _oGlacialTaskListResume.EndUpdate();
                _oGlacialTaskListResume.Refresh();
            }
        }

        /// <summary>
        /// Deletes only those selected detail rows whose progress bar reads 100, leaving unfinished
        /// selected rows in place.
        /// </summary>
        public void RemoveSelectedFilesTerminated()
        {
            lock (_oSynchro)
            {
                _oGlacialTaskList.BeginUpdate();

                foreach (GLItem item in _oGlacialTaskList.SelectedItems)
                {
                    CNntpFile nntpFile = (CNntpFile)item.Tag;

                    if (nntpFile != null && ((XtraProgressBar)item.SubItems[2].Control).BarValue == 100)
                    {
                        _oHashFile_GLItems.Remove(nntpFile);
                        _oGlacialTaskList.Items.Remove(item);
                    }
                }

                _oGlacialTaskList.EndUpdate();
                _oGlacialTaskList.Refresh();
            }
        }

        /// <summary>
        /// Empties both lists and both maps; each map is cleared with its list so no entry refers
        /// to a removed row.
        /// </summary>
        public void ClearAll()
        {
            lock (_oSynchro)
            {
                _oHashFile_GLItems.Clear();
                _oGlacialTaskList.Items.Clear();
                _oGlacialTaskList.Refresh();

                _oHashNzb_GLItems.Clear();
                _oGlacialTaskListResume.Items.Clear();
                _oGlacialTaskListResume.Refresh();
            }
        }

        /// <summary>
        /// Removes every row whose bar reads 100 from the detail list when bDetailsView is true,
        /// otherwise from the resume list.
        /// </summary>
        public void ClearDownloadsOk(bool bDetailsView)
        {
            lock (_oSynchro)
            {
                if (bDetailsView == true)
                {
                    _oGlacialTaskList.BeginUpdate();

                    for (int i = 0; i < _oGlacialTaskList.Items.Count; i++)
                    {
                        // Rows are read by index because removing a row shifts the rows after it.
                        if (((XtraProgressBar)_oGlacialTaskList.Items[i].SubItems[2].Control).BarValue == 100)
                        {
                            _oHashFile_GLItems.Remove(_oGlacialTaskList.Items[i].Tag);
                            _oGlacialTaskList.Items.Remove(_oGlacialTaskList.Items[i]);
                            // After each removal the scan restarts from the top: setting i to -1
                            // lets the loop's increment bring it back to 0. With bar values 100,
                            // 40, 100 the first row goes, the scan restarts, finds the last row at
                            // index 1, removes it and restarts again over the single remaining
                            // row.
                            i = -1;
                        }
                    }
                    _oGlacialTaskList.EndUpdate();
                    _oGlacialTaskList.Refresh();
                }
                else
                {
                    // Same restart-after-removal scan, applied to the resume list and its NZB map.
                    _oGlacialTaskListResume.BeginUpdate();

                    for (int i = 0; i < _oGlacialTaskListResume.Items.Count; i++)
                    {
                        if (((XtraProgressBar)_oGlacialTaskListResume.Items[i].SubItems[2].Control).BarValue == 100)
                        {
                            _oHashNzb_GLItems.Remove(_oGlacialTaskListResume.Items[i].Tag);
                            _oGlacialTaskListResume.Items.Remove(_oGlacialTaskListResume.Items[i]);
                            i = -1;
                        }
                    }
                    _oGlacialTaskListResume.EndUpdate();
                    _oGlacialTaskListResume.Refresh();
                }
            }
        }
        #endregion
        
        #region Update des status
        /// <summary>
        /// Writes an alert message and its colour into column 5 of the segment's file row and of
        /// its NZB's resume row; a row missing from either map is skipped, and both lists are
        /// repainted either way.
        /// </summary>
        public void UpdateItemAlert(CNntpSegment oNntpSegment, string strMsg, System.Drawing.Color colMsg)
        {
            lock (_oSynchro)
            {
                // Indexing a Hashtable with an unknown key yields null, which is what the null
                // checks rely on.
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpSegment.File];
                if (item != null)
                {
                    item.SubItems[5].ForeColor = colMsg;
                    item.SubItems[5].Text = strMsg;
                }
                _oGlacialTaskList.Refresh();

                // The resume row is found through the file's NzbFiles, so one alert reaches both
                // views.
                item = (GLItem)_oHashNzb_GLItems[oNntpSegment.File.NzbFiles];
                if (item != null)
                {
                    item.SubItems[5].ForeColor = colMsg;
                    item.SubItems[5].Text = strMsg;
                }
                _oGlacialTaskListResume.Refresh();
            }
        }

        /// <summary>
        /// Like UpdateItemAlert, but also sets the icon in column 0 of both rows.
        /// </summary>
        public void UpdateItemImageAndAlert(CNntpSegment oNntpSegment, int iImageIdx, string strMsg, Color colMsg)
        {
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpSegment.File];
                if (item != null)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    item.SubItems[5].ForeColor = colMsg;
                    item.SubItems[5].Text = strMsg;
                }
                _oGlacialTaskList.Refresh();

                item = (GLItem)_oHashNzb_GLItems[oNntpSegment.File.NzbFiles];
                if (item != null)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    item.SubItems[5].ForeColor = colMsg;
                    item.SubItems[5].Text = strMsg;
                }
                _oGlacialTaskListResume.Refresh();
            }
        }

        /// <summary>
        /// Same as the segment overload, for callers that hold the file directly.
        /// </summary>
        public void UpdateItemImageAndAlert(CNntpFile oNntpFile, int iImageIdx, string strMsg, Color colMsg)
        {
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpFile];
                if (item != null)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    item.SubItems[5].ForeColor = colMsg;
                    item.SubItems[5].Text = strMsg;
                }
                _oGlacialTaskList.Refresh();

                item = (GLItem)_oHashNzb_GLItems[oNntpFile.NzbFiles];
                if (item != null)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    item.SubItems[5].ForeColor = colMsg;
                    item.SubItems[5].Text = strMsg;
                }
                _oGlacialTaskListResume.Refresh();
            }
        }

        /// <summary>
        /// Sets the icon of the segment's file row and NZB row. The file row keeps icon 1 if it
        /// already shows it; the NZB row is updated whatever icon it has.
        /// </summary>
        public void UpdateItemImage(CNntpSegment oNntpSegment, int iImageIdx)
        {
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpSegment.File];
                if (item != null)
                {
                    // An existing icon index of 1 is left in place on the file row, and the
                    // repaint is skipped in that case.
                    if (item.SubItems[0].ImageIndex != 1)
                    {
                        item.SubItems[0].ImageIndex = iImageIdx;
                        _oGlacialTaskList.Refresh();
                    }
                }

                // Here the resume row gets the new icon without the icon-1 check used for the file
                // row.
                item = (GLItem)_oHashNzb_GLItems[oNntpSegment.File.NzbFiles];
                if (item != null)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    _oGlacialTaskListResume.Refresh();
                }
            }
        }

        /// <summary>
        /// Same as the segment overload, except that the icon-1 check applies to both the file row
        /// and the resume row.
        /// </summary>
        public void UpdateItemImage(CNntpFile oNntpFile, int iImageIdx)
        {
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpFile];
                if (item != null)
                {
                    if (item.SubItems[0].ImageIndex != 1)
                    {
                        item.SubItems[0].ImageIndex = iImageIdx;
                        _oGlacialTaskList.Refresh();
                    }
                }

                item = (GLItem)_oHashNzb_GLItems[oNntpFile.NzbFiles];
                if (item != null)
                {
                    if (item.SubItems[0].ImageIndex != 1)
                    {
                        item.SubItems[0].ImageIndex = iImageIdx;
                        _oGlacialTaskListResume.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the file row's icon only when the file reports CanConsiderFileIsComplete; otherwise
        /// nothing changes and the list is not repainted.
        /// </summary>
        public void UpdateItemImageIfNoError(CNntpSegment oNntpSegment, int iImageIdx)
        {
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpSegment.File];
                if (item != null && oNntpSegment.File.CanConsiderFileIsComplete)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    // Icon index 0 also removes the row and its map entry, so a file finished this
                    // way leaves the detail list.
                    if (0 == iImageIdx)
                    {
                        _oHashFile_GLItems.Remove(oNntpSegment.File);
                        _oGlacialTaskList.Items.Remove(item);
                    }
                    _oGlacialTaskList.Refresh();
                }
            }
        }
        
        /// <summary>
        /// Sets icon and bar value of one NZB's resume row; an NZB without a row is ignored. The
        /// list is not repainted here.
        /// </summary>
        public void UpdateResumeItem(CNzbFiles oNzbFiles, int iImageIdx, int iProgressBarValue)
        {
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashNzb_GLItems[oNzbFiles];
                if (null != item)
                {
                    item.SubItems[0].ImageIndex = iImageIdx;
                    ((XtraProgressBar)item.SubItems[2].Control).BarValue = iProgressBarValue;
                }
            }
        }
        
        /// <summary>
        /// Returns the icon index of the segment's file row, or -1 when the file has no row in the
        /// map.
        /// </summary>
        public int GetItemImageIndex(CNntpSegment oNntpSegment)
        {
            int iImageIndex = -1;
            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpSegment.File];
                if (null != item)
                {
                    iImageIndex = item.SubItems[0].ImageIndex;
                }
            }
            return iImageIndex;
        }
        
        /// <summary>
        /// Recomputes the progress bars of the segment's file row and NZB row after a segment
        /// event, and finishes the file row when it reaches 100.
        /// </summary>
        public void UpdateItemProgressBar(CNntpSegment oNntpSegment)
        {
            int iProgressVal = 0;

            lock (_oSynchro)
            {
                GLItem item = (GLItem)_oHashFile_GLItems[oNntpSegment.File];
                if (item != null)
                {
                    XtraProgressBar oXtraProgressBar = (XtraProgressBar)item.SubItems[2].Control;

                    // A file row that already shows icon 0 is pinned at 100 without recomputing.
                    if (item.SubItems[0].ImageIndex == 0)
                    {
                        oXtraProgressBar.BarValue = 100;
                    }
                    else
                    {
                        // Same processed-segment formula as AddNewTask: 20 segments with 15 ok, 2
                        // failed and 1 missing give 18 * 100 / 20 = 90. The bar is only written
                        // when the value changed.
                        iProgressVal = (int)(oNntpSegment.File.NbSegmentsDownloadedOk + oNntpSegment.File.NbSegmentsCrcFailed + oNntpSegment.File.NbSegmentsMissing) * 100 / oNntpSegment.File.GetNbSegments();
                        if (oXtraProgressBar.BarValue != iProgressVal)
                            oXtraProgressBar.BarValue = iProgressVal;
                        // Reaching 100 hands over to UpdateItemImageIfNoError with icon 0, which
                        // may remove the row; the nested lock on _oSynchro does not block because
                        // C# locks are re-entrant on the same thread.
                        if (oXtraProgressBar.BarValue == 100)
                        {
                            UpdateItemImageIfNoError(oNntpSegment, 0);
                        }
                    }
                    _oGlacialTaskList.Refresh();
                }

                // The NZB row is recomputed from byte totals rather than segments, so it moves
                // even when other files of the same NZB make progress.
                item = (GLItem)_oHashNzb_GLItems[oNntpSegment.File.NzbFiles];
                if (item != null)
                {
                    XtraProgressBar oXtraProgressBar = (XtraProgressBar)item.SubItems[2].Control;

                    long lNbBytesDownloaded = oNntpSegment.File.NzbFiles.NbTotalBytesDownloaded;
                    long lNbBytes = oNntpSegment.File.NzbFiles.NbTotalBytes;
                    long lNbBytesWithoutPausedFiles = oNntpSegment.File.NzbFiles.NbTotalBytesWithoutPausedFiles;
                    // Paused bytes are excluded when any file is paused and the unpaused total is
                    // non-zero: 300 of 600 unpaused bytes shows 50 even if the full NZB is 900
                    // bytes.
                    if ((lNbBytes != lNbBytesWithoutPausedFiles) && (lNbBytesWithoutPausedFiles != 0))
                    {
                        iProgressVal = (int)((lNbBytesDownloaded * 100) / lNbBytesWithoutPausedFiles);

                        if (oXtraProgressBar.BarValue != iProgressVal)
                            oXtraProgressBar.BarValue = iProgressVal;
                    }
                    else
                    {
                        iProgressVal = (int)((lNbBytesDownloaded * 100) / lNbBytes);

                        if (oXtraProgressBar.BarValue != iProgressVal)
                            oXtraProgressBar.BarValue = iProgressVal;
                    }
                    _oGlacialTaskListResume.Refresh();
                }
            }
        }
        #endregion

        #region Remove des fichiers de la liste de telechargement
        /// <summary>
        /// Removes the detail rows of the given files and their map entries; a null or empty list
        /// returns at once and files without a row are skipped.
        /// </summary>
        public void RemoveArrayFilesFromDownloadList(ArrayList arrFiles)
        {
            if (arrFiles == null || arrFiles.Count == 0)
                return;

            lock (_oSynchro)
            {
                _oGlacialTaskList.BeginUpdate();

                foreach (CNntpFile oNntpFile in arrFiles)
                {
                    // The map lookup is what makes unknown files harmless: they yield null and are
                    // ignored.
                    GLItem oItem = (GLItem)_oHashFile_GLItems[oNntpFile];

                    if (oItem != null)
                    {
                        _oHashFile_GLItems.Remove(oNntpFile);
                        _oGlacialTaskList.Items.Remove(oItem);
                    }
                }

                _oGlacialTaskList.EndUpdate();
                _oGlacialTaskList.Refresh();
            }
        }
        #endregion

        #region Changement de la priorité des fichiers
        /// <summary>
        /// Moves the given files' rows to the top of the detail list while keeping their order,
        /// then selects them.
        /// </summary>
        public void MoveFilesToTop(ArrayList arrFiles)
        {
            lock (_oSynchro)
            {
                _oGlacialTaskList.BeginUpdate();

                // Themet dans l'ordre inverse de telechargement
                for (int i = arrFiles.Count - 1; i >= 0; i--)
                {
                    // Walking arrFiles backwards and inserting each row at position 0 keeps the
                    // original order at the top: for A, B, C the inserts go C, then B, then A,
                    // giving A, B, C.
                    GLItem item = null;

                    CNntpFile oNntpFile = (CNntpFile)arrFiles[i];

                    item = (GLItem)_oHashFile_GLItems[oNntpFile];

                    if (item != null)
                    {
                        // All visible values are copied out first because the row is removed and
                        // rebuilt rather than moved.
                        int iImageIndex = item.SubItems[0].ImageIndex;
                        string subject = item.SubItems[1].Text;
                        int iProgressBarValue = ((XtraProgressBar)item.SubItems[2].Control).BarValue;
                        string bytes = item.SubItems[3].Text;
                        string date = item.SubItems[4].Text;
                        string message = item.SubItems[5].Text;
                        System.Drawing.Color messageColor = item.SubItems[5].ForeColor;

                        // Map entry and row are removed together, then re-added below for the new
                        // row, keeping the map pointing at the row actually shown.
                        _oHashFile_GLItems.Remove(oNntpFile);
                        _oGlacialTaskList.Items.Remove(item);
                        item = null;

                        XtraProgressBar oXtraProgressBar = new XtraProgressBar();
                        // The new row gets a fresh progress bar styled like the one in AddNewTask
                        // and preset to the copied value.
                        item = _oGlacialTaskList.Items.Insert(0, "");
                        item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                        item.SubItems[0].ImageIndex = iImageIndex;
                        oXtraProgressBar.BarMin = 0;
                        oXtraProgressBar.BarMax = 100;
                        oXtraProgressBar.TextBegin = "";
                        oXtraProgressBar.TextContentShown = XtraProgressBar.TextShown.Percentage;
                        oXtraProgressBar.BackColor1 = Color.WhiteSmoke;
                        oXtraProgressBar.BackColor2 = Color.PaleTurquoise;
                        oXtraProgressBar.BarColor1 = Color.LightCyan;
                        oXtraProgressBar.BarColor2 = Color.DarkBlue;
                        oXtraProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        oXtraProgressBar.BarValue = iProgressBarValue;

                        item.SubItems[1].Text = subject;
                        item.SubItems[2].Control = oXtraProgressBar;
                        item.SubItems[3].Text = bytes;
                        item.SubItems[4].Text = date;
                        item.SubItems[5].ForeColor = messageColor;
                        item.SubItems[5].Text = message;
                        item.Tag = oNntpFile;
                        _oHashFile_GLItems.Add(oNntpFile, item);
                    }
                }

                // Et on repart
                foreach (CNntpFile oNntpFile in arrFiles)
                {
                    // Each moved file is selected through its new row, looked up again in the map
                    // since the old row objects were discarded.
                    GLItem item = (GLItem)_oHashFile_GLItems[oNntpFile];
                    item.Selected = true;
                }

                _oGlacialTaskList.EndUpdate();
                _oGlacialTaskList.Refresh();
            }
        }

        /// <summary>
        /// Resume-list counterpart of MoveFilesToTop: rows of the given NZBs are rebuilt at the top
        /// in the order of arrNzb, without changing the selection afterwards.
        /// </summary>
        public void MoveResumeFilesToTop(ArrayList arrNzb)
        {
            lock (_oSynchro)
            {
                _oGlacialTaskListResume.BeginUpdate();

                // Themet dans l'ordre inverse de telechargement
                for (int i = arrNzb.Count - 1; i >= 0; i--)
                {
                    GLItem item = null;

                    CNzbFiles oNzbFiles = (CNzbFiles)arrNzb[i];

                    item = (GLItem)_oHashNzb_GLItems[oNzbFiles];

                    if (item != null)
                    {
                        int iImageIndex = item.SubItems[0].ImageIndex;
                        string subject = item.SubItems[1].Text;
                        int iProgressBarValue = ((XtraProgressBar)item.SubItems[2].Control).BarValue;
                        string bytes = item.SubItems[3].Text;
                        string date = item.SubItems[4].Text;
                        string message = item.SubItems[5].Text;
                        System.Drawing.Color messageColor = item.SubItems[5].ForeColor;

                        _oHashNzb_GLItems.Remove(oNzbFiles);
                        _oGlacialTaskListResume.Items.Remove(item);
                        item = null;

                        XtraProgressBar oXtraProgressBar = new XtraProgressBar();
                        // Reverse iteration plus insertion at 0 keeps arrNzb's order, as in
                        // MoveFilesToTop.
                        item = _oGlacialTaskListResume.Items.Insert(0, "");
                        item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                        item.SubItems[0].ImageIndex = iImageIndex;
                        oXtraProgressBar.BarMin = 0;
                        oXtraProgressBar.BarMax = 100;
                        oXtraProgressBar.TextBegin = "";
                        oXtraProgressBar.TextContentShown = XtraProgressBar.TextShown.Percentage;
                        oXtraProgressBar.BackColor1 = Color.WhiteSmoke;
                        oXtraProgressBar.BackColor2 = Color.PaleTurquoise;
                        oXtraProgressBar.BarColor1 = Color.LightCyan;
                        oXtraProgressBar.BarColor2 = Color.DarkBlue;
                        oXtraProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        oXtraProgressBar.BarValue = iProgressBarValue;

                        item.SubItems[1].Text = subject;
                        item.SubItems[2].Control = oXtraProgressBar;
                        item.SubItems[3].Text = bytes;
                        item.SubItems[4].Text = date;
                        item.SubItems[5].ForeColor = messageColor;
                        item.SubItems[5].Text = message;
                        item.Tag = oNzbFiles;
                        _oHashNzb_GLItems.Add(oNzbFiles, item);
                    }
                }
                
                _oGlacialTaskListResume.EndUpdate();
                _oGlacialTaskListResume.Refresh();
            }
        }

        /// <summary>
        /// Moves the given files' rows to the bottom of the detail list, keeping their order, then
        /// selects them.
        /// </summary>
        public void MoveFilesToBottom(ArrayList arrFiles)
        {
            lock (_oSynchro)
            {
                _oGlacialTaskList.BeginUpdate();

                for (int i = 0; i < arrFiles.Count; i++)
                {
                    GLItem item = null;

                    CNntpFile oNntpFile = (CNntpFile)arrFiles[i];

                    item = (GLItem)_oHashFile_GLItems[oNntpFile];

                    if (item != null)
                    {
                        int iImageIndex = item.SubItems[0].ImageIndex;
                        string subject = item.SubItems[1].Text;
                        int iProgressBarValue = ((XtraProgressBar)item.SubItems[2].Control).BarValue;
                        string bytes = item.SubItems[3].Text;
                        string date = item.SubItems[4].Text;
                        string message = item.SubItems[5].Text;
                        System.Drawing.Color messageColor = item.SubItems[5].ForeColor;

                        _oHashFile_GLItems.Remove(oNntpFile);
                        _oGlacialTaskList.Items.Remove(item);
                        item = null;

                        XtraProgressBar oXtraProgressBar = new XtraProgressBar();
                        // Walking forwards and appending puts A, B, C at the end in that same
                        // order, so no reversal is needed here.
                        item = _oGlacialTaskList.Items.Add("");
                        item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                        item.SubItems[0].ImageIndex = iImageIndex;
                        oXtraProgressBar.BarMin = 0;
                        oXtraProgressBar.BarMax = 100;
                        oXtraProgressBar.TextBegin = "";
                        oXtraProgressBar.TextContentShown = XtraProgressBar.TextShown.Percentage;
                        oXtraProgressBar.BackColor1 = Color.WhiteSmoke;
                        oXtraProgressBar.BackColor2 = Color.PaleTurquoise;
                        oXtraProgressBar.BarColor1 = Color.LightCyan;
                        oXtraProgressBar.BarColor2 = Color.DarkBlue;
                        oXtraProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        oXtraProgressBar.BarValue = iProgressBarValue;

                        item.SubItems[1].Text = subject;
                        item.SubItems[2].Control = oXtraProgressBar;
                        item.SubItems[3].Text = bytes;
                        item.SubItems[4].Text = date;
                        item.SubItems[5].ForeColor = messageColor;
                        item.SubItems[5].Text = message;
                        item.Tag = oNntpFile;
                        _oHashFile_GLItems.Add(oNntpFile, item);
                    }
                }

                // Et on repart
                foreach (CNntpFile oNntpFile in arrFiles)
                {
                    // Selection uses the rebuilt rows from the map, as in MoveFilesToTop.
                    GLItem item = (GLItem)_oHashFile_GLItems[oNntpFile];
                    item.Selected = true;
                }

                _oGlacialTaskList.EndUpdate();
                _oGlacialTaskList.Refresh();
            }
        }

        /// <summary>
        /// Resume-list counterpart of MoveFilesToBottom, rebuilding each NZB row at the end in the
        /// order of arrNzb.
        /// </summary>
        public void MoveResumeFilesToBottom(ArrayList arrNzb)
        {
            lock (_oSynchro)
            {
                _oGlacialTaskListResume.BeginUpdate();

                for (int i = 0; i < arrNzb.Count; i++)
                {
                    GLItem item = null;

                    CNzbFiles oNzbFiles = (CNzbFiles)arrNzb[i];

                    item = (GLItem)_oHashNzb_GLItems[oNzbFiles];

                    if (item != null)
                    {
                        int iImageIndex = item.SubItems[0].ImageIndex;
                        string subject = item.SubItems[1].Text;
                        int iProgressBarValue = ((XtraProgressBar)item.SubItems[2].Control).BarValue;
                        string bytes = item.SubItems[3].Text;
                        string date = item.SubItems[4].Text;
                        string message = item.SubItems[5].Text;
                        System.Drawing.Color messageColor = item.SubItems[5].ForeColor;

                        _oHashNzb_GLItems.Remove(oNzbFiles);
                        _oGlacialTaskListResume.Items.Remove(item);
                        item = null;

                        XtraProgressBar oXtraProgressBar = new XtraProgressBar();
                        // Appending in forward order keeps the order of arrNzb at the bottom, and
                        // the NZB map is updated with the new row.
                        item = _oGlacialTaskListResume.Items.Add("");
                        item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                        item.SubItems[0].ImageIndex = iImageIndex;
                        oXtraProgressBar.BarMin = 0;
                        oXtraProgressBar.BarMax = 100;
                        oXtraProgressBar.TextBegin = "";
                        oXtraProgressBar.TextContentShown = XtraProgressBar.TextShown.Percentage;
                        oXtraProgressBar.BackColor1 = Color.WhiteSmoke;
                        oXtraProgressBar.BackColor2 = Color.PaleTurquoise;
                        oXtraProgressBar.BarColor1 = Color.LightCyan;
                        oXtraProgressBar.BarColor2 = Color.DarkBlue;
                        oXtraProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        oXtraProgressBar.BarValue = iProgressBarValue;

                        item.SubItems[1].Text = subject;
                        item.SubItems[2].Control = oXtraProgressBar;
                        item.SubItems[3].Text = bytes;
                        item.SubItems[4].Text = date;
                        item.SubItems[5].ForeColor = messageColor;
                        item.SubItems[5].Text = message;
                        item.Tag = oNzbFiles;
                        _oHashNzb_GLItems.Add(oNzbFiles, item);
                    }
                }

                _oGlacialTaskListResume.EndUpdate();
                _oGlacialTaskListResume.Refresh();
            }
        }
        #endregion
    }
}
