/*
 * Provides a dialog with three independent tools. One repairs a download folder by running an
 * external par2 executable, one extracts an archive with SevenZipExtractor, and one rejoins split
 * files with a splitter chosen by CSplitBuilder. For each tool, the file and folder pickers enable
 * the next button in turn. The Start button then launches a worker thread, which sets that tool's
 * busy flag, turns the button into Cancel through Invoke, runs the job, shows the result and
 * restores the controls through Invoke. The three volatile busy flags are shared by the UI thread
 * and the workers, and the close handler reads them to keep the form open while any job runs.
 */
#region usages

using ClassLibraryFileSplitter;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NewsFire.Data;
using SevenZip;
using System.Reflection;
using System.Resources;
using System.ComponentModel;

#endregion usages

namespace NewsFire
{
    public class FormRepairExtract : Form
    {
        #region private members

        /// <summary>
        /// Created in ApplyLanguage from the "NewsFire.String" resources. Every handler reads its
        /// captions and messages through it, so it has to exist before any button is clicked.
        /// </summary>
        private System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// Holds the par2 worker that was started last, so that a second click on its Start button
        /// can abort it. Each start creates a new Thread.
        /// </summary>
        private Thread threadPar2;
        /// <summary>
        /// Holds the extraction worker that was started last, for the same abort-on-second-click
        /// use as the par2 thread.
        /// </summary>
        private Thread threadUnrar;
        /// <summary>
        /// Holds the unsplit worker that was started last, aborted by the cancel branch of its
        /// Start button.
        /// </summary>
        private Thread threadUnsplit;
        private Button buttonReturn;
        private GroupBox groupBoxPar2;
        private Button buttonSelectPar2Dir;
        private TextBox textBoxPar2Dir;
        private Label labelPar2Dir;
        private Button buttonStartPar2;
        private GroupBox groupBoxUnrar;
        private Button buttonSelectUnrarDir;
        private TextBox textBoxUnrarDir;
        private Label labelUnrarArchiveDir;
        private Button buttonStartExtraction;
        private ToolTip toolTip;
        private Button buttonSelectUnrarDestFolder;
        private TextBox textBoxUnrarDestinationFolder;
        private Label labelUnrarDestFolder;
        private Label labelProgressPar2;
        private Label labelProgressExtract;
        private TextBox textBoxProgressPar2;
        private TextBox textBoxProgressExtract;
        private GroupBox groupBoxUnsplit;
        private TextBox textBoxProgressUnsplit;
        private Label labelProgressUnsplit;
        private Button buttonSelectUnsplitDestFolder;
        private TextBox textBoxUnsplitDestinationFolder;
        private Label labelUnsplitDestFoler;
        private Button buttonStartUnsplit;
        private Button buttonSelectUnsplitDir;
        private TextBox textBoxUnsplitDir;
        private Label labelUnsplitArchiveDir;
        /// <summary>
        /// Busy flags, marked volatile because worker threads write them and the UI thread reads
        /// them. Each one is set true by its worker when it starts. It is set false again either by
        /// the worker's final Invoke or by the cancel branch of its Start button.
        /// </summary>
        private volatile bool bIsWorkingPar2 = false;
        private volatile bool bIsWorkingUnrar = false;
        private volatile bool bIsWorkingUnsplit = false;
        /// <summary>
        /// The container that owns the ToolTip. Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion private members

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FormRepairExtract()
        {
            // Creates the controls first, because ApplyLanguage writes their texts and tooltips
            // and would fail on null controls.
            InitializeComponent();

            // Replaces the French designer captions with strings for the configured language.
            ApplyLanguage();
        }

        #endregion constructor

        #region public members

        #endregion public members

        #region private members

