/*
 * Handles the main window's tray icon, menus, toolbar and task-list buttons, and turns NZB files
 * or posted NZB content into downloads. For a new NZB, LoadNzbFile or PostCNzbFiles gets a
 * CNzbFiles object, may ask for an extraction folder, stores the compressed XML, and picks a
 * folder name with CheckNzbName. The result is then handed to _oManagerThreads.PostNzbFiles. Most
 * handlers work through three shared objects: _oManagerThreads (download threads and shutdown
 * mode), _oSyncTaskList (the displayed task lists) and the configuration singleton. Many handlers
 * uncheck checkBoxPunaise before opening a modal dialog, so the main window is no longer topmost
 * and cannot cover that dialog.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.Utils;
using NewsFire.Utils;
using NewsFire.Data;
using System.Timers;

using Microsoft.Win32;
using GlacialComponents.Controls;
using SevenZip;

namespace NewsFire
{
    /// <summary>
    /// Fenêtre principale de l'application
    /// </summary>
    public partial class FormCyveTia : Form
    {
        /// <summary>
        /// Lorsqu'on double clique sur l'icône dans la barre des tâches, la fenêtre s'affiche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotifyIcon_DoubleClick(Object sender, EventArgs e)
        {
            // Item 0 of the tray menu is disabled while the window is shown; the other restore
            // paths below do the same. The window returns to maximized or normal according to the
            // state saved before it was minimized.
            contextMenuStrip.Items[0].Enabled = false;
            this.Show();
            if (_bIsAppliMaximizedBeforeMinimize)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Affiche la fenêtre au premier plan, ou la restaure si elle est minimisée
        /// </summary>
        public void SetForegroundWindow()
        {
            // A minimized window goes through the tray double-click path; the null sender and
            // arguments are not read there.
            if (FormWindowState.Minimized == this.WindowState)
            {
                NotifyIcon_DoubleClick(null, null);
            }
            else
            {
                // Turning TopMost on and straight off brings the window in front of others without
                // leaving it pinned above them.
                this.TopMost = true;
                this.TopMost = false;
            }
        }

        /// <summary>
        /// Menu de l'icône / Ouvrir : affiche la fenêtre en taille normale
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOpenNewsOnline_Click(object sender, EventArgs e)
        {
            // Unlike the double-click path, this always restores to normal size and ignores any
            // earlier maximized state.
            contextMenuStrip.Items[0].Enabled = false;
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// File / Pause all or Start all
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemPauseStartThreads_Click(object sender, EventArgs e)
        {
            // _bIsAppliPaused chooses the action: a paused application resumes through the Play
            // button handler, otherwise every thread is paused.
            if (_bIsAppliPaused)
            {
                buttonNZBNntpPlay_Click(null, null);
            }
            else
            {
                PauseThreads();
            }
        }

        /// <summary>
        /// File / Shutdown at download end
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemShutdownWhenFinished_Click(object sender, EventArgs e)
        {
            // The mode is set first so that SetShutdownIconsAndMessage reads the new value when it
            // redraws the toolbar button and tray icon.
            _oManagerThreads._oShutdown.ShutdownType = CShutdown.EShutdownType.ShutdownAtDownloadsEnd;
            SetShutdownIconsAndMessage();
        }

        /// <summary>
        /// File / Exit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After redrawing the download list, stores the splitter position as a whole percentage of
        /// the two panels' combined height. It saves nothing before the form has loaded or while
        /// the settings object is null, so layout events during start-up cannot overwrite the saved
        /// value.
        /// </summary>
        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            glacialListNzbDL.Refresh();
            if (_oCyveTiaSettings != null)
            {
                if (_bIsFormLoaded)
                {
                    // Integer division truncates: a distance of 300 with panels of 300 and 500
                    // pixels gives 300*100/800 = 37, not 37.5.
                    _oCyveTiaSettings.SplitterThreadsDistance = 
                        splitContainer2.SplitterDistance * 100 / 
                        (splitContainer2.Panel1.Height + splitContainer2.Panel2.Height);
                }
            }
        }

        /// <summary>
        /// Same percentage rule as the threads splitter, applied to the information splitter and
        /// saved in a separate setting.
        /// </summary>
        private void splitContainer3_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (_oCyveTiaSettings != null)
            {
                if (_bIsFormLoaded)
                {
                    _oCyveTiaSettings.SplitterInfosDistance = 
                        splitContainer3.SplitterDistance * 100 / 
                        (splitContainer3.Panel1.Height + splitContainer3.Panel2.Height);
                }
            }
        }

        /// <summary>
        /// Toolstrip / Préférences
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonPreferences_Click(object sender, EventArgs e)
        {   
            // The limit is read before the dialog opens so that a change made in the preferences
            // can be detected afterwards.
            int iBandwidthLimitBefore = CCyveTiaConfigurationDB.getInstance().BandwidthLimit;

            FormPreferences oFormPreferences = new FormPreferences(_oManagerThreads.IsNzbToFinish());
            
            // Pour que le formulaire soit au premier plan (sinon il peut se cacher derrière la fenêtre principale de l'appli)
            checkBoxPunaise.Checked = false;
            // Only an OK result reloads the configuration from the database and applies it; any
            // other result leaves everything unchanged.
            if (oFormPreferences.ShowDialog() == DialogResult.OK)
            {
                _oManageDatabase.GetAppConfiguration();
                // Texts, folder/category menus and favourites follow the new settings.
                ApplyLanguage();

                // With no configured cap (0), or with a cap that has just changed to a new
                // positive value, the slider goes back to 10 (100 %) and throttling is lifted.
                // This keeps an old slider fraction from being applied to the new cap. An
                // unchanged positive cap leaves the slider where it was.
                if (CCyveTiaConfigurationDB.getInstance().BandwidthLimit == 0)
                {
                    trackBarBandwidthLimit.Value = 10;
                    _oManagerThreads.LimitBandwidth(0);
                }
                else if (CCyveTiaConfigurationDB.getInstance().BandwidthLimit > 0 &&
                   iBandwidthLimitBefore != CCyveTiaConfigurationDB.getInstance().BandwidthLimit)
                {
                    trackBarBandwidthLimit.Value = 10;
                    _oManagerThreads.LimitBandwidth(0);
                }

                // Auto-import is restarted after every accepted preferences change, so a new
                // import folder takes effect at once.
                StartAutoImport();
            }
        }

        /// <summary>
        /// Auto import dir
        /// </summary>
        private void StartAutoImport()
        {
            // Any existing timer is closed and dropped first, so repeated calls never leave two
            // timers polling at once.
            if (_timerAutoImport != null)
            {
                _timerAutoImport.Close();
                _timerAutoImport = null;
            }
            try
            {
                // The import folder is created if it is missing. If that or creating the timer
                // throws, an error box is shown and no timer runs until the next call.
                if (!Directory.Exists(CCyveTiaConfigurationDB.getInstance().AutoImportDir))
                {
                    Directory.CreateDirectory(CCyveTiaConfigurationDB.getInstance().AutoImportDir);
                }

                // A System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by
                // default. OnTimedElapsedAutoImport therefore runs every C_TimerIntervalAutoImport
                // milliseconds away from the UI thread.
                _timerAutoImport = new System.Timers.Timer(C_TimerIntervalAutoImport);
                _timerAutoImport.Elapsed += new ElapsedEventHandler(OnTimedElapsedAutoImport);
                _timerAutoImport.Enabled = true;
            }
            catch (Exception ex)
            {
                // The localized label is put in front of the exception text so the user can tell
                // which feature failed.
                MessageBox.Show(_resourceManager.GetString("AutoImportLabel") + ex.Message,
                        _resourceManager.GetString("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Load a local *.nzb file in cyveTia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonLoadNzb_Click(object sender, EventArgs e)
        {
            // Create the dialog first...
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The dialog accepts several existing files at once, and each selected file is loaded
            // separately.
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Filter = _resourceManager.GetString("NZBDialogFilter");
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = true;
            // The window is unpinned so the file dialog cannot stay hidden behind it.
            checkBoxPunaise.Checked = false;
            // and show it!
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strFilename;
                foreach (String strFile in openFileDialog.FileNames)
                {
                    strFilename = strFile;

                    // Each file is loaded with error boxes shown and the extraction-folder prompt
                    // allowed. The return value is not checked, so a failed file does not stop the
                    // remaining ones.
                    LoadNzbFile(strFilename, true, true);
                }
            }
        }

        /// <summary>
        /// Vérifie que le nom du nzb ne soit pas un doublon ou qu'il n'existe pas déjà un fichier de ce nom,
        /// sauf si l'utilisateur accepte de télécharger dans le même répertoire
        /// </summary>
        /// <param name="strSeparatedFolderName"></param>
        private void CheckNzbName(ref string strSeparatedFolderName)
        {
            // Truncates the name to C_MaxDownloadDirLength characters and normalizes it. If the
            // result matches a folder in the download folder, a folder in the extraction folder,
            // or a folder of a queued NZB, the name is either kept or numbered. It is kept if the
            // user agrees to share the folder; otherwise "-1", "-2" and so on are tried. Any
            // exception leaves the name as it stood at that moment, possibly already truncated or
            // normalized.
            try
            {
                if (strSeparatedFolderName.Length > C_MaxDownloadDirLength)
                {
                    strSeparatedFolderName = strSeparatedFolderName.Substring(0, C_MaxDownloadDirLength);
                }
                strSeparatedFolderName = ClassLibraryNNTP.SegmentDecoder.CSegmentDecoder.NormalizeFilename(strSeparatedFolderName);
                // Paths are joined with AltDirectorySeparatorChar ('/'), which Windows path APIs
                // accept as a separator.
                if (Directory.Exists(Path.GetFullPath(CCyveTiaConfigurationDB.getInstance().DownloadDir) + Path.AltDirectorySeparatorChar + strSeparatedFolderName) ||
                    Directory.Exists(Path.GetFullPath(CCyveTiaConfigurationDB.getInstance().ExtractedDir) + Path.AltDirectorySeparatorChar + strSeparatedFolderName) ||
                    _oManagerThreads.ExistSeparatedFolderInNzb(strSeparatedFolderName))
                {
                    FormDownloadInSameFolderQuestion oFormDownloadInSameFolderQuestion = new FormDownloadInSameFolderQuestion();
                    DialogResult dialogResult;
                    // The question is asked only while no answer is recorded for the session. A
                    // Yes keeps the shared name; any other result falls through to numbering.
                    if (!_bIsDownloadInSameFolderQuestion)
                    {
                        dialogResult = oFormDownloadInSameFolderQuestion.ShowDialog();
                        if (dialogResult == DialogResult.Yes)
                        {
                            // L'utilisateur accepte que les fichiers aillent dans le même répertoire
                            return;
                        }
                    }
                    // A recorded Yes keeps the name without asking again. A recorded No goes on to
                    // numbering.
                    if (_bIsDownloadInSameFolderQuestion && _bIsDownloadInSameFolderYes)
                    {
                        // Réponse déjà donnée pour cette session : même répertoire
                        return;
                    }

                    // Tant que l'on n'aura pas un dossier libre...
                    int i = 0;
                    string strSeparatedFolderNameWithIncrement;
                    // The loop has no upper bound and ends only when a free name is found. Each
                    // suffix is added to the base name, not to the previous attempt. For example,
                    // if "movie" and "movie-1" are both taken, it tries "movie-1", then "movie-2",
                    // and returns "movie-2".
                    while (true)
                    {
                        i++;
                        strSeparatedFolderNameWithIncrement = strSeparatedFolderName + "-" + i.ToString();
                        if (!Directory.Exists(Path.GetFullPath(CCyveTiaConfigurationDB.getInstance().DownloadDir) + Path.AltDirectorySeparatorChar + strSeparatedFolderNameWithIncrement) &&
                            !Directory.Exists(Path.GetFullPath(CCyveTiaConfigurationDB.getInstance().ExtractedDir) + Path.AltDirectorySeparatorChar + strSeparatedFolderNameWithIncrement) &&
                            !_oManagerThreads.ExistSeparatedFolderInNzb(strSeparatedFolderNameWithIncrement))
                        {
                            // On a un dossier disponible !
                            strSeparatedFolderName = strSeparatedFolderNameWithIncrement;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // En cas d'erreur, on garde le nom de dossier tel quel
            }
        }


        /// <summary>
        /// Recupère tous les fichiers contenus dans l'archive nzb<br/>
        /// et les envoie au gestionnaire de téléchargement
        /// </summary>
        /// <param name="strFilename">Le chemin du fichier NZB à analyser</param>
        /// <returns>vrai si le fichier est reconnu comme avoir une structure xml valide de format *.nzb</returns>
        public bool LoadNzbFile(string strFilename, bool bMessageBoxToShow, bool bUserDefinedFolder)
        {
            // When the application is not set to stay in the tray and the tray icon is showing,
            // the window is restored before parsing. Any error box or folder dialog then appears
            // with it. The sleep blocks the calling thread for C_TimerIntervalRemoteNzb
            // milliseconds.
            if (!CCyveTiaConfigurationDB.getInstance().CyveTiaRemainsIcon && NotifyIcon.Visible)
            {
                contextMenuStrip.Items[0].Enabled = false;

                this.Show();

                if (!_bIsAppliMaximizedBeforeMinimize)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }

                // Workaround : wait that the Cyvetia's main window displays on the surface
                Thread.Sleep(C_TimerIntervalRemoteNzb);
            }

            ClassLibraryNNTP.NZBParser.CNzbFiles oNzbFiles = null;
            string strError;
            string strResultXmlContent;
            // Parsing reports failure by leaving oNzbFiles null, with the reason in strError.
            // strResultXmlContent is the XML that is stored later if NZB storage is enabled.
            CNzbParser.ParseNzb(strFilename, out strError, out oNzbFiles, out strResultXmlContent,CCyveTiaConfigurationDB.getInstance().SmartDownload);

            if (null == oNzbFiles)
            {
                // The error box appears only when the caller asks for it, so automatic callers
                // fail silently and rely on the false result.
                if (bMessageBoxToShow)
                {
                    MessageBox.Show(_resourceManager.GetString("NZBDialogErrorLoading") + " "+ strError,
                        _resourceManager.GetString("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                return false;
            }
            else
            {
                // A folder set in _strUserDefinedFolder takes priority and skips the folder prompt
                // entirely.
                if (null != _strUserDefinedFolder)
                {
                    oNzbFiles.ExtractDirectory = _strUserDefinedFolder;
                }
                else if (bUserDefinedFolder &&
                    CCyveTiaConfigurationDB.getInstance().CheckOpenExtractInFolder)
                {
                    FormExtractInFolder dlg = new FormExtractInFolder();

                    DialogResult dr = DialogResult.OK;
                    // Windows Forms dialogs need an STA thread. Running this one on its own STA
                    // thread lets it open whatever the caller's apartment is, and Join blocks the
                    // caller until the dialog closes.
                    Thread t = new Thread(
                    delegate()
                    {
                        dr = dlg.ShowDialog();
                    });
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    t.Join();

                    // Si il y a demande de changement de répertoire d'extraction...
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dlg.bChangeExtractDir)
                        {
                            oNzbFiles.ExtractDirectory = dlg.strNewExtractDir;
                        }

                       
                    }
                    else
                    {
                        return false;
                    }
                }
                // When storage is enabled, the XML is compressed as UTF-8 and saved under the file
                // name without its extension. The database id is kept in NzbId, and the history
                // list is reloaded to show the new entry.
                if (CCyveTiaConfigurationDB.getInstance().StoreNzb)
                {

                    byte[] compressed = CZipUtil.GetZipUtil().CompressString(Encoding.UTF8, strResultXmlContent);
                    oNzbFiles.NzbId = _oManageDatabase.SaveNzb(compressed, Path.GetFileNameWithoutExtension(strFilename));
                    LoadNzbHistoTable();
                }

                // The folder name is the part between the last DirectorySeparatorChar and the last
                // '.'. For example, "C:\nzb\show.s01.nzb" becomes "show.s01.nzb" and then
                // "show.s01".
                int i = strFilename.LastIndexOf(Path.DirectorySeparatorChar);

                if (i != -1)
                {
                    i++;
                    string strFilenameTemp = strFilename.Substring(i, strFilename.Length - i);
                    string strSeparatedFolderName = "";
                    i = strFilenameTemp.LastIndexOf('.');
                    if (i != -1)
                    {
                        strSeparatedFolderName = strFilenameTemp.Substring(0, i);
                    }
                    else
                    {
                        strSeparatedFolderName = strFilenameTemp;
                    }

                    CheckNzbName(ref strSeparatedFolderName);
                    oNzbFiles.SeparatedFolderName = strSeparatedFolderName;
                }
                else
                {
                    // A name without a directory separator, such as a bare "show.nzb", gets an
                    // empty folder name and skips the duplicate check.
                    oNzbFiles.SeparatedFolderName = "";
                }
                // Queuing happens last, after the extraction folder, database id and folder name
                // have all been set.
                _oManagerThreads.PostNzbFiles(oNzbFiles);
                return true;
            }
        }

        /// <summary>
        /// Queues NZB content that has already been parsed, under a given download name. If any
        /// argument is null, it returns without doing anything. Unlike LoadNzbFile, it always
        /// stores the XML whatever the storage setting, ignores _strUserDefinedFolder, and shows
        /// the folder dialog on the calling thread. It also uses the whole download name as the
        /// folder name.
        /// </summary>
        public void PostCNzbFiles(string strDownloadName, CNzbFiles oNzbFiles, string strXml, bool bUserDefinedFolder)
        {
            if (null == oNzbFiles || null == strXml || null == strDownloadName)
            {
                return;
            }

            if (bUserDefinedFolder &&
                CCyveTiaConfigurationDB.getInstance().CheckOpenExtractInFolder)
            {
                FormExtractInFolder dlg = new FormExtractInFolder();
                // Only OK continues; cancelling the folder dialog returns before anything is
                // stored or queued.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.bChangeExtractDir)
                    {
                        oNzbFiles.ExtractDirectory = dlg.strNewExtractDir;
                    }
                }
                else
                {
                    return;
                }
            }


            byte[] compressed =  CZipUtil.GetZipUtil().CompressString(Encoding.UTF8, strXml);
            oNzbFiles.NzbId = _oManageDatabase.SaveNzb(compressed, strDownloadName);

            LoadNzbHistoTable();

            // CheckNzbName may replace this variable with a truncated, normalized or numbered
            // name. strDownloadName still holds the name used for the database entry above.
            String strSeparatedFolderName = new String(strDownloadName.ToCharArray());

            CheckNzbName(ref strSeparatedFolderName);
            oNzbFiles.SeparatedFolderName = strSeparatedFolderName;
            _oManagerThreads.PostNzbFiles(oNzbFiles);
        }

        /// <summary>
        /// Toolstrip / Réparer et/ou dézipper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonRepairExtract_Click(object sender, EventArgs e)
        {
            // Opens the repair and extraction dialog modally, after unpinning the main window.
            FormRepairExtract oFormRepairAndExtract = new FormRepairExtract();

            checkBoxPunaise.Checked = false;
            oFormRepairAndExtract.ShowDialog();
        }

        /// <summary>
        /// The folder to open comes from the clicked menu item's Tag, which
        /// updateOpenFolderItemsList fills in. The path goes through GetShortPathName into a
        /// 255-character buffer and is then opened with Process.Start, which opens a folder in the
        /// shell.
        /// </summary>
        private void toolStripOpenFolder_Click(object sender, EventArgs e)
        {
            checkBoxPunaise.Checked = false;
            StringBuilder shortFilePath = new StringBuilder(255);

            try
            {
                // GetShortPathName needs an existing path, so it is called again after a missing
                // folder is created. Any failure in this step shows an error and stops before
                // trying to open the folder.
                GetShortPathName(Path.GetFullPath((string)((ToolStripMenuItem)sender).Tag), shortFilePath, shortFilePath.Capacity);
                if (!Directory.Exists(Path.GetFullPath((string)((ToolStripMenuItem)sender).Tag)))
                {
                    Directory.CreateDirectory(Path.GetFullPath((string)((ToolStripMenuItem)sender).Tag));
                    GetShortPathName(Path.GetFullPath((string)((ToolStripMenuItem)sender).Tag), shortFilePath, shortFilePath.Capacity);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                return;
            }
            try
            {
                // A failure to open the folder is shown with a "Warning" title but an error icon.
                System.Diagnostics.Process.Start(Path.GetFullPath(shortFilePath.ToString()));
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message,
                        "Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds two menus from scratch; clearing them first means repeated calls never
        /// duplicate entries. The open-folder dropdown gets the download folder, the extraction
        /// folder and one entry per category. The download split menu gets "choose folder", the
        /// default extraction folder and one entry per category. Each item's Tag carries the path
        /// its click handler reads.
        /// </summary>
        public void updateOpenFolderItemsList()
        {

            this.toolStripDropDownButtonOpenFolder.DropDownItems.Clear();

            ToolStripMenuItem openFolderItem = new ToolStripMenuItem(_resourceManager.GetString("OpenDownloadFolder"));
            openFolderItem.Tag = CCyveTiaConfigurationDB.getInstance().DownloadDir;
            openFolderItem.Click += new System.EventHandler(this.toolStripOpenFolder_Click);
            this.toolStripDropDownButtonOpenFolder.DropDownItems.Add(openFolderItem);

            openFolderItem = new ToolStripMenuItem(_resourceManager.GetString("OpenExtractFolder"));
            openFolderItem.Tag = CCyveTiaConfigurationDB.getInstance().ExtractedDir;
            openFolderItem.Click += new System.EventHandler(this.toolStripOpenFolder_Click);
            this.toolStripDropDownButtonOpenFolder.DropDownItems.Add(openFolderItem);

            // Categories are reloaded before the sorted list is read. Both loops use that same
            // list, so the two menus show categories in the same order.
            CManageDownloadCategory.getInstance().LoadCategories();

            ArrayList arrCategories = CManageDownloadCategory.getInstance().GetSortedDownloadCategories();
            for (int i = 0; i < arrCategories.Count; i++)
            {
                CDownloadCategory oCategory = (CDownloadCategory)arrCategories[i];
                openFolderItem = new ToolStripMenuItem(_resourceManager.GetString("OpenCategory") + oCategory.Label);
                openFolderItem.Tag = oCategory.Path;
                openFolderItem.Click += new System.EventHandler(this.toolStripOpenFolder_Click);
                this.toolStripDropDownButtonOpenFolder.DropDownItems.Add(openFolderItem);
            }

            this.contextMenuStripDownloadNzb.Items.Clear();
              


            openFolderItem = new ToolStripMenuItem(_resourceManager.GetString("ExtractFolderChooseExtractFolder"));
            // A null Tag marks the entry where the user picks the folder at download time instead
            // of using a fixed path.
            openFolderItem.Tag = null;
            openFolderItem.Click += new System.EventHandler(this.buttonGetNzbInUserDefinedExtractFolder_Click);
            this.contextMenuStripDownloadNzb.Items.Add(openFolderItem);

            openFolderItem = new ToolStripMenuItem(_resourceManager.GetString("ExtractFolderDefaultExtract"));
            openFolderItem.Tag = CCyveTiaConfigurationDB.getInstance().ExtractedDir;
            openFolderItem.Click += new System.EventHandler(this.buttonGetNzb_Click);
            this.contextMenuStripDownloadNzb.Items.Add(openFolderItem);
            
            for (int i = 0; i < arrCategories.Count; i++)
            {
                CDownloadCategory oCategory = (CDownloadCategory)arrCategories[i];
                openFolderItem = new ToolStripMenuItem(_resourceManager.GetString("ExtractFolderCategory") + oCategory.Label);
                openFolderItem.Tag = oCategory.Path;
                openFolderItem.Click += new System.EventHandler(this.buttonGetNzbInCategory_Click);
                this.contextMenuStripDownloadNzb.Items.Add(openFolderItem);
            }


        }

        private void splitButtonDownloadNzb_Click(object sender, EventArgs e)
        {
            // Clicking the main part of the split button acts like choosing the default extraction
            // folder.
            buttonGetNzb_Click(null, null);
        }

        /// <summary>
        /// Permet de définir la prochaine action à la fin du téléchargement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonShutdown_Click(object sender, EventArgs e)
        {
            // The dialog gets references to the manager's shutdown object and to the manager
            // itself. Once it closes, the icons are redrawn from whatever mode it left.
            FormShutdown oFormShutdown = new FormShutdown(ref _oManagerThreads._oShutdown,
                ref _oManagerThreads);
            checkBoxPunaise.Checked = false;
            oFormShutdown.ShowDialog();

            SetShutdownIconsAndMessage();
        }

        /// <summary>
        /// Démarre / Arrete le serveur web
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonWebAccess_Click(object sender, EventArgs e)
        {
            // The toggle flips the saved WebServerToStart flag, not a live check of whether the
            // server is running.
            StartStopWebServer(!CCyveTiaConfigurationDB.getInstance().WebServerToStart);
        }

        /// <summary>
        /// Démarre ou arrete le serveur web selon la valeur bStart
        /// Sauvegarde l'état du serveur web dans la base de données
        /// </summary>
        /// <param name="bStart">true si on veut le démarrer</param>
        private void StartStopWebServer(bool bStart)
        {
            // Stopping always stops the server, resets the toolbar and saves "false" in both the
            // database and the in-memory configuration. Starting copies the port, timeout,
            // credentials and SSL settings from the configuration onto the server before trying to
            // start it.
            if (!bStart)
            {
                WebServer.StopServer();
                UpdateWebAccessToolStrip(false);
                NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().UpdateConfigurationParam("remotecontrolwebservertostart", "false");
                CCyveTiaConfigurationDB.getInstance().WebServerToStart = false;
            }
            else
            {
                WebServer.ServerPort = CCyveTiaConfigurationDB.getInstance().RemoteServerPort;
                WebServer.TimeoutDeco = CCyveTiaConfigurationDB.getInstance().RemoteServerTimeout;
                WebServer.Login = CCyveTiaConfigurationDB.getInstance().RemoteServerLogin;
                WebServer.Password = CCyveTiaConfigurationDB.getInstance().RemoteServerPwd;
                WebServer.IsWebServerSsl = CCyveTiaConfigurationDB.getInstance().RemoteServerIsSecured;
                if (CCyveTiaConfigurationDB.getInstance().RemoteServerIsSecured)
                {
                  try {
                    // If the certificate path cannot be made absolute, the exception is swallowed
                    // and CertificatePath keeps its previous value.
                    WebServer.CertificatePath = Path.GetFullPath(CCyveTiaConfigurationDB.getInstance().RemoteServerP12Path);
                  } catch(Exception) { }
                    WebServer.CertificatePassword = CCyveTiaConfigurationDB.getInstance().RemoteServerP12Password;
                }
                else
                {
                    // Without SSL, the certificate fields are emptied so settings from an earlier
                    // secured start are not carried over.
                    WebServer.CertificatePath = "";
                    WebServer.CertificatePassword = "";
                }
                // A failed start shows the server's LastError and saves nothing, so the flag and
                // toolbar keep their previous state. Only a successful start saves "true" and
                // switches the toolbar.
                if (!WebServer.StartWebServer())
                {
                    MessageBox.Show(WebServer.LastError,
                        _resourceManager.GetString("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    CManageDatabase.GetCyveTiaManageDb().UpdateConfigurationParam("remotecontrolwebservertostart", "true");
                    CCyveTiaConfigurationDB.getInstance().WebServerToStart = true;
                    UpdateWebAccessToolStrip(true);
                }
            }
        }

        /// <summary>
        /// Update l'icone de lancement du serveur web en fonction de son statut
        /// </summary>
        /// <param name="bIsLaunched"></param>
        public void UpdateWebAccessToolStrip(bool bIsLaunched)
        {
            // The running state shows the "on" image and the "stop" text on both the toolbar
            // button and the menu item, and saves "true" again. The stopped branch changes only
            // the image and texts and does not write to the database.
            if (bIsLaunched)
            {
                toolStripButtonWebAccess.Image = Properties.Resources.web_server_on;
                toolStripButtonWebAccess.Text = _resourceManager.GetString("RemoteStopWebServer");
                CManageDatabase.GetCyveTiaManageDb().UpdateConfigurationParam("remotecontrolwebservertostart", "true");
                démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Text = _resourceManager.GetString("RemoteStopWebServer");
            }
            else
            {
                toolStripButtonWebAccess.Image = Properties.Resources.web_server_off;
                toolStripButtonWebAccess.Text = _resourceManager.GetString("RemoteStartWebServer");
                démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Text = _resourceManager.GetString("RemoteStartWebServer");
            }
        }

        /// <summary>
        /// Met à jour les icones et le message de l'action de fin de téléchargement
        /// </summary>
        public void SetShutdownIconsAndMessage()
        {
            // The null checks let this run before the thread manager exists. Any mode other than
            // NoShutdown shows image 1, the shutdown object's own text and the shutdown tray icon;
            // otherwise image 0 and the default icon are used.
            if (_oManagerThreads != null &&
                _oManagerThreads._oShutdown != null &&
                _oManagerThreads._oShutdown.ShutdownType != CShutdown.EShutdownType.NoShutdown)
            {
                toolStripButtonShutdown2.Image = imageListVarious.Images[1];
                toolStripButtonShutdown2.Text = _oManagerThreads._oShutdown.ToString();
                NotifyIcon.Icon = Properties.Resources.CyveTia_Shutdown;
            }
            else
            {
                toolStripButtonShutdown2.Image = imageListVarious.Images[0];
                toolStripButtonShutdown2.Text = _resourceManager.GetString("ShutdownSetup");
                NotifyIcon.Icon = Properties.Resources.CyveTia;
            }
            // The tray icon is redrawn with the last shown percentage so the base icon swap above
            // does not lose that display.
            UpdateNotifyIcon(_lastPercentShowed);
        }

    #region A propos
        /// <summary>
        /// Affiche la boite à propos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            // The window is unpinned before the modal About box opens so it cannot hide the
            // dialog.
            AboutBox oAboutBox = new AboutBox();
            checkBoxPunaise.Checked = false;
            oAboutBox.ShowDialog();
        }

        private void buttonSearchForUpdates_Click(object sender, EventArgs e)
        {
            // Each click starts a new thread for the version check and overwrites the stored
            // thread reference.
            _oThreadCheckVersion = new Thread(CCheckVersion.GetCheckVersion().CheckForNewVersion);
            _oThreadCheckVersion.Start();
        }

    #endregion

        private void démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item shares the toolbar button's toggle logic.
            toolStripButtonWebAccess_Click(null, null);
        }

        #region Punaise

        private void checkBoxPunaise_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box pins the window above all others. The tooltip always describes what
            // the next click will do.
            if (checkBoxPunaise.Checked)
            {
                checkBoxPunaise.ToolTipText = _resourceManager.GetString("InfoPunaiseSetNormal");
                TopMost = true;
            }
            else
            {
                checkBoxPunaise.ToolTipText = _resourceManager.GetString("InfoPunaiseSetTopMost");
                TopMost = false;
            }
        }

        #endregion


        private void checkBoxViewDetails_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is kept because the delete handler expands the selection differently in the
            // summary view.
            _bGlacialListNzbViewDetails = checkBoxViewDetails.Checked;

            if (!checkBoxViewDetails.Checked)
            {
                toolTip.SetToolTip(checkBoxViewDetails, _resourceManager.GetString("InfoSetTasksDetails"));

                // Going back to the summary view first clears its selection, then hides and
                // disables the detailed list and gives focus to the summary list.
                foreach (GLItem glItem in glacialListNzbResume.SelectedItems)
                {
                    glItem.Selected = false;
                }

                glacialListNzbDL.Enabled = false;
                glacialListNzbDL.Visible = false;

                glacialListNzbResume.Enabled = true;
                glacialListNzbResume.Visible = true;
                glacialListNzbResume.Focus();
            }
            else
            {
                toolTip.SetToolTip(checkBoxViewDetails, _resourceManager.GetString("InfoSetTasksResume"));


                glacialListNzbResume.Enabled = false;
                glacialListNzbResume.Visible = false;

                glacialListNzbDL.Enabled = true;
                glacialListNzbDL.Visible = true;
                glacialListNzbDL.Focus();
            }
            // The selection handler is called directly, with null arguments, so the panels that
            // depend on the selection refresh after the switch.
            glacialListNzbResume_SelectedIndexChanged(null, null);
        }


        /// <summary>
        /// Au redimensionnement, replace les boutons de la barre de menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GestTool_Resize(object sender, EventArgs e)
        {
            ResizeMenuBar();
        }

        /// <summary>
        /// Keeps menuButton3 at the left edge with its current width and places menuButton1 to its
        /// right, stretched across the rest of headerPanel. With a header 800 pixels wide and
        /// menuButton3 120 wide, menuButton1 gets Left 120 and Width 680. The two buttons sit on
        /// separate rows, at Top 0 and Top 26.
        /// </summary>
        private void ResizeMenuBar()
        {
            int iMenu1Width = menuButton1.Width;
            int iMenu3Width = menuButton3.Width;

            menuButton3.SuspendLayout();
            menuButton1.SuspendLayout();

            menuButton3.Left = 0;
            menuButton1.Left = iMenu3Width;

            menuButton1.Width = headerPanel.ClientSize.Width - iMenu3Width;
            menuButton3.Width = iMenu3Width;

            menuButton1.Top = 0;
            menuButton3.Top = 26;

            menuButton3.ResumeLayout();
            menuButton1.ResumeLayout();
        }

        #region Boutons et menus contextuels de liste des tâches
    
        /// <summary>
        /// Bouton Refaire télécharger (Renvoie le fichier dans la liste des téléchargements)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNZBNntpRedoDl_Click(object sender, EventArgs e)
        {
            // The button and the context-menu entry share one implementation.
            toolStripMenuItemRedo_Click(sender, e);
        }

        /// <summary>
        /// Bouton Supprimer tâche : supprime les téléchargements sélectionnés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNZBNntpDel_Click(object sender, EventArgs e)
        {
            // Shares the context-menu delete logic, including the confirmation prompt.
            toolStripMenuItemDelete_Click(sender, e);
        }

        /// <summary>
        /// Menu contextuel de la liste des fichiers / Refaire télécharger (Renvoie le fichier dans la liste des téléchargements)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemRedo_Click(object sender, EventArgs e)
        {
            // Only selected files that have finished are requeued; with none selected, an
            // information box is shown instead.
            ArrayList arrNntpFile = _oSyncTaskList.GetSelectedFilesTerminated();

            if (arrNntpFile.Count == 0)
            {
                MessageBox.Show(_resourceManager.GetString("ErrorSelectAtLeastOneElementRedo"),
                    _resourceManager.GetString("Information"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                foreach (CNntpFile oNntpFile in arrNntpFile)
                {
                    // Each file goes back to the not-downloaded state, and its NZB is marked so
                    // repair and extraction run again after the new download.
                    oNntpFile.ResetToNotDownloadedState();
                    oNntpFile.NzbFiles.RepairAndExtractDone = false;
                }

                if (arrNntpFile.Count > 0)
                {
                    // The files are removed from the finished list before the thread manager
                    // queues them again.
                    _oSyncTaskList.RemoveSelectedFilesTerminated();
                    _oManagerThreads.PostNntpFiles(arrNntpFile);
                }
            }
        }

        /// <summary>
        /// Arrêter téléchargement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCancelAll_Click(object sender, EventArgs e)
        {
            buttonNZBNntpStopDownload_Click(sender, e);
        }

        /// <summary>
        /// Sélectionner tout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            // The argument passed as true selects every item in the task list.
            _oSyncTaskList.SelectAllItems(true);
        }

        /// <summary>
        /// Supprimer la tâche sélectionnée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // En vue résumée, on sélectionne tous les fichiers liés aux éléments sélectionnés
            if (!_bGlacialListNzbViewDetails)
            {
                // In the summary view, the selection is first widened to every file related to the
                // selected summary items, so the whole NZB is removed.
                _oSyncTaskList.SelectAllRelatedResumeItems();
            }
            ArrayList arrNntpFile = _oSyncTaskList.GetSelectedFiles();

            if (arrNntpFile.Count == 0)
            {
                return;
            }
            else
            {
          
                // The confirmation box defaults to its second button, Cancel, so pressing Enter
                // does not delete anything.
                DialogResult dr = MessageBox.Show(this, _resourceManager.GetString("ConfirmDeleteInList"), _resourceManager.GetString("ConfirmDeleteInListTitle"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                // If every listed item is selected, a full reset runs: threads are aborted, queues
                // cleared, cache files deleted and the list emptied. Otherwise only the selected
                // files are removed, through the thread manager first and then from the lists.
                if (_oSyncTaskList.GlacialTaskList.Items != null && arrNntpFile.Count == _oSyncTaskList.GlacialTaskList.Items.Count)
                {
                    _oManagerThreads.AbortNntpThreads();
                    _oManagerThreads.ClearDownloadsQueuedToThreads(_bIsAppliPaused);

                    try
                    {
                        StringBuilder shortFilePath = new StringBuilder(255);
                        // Only top-level files in the cache folder are deleted. An exception ends
                        // the loop and is ignored, so later files may stay on disk.
                        GetShortPathName(CCyveTiaConfigurationDB.getInstance().CacheDir, shortFilePath, shortFilePath.Capacity);
                        string[] filesList = System.IO.Directory.GetFiles(shortFilePath.ToString(), "*.*");
                        foreach (string file in filesList)
                        {
                            File.Delete(file);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    _oSyncTaskList.ClearAll();
                    // After the reset, the paused flag follows the Play button: an enabled Play
                    // button counts as paused.
                    _bIsAppliPaused = buttonNZBNntpPlay.Enabled;
                }
                else
                {
                    _oManagerThreads.PostRemoveArrNntpFile(arrNntpFile);
                    _oSyncTaskList.RemoveSelectedItems();
                    // The summary list is pruned only in the summary view, where its items were
                    // selected.
                    if (!_bGlacialListNzbViewDetails)
                    {
                        _oSyncTaskList.RemoveResumeSelectedItems();
                    }
                }
            }
        }

        /// <summary>
        /// Supprime un ou plusieurs fichiers téléchargés, en cache et/ou en attente de téléchargement
        /// </summary>
        /// <param name="arrNntpFile"></param>
        public void SmartDeleteFiles(ArrayList arrNntpFile)
        {
            // Removes files without confirmation and without relying on the list selection. The
            // thread manager is told first, then the files are removed from the download list.
            _oManagerThreads.PostRemoveArrNntpFile(arrNntpFile);
            _oSyncTaskList.RemoveArrayFilesFromDownloadList(arrNntpFile);
        }

        /// <summary>
        /// Menu contextuel de la liste des tâches / Priorité en tête de liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemMoveToTop_Click(object sender, EventArgs e)
        {
            // Shares the toolbar's move-to-top logic for the selected tasks.
            buttonNZBNntpGoTop_Click(sender, e);
        }

        /// <summary>
        /// Menu contextuel de la liste des tâches / Dernier en liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemMoveToBottom_Click(object sender, EventArgs e)
        {
            // Shares the toolbar's move-to-bottom logic for the selected tasks.
            buttonNZBNntpGoBottom_Click(sender, e);
        }

        /// <summary>
        /// Menu contextuel de la liste des tâches / Pause/Reprise
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemPauseResume_Click(object sender, EventArgs e)
        {
            // Toggles pause or resume on the selected files through the toolbar button's logic.
            buttonNZBNntpPlayPauseFile_Click(sender, e);
        }

        /// <summary>
        /// Affiche le menu contextuel de la liste des tâches en adaptant les options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStripTaskList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ToolStripItemCollection oTsItemColl = this.contextMenuStripTaskList.Items;
            // Task details stay hidden while the menu is open; the Closing handler turns them back
            // on.
            _bIsTaskInfosToDisplay = false;
            // Items at positions 0 to 10 are enabled only when at least one task is selected. Any
            // item beyond position 10 keeps its own state.
            bool bEnabled = (_oSyncTaskList.GetSelectedItems().Count == 0 ? false : true);

            oTsItemColl[0].Enabled = bEnabled;
            oTsItemColl[1].Enabled = bEnabled;
            oTsItemColl[2].Enabled = bEnabled;
            oTsItemColl[3].Enabled = bEnabled;
            oTsItemColl[4].Enabled = bEnabled;
            oTsItemColl[5].Enabled = bEnabled;
            oTsItemColl[6].Enabled = bEnabled;
            oTsItemColl[7].Enabled = bEnabled;
            oTsItemColl[8].Enabled = bEnabled;
            oTsItemColl[9].Enabled = bEnabled;
            oTsItemColl[10].Enabled = bEnabled;
        }


        /// <summary>
        /// Une fois fermé, autorise l'affichage des informations de la tâche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStripTaskList_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Restores what the Opening handler turned off, whatever way the menu closes.
            _bIsTaskInfosToDisplay = true;
        }
        


        #endregion

      

        private void trackBarBandwidthLimit_ValueChanged(object sender, EventArgs e)
        {
            // Slider value 10 means no limit; the tooltip shows value × 10, so 7 reads "70 %".
            // Nothing is throttled while _oManagerThreads is null.
            int iBandwidthValue = trackBarBandwidthLimit.Value;

            toolTip.SetToolTip(trackBarBandwidthLimit, (iBandwidthValue * 10).ToString() + " %");

            if (_oManagerThreads != null)
            {
                if (iBandwidthValue == 10)
                {
                    _oManagerThreads.LimitBandwidth(0);
                }
                else 
                {
                    if (CCyveTiaConfigurationDB.getInstance().BandwidthLimit > 0) {
                        // Any lower value sets a fraction of the configured cap times 1024. With a
                        // cap of 200, slider 5 gives 5*200*1024/10 = 102400.
                        _oManagerThreads.LimitBandwidth(iBandwidthValue *
                            (CCyveTiaConfigurationDB.getInstance().BandwidthLimit) * 1024 / 10);
                    }
                    else {
                        // Without a configured cap, the same fraction is taken of
                        // _iBandwidthMaxValue.
                        _oManagerThreads.LimitBandwidth(iBandwidthValue * _iBandwidthMaxValue * 1024 / 10);
                    }
                }
            }
        }

        /// <summary>
        /// ButtonPauseMenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNZBNntpPause_Click(object sender, EventArgs e)
        {
            // Shares the File menu's pause path when the application is running.
            PauseThreads();
        }

        private void checkBoxBtnPause_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box shows the pause menu; unchecking does nothing here. The screen
            // position is worked out by hand from the form's border and title bar. With Width 1000
            // and ClientSize.Width 984 the border is 8; with Height 700 and ClientSize.Height 662
            // the title height is 700-662-8 = 30.
            if (checkBoxBtnPause.Checked)
            {
                int borderWidth = (Width - ClientSize.Width) / 2;
                int titleHeight = Height - ClientSize.Height - borderWidth;

                // This horizontal offset moves from the form's left edge past the splitter, to
                // where the second panel and the pause button begin.
                int iSplitterDistanceX = 2 * splitContainer1.Margin.Left + splitContainer1.SplitterDistance + splitContainer1.SplitterWidth;

                // x lands 2 pixels past the button's right edge, and y is the button's bottom edge
                // after adding the tab control's header and margins.
                contextMenuStripPause.Show(Location.X + borderWidth + iSplitterDistanceX +
                buttonNZBNntpPause.Location.X + buttonNZBNntpPause.Width + 2,

                Location.Y + titleHeight + tabControls.Location.Y +
                (tabControls.ItemSize.Height + tabControls.Margin.Top) +
                tabPageServerGroups.Margin.Top + 2 * tabPageServerGroups.Padding.Top +
                buttonNZBNntpPause.Location.Y + buttonNZBNntpPause.Height);
            }
        }
    }
}
