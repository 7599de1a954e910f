/*
 * Persists and restores the main window's layout and user choices, and runs the form's start-up.
 * SaveCyveTiaSettings copies window state, column widths, check and combo choices, poster fields
 * and any pending shutdown into the shared _oCyveTiaSettings object, then writes it
 * binary-serialized to a config file. LoadCyveTiaSettings reads the same path back and pushes the
 * values into the controls. FormCyveTia_Load sets the start-up order: servers and poster tab, then
 * settings, then the thread manager (which needs the restored shutdown state), then timers, saved
 * post and download batches, a command-line NZB and search autocompletion. The remaining handlers
 * cover NZB drag-and-drop, keyboard shortcuts, tray balloon tips and resizing, which keeps the
 * saved window size current.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Data;
using System.Drawing;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using ClassLibraryNNTP;
using ClassLibraryNNTP.YEncEncoder;
using ClassLibraryNNTP.NZBParser;
using NewsFire.Utils;
using NewsFire.Data;
using System.Web;
using ClassLibraryNNTP.NzbSearch;
using GlacialComponents.Controls;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using System.Data.SQLite;
using System.Runtime.Remoting;

namespace NewsFire
{
    public partial class FormCyveTia : Form
    {
        #region SaveLoadSettings
        /// <summary>
        /// Gathers the current UI state into _oCyveTiaSettings and writes it to disk. Each column
        /// width is read by index, and LoadCyveTiaSettings applies them back by the same indexes,
        /// so adding or reordering a column means changing both methods together.
        /// </summary>
        private void SaveCyveTiaSettings()
        {
            // Argument 0 is the running executable's path; its folder is only used as the config
            // location in portable mode.
            string strExePathAuto = Environment.GetCommandLineArgs()[0];
            string strExeFolderAuto = Path.GetDirectoryName(strExePathAuto);

            // Creates an empty settings object if none exists yet, so a save can still run even
            // when no settings were loaded.
            if (null == _oCyveTiaSettings)
            {
                _oCyveTiaSettings = new CCyveTiaSettings();
            }

            // Only the maximized and minimized flags are taken here. The normal-state size comes
            // from WindowHeight and WindowWidth, which NewsOnlineForm_Resize updates only while
            // the window is neither minimized nor maximized.
            _oCyveTiaSettings.IsWindowMaximized = (WindowState == FormWindowState.Maximized) ? true : false;
            _oCyveTiaSettings.IsWindowMinimized = (WindowState == FormWindowState.Minimized) ? true : false;

            _oCyveTiaSettings.IdxSearchMaxAge = comboBoxMaxAge.SelectedIndex;
            _oCyveTiaSettings.IdxSearchResultsPerPage= comboBoxResultsPerPage.SelectedIndex;

            _oCyveTiaSettings.ServerInfosCol0Width = glacialListNntpServersSpeed.Columns[0].Width;
            _oCyveTiaSettings.ServerInfosCol1Width = glacialListNntpServersSpeed.Columns[1].Width;

            _oCyveTiaSettings.TasksInfosStatus = glacialListNzbDL.Columns[0].Width;
            _oCyveTiaSettings.TasksInfosSubject = glacialListNzbDL.Columns[1].Width;
            _oCyveTiaSettings.TasksInfosProgress = glacialListNzbDL.Columns[2].Width;
            _oCyveTiaSettings.TasksInfosBytes = glacialListNzbDL.Columns[3].Width;
            _oCyveTiaSettings.TasksInfosDate = glacialListNzbDL.Columns[4].Width;
            _oCyveTiaSettings.TasksInfosAlerts = glacialListNzbDL.Columns[5].Width;

            _oCyveTiaSettings.TasksInfosResumeStatus = glacialListNzbResume.Columns[0].Width;
            _oCyveTiaSettings.TasksInfosResumeSubject = glacialListNzbResume.Columns[1].Width;
            _oCyveTiaSettings.TasksInfosResumeProgress = glacialListNzbResume.Columns[2].Width;
            _oCyveTiaSettings.TasksInfosResumeBytes = glacialListNzbResume.Columns[3].Width;
            _oCyveTiaSettings.TasksInfosResumeCategory = glacialListNzbResume.Columns[4].Width;
            _oCyveTiaSettings.TasksInfosResumeAlerts = glacialListNzbResume.Columns[5].Width;
            // Only the high-priority flag is stored; LoadCyveTiaSettings sets the low-priority
            // radio button as its inverse.
            _oCyveTiaSettings.DecodingPriorityHigh = radioButtonDecodingPriorityHigh.Checked;

            _oCyveTiaSettings.ThreadInfosNumber = glacialListThreadStatus.Columns[0].Width;
            _oCyveTiaSettings.ThreadInfosServer = glacialListThreadStatus.Columns[1].Width;
            _oCyveTiaSettings.ThreadInfosDesc = glacialListThreadStatus.Columns[2].Width;
            _oCyveTiaSettings.ThreadInfosSpeed = glacialListThreadStatus.Columns[3].Width;

            _oCyveTiaSettings.SearchResultsSubject = listViewSearch.Columns[0].Width;
            _oCyveTiaSettings.SearchResultsSize = listViewSearch.Columns[1].Width;
            _oCyveTiaSettings.SearchResultsPartsAvailable = listViewSearch.Columns[2].Width;
            _oCyveTiaSettings.SearchResultsPoster= listViewSearch.Columns[3].Width;
            _oCyveTiaSettings.SearchResultsGroups= listViewSearch.Columns[4].Width;
            _oCyveTiaSettings.SearchResultsAge = listViewSearch.Columns[5].Width;

            _oCyveTiaSettings.HistoDateAdd = listViewHistoNzb.Columns[0].Width;
            _oCyveTiaSettings.HistoDownloadName = listViewHistoNzb.Columns[1].Width;
            _oCyveTiaSettings.HistoDateEnd = listViewHistoNzb.Columns[2].Width;

            _oCyveTiaSettings.LogsType = glacialListLogs.Columns[0].Width;
            _oCyveTiaSettings.LogsDate = glacialListLogs.Columns[1].Width;
            _oCyveTiaSettings.LogsFilename = glacialListLogs.Columns[2].Width;
            _oCyveTiaSettings.LogsMessage = glacialListLogs.Columns[3].Width;

            _oCyveTiaSettings.SwitchToFirstTabWhenNzbDownloaded = checkBoxSearchSwitchToFirstTab.Checked;

            _oCyveTiaSettings.SwitchTaskNzb = checkBoxViewDetails.Checked;
            _oCyveTiaSettings.ChkServerActivateInfos = checkBoxServerActivateInfos.Checked;
            _oCyveTiaSettings.ChkThreadsActivateInfos = checkBoxThreadsActivateInfos.Checked;

            // An empty or non-numeric max-lines box falls back to 3000. For example, the text
            // "abc" makes Int32.Parse throw, so 3000 is saved.
            try
            {
                _oCyveTiaSettings.PosterMaxNbLines = Int32.Parse(textBoxMaxLines.Text);
            }
            catch (Exception) { _oCyveTiaSettings.PosterMaxNbLines = 3000; }

            _oCyveTiaSettings.PosterSubjectName = textBoxPosterSubjectName.Text.Trim();
            _oCyveTiaSettings.PosterNewsgroup = textBoxPosterGroup.Text.Trim();

            try
            {
                // SelectedIndex is -1 when no server is selected. LoadCyveTiaSettings wraps the
                // matching assignment in its own try block.
                _oCyveTiaSettings.PosterServerIndex = comboBoxPosterServer.SelectedIndex;
            }
            catch (Exception) { _oCyveTiaSettings.PosterServerIndex = -1; }

            _oCyveTiaSettings.PosterReplyTo = textBoxPosterReplyTo.Text.Trim();
            _oCyveTiaSettings.PosterNickname = textBoxPosterNickname.Text.Trim();
            _oCyveTiaSettings.PosterFrom = textBoxPosterFrom.Text.Trim();
            _oCyveTiaSettings.PosterDomainId = textBoxPosterDomainId.Text.Trim();
            _oCyveTiaSettings.PosterOrganization = textBoxPosterOrganization.Text.Trim();
            _oCyveTiaSettings.PosterXNoArchive = checkBoxPosterXNoArchive.Checked;

            _oCyveTiaSettings.PosterInfosStatusCol = glacialListPoster.Columns[0].Width;
            _oCyveTiaSettings.PosterInfosFilenameCol = glacialListPoster.Columns[1].Width;
            _oCyveTiaSettings.PosterInfosProgressCol = glacialListPoster.Columns[2].Width;
            _oCyveTiaSettings.PosterInfosBytesCol = glacialListPoster.Columns[3].Width;
            _oCyveTiaSettings.PosterInfosAlertsCol = glacialListPoster.Columns[4].Width;
            _oCyveTiaSettings.PosterNbConnectionsIndex = comboBoxPosterNbConnections.SelectedIndex;

            _oCyveTiaSettings.PosterNzbName = textBoxPosterNzbName.Text.Trim();
            _oCyveTiaSettings.PosterNzbPath = textBoxPosterNzbPath.Text.Trim();

            // The shutdown object is stored only when the thread manager flags a saved shutdown;
            // otherwise null is stored. This needs _oManagerThreads to exist, so a save must come
            // after FormCyveTia_Load has created it.
            _oCyveTiaSettings.IsShutdownSave = _oManagerThreads._bIsShutdownSaved;
            _oCyveTiaSettings.ShutdownObject = _oCyveTiaSettings.IsShutdownSave ? _oManagerThreads._oShutdown : null;

            // Serialization runs before any file is touched, so if it throws, the existing config
            // file stays as it was.
            MemoryStream memstreamCyveTiaSettingsFile = new MemoryStream();
            BinaryFormatter binaryFormatterCyveTiaSettingsFile = new BinaryFormatter();
            binaryFormatterCyveTiaSettingsFile.Serialize(memstreamCyveTiaSettingsFile, _oCyveTiaSettings);
            byte[] abytesCyveTiaSettingsFile = memstreamCyveTiaSettingsFile.ToArray();

            string strCyveTiaSettingsFileAuto = "";
            // This path rule must match the one in LoadCyveTiaSettings: under the common
            // application-data folder plus the database folder normally, or next to the executable
            // when running portable.
            if (!_bIsAppliPortable)
            {
                strCyveTiaSettingsFileAuto = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                    + System.IO.Path.AltDirectorySeparatorChar + CManageDatabase._strDatabaseFolder
                    + System.IO.Path.AltDirectorySeparatorChar + C_NiouzeCfg;
            }
            else
            {
                strCyveTiaSettingsFileAuto = strExeFolderAuto + Path.AltDirectorySeparatorChar + C_NiouzeCfg;
            }

            // The old file is deleted and then recreated. Any IO failure is swallowed, so the
            // application goes on without persisting settings and shows nothing to the user.
            try
            {
                if (File.Exists(strCyveTiaSettingsFileAuto))
                {
                    File.Delete(strCyveTiaSettingsFileAuto);
                }

                FileStream fstreamCyveTiaSettingsFileAuto = new FileStream(strCyveTiaSettingsFileAuto, FileMode.Create);
                BinaryWriter binarywriterCyveTiaSettingsFileAuto = new BinaryWriter(fstreamCyveTiaSettingsFileAuto);
                binarywriterCyveTiaSettingsFileAuto.Write(abytesCyveTiaSettingsFile);
                binarywriterCyveTiaSettingsFileAuto.Flush();
                binarywriterCyveTiaSettingsFileAuto.Close();
                fstreamCyveTiaSettingsFileAuto.Close();

                binarywriterCyveTiaSettingsFileAuto = null;
                fstreamCyveTiaSettingsFileAuto = null;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the config file written by SaveCyveTiaSettings and applies it to the controls. If
        /// the file is missing, a default settings object is created and the controls keep their
        /// designer values. This method never throws: on any failure it keeps whatever settings
        /// object exists, which may be freshly deserialized but only partly applied, or creates a
        /// default one.
        /// </summary>
        private void LoadCyveTiaSettings()
        {
            string strExePathAuto = Environment.GetCommandLineArgs()[0];
            string strExeFolderAuto = Path.GetDirectoryName(strExePathAuto);

            byte[] abytesConfigFileAuto = null;

            try
            {
                string strConfigFileAuto = "";
                if (!_bIsAppliPortable)
                {
                    strConfigFileAuto = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                        + System.IO.Path.AltDirectorySeparatorChar + CManageDatabase._strDatabaseFolder
                        + System.IO.Path.AltDirectorySeparatorChar + C_NiouzeCfg;
                }
                else
                {
                    strConfigFileAuto = strExeFolderAuto + Path.AltDirectorySeparatorChar + C_NiouzeCfg;
                }

                if (!File.Exists(strConfigFileAuto))
                {
                    _oCyveTiaSettings = new CCyveTiaSettings();
                    return;
                }

                FileInfo fiConfigFileAuto = new FileInfo(strConfigFileAuto);
                long lNbBytesAuto = fiConfigFileAuto.Length;
                FileStream fstreamConfigFileAuto = new FileStream(strConfigFileAuto, FileMode.Open);
                BinaryReader binaryreaderConfigFileAuto = new BinaryReader(fstreamConfigFileAuto);
                // The whole file is read in one call; its length is cast to int to size the read.
                abytesConfigFileAuto = binaryreaderConfigFileAuto.ReadBytes((int)lNbBytesAuto);
                binaryreaderConfigFileAuto.Close();
                fstreamConfigFileAuto.Close();

                binaryreaderConfigFileAuto = null;
                fstreamConfigFileAuto = null;

                MemoryStream memstreamCyveTiaSettingsFile = new MemoryStream(abytesConfigFileAuto);
                BinaryFormatter binaryFormatterCyveTiaSettingsFile = new BinaryFormatter();
                // The cast must match the type that SaveCyveTiaSettings serialized, otherwise the
                // catch below takes over.
                _oCyveTiaSettings = (CCyveTiaSettings)binaryFormatterCyveTiaSettingsFile.Deserialize(memstreamCyveTiaSettingsFile);
                memstreamCyveTiaSettingsFile.Close();

                // The size is restored before the window state, so un-maximizing later returns to
                // the saved normal size.
                this.Height = _oCyveTiaSettings.WindowHeight;
                this.Width = _oCyveTiaSettings.WindowWidth;

                // A window saved as minimized opens in normal state, even if it had been maximized
                // before it was minimized.
                if (!_oCyveTiaSettings.IsWindowMinimized)
                {
                    if (_oCyveTiaSettings.IsWindowMaximized)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }

                // -1 means nothing was selected at save time. Max age then falls back to the last
                // entry of ANzbSearch.tabAdvAge (for example index 5 if the table has 6 entries),
                // and results per page falls back to index 0.
                comboBoxMaxAge.SelectedIndex = _oCyveTiaSettings.IdxSearchMaxAge == -1 ? ANzbSearch.tabAdvAge.Length - 1 : _oCyveTiaSettings.IdxSearchMaxAge;
                comboBoxResultsPerPage.SelectedIndex = (_oCyveTiaSettings.IdxSearchResultsPerPage == -1) ? 0 : _oCyveTiaSettings.IdxSearchResultsPerPage;
                checkBoxSearchSwitchToFirstTab.Checked = _oCyveTiaSettings.SwitchToFirstTabWhenNzbDownloaded;

                #region tab Infos
                glacialListNntpServersSpeed.Columns[0].Width = _oCyveTiaSettings.ServerInfosCol0Width;
                glacialListNntpServersSpeed.Columns[1].Width = _oCyveTiaSettings.ServerInfosCol1Width;

                // The splitter values are percentages of the combined panel height. Any stored
                // value at or above 93 is replaced: 45 for the infos splitter and 50 for the
                // threads splitter.
                if (_oCyveTiaSettings.SplitterInfosDistance >= 93)
                {
                    _oCyveTiaSettings.SplitterInfosDistance = 45;
                }
                if (_oCyveTiaSettings.SplitterThreadsDistance >= 93)
                {
                    _oCyveTiaSettings.SplitterThreadsDistance = 50;
                }

                // Converts a percentage to pixels. For example, 45 with panels summing to 400
                // pixels gives 45*400/100 = 180. Integer division truncates the result.
                splitContainer3.SplitterDistance = (_oCyveTiaSettings.SplitterInfosDistance * (splitContainer3.Panel1.Height + splitContainer3.Panel2.Height)) / 100;
                splitContainer2.SplitterDistance = (_oCyveTiaSettings.SplitterThreadsDistance * (splitContainer2.Panel1.Height + splitContainer2.Panel2.Height)) / 100;

                glacialListNzbDL.Columns[0].Width = _oCyveTiaSettings.TasksInfosStatus;
                glacialListNzbDL.Columns[1].Width = _oCyveTiaSettings.TasksInfosSubject;
                glacialListNzbDL.Columns[2].Width = _oCyveTiaSettings.TasksInfosProgress;
                glacialListNzbDL.Columns[3].Width = _oCyveTiaSettings.TasksInfosBytes;
                glacialListNzbDL.Columns[4].Width = _oCyveTiaSettings.TasksInfosDate;
                glacialListNzbDL.Columns[5].Width = _oCyveTiaSettings.TasksInfosAlerts;

                glacialListNzbResume.Columns[0].Width = _oCyveTiaSettings.TasksInfosResumeStatus;
                glacialListNzbResume.Columns[1].Width = _oCyveTiaSettings.TasksInfosResumeSubject;
                glacialListNzbResume.Columns[2].Width = _oCyveTiaSettings.TasksInfosResumeProgress;
                glacialListNzbResume.Columns[3].Width = _oCyveTiaSettings.TasksInfosResumeBytes;
                glacialListNzbResume.Columns[4].Width = _oCyveTiaSettings.TasksInfosResumeCategory;
                glacialListNzbResume.Columns[5].Width = _oCyveTiaSettings.TasksInfosResumeAlerts;

                // Both radio buttons are set explicitly so the pair always agrees with the single
                // stored flag.
                radioButtonDecodingPriorityHigh.Checked = _oCyveTiaSettings.DecodingPriorityHigh;
                radioButtonDecodingPriorityLow.Checked = !_oCyveTiaSettings.DecodingPriorityHigh;

                glacialListThreadStatus.Columns[0].Width = _oCyveTiaSettings.ThreadInfosNumber;
                glacialListThreadStatus.Columns[1].Width = _oCyveTiaSettings.ThreadInfosServer;
                glacialListThreadStatus.Columns[2].Width = _oCyveTiaSettings.ThreadInfosDesc;
                glacialListThreadStatus.Columns[3].Width = _oCyveTiaSettings.ThreadInfosSpeed;

                listViewSearch.Columns[0].Width = _oCyveTiaSettings.SearchResultsSubject;
                listViewSearch.Columns[1].Width = _oCyveTiaSettings.SearchResultsSize;
                listViewSearch.Columns[2].Width = _oCyveTiaSettings.SearchResultsPartsAvailable;
                listViewSearch.Columns[3].Width = _oCyveTiaSettings.SearchResultsPoster;
                listViewSearch.Columns[4].Width = _oCyveTiaSettings.SearchResultsGroups;
                listViewSearch.Columns[5].Width = _oCyveTiaSettings.SearchResultsAge;

                listViewHistoNzb.Columns[0].Width = _oCyveTiaSettings.HistoDateAdd;
                listViewHistoNzb.Columns[1].Width = _oCyveTiaSettings.HistoDownloadName;
                listViewHistoNzb.Columns[2].Width = _oCyveTiaSettings.HistoDateEnd;

                glacialListLogs.Columns[0].Width = _oCyveTiaSettings.LogsType;
                glacialListLogs.Columns[1].Width = _oCyveTiaSettings.LogsDate;
                glacialListLogs.Columns[2].Width = _oCyveTiaSettings.LogsFilename;
                glacialListLogs.Columns[3].Width = _oCyveTiaSettings.LogsMessage;

                // The server list columns get fixed widths and are not taken from the settings.
                listViewServers.Columns[0].Width = 172;
                listViewServers.Columns[1].Width = 81;

                checkBoxViewDetails.Checked = _oCyveTiaSettings.SwitchTaskNzb;
                // Only the unchecked case switches lists here: the detailed download list is
                // disabled and hidden, the resume list is shown and focused, and
                // _bGlacialListNzbViewDetails is cleared.
                if (!checkBoxViewDetails.Checked)
                {
                    _bGlacialListNzbViewDetails = false;
                    glacialListNzbDL.Enabled = false;
                    glacialListNzbDL.Visible = false;
                    glacialListNzbResume.Enabled = true;
                    glacialListNzbResume.Visible = true;
                    glacialListNzbResume.Focus();
                }

                checkBoxServerActivateInfos.Checked = _oCyveTiaSettings.ChkServerActivateInfos;
                checkBoxThreadsActivateInfos.Checked = _oCyveTiaSettings.ChkThreadsActivateInfos;
                #endregion

                #region tab Poster
                textBoxMaxLines.Text = _oCyveTiaSettings.PosterMaxNbLines.ToString();
                // Refreshed right after the max-lines text is restored.
                UpdateSegmentSizeInfos();

                // An empty saved subject gets a fixed default text; otherwise the trimmed value is
                // used.
                textBoxPosterSubjectName.Text = (_oCyveTiaSettings.PosterSubjectName.Trim().Equals("")) ? "(????)" : _oCyveTiaSettings.PosterSubjectName.Trim();
                textBoxPosterGroup.Text = _oCyveTiaSettings.PosterNewsgroup;

                try
                {
                    // Setting an index outside the combo's current items throws; the catch keeps
                    // the previous selection instead of aborting the rest of the load.
                    comboBoxPosterServer.SelectedIndex = _oCyveTiaSettings.PosterServerIndex;
                }
                catch (Exception) { }

                textBoxPosterReplyTo.Text = _oCyveTiaSettings.PosterReplyTo.Trim();
                textBoxPosterNickname.Text = _oCyveTiaSettings.PosterNickname.Trim();
                // An empty sender or domain id is replaced by a fixed default, so these boxes are
                // never left blank after a load.
                textBoxPosterFrom.Text = (_oCyveTiaSettings.PosterFrom.Trim().Equals("")) ? "anonymous@usenet-poster.example" : _oCyveTiaSettings.PosterFrom.Trim();
                textBoxPosterDomainId.Text = (_oCyveTiaSettings.PosterDomainId.Trim().Equals("")) ? "CyveTia_2010" : _oCyveTiaSettings.PosterDomainId.Trim();
                textBoxPosterOrganization.Text = _oCyveTiaSettings.PosterOrganization.Trim();
                checkBoxPosterXNoArchive.Checked = _oCyveTiaSettings.PosterXNoArchive;

                glacialListPoster.Columns[0].Width = _oCyveTiaSettings.PosterInfosStatusCol;
                glacialListPoster.Columns[1].Width = _oCyveTiaSettings.PosterInfosFilenameCol;
                glacialListPoster.Columns[2].Width = _oCyveTiaSettings.PosterInfosProgressCol;
                glacialListPoster.Columns[3].Width = _oCyveTiaSettings.PosterInfosBytesCol;
                glacialListPoster.Columns[4].Width = _oCyveTiaSettings.PosterInfosAlertsCol;
                comboBoxPosterNbConnections.SelectedIndex = (_oCyveTiaSettings.PosterNbConnectionsIndex == -1) ? 0 : _oCyveTiaSettings.PosterNbConnectionsIndex;

                textBoxPosterNzbName.Text = (_oCyveTiaSettings.PosterNzbName.Trim().Equals("")) ? "NZB" : _oCyveTiaSettings.PosterNzbName.Trim();
                // An empty NZB path falls back to the cache directory from the configuration
                // database.
                textBoxPosterNzbPath.Text = (_oCyveTiaSettings.PosterNzbPath.Trim().Equals("")) ? CCyveTiaConfigurationDB.getInstance().CacheDir : _oCyveTiaSettings.PosterNzbPath.Trim();
                #endregion
            }
            catch (Exception)
            {
                // Error path: any exception from reading, deserializing or applying ends here.
                // Controls not yet reached keep their current values.
                if (null == _oCyveTiaSettings)
                {
                    _oCyveTiaSettings = new CCyveTiaSettings();
                }
            }
        }
        #endregion

        /// <summary>
        /// Start-up sequence. Its order matters: settings load before the thread manager, because
        /// the manager's shutdown flag is read from them, and _bIsFormLoaded is set last.
        /// </summary>
        private void FormCyveTia_Load(object sender, EventArgs e)
        {
            // When launch is not allowed, the closing handler runs with null arguments and the
            // application exits, so that handler must tolerate null sender and event args.
            if (!_bCanLaunchAppli)
            {
                FormCyveTia_FormClosing(null, null);
                Application.Exit();
                return;
            }

            comboBoxWebBrowserZoom.Enabled = false;

            // initialisation des serveurs Nntp
            CManageServers.getInstance().loadServers();

            // on charge l'onglet poster
            InitPoster();

            // on charge les settings
            LoadCyveTiaSettings();

            // chargement batch des NZB
            CNzbFiles[] aoNzbFiles = new CNzbFiles[1];

            // si l'utilisateur double-clique sur un fichier .nzb on charge directement le fichier
            string[] astrSingleNzbArgs = Environment.GetCommandLineArgs();

            // The manager is created only after LoadCyveTiaSettings has run, so the restored
            // shutdown flag can be handed to it right away.
            _oManagerThreads = new CManageThreads(glacialListThreadStatus, zedGraphControl);

            // Restore Thread(s) and Task(s) shutdown
            _oManagerThreads._bIsShutdownSaved = _oCyveTiaSettings.IsShutdownSave;

            // A saved shutdown of the date-and-time type is re-checked; every other shutdown type
            // is restored as is.
            if (_oManagerThreads._bIsShutdownSaved)
            {
                // Off at a given date and time -> Verify if done
                if (_oCyveTiaSettings.ShutdownObject.ShutdownType == CShutdown.EShutdownType.ShutdownAtDateTime)
                {
                    DateTime oDateTimeNowAuto = DateTime.Now;
                    DateTime oDateTimeShutdownAuto = new DateTime(_oCyveTiaSettings.ShutdownObject.DateShutdown.Year, _oCyveTiaSettings.ShutdownObject.DateShutdown.Month, _oCyveTiaSettings.ShutdownObject.DateShutdown.Day,
                        _oCyveTiaSettings.ShutdownObject.TimeShutdown.Hour, _oCyveTiaSettings.ShutdownObject.TimeShutdown.Minute, _oCyveTiaSettings.ShutdownObject.TimeShutdown.Second);
                    // The saved shutdown is discarded only if its moment has passed and today is a
                    // different calendar day. For example, a shutdown set for 22:00 is kept if the
                    // program restarts at 23:00 the same day, but dropped if it restarts the next
                    // morning.
                    if (oDateTimeNowAuto > oDateTimeShutdownAuto && (oDateTimeNowAuto.Day != _oCyveTiaSettings.ShutdownObject.DateShutdown.Day || oDateTimeNowAuto.Month != _oCyveTiaSettings.ShutdownObject.DateShutdown.Month || 
                        oDateTimeNowAuto.Year != _oCyveTiaSettings.ShutdownObject.DateShutdown.Year))
                    {
                        _oManagerThreads._bIsShutdownSaved = false;
                        _oCyveTiaSettings.ShutdownObject = null;
                    }
                    else
                    {
                        // Shutdown tasks if completed !
                        _oManagerThreads._oShutdown = _oCyveTiaSettings.ShutdownObject;
                        // The still-valid shutdown is handed to the manager, and the tray icons
                        // and message are updated to reflect it.
                        SetShutdownIconsAndMessage();
                    }
                }
                else
                {
                    _oManagerThreads._oShutdown = _oCyveTiaSettings.ShutdownObject;
                    SetShutdownIconsAndMessage();
                }
            }

            // The server list is filled before the NNTP threads start; the threads start paused
            // when _bIsAppliPaused is set.
            LoadlistViewServers(E_LoadListServersType.All);
            _oManagerThreads.StartNntpThreads(_bIsAppliPaused);

            timerNntpNzb.Enabled = true;
            timerGlacialTaskBtnReloadDel.Enabled = true;

            // System.Timers.Timer raises Elapsed on thread-pool threads, not on the UI thread. The
            // pause-duration timer is created disabled; every other timer here starts at once.
            _timerPauseDuration = new System.Timers.Timer(C_TimerIntervalPauseDuration);
            _timerPauseDuration.Elapsed += new ElapsedEventHandler(OnTimedPauseDurationEvent);
            _timerPauseDuration.Enabled = false;

            _timerElapsedTime = new System.Timers.Timer(C_TimerIntervalElapsedTimeDuration);
            _timerElapsedTime.Elapsed += new ElapsedEventHandler(OnTimedElapsedTimeDurationEvent);
            _timerElapsedTime.Enabled = true;

            _timerInfoDrives = new System.Timers.Timer(C_TimerIntervalInfosDrive);
            _timerInfoDrives.Elapsed += new ElapsedEventHandler(OnTimedElapsedInfosDriveEvent);
            _timerInfoDrives.Enabled = true;

            _timerRemoteNzb = new System.Timers.Timer(C_TimerIntervalRemoteNzb);
            _timerRemoteNzb.Elapsed += new ElapsedEventHandler(OnTimedElapsedRemoteNzb);
            _timerRemoteNzb.Enabled = true;

            _timerPreventComputerSuspend = new System.Timers.Timer(C_TimerIntervalPreventComputerSuspend);
            _timerPreventComputerSuspend.Elapsed += new ElapsedEventHandler(OnTimedElapsedPreventComputerSuspend);
            _timerPreventComputerSuspend.Enabled = true;

            _timerSaveBytesDownloaded = new System.Timers.Timer(C_TimerIntervalSaveBytesDownloaded);
            _timerSaveBytesDownloaded.Elapsed += new ElapsedEventHandler(OnTimedElapsedSaveBytesDownloaded);
            _timerSaveBytesDownloaded.Enabled = true;

            CPostFiles oPostFilesTemp1 = null;
            // LoadBatchPost returning true with a post object restores the post list; true with
            // null removes the temporary post folders; false does nothing.
            if (_oManageDatabase.LoadBatchPost(ref oPostFilesTemp1))
            {
                if (oPostFilesTemp1 != null)
                {
                    _oPosterManager.SetCPostFiles(oPostFilesTemp1);
                    RefreshPostList();
                }
                else
                {
                    // Remove all tmp folders on load
                    RemovePostDirectories();
                }
            }

            // If a saved download batch exists, it is re-queued on the threads. Otherwise the
            // cache directory is emptied.
            if (_oManageDatabase.LoadBatch(ref aoNzbFiles))
            {
                _oManagerThreads.PostNzbFilesFromBatch(aoNzbFiles);
            }
            else
            {
                try
                {
                    // on vide le repertoire en cache des fichiers nzb,... orphelins
                    StringBuilder sbCacheDirShortPath = new StringBuilder(255);
                    // The cache path is converted to its short form in a 255-character buffer, and
                    // every file in that folder is then deleted. Any failure is swallowed, so
                    // deletion can stop partway through.
                    GetShortPathName(CCyveTiaConfigurationDB.getInstance().CacheDir, sbCacheDirShortPath, sbCacheDirShortPath.Capacity);
                    // Get the right folder
                    String[] files = Directory.GetFiles(sbCacheDirShortPath.ToString(), "*.*");
                    foreach (string file in files)
                    {
                        // Delete all files
                        File.Delete(file);
                    }
                }
                catch (Exception)
                { }
            }

            // Argument 1 is the first user argument, such as a double-clicked .nzb file. If it
            // loads, the pause controls are shown and the play button is hidden.
            if (astrSingleNzbArgs.Length >= 2)
            {
                if (LoadNzbFile(astrSingleNzbArgs[1], true, true))
                {
                    buttonNZBNntpPause.Enabled = buttonNZBNntpPause.Visible = true;
                    checkBoxBtnPause.Enabled = checkBoxBtnPause.Visible = true;
                    buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = false;
                }
            }

            StartAutoImport();

            #region Auto completion
            // Guard in case no settings object exists at this point.
            if (null == _oCyveTiaSettings)
            {
                _oCyveTiaSettings = new CCyveTiaSettings();
            }

            // if the user uses cyvetia for the first time or that the dir is destroyed
            // if no search strings skip the autocompletion
            if (_oCyveTiaSettings.SearchStrings.Count > 0)
            {
                // load the items for the autocompletion
                string[] astrAutoComplete = new string[_oCyveTiaSettings.SearchStrings.Count];
                // Copies the saved search strings into a string array; each item is cast to
                // string.
                for (int idx = 0; idx < _oCyveTiaSettings.SearchStrings.Count; idx++)
                {
                    astrAutoComplete[idx] = (string)_oCyveTiaSettings.SearchStrings[idx];
                }

                // define the autocompletion for the textbox
                textBoxSearch.AutoCompleteCustomSource.Clear();
                textBoxSearch.AutoCompleteCustomSource.AddRange(astrAutoComplete);
                textBoxSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
                textBoxSearch.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
            #endregion

            // The window is centered only when it was not saved as maximized.
            if (!_oCyveTiaSettings.IsWindowMaximized)
            {
                CenterToScreen();
            }

            if (CCyveTiaConfigurationDB.getInstance().CheckCyvetiaUpdate)
            {
                // The version check runs on its own thread, so the form load continues without
                // waiting for it.
                _oThreadCheckVersionAuto = new Thread(new ThreadStart(CCheckVersion.GetCheckVersion().CheckForNewVersionWhenStartingApplication));
                _oThreadCheckVersionAuto.Start();
            }

            ResizeMenuBar();

            // Set last: NewsOnlineForm_Resize does not record the window size until this flag is
            // true, so resizes during loading are not saved.
            _bIsFormLoaded = true;
        }

        /// <summary>
        /// When configured to start iconized, the window is minimized and hidden behind the tray
        /// icon, with the first context-menu item enabled. This is the same sequence
        /// NewsOnlineForm_Resize uses.
        /// </summary>
        private void FormCyveTia_Shown(object sender, EventArgs e)
        {
            if (CCyveTiaConfigurationDB.getInstance().CyveTiaIconizedAtStartup)
            {
                WindowState = FormWindowState.Minimized;
                contextMenuStrip.Items[0].Enabled = true;
                Hide();
                NotifyIcon.Visible = true;
            }
        }

        #region DragAndDrop
        /// <summary>
        /// Any file drop is accepted here; FormCyveTia_DragDrop filters by extension.
        /// </summary>
        private void FormCyveTia_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                e.Effect = DragDropEffects.All;
        }

        private void FormCyveTia_DragDrop(object sender, DragEventArgs e)
        {
            bool bNzbFoundDragDrop = false;

            // get the path name.
            string[] astrDragDropFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Each dropped file is loaded if its extension is .nzb in any letter case (".NZB"
            // matches too). Other files are skipped silently.
            foreach (string strDragDropFile in astrDragDropFiles)
            {
                if (Path.GetExtension(strDragDropFile).ToLower() == ".nzb")
                {
                    LoadNzbFile(strDragDropFile, true, true);
                    bNzbFoundDragDrop = true;
                }
            }

            // The error appears only when none of the dropped files was an NZB.
            if (!bNzbFoundDragDrop)
            {
                MessageBox.Show(_resourceManager.GetString("ErrNzbDragDrop"),
                    _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Swicth tabs with Ctrl+Tab super fast
        /// <summary>
        /// Ctrl+Tab steps to the next tab and wraps around. For example, with 5 tabs, index 4 goes
        /// back to 0.
        /// </summary>
        private void FormCyveTia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control) // quick switch between tabs if the user holds ctrl down
            {
                if (e.KeyCode == Keys.Tab)
                {
                    if (tabControlMain.SelectedIndex == tabControlMain.TabCount - 1)
                    {
                        tabControlMain.SelectedIndex = 0;
                    }
                    else
                    {
                        tabControlMain.SelectedIndex++;
                    }
                }
            }
        }
        #endregion

        #region TasksDeleteKeyDown
        private void glacialListNzbDL_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key;

            // Masking with Keys.KeyCode keeps only the key bits, so Delete held with any modifier
            // also triggers deletion.
            key = e.KeyCode & Keys.KeyCode;
            if (key == Keys.Delete)
            {
                // Delete in the task list reuses the context-menu delete handler, passing the key
                // event through as its event args.
                toolStripMenuItemDelete_Click(sender, e);
            }
        }
        #endregion

        #region HistoryDeleteKeyDown
        private void listViewHistoNzb_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key; // get the key code of the key event.

            key = e.KeyCode & Keys.KeyCode;
            if (key == Keys.Delete)
            {
                // Passed null arguments, so the history delete handler must not depend on sender
                // or event args.
                buttonHistoDelete_Click(null, null);
            }
        }
        #endregion

        #region Task - Resume - Logs

        #region Resume Infos
        /// <summary>
        /// Selecting a resume item also selects all its related items through _oSyncTaskList.
        /// </summary>
        private void glacialListNzbResume_SelectedIndexChanged(object source, ClickEventArgs e)
        {
            _oSyncTaskList.SelectAllRelatedResumeItems();
        }
        #endregion

        /// <summary>
        /// A double-click turns on the detailed view only if at least one resume file is selected.
        /// </summary>
        private void glacialListNzbResume_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_oSyncTaskList.GetSelectedResumeFiles().Count > 0)
            {
                checkBoxViewDetails.Checked = true;
            }
        }
        #endregion

        /// <summary>
        /// Passes an empty link, so clicking the balloon does nothing.
        /// </summary>
        public void ShowMessageTooltip(string strTitle, string strMessage, ToolTipIcon tooltipIcon)
        {
            ShowMessageTooltip(strTitle, strMessage, tooltipIcon, "");
        }

        /// <summary>
        /// Shown only when tooltips are enabled in the configuration. The link is stored for
        /// NotifyIcon_BalloonTipClicked, and the balloon timeout is 5000 ms.
        /// </summary>
        public void ShowMessageTooltip(string strTitle, string strMessage, ToolTipIcon tooltipIcon, string lien)
        {
            if (CCyveTiaConfigurationDB.getInstance().DisplayTooltip)
            {
                _strTooltipBalloonFolder = lien;
                NotifyIcon.BalloonTipIcon = tooltipIcon;
                NotifyIcon.BalloonTipText = strMessage;
                NotifyIcon.BalloonTipTitle = strTitle;
                NotifyIcon.ShowBalloonTip(5000);
            }
        }

        private void buttonDonate_MouseEnter(object sender, EventArgs e)
        {
            // A hand cursor while over the donate button, restored on leave.
            Cursor = Cursors.Hand;
        }

        private void buttonDonate_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void buttonDonate_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the donation page through the shell; any failure is shown in an error box.
                System.Diagnostics.Process.Start("https://www.paypal.com/er/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Tooltips
        private void NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                // An empty stored link means no action. Otherwise the path is opened through the
                // shell, and any failure is ignored.
                if (_strTooltipBalloonFolder != "")
                {
                    System.Diagnostics.Process.Start(new ProcessStartInfo(_strTooltipBalloonFolder));
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void NewsOnlineForm_Resize(object sender, EventArgs e)
        {
            // Minimizing while tray iconizing is enabled hides the window and shows the tray icon.
            if (FormWindowState.Minimized == WindowState && CCyveTiaConfigurationDB.getInstance().CyveTiaIconized)
            {
                contextMenuStrip.Items[0].Enabled = true;
                Hide();
                NotifyIcon.Visible = true;
            }
            else
            {
                // on recupere la taille de la fenetre avant le reduire
                _bIsAppliMaximizedBeforeMinimize = (FormWindowState.Maximized == WindowState) ? true : false;

                // Whenever the window is wider than 276 pixels, the left splitter is reset to 276
                // on every such resize.
                if (Size.Width > 276)
                {
                    splitContainer1.SplitterDistance = 276;
                }

                // The size is recorded only after loading has finished and only in normal state,
                // so SaveCyveTiaSettings keeps the restore size rather than the maximized size.
                if (_oCyveTiaSettings != null && _bIsFormLoaded &&
                    FormWindowState.Minimized != WindowState && FormWindowState.Maximized != WindowState)
                {
                    _oCyveTiaSettings.WindowHeight = this.Height;
                    _oCyveTiaSettings.WindowWidth = this.Width;
                }
            }
        }
    }
}