        /// <summary>
        /// Stops the form from closing while any of the three jobs is running.
        /// </summary>
        private void FormRepairExtract_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((bIsWorkingPar2 == true) ||
                (bIsWorkingUnrar == true) ||
                (bIsWorkingUnsplit == true))
            {
                // The warning is shown and the close is cancelled. The user has to stop each
                // running job with its Cancel button before the form can close.
                MessageBox.Show(resourceManager.GetString("PleaseCancelCurrentWork"),
                    resourceManager.GetString("Information"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting Cancel keeps the form and its controls alive for the worker threads,
                // which still Invoke on them.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Apply language from configuration DB or create it if non existant
        /// </summary>
        private void ApplyLanguage()
        {
            // If any step fails, for example an unknown culture name, the error is shown. Texts
            // set before the failure stay, and the rest keep their designer defaults.
            try
            {
                // CreateSpecificCulture is used for formatting, so a neutral code such as "fr"
                // becomes a specific culture. The UI culture takes the code as it is, and it
                // decides which satellite resources GetString reads.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);

                // This must run after the UI culture is set, because every GetString call below
                // looks up strings in the current UI culture.
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("RepairExtract");
                groupBoxPar2.Text = resourceManager.GetString("GroupPar2Repairing");
                groupBoxUnrar.Text = resourceManager.GetString("GroupRarExtraction");
                groupBoxUnsplit.Text = resourceManager.GetString("GroupUnsplit");
                buttonReturn.Text = resourceManager.GetString("ButtonReturn");
                labelPar2Dir.Text = resourceManager.GetString("DirectoryToRepair");
                labelUnrarArchiveDir.Text = resourceManager.GetString("ArchiveToExtract");
                labelUnrarDestFolder.Text = resourceManager.GetString("ArchiveDestinationFolder");
                labelProgressPar2.Text = resourceManager.GetString("Progress");
                // The same "Progress" string labels all three progress boxes.
                labelProgressExtract.Text = resourceManager.GetString("Progress");
                labelProgressUnsplit.Text = resourceManager.GetString("Progress");
                buttonStartPar2.Text = resourceManager.GetString("StartPar2");
                buttonStartExtraction.Text = resourceManager.GetString("StartExtraction");
                // The unsplit input label uses its own "GroupUnsplitLabelPaste" key, not the
                // archive label key of the extraction group.
                labelUnsplitArchiveDir.Text = resourceManager.GetString("GroupUnsplitLabelPaste");
                labelUnsplitDestFoler.Text = resourceManager.GetString("ArchiveDestinationFolder");
                buttonStartUnsplit.Text = resourceManager.GetString("StartUnsplit");

                // The "..." picker buttons have no descriptive text, so their tooltips carry the
                // description.
                toolTip.SetToolTip(buttonSelectPar2Dir, resourceManager.GetString("SelectPar2Folder"));
                toolTip.SetToolTip(buttonSelectUnrarDir, resourceManager.GetString("SelectUnrarArchive"));
                toolTip.SetToolTip(buttonSelectUnrarDestFolder, resourceManager.GetString("SelectUnrarDestinationFolder"));
                toolTip.SetToolTip(buttonSelectUnsplitDir, resourceManager.GetString("SelectUnsplitArchive"));
                toolTip.SetToolTip(buttonSelectUnsplitDestFolder, resourceManager.GetString("SelectUnsplitDestinationFolder"));
            }
            catch (System.Exception eException)
            {
                System.Windows.Forms.MessageBox.Show(eException.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Select the directory with par2 archive to repair
        /// </summary>
        private void buttonSelectPar2Dir_Click(object sender, EventArgs e)
        {
            string strTemp;

            // If the dialog is cancelled, the previous directory and the state of the Start button
            // stay as they were.
            FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = resourceManager.GetString("SelectPar2Folder");
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                strTemp = folderBrowserDialog.SelectedPath;

                // The repair can only start if the chosen folder held par2 files at the time of
                // selection. Otherwise the path is cleared and Start is disabled.
                if (!CThreadPar2Unrar.ExistPar2InDirectory(strTemp))
                {
                    MessageBox.Show(resourceManager.GetString("NoPar2Found"),
                        resourceManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxPar2Dir.Text = "";
                    buttonStartPar2.Enabled = false;
                }
                else
                {
                    textBoxPar2Dir.Text = strTemp;
                    buttonStartPar2.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Select archive to extract
        /// </summary>
        private void buttonSelectUnrarDir_Click(object sender, EventArgs e)
        {
            // The archive is picked with a file dialog, and the choices are limited by the
            // localized "RarDialogFilter" string.
            OpenFileDialog selectDirDialog = new OpenFileDialog();
            selectDirDialog.CheckFileExists = true;
            selectDirDialog.CheckPathExists = true;
            selectDirDialog.Filter = resourceManager.GetString("RarDialogFilter");
            selectDirDialog.RestoreDirectory = true;
            selectDirDialog.Multiselect = false;
            if (selectDirDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxUnrarDir.Text = selectDirDialog.FileName;
            }

            // This check also runs when the dialog was cancelled, so an earlier selection keeps
            // the destination button enabled. The enabling chain is archive, then destination,
            // then Start.
            if (!textBoxUnrarDir.Text.Equals(""))
            {
                buttonSelectUnrarDestFolder.Enabled = true;
            }
            else
            {
                buttonSelectUnrarDestFolder.Enabled = false;
            }
        }

        /// <summary>
        /// Select destination folder for archive extract
        /// </summary>
        private void buttonSelectUnrarDestFolder_Click(object sender, EventArgs e)
        {
            // Picks the extraction target. The folder may not exist yet, because ExtractRarFiles
            // creates it.
            FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = resourceManager.GetString("SelectUnrarDestinationFolder");
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxUnrarDestinationFolder.Text = folderBrowserDialog.SelectedPath;
            }

            // Start is enabled only once a destination path is shown, which finishes the chain
            // begun by the archive picker.
            if (!textBoxUnrarDestinationFolder.Text.Equals(""))
            {
                buttonStartExtraction.Enabled = true;
            }
            else
            {
                buttonStartExtraction.Enabled = false;
            }
        }

        /// <summary>
        /// Start the par2 repairing
        /// </summary>
        private void buttonStartPar2_Click(object sender, EventArgs e)
        {
            // If not working, start thread to repair
            if (bIsWorkingPar2 == false)
            {
                // The worker sets the busy flag and the Cancel caption itself. This handler only
                // locks the folder picker.
                threadPar2 = new Thread(ThreadPar2);
                threadPar2.Start();
                buttonSelectPar2Dir.Enabled = false;
            }
            // If working, cancel the repairing
            else
            {
                // Abort raises ThreadAbortException in the worker, and PhPar2WithStandardOutput
                // catches it to kill the tool. The exception is raised again at the end of that
                // catch, so the worker's own reset never runs. That is why the controls are reset
                // here, on the UI thread.
                threadPar2.Abort();

                // Reset progress
                textBoxProgressPar2.Text = "";
                buttonStartPar2.Text = resourceManager.GetString("StartPar2");
                bIsWorkingPar2 = false;
                buttonSelectPar2Dir.Enabled = true;
            }
        }

        /// <summary>
        /// Start the par2 repairing in thread
        /// </summary>
        public void ThreadPar2()
        {
            // Runs on the worker thread. Invoke blocks it until the UI thread has applied each
            // control change.
            int nStatus;

            // Start working
            bIsWorkingPar2 = true;
            Invoke((MethodInvoker)delegate { buttonStartPar2.Text = resourceManager.GetString("Cancel"); });

            // Start repairing
            nStatus = PhPar2WithStandardOutput(textBoxPar2Dir.Text);
            // An exit status of 0 means success. GetPar2Info turns any status, including the -1 of
            // this class, into the text that is shown. The message box blocks the worker, so the
            // controls are reset only after it is dismissed.
            if (nStatus == 0)
            {
                MessageBox.Show(CThreadPar2Unrar.GetPar2Info(nStatus), resourceManager.GetString("Information"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(CThreadPar2Unrar.GetPar2Info(nStatus), resourceManager.GetString("Information"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reset progress, on the UI thread
            Invoke((MethodInvoker)delegate
            {
                textBoxProgressPar2.Text = "";
                buttonStartPar2.Text = resourceManager.GetString("StartPar2");
                bIsWorkingPar2 = false;
                buttonSelectPar2Dir.Enabled = true;
            });
        }

        /// <summary>
        /// Returns -1 if the folder cannot be read, holds no .par2 file, or the run is cancelled.
        /// Otherwise it returns the tool's exit code.
        /// </summary>
        private int PhPar2WithStandardOutput(String strDlDir)
        {
            int returnStatus = -1;
            // The program directory is the folder of the first command-line argument. For example,
            // "C:\Apps\NewsFire.exe" gives "C:\Apps", and the tool is then expected at
            // "C:\Apps/phpar2/phpar2.exe".
            String strCmdLine = Environment.GetCommandLineArgs()[0];
            String strPar2Path = Path.GetDirectoryName(strCmdLine);
            Process proc = null;
            String[] aFilePar2;

            // Search *.par2 file in dl directory
            try
            {
                // Only the first match is handed to the tool. The whole array is kept so that
                // every .par2 file can be deleted after a successful repair.
                aFilePar2 = Directory.GetFiles(strDlDir, "*.par2");
                if (aFilePar2.Length == 0) return -1;
            }
            catch (Exception)
            {
                return -1;
            }
            String strFilePar2 = aFilePar2[0];

            // Prepare start info to redirect standard output
            ProcessStartInfo processStartInfo = new ProcessStartInfo(strPar2Path + System.IO.Path.AltDirectorySeparatorChar + "phpar2" + System.IO.Path.AltDirectorySeparatorChar + "phpar2.exe");
            // Redirecting standard output requires UseShellExecute to be false. CreateNoWindow and
            // the hidden style keep the console window from appearing.
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.UseShellExecute = false;
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.Arguments = "r \"" + strFilePar2 + "\" \"" + strDlDir + System.IO.Path.AltDirectorySeparatorChar + "*\"";

            // Start process
            try
            {
                using (proc = Process.Start(processStartInfo))
                {
                    // While par2 still running, get standard output and display it in progress page
                    while (!proc.HasExited)
                    {
                        // ReadLine blocks until the tool writes a line or closes its output. Each
                        // line replaces the previous one, so the box shows only the latest output
                        // line. It is shown through the UI thread (under Mono, a worker thread that
                        // sets the text while the form paints ends the program).
                        String strLine = proc.StandardOutput.ReadLine();
                        textBoxProgressPar2.BeginInvoke((MethodInvoker)delegate { textBoxProgressPar2.Text = strLine; });
                    }

                    // The exit code is read inside the using block, while the Process object is
                    // still valid.
                    returnStatus = proc.ExitCode;
                }

                // Erase all par2 if repair is done
                if (returnStatus == 0)
                {
                    try
                    {
                        // Deletion runs only after exit code 0 and uses the file list taken before
                        // the run. Any file that fails to delete ends the loop without an error.
                        foreach (string strFileToDelete in aFilePar2) File.Delete(strFileToDelete);
                    }
                    catch (Exception) { }
                }
            }
            catch (ThreadAbortException)
            {
                // Repair canceled
                if (proc != null)
                {
                    try
                    {
                        // Kill is wrapped in its own try, because it can throw if the process has
                        // already ended. Any failure is ignored.
                        proc.Kill();
                    }
                    catch (Exception) { }
                }
            }

            // Stays -1 when the abort arrived before the exit code was read.
            return returnStatus;
        }

        /// <summary>
        /// Start the archive extract
        /// </summary>
        private void buttonStartExtraction_Click(object sender, EventArgs e)
        {
            // If not working, start thread to extract
            if (bIsWorkingUnrar == false)
            {
                // The same pattern as the par2 start. Both pickers are locked, because their text
                // boxes are read by the worker.
                threadUnrar = new Thread(ThreadExtract);
                threadUnrar.Start();
                buttonSelectUnrarDir.Enabled = false;
                buttonSelectUnrarDestFolder.Enabled = false;
            }
            // If working, cancel the extraction
            else
            {
                // The abort ends the extraction worker before its final Invoke, so the controls
                // are reset here instead.
                threadUnrar.Abort();

                // Reset progress
                textBoxProgressExtract.Text = "";
                buttonStartExtraction.Text = resourceManager.GetString("StartExtraction");
                bIsWorkingUnrar = false;
                buttonSelectUnrarDir.Enabled = true;
                buttonSelectUnrarDestFolder.Enabled = true;
            }
        }

        /// <summary>
        /// Start the archive extract
        /// </summary>
        /// <returns>No return</returns>
        public void ThreadExtract()
        {
            // Runs on the worker thread. A failure gets no message of its own here, because
            // ExtractRarFiles reports its errors itself.
            bool bExtractReturn;

            // Start working
            bIsWorkingUnrar = true;
            Invoke((MethodInvoker)delegate { buttonStartExtraction.Text = resourceManager.GetString("Cancel"); });

            // Blocks until the whole archive is extracted or an error occurs.
            bExtractReturn = ExtractRarFiles(textBoxUnrarDir.Text, textBoxUnrarDestinationFolder.Text);

            // When the result is false, only the controls are reset.
            if (bExtractReturn == true)
            {
                MessageBox.Show(resourceManager.GetString("ExtractionSuccessfull"), resourceManager.GetString("Information"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reset progress, on the UI thread
            Invoke((MethodInvoker)delegate
            {
                textBoxProgressExtract.Text = "";
                buttonStartExtraction.Text = resourceManager.GetString("StartExtraction");
                bIsWorkingUnrar = false;
                buttonSelectUnrarDir.Enabled = true;
                buttonSelectUnrarDestFolder.Enabled = true;
            });
        }

        /// <summary>
        /// Unrar file
        /// </summary>
        /// <param name="strRarFile">Rar file to uncompress</param>
        /// <param name="strExtractDir">Destination directory</param>
        /// <returns>True if ok, false otherwise</returns>
        private bool ExtractRarFiles(string strRarFile, string strExtractDir)
        {
            // Returns false without any message if the destination folder cannot be created.
            // Returns false after an error box if opening or extracting fails.
            bool bReturn = true;

            // Create destination dir if not existing
            try
            {
                // Creates the destination folder, including missing parent folders, before the
                // extractor writes to it.
                if (Directory.Exists(strExtractDir) == false)
                    Directory.CreateDirectory(strExtractDir);
            }
            catch (Exception) { return false; }

            try
            {
                // The using block disposes the extractor, and with it the open archive, even when
                // extraction throws.
                using (var extractor = new SevenZipExtractor(strRarFile))
                {
                    // Progress text comes from FormCyveTia's resource manager rather than this
                    // form's own. PercentDone replaces the box text on each event, through the UI
                    // thread.
                    extractor.Extracting += (s, e) => { textBoxProgressExtract.BeginInvoke((MethodInvoker)delegate { textBoxProgressExtract.Text = FormCyveTia._resourceManager.GetString("Decompressing") + " : " + ((SevenZip.PercentDoneEventArgs)e).PercentDone + " %"; }); };
                    // Extracts every entry into the destination synchronously, raising Extracting
                    // events as the progress changes.
                    extractor.ExtractArchive(strExtractDir);
                }
            }
            catch (Exception e)
            {
                // Shows the library's exception message after the localized prefix.
                MessageBox.Show(resourceManager.GetString("DecompressingError") + " : " + e.Message,
                    resourceManager.GetString("Information"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Select the directory with all splitted archive to unsplit
        /// </summary>
        private void buttonSelectUnsplitDir_Click(object sender, EventArgs e)
        {
            // The split file is picked with a file dialog, filtered by "UnsplitDialogFilter". The
            // chosen file is later passed to GetSplitter as the first part.
            OpenFileDialog selectDirDialog = new OpenFileDialog();
            selectDirDialog.CheckFileExists = true;
            selectDirDialog.CheckPathExists = true;
            selectDirDialog.Filter = resourceManager.GetString("UnsplitDialogFilter");
            selectDirDialog.RestoreDirectory = true;
            selectDirDialog.Multiselect = false;
            if (selectDirDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxUnsplitDir.Text = selectDirDialog.FileName;
            }

            // As with the archive picker, this runs even after a cancelled dialog, so an earlier
            // selection keeps the destination button enabled.
            if (!textBoxUnsplitDir.Text.Equals(""))
            {
                buttonSelectUnsplitDestFolder.Enabled = true;
            }
            else
            {
                buttonSelectUnsplitDestFolder.Enabled = false;
            }
        }

        /// <summary>
        /// Select destination folder for archive unsplit
        /// </summary>
        private void buttonSelectUnsplitDestFolder_Click(object sender, EventArgs e)
        {
            // Picks the unsplit target. UnsplitFiles creates it if it is missing.
            FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = resourceManager.GetString("SelectUnsplitDestinationFolder");
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxUnsplitDestinationFolder.Text = folderBrowserDialog.SelectedPath;
            }

            // Start unsplit is enabled only when a destination path is present.
            if (!textBoxUnsplitDestinationFolder.Text.Equals(""))
            {
                buttonStartUnsplit.Enabled = true;
            }
            else
            {
                buttonStartUnsplit.Enabled = false;
            }
        }

        /// <summary>
        /// Start the unsplit
        /// </summary>
        private void buttonStartUnsplit_Click(object sender, EventArgs e)
        {
            // If not working, start thread to unsplit
            if (bIsWorkingUnsplit == false)
            {
                // Locks both unsplit pickers while the worker reads their text boxes.
                threadUnsplit = new Thread(ThreadUnsplit);
                threadUnsplit.Start();
                buttonSelectUnsplitDir.Enabled = false;
                buttonSelectUnsplitDestFolder.Enabled = false;
            }
            // If working, cancel the unsplit
            else
            {
                // As with the other tools, the aborted worker skips its reset, so the controls are
                // restored here.
                threadUnsplit.Abort();

                // Reset progress
                textBoxProgressUnsplit.Text = "";
                buttonStartUnsplit.Text = resourceManager.GetString("StartUnsplit");
                bIsWorkingUnsplit = false;
                buttonSelectUnsplitDir.Enabled = true;
                buttonSelectUnsplitDestFolder.Enabled = true;
            }
        }

        /// <summary>
        /// Start the unsplit in thread
        /// </summary>
        public void ThreadUnsplit()
        {
            // Runs on the worker thread. A success message appears only when UnsplitFiles returns
            // true, and failures have already been reported inside it.
            bool bReturn;

            // Start working
            bIsWorkingUnsplit = true;
            Invoke((MethodInvoker)delegate { buttonStartUnsplit.Text = resourceManager.GetString("Cancel"); });

            // Start unsplit
            bReturn = UnsplitFiles(textBoxUnsplitDir.Text, textBoxUnsplitDestinationFolder.Text);
            if (bReturn == true)
            {
                MessageBox.Show(resourceManager.GetString("UnsplitSuccessful"), resourceManager.GetString("Information"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reset progress, on the UI thread
            Invoke((MethodInvoker)delegate
            {
                textBoxProgressUnsplit.Text = "";
                buttonStartUnsplit.Text = resourceManager.GetString("StartUnsplit");
                bIsWorkingUnsplit = false;
                buttonSelectUnsplitDir.Enabled = true;
                buttonSelectUnsplitDestFolder.Enabled = true;
            });
        }

        /// <summary>
        /// Unsplit files
        /// </summary>
        /// <param name="strSplitFile">First file of the splitted archive</param>
        /// <param name="strUnsplitDir">Destination dir</param>
        /// <returns>True if ok, false otherwise</returns>
        private bool UnsplitFiles(string strSplitFile, string strUnsplitDir)
        {
            // Returns true only when a splitter was found, the generic-split check passed, and
            // UnSplit returned Ok.
            bool bStatus = true;
            ASplit oSplit;
            // Buffer for the short form of the destination path, with room for 255 characters.
            StringBuilder strShortPath = new StringBuilder(255);

            try
            {
                // Get spliter
                oSplit = CSplitBuilder.GetSplitBuilder().GetSplitter(strSplitFile);

                // If compatibility type, check if file is not a rar file
                if (oSplit != null && oSplit.SplitType == ASplit.E_SplitType.GenericSplit)
                {
                    // Generic (renamed / HJSplit) parts are refused when the first part is really a RAR
                    // volume.
                    FileStream fs = null;
                    // Only the first four bytes are read, and the rest of the ten-byte buffer
                    // stays zero. For example, a file that starts with "Rar!" still matches after
                    // ToUpper.
                    byte[] tabSignature = new byte[10];
                    // The file is opened with FileShare.None, so it fails if another process holds
                    // it open. That exception lands in the outer catch and is reported as an
                    // unsplit error.
                    fs = new System.IO.FileStream(System.IO.Path.GetFullPath(strSplitFile), FileMode.Open, FileAccess.Read, FileShare.None, 0x100000);
                    fs.Read(tabSignature, 0, 4);
                    string strSignature = System.Text.Encoding.ASCII.GetString(tabSignature).Substring(0, 4);

                    if (strSignature.ToUpper().Equals("RAR!"))
                    {
                        MessageBox.Show(resourceManager.GetString("UnsplitIsRarFile"),
                            resourceManager.GetString("Error"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The stream is closed before the early return, because no later step uses
                        // it.
                        fs.Close();
                        fs = null;
                        bStatus = false;
                        return bStatus;
                    }

                    fs.Close();
                    fs = null;

                }

                if (null != oSplit)
                {
                    // BeginInvoke posts the text to the UI thread without waiting for it.
                    textBoxProgressUnsplit.BeginInvoke((MethodInvoker)delegate { textBoxProgressUnsplit.Text = FormCyveTia._resourceManager.GetString("UnsplitStarting"); });

                    // Create destination folder
                    if (!Directory.Exists(strUnsplitDir)) Directory.CreateDirectory(strUnsplitDir);

                    // Unsplit file
                    ASplit.E_SplitResult eReturn;
                    // The handler is added before UnSplit runs, so the first progress event is
                    // already shown. For example, when 3 of 10 files are done, the box shows the
                    // "Unspliting" text, " 3 ", then the "UnsplitingTo" text followed directly by
                    // "10". The total is appended only when it is positive.
                    oSplit.Unspliting += (s, e) => textBoxProgressUnsplit.BeginInvoke((MethodInvoker)delegate
                                                 {
                                                     textBoxProgressUnsplit.Text = FormCyveTia._resourceManager.GetString("Unspliting") + " " + e.NbFileDone;
                                                     if (e.NbFileTotal > 0)
                                                         textBoxProgressUnsplit.Text = textBoxProgressUnsplit.Text + " " +
                                                             FormCyveTia._resourceManager.GetString("UnsplitingTo") + e.NbFileTotal;
                                                 });
                    try
                    {
                        // GetShortPathName needs an existing path, which is why the folder was
                        // created first. The short form is written into strShortPath and then
                        // passed to UnSplit.
                        GetShortPathName(strUnsplitDir, strShortPath, strShortPath.Capacity);
                        eReturn = oSplit.UnSplit(strShortPath.ToString());
                    }
                    catch (System.Exception)
                    {
                        // Runs if the native call throws, for example where kernel32 is
                        // unavailable, or if the first UnSplit call throws. UnSplit is then called
                        // with the full destination path.
                        eReturn = oSplit.UnSplit(strUnsplitDir);
                    }
                    
                    // Any result other than Ok is reported together with the splitter's Error
                    // text.
                    if (eReturn != ASplit.E_SplitResult.Ok)
                    {
                        // Any result other than Ok counts as a failure.
                        bStatus = false;
                        MessageBox.Show(resourceManager.GetString("UnSplitError") + " : " + oSplit.Error,
                            resourceManager.GetString("Error"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    bStatus = false;
                    // Only the part after the last backslash is shown. For example,
                    // "C:\dl\movie.001" shows as "movie.001".
                    MessageBox.Show(resourceManager.GetString("UnSplitErrorFormatNotKnown") + " : " +
                                    strSplitFile.Substring(strSplitFile.LastIndexOf('\\') + 1), resourceManager.GetString("Error"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (System.Exception e)
            {
                // Catches failures from GetSplitter, opening the file, or creating the folder, and
                // reports the exception text.
                bStatus = false;
                MessageBox.Show(resourceManager.GetString("UnSplitError") + " : " + e.Message,
                    resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return bStatus;
        }

        /// <summary>
        /// Win32 call that writes the short form of a path into the buffer and returns its length.
        /// CharSet.Auto selects the Unicode entry point on Windows NT-based systems.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)]
                                                  string path,
                                                  [MarshalAs(UnmanagedType.LPTStr)]
                                                  StringBuilder shortPath,
                                                  int shortPathLength);

        #endregion private members


        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources are released, and only when disposing. The container releases
            // the ToolTip before the base Form disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRepairExtract));
            this.buttonReturn = new System.Windows.Forms.Button();
            this.groupBoxPar2 = new System.Windows.Forms.GroupBox();
            this.textBoxProgressPar2 = new System.Windows.Forms.TextBox();
            this.labelProgressPar2 = new System.Windows.Forms.Label();
            this.buttonStartPar2 = new System.Windows.Forms.Button();
            this.buttonSelectPar2Dir = new System.Windows.Forms.Button();
            this.textBoxPar2Dir = new System.Windows.Forms.TextBox();
            this.labelPar2Dir = new System.Windows.Forms.Label();
            this.groupBoxUnrar = new System.Windows.Forms.GroupBox();
            this.textBoxProgressExtract = new System.Windows.Forms.TextBox();
            this.labelProgressExtract = new System.Windows.Forms.Label();
            this.buttonSelectUnrarDestFolder = new System.Windows.Forms.Button();
            this.textBoxUnrarDestinationFolder = new System.Windows.Forms.TextBox();
            this.labelUnrarDestFolder = new System.Windows.Forms.Label();
            this.buttonStartExtraction = new System.Windows.Forms.Button();
            this.buttonSelectUnrarDir = new System.Windows.Forms.Button();
            this.textBoxUnrarDir = new System.Windows.Forms.TextBox();
            this.labelUnrarArchiveDir = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxUnsplit = new System.Windows.Forms.GroupBox();
            this.textBoxProgressUnsplit = new System.Windows.Forms.TextBox();
            this.labelProgressUnsplit = new System.Windows.Forms.Label();
            this.buttonSelectUnsplitDestFolder = new System.Windows.Forms.Button();
            this.textBoxUnsplitDestinationFolder = new System.Windows.Forms.TextBox();
            this.labelUnsplitDestFoler = new System.Windows.Forms.Label();
            this.buttonStartUnsplit = new System.Windows.Forms.Button();
            this.buttonSelectUnsplitDir = new System.Windows.Forms.Button();
            this.textBoxUnsplitDir = new System.Windows.Forms.TextBox();
            this.labelUnsplitArchiveDir = new System.Windows.Forms.Label();
            this.groupBoxPar2.SuspendLayout();
            this.groupBoxUnrar.SuspendLayout();
            this.groupBoxUnsplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReturn
            // 
            this.buttonReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReturn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonReturn.Location = new System.Drawing.Point(541, 403);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(75, 27);
            this.buttonReturn.TabIndex = 7;
            this.buttonReturn.Text = "Retour";
            this.buttonReturn.UseVisualStyleBackColor = true;
            // 
            // groupBoxPar2
            // 
            this.groupBoxPar2.Controls.Add(this.textBoxProgressPar2);
            this.groupBoxPar2.Controls.Add(this.labelProgressPar2);
            this.groupBoxPar2.Controls.Add(this.buttonStartPar2);
            this.groupBoxPar2.Controls.Add(this.buttonSelectPar2Dir);
            this.groupBoxPar2.Controls.Add(this.textBoxPar2Dir);
            this.groupBoxPar2.Controls.Add(this.labelPar2Dir);
            this.groupBoxPar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPar2.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPar2.Name = "groupBoxPar2";
            this.groupBoxPar2.Size = new System.Drawing.Size(604, 98);
            this.groupBoxPar2.TabIndex = 8;
            this.groupBoxPar2.TabStop = false;
            this.groupBoxPar2.Text = "Réparation Par2";
            // 
            // textBoxProgressPar2
            // 
            this.textBoxProgressPar2.Enabled = false;
            this.textBoxProgressPar2.Location = new System.Drawing.Point(140, 74);
            this.textBoxProgressPar2.Name = "textBoxProgressPar2";
            this.textBoxProgressPar2.Size = new System.Drawing.Size(441, 20);
            this.textBoxProgressPar2.TabIndex = 13;
            // 
            // labelProgressPar2
            // 
            this.labelProgressPar2.AutoSize = true;
            this.labelProgressPar2.Location = new System.Drawing.Point(6, 77);
            this.labelProgressPar2.Name = "labelProgressPar2";
            this.labelProgressPar2.Size = new System.Drawing.Size(71, 14);
            this.labelProgressPar2.TabIndex = 12;
            this.labelProgressPar2.Text = "Progression :";
            // 
            // buttonStartPar2
            // 
            this.buttonStartPar2.Enabled = false;
            this.buttonStartPar2.Location = new System.Drawing.Point(140, 45);
            this.buttonStartPar2.Name = "buttonStartPar2";
            this.buttonStartPar2.Size = new System.Drawing.Size(136, 23);
            this.buttonStartPar2.TabIndex = 10;
            this.buttonStartPar2.Text = "Démarrer la réparation";
            this.buttonStartPar2.UseVisualStyleBackColor = true;
            this.buttonStartPar2.Click += new System.EventHandler(this.buttonStartPar2_Click);
            // 
            // buttonSelectPar2Dir
            // 
            this.buttonSelectPar2Dir.Location = new System.Drawing.Point(552, 16);
            this.buttonSelectPar2Dir.Name = "buttonSelectPar2Dir";
            this.buttonSelectPar2Dir.Size = new System.Drawing.Size(29, 23);
            this.buttonSelectPar2Dir.TabIndex = 9;
            this.buttonSelectPar2Dir.Text = "...";
            this.buttonSelectPar2Dir.UseVisualStyleBackColor = true;
            this.buttonSelectPar2Dir.Click += new System.EventHandler(this.buttonSelectPar2Dir_Click);
            // 
            // textBoxPar2Dir
            // 
            this.textBoxPar2Dir.Location = new System.Drawing.Point(140, 19);
            this.textBoxPar2Dir.Name = "textBoxPar2Dir";
            this.textBoxPar2Dir.ReadOnly = true;
            this.textBoxPar2Dir.Size = new System.Drawing.Size(406, 20);
            this.textBoxPar2Dir.TabIndex = 8;
            // 
            // labelPar2Dir
            // 
            this.labelPar2Dir.AutoSize = true;
            this.labelPar2Dir.Location = new System.Drawing.Point(6, 20);
            this.labelPar2Dir.Name = "labelPar2Dir";
            this.labelPar2Dir.Size = new System.Drawing.Size(111, 14);
            this.labelPar2Dir.TabIndex = 7;
            this.labelPar2Dir.Text = "Répertoire à réparer :";
            // 
            // groupBoxUnrar
            // 
            this.groupBoxUnrar.Controls.Add(this.textBoxProgressExtract);
            this.groupBoxUnrar.Controls.Add(this.labelProgressExtract);
            this.groupBoxUnrar.Controls.Add(this.buttonSelectUnrarDestFolder);
            this.groupBoxUnrar.Controls.Add(this.textBoxUnrarDestinationFolder);
            this.groupBoxUnrar.Controls.Add(this.labelUnrarDestFolder);
            this.groupBoxUnrar.Controls.Add(this.buttonStartExtraction);
            this.groupBoxUnrar.Controls.Add(this.buttonSelectUnrarDir);
            this.groupBoxUnrar.Controls.Add(this.textBoxUnrarDir);
            this.groupBoxUnrar.Controls.Add(this.labelUnrarArchiveDir);
            this.groupBoxUnrar.Location = new System.Drawing.Point(12, 127);
            this.groupBoxUnrar.Name = "groupBoxUnrar";
            this.groupBoxUnrar.Size = new System.Drawing.Size(604, 123);
            this.groupBoxUnrar.TabIndex = 9;
            this.groupBoxUnrar.TabStop = false;
            this.groupBoxUnrar.Text = "Extraction Rar";
            // 
            // textBoxProgressExtract
            // 
            this.textBoxProgressExtract.Enabled = false;
            this.textBoxProgressExtract.Location = new System.Drawing.Point(140, 98);
            this.textBoxProgressExtract.Name = "textBoxProgressExtract";
            this.textBoxProgressExtract.Size = new System.Drawing.Size(441, 20);
            this.textBoxProgressExtract.TabIndex = 17;
            // 
            // labelProgressExtract
            // 
            this.labelProgressExtract.AutoSize = true;
            this.labelProgressExtract.Location = new System.Drawing.Point(6, 101);
            this.labelProgressExtract.Name = "labelProgressExtract";
            this.labelProgressExtract.Size = new System.Drawing.Size(71, 14);
            this.labelProgressExtract.TabIndex = 13;
            this.labelProgressExtract.Text = "Progression :";
            // 
            // buttonSelectUnrarDestFolder
            // 
            this.buttonSelectUnrarDestFolder.Enabled = false;
            this.buttonSelectUnrarDestFolder.Location = new System.Drawing.Point(552, 40);
            this.buttonSelectUnrarDestFolder.Name = "buttonSelectUnrarDestFolder";
            this.buttonSelectUnrarDestFolder.Size = new System.Drawing.Size(29, 23);
            this.buttonSelectUnrarDestFolder.TabIndex = 16;
            this.buttonSelectUnrarDestFolder.Text = "...";
            this.buttonSelectUnrarDestFolder.UseVisualStyleBackColor = true;
            this.buttonSelectUnrarDestFolder.Click += new System.EventHandler(this.buttonSelectUnrarDestFolder_Click);
            // 
            // textBoxUnrarDestinationFolder
            // 
            this.textBoxUnrarDestinationFolder.Location = new System.Drawing.Point(140, 43);
            this.textBoxUnrarDestinationFolder.Name = "textBoxUnrarDestinationFolder";
            this.textBoxUnrarDestinationFolder.ReadOnly = true;
            this.textBoxUnrarDestinationFolder.Size = new System.Drawing.Size(406, 20);
            this.textBoxUnrarDestinationFolder.TabIndex = 15;
            // 
            // labelUnrarDestFolder
            // 
            this.labelUnrarDestFolder.AutoSize = true;
            this.labelUnrarDestFolder.Location = new System.Drawing.Point(6, 44);
            this.labelUnrarDestFolder.Name = "labelUnrarDestFolder";
            this.labelUnrarDestFolder.Size = new System.Drawing.Size(120, 14);
            this.labelUnrarDestFolder.TabIndex = 14;
            this.labelUnrarDestFolder.Text = "Dossier de destination :";
            // 
            // buttonStartExtraction
            // 
            this.buttonStartExtraction.Enabled = false;
            this.buttonStartExtraction.Location = new System.Drawing.Point(140, 69);
            this.buttonStartExtraction.Name = "buttonStartExtraction";
            this.buttonStartExtraction.Size = new System.Drawing.Size(136, 23);
            this.buttonStartExtraction.TabIndex = 13;
            this.buttonStartExtraction.Text = "Démarrer l\'extraction";
            this.buttonStartExtraction.UseVisualStyleBackColor = true;
            this.buttonStartExtraction.Click += new System.EventHandler(this.buttonStartExtraction_Click);
            // 
            // buttonSelectUnrarDir
            // 
            this.buttonSelectUnrarDir.Location = new System.Drawing.Point(552, 14);
            this.buttonSelectUnrarDir.Name = "buttonSelectUnrarDir";
            this.buttonSelectUnrarDir.Size = new System.Drawing.Size(29, 23);
            this.buttonSelectUnrarDir.TabIndex = 12;
            this.buttonSelectUnrarDir.Text = "...";
            this.buttonSelectUnrarDir.UseVisualStyleBackColor = true;
            this.buttonSelectUnrarDir.Click += new System.EventHandler(this.buttonSelectUnrarDir_Click);
            // 
            // textBoxUnrarDir
            // 
            this.textBoxUnrarDir.Location = new System.Drawing.Point(140, 17);
            this.textBoxUnrarDir.Name = "textBoxUnrarDir";
            this.textBoxUnrarDir.ReadOnly = true;
            this.textBoxUnrarDir.Size = new System.Drawing.Size(406, 20);
            this.textBoxUnrarDir.TabIndex = 11;
            // 
            // labelUnrarArchiveDir
            // 
            this.labelUnrarArchiveDir.AutoSize = true;
            this.labelUnrarArchiveDir.Location = new System.Drawing.Point(6, 20);
            this.labelUnrarArchiveDir.Name = "labelUnrarArchiveDir";
            this.labelUnrarArchiveDir.Size = new System.Drawing.Size(100, 14);
            this.labelUnrarArchiveDir.TabIndex = 10;
            this.labelUnrarArchiveDir.Text = "Archive à extraire :";
            // 
            // groupBoxUnsplit
            // 
            this.groupBoxUnsplit.Controls.Add(this.textBoxProgressUnsplit);
            this.groupBoxUnsplit.Controls.Add(this.labelProgressUnsplit);
            this.groupBoxUnsplit.Controls.Add(this.buttonSelectUnsplitDestFolder);
            this.groupBoxUnsplit.Controls.Add(this.textBoxUnsplitDestinationFolder);
            this.groupBoxUnsplit.Controls.Add(this.labelUnsplitDestFoler);
            this.groupBoxUnsplit.Controls.Add(this.buttonStartUnsplit);
            this.groupBoxUnsplit.Controls.Add(this.buttonSelectUnsplitDir);
            this.groupBoxUnsplit.Controls.Add(this.textBoxUnsplitDir);
            this.groupBoxUnsplit.Controls.Add(this.labelUnsplitArchiveDir);
            this.groupBoxUnsplit.Location = new System.Drawing.Point(12, 267);
            this.groupBoxUnsplit.Name = "groupBoxUnsplit";
            this.groupBoxUnsplit.Size = new System.Drawing.Size(604, 123);
            this.groupBoxUnsplit.TabIndex = 10;
            this.groupBoxUnsplit.TabStop = false;
            this.groupBoxUnsplit.Text = "Unsplit";
            // 
            // textBoxProgressUnsplit
            // 
            this.textBoxProgressUnsplit.Enabled = false;
            this.textBoxProgressUnsplit.Location = new System.Drawing.Point(140, 98);
            this.textBoxProgressUnsplit.Name = "textBoxProgressUnsplit";
            this.textBoxProgressUnsplit.Size = new System.Drawing.Size(441, 20);
            this.textBoxProgressUnsplit.TabIndex = 17;
            // 
            // labelProgressUnsplit
            // 
            this.labelProgressUnsplit.AutoSize = true;
            this.labelProgressUnsplit.Location = new System.Drawing.Point(6, 101);
            this.labelProgressUnsplit.Name = "labelProgressUnsplit";
            this.labelProgressUnsplit.Size = new System.Drawing.Size(71, 14);
            this.labelProgressUnsplit.TabIndex = 13;
            this.labelProgressUnsplit.Text = "Progression :";
            // 
            // buttonSelectUnsplitDestFolder
            // 
            this.buttonSelectUnsplitDestFolder.Enabled = false;
            this.buttonSelectUnsplitDestFolder.Location = new System.Drawing.Point(552, 40);
            this.buttonSelectUnsplitDestFolder.Name = "buttonSelectUnsplitDestFolder";
            this.buttonSelectUnsplitDestFolder.Size = new System.Drawing.Size(29, 23);
            this.buttonSelectUnsplitDestFolder.TabIndex = 16;
            this.buttonSelectUnsplitDestFolder.Text = "...";
            this.buttonSelectUnsplitDestFolder.UseVisualStyleBackColor = true;
            this.buttonSelectUnsplitDestFolder.Click += new System.EventHandler(this.buttonSelectUnsplitDestFolder_Click);
            // 
            // textBoxUnsplitDestinationFolder
            // 
            this.textBoxUnsplitDestinationFolder.Location = new System.Drawing.Point(140, 43);
            this.textBoxUnsplitDestinationFolder.Name = "textBoxUnsplitDestinationFolder";
            this.textBoxUnsplitDestinationFolder.ReadOnly = true;
            this.textBoxUnsplitDestinationFolder.Size = new System.Drawing.Size(406, 20);
            this.textBoxUnsplitDestinationFolder.TabIndex = 15;
            // 
            // labelUnsplitDestFoler
            // 
            this.labelUnsplitDestFoler.AutoSize = true;
            this.labelUnsplitDestFoler.Location = new System.Drawing.Point(6, 44);
            this.labelUnsplitDestFoler.Name = "labelUnsplitDestFoler";
            this.labelUnsplitDestFoler.Size = new System.Drawing.Size(120, 14);
            this.labelUnsplitDestFoler.TabIndex = 14;
            this.labelUnsplitDestFoler.Text = "Dossier de destination :";
            // 
            // buttonStartUnsplit
            // 
            this.buttonStartUnsplit.Enabled = false;
            this.buttonStartUnsplit.Location = new System.Drawing.Point(140, 69);
            this.buttonStartUnsplit.Name = "buttonStartUnsplit";
            this.buttonStartUnsplit.Size = new System.Drawing.Size(136, 23);
            this.buttonStartUnsplit.TabIndex = 13;
            this.buttonStartUnsplit.Text = "Démarrer le Unsplit";
            this.buttonStartUnsplit.UseVisualStyleBackColor = true;
            this.buttonStartUnsplit.Click += new System.EventHandler(this.buttonStartUnsplit_Click);
            // 
            // buttonSelectUnsplitDir
            // 
            this.buttonSelectUnsplitDir.Location = new System.Drawing.Point(552, 14);
            this.buttonSelectUnsplitDir.Name = "buttonSelectUnsplitDir";
            this.buttonSelectUnsplitDir.Size = new System.Drawing.Size(29, 23);
            this.buttonSelectUnsplitDir.TabIndex = 12;
            this.buttonSelectUnsplitDir.Text = "...";
            this.buttonSelectUnsplitDir.UseVisualStyleBackColor = true;
            this.buttonSelectUnsplitDir.Click += new System.EventHandler(this.buttonSelectUnsplitDir_Click);
            // 
            // textBoxUnsplitDir
            // 
            this.textBoxUnsplitDir.Location = new System.Drawing.Point(140, 17);
            this.textBoxUnsplitDir.Name = "textBoxUnsplitDir";
            this.textBoxUnsplitDir.ReadOnly = true;
            this.textBoxUnsplitDir.Size = new System.Drawing.Size(406, 20);
            this.textBoxUnsplitDir.TabIndex = 11;
            // 
            // labelUnsplitArchiveDir
            // 
            this.labelUnsplitArchiveDir.AutoSize = true;
            this.labelUnsplitArchiveDir.Location = new System.Drawing.Point(6, 20);
            this.labelUnsplitArchiveDir.Name = "labelUnsplitArchiveDir";
            this.labelUnsplitArchiveDir.Size = new System.Drawing.Size(89, 14);
            this.labelUnsplitArchiveDir.TabIndex = 10;
            this.labelUnsplitArchiveDir.Text = "Archive à coller :";
            // 
            // FormRepairExtract
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonReturn;
            this.ClientSize = new System.Drawing.Size(628, 442);
            this.Controls.Add(this.groupBoxUnsplit);
            this.Controls.Add(this.groupBoxUnrar);
            this.Controls.Add(this.groupBoxPar2);
            this.Controls.Add(this.buttonReturn);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRepairExtract";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Réparation/Extraction";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRepairExtract_FormClosing);
            this.groupBoxPar2.ResumeLayout(false);
            this.groupBoxPar2.PerformLayout();
            this.groupBoxUnrar.ResumeLayout(false);
            this.groupBoxUnrar.PerformLayout();
            this.groupBoxUnsplit.ResumeLayout(false);
            this.groupBoxUnsplit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
