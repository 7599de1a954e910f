/*
 * Lets the user choose which of the given files get PAR2 recovery data, the recovery percentage
 * and the output name and folder, then runs phpar2.exe from a phpar2 folder beside the program on
 * a worker thread. The constructor fills the checked list from three parallel lists indexed like
 * its items, then ApplyLanguage sets texts and defaults and raises bInitOk, which the size
 * handlers wait for. ThreadPar2 runs PhPar2Create and streams its output into the bottom text box.
 * On exit code 0 the new .par2 files go to the main form and the dialog closes; otherwise they are
 * deleted.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;


namespace NewsFire
{
    /// <summary>
    /// Set the multi part recover file generation parameters (PAR2) before generating it with phpar2 :
    /// - percentage of recovery data...
    /// - PAR2 filename and directory...
    /// </summary>
    public class FormGeneratePar2 : System.Windows.Forms.Form
    {
        #region Commons
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        #region Time & speed data
        /// <summary>
        /// Passed to phpar2 as the -s value and shown in the information box in bytes.
        /// </summary>
        private int					_iSegmentSize			= 0;		// all segments have the same size
        #endregion
        #region thread Par2
        /// <summary>
        /// Set true by ThreadPar2 when it begins and cleared on the UI thread when it ends; while
        /// true the form refuses to close and the start button acts as a stop button.
        /// </summary>
        private volatile bool   bIsWorkingPar2 = false;
        /// <summary>
        /// Raised at the end of ApplyLanguage, even after a caught error; until then the track bar
        /// and check handlers do nothing, because the labels and resourceManager are not ready.
        /// </summary>
        private volatile bool   bInitOk = false;
        #endregion
        #endregion
        System.Windows.Forms.GroupBox groupBoxOptions;
        System.Windows.Forms.ListView listViewFiles;
        System.Windows.Forms.ColumnHeader columnHeaderFilename;
        System.Windows.Forms.ToolTip toolTip;
        System.Windows.Forms.Button buttonReturn;
        System.Windows.Forms.TextBox textBoxDisplayOutput;
        System.Windows.Forms.Button buttonStartGen;
        private System.Windows.Forms.TrackBar trackBarPercentRecovery;
        private System.Windows.Forms.Label labelPercentRecovery;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Label labelInfoSegmentSize;
        private System.Windows.Forms.GroupBox groupBoxInfos;
        private System.Windows.Forms.Label labelInfoPar2Size;
        private System.Windows.Forms.Label labelInfoFilesSelected;
        private System.Windows.Forms.Label labelPar2Dir;
        private System.Windows.Forms.TextBox textBoxPar2Dir;
        private System.Windows.Forms.Button buttonSelectPar2Dir;
        private System.Windows.Forms.TextBox textBoxPar2Filename;
        private System.Windows.Forms.Label labelPar2Filename;
        /// <summary>
        /// Output name with its .par2 extension, for example movie.par2; rebuilt each time the
        /// filename box loses focus.
        /// </summary>
        private string _strPar2BaseName				= "";
        /// <summary>
        /// The three lists are parallel: index i in each describes list view item i, so they must
        /// hold the same count in the same order.
        /// </summary>
        private ArrayList _arrFilename = null;
        private ArrayList _arrFilePath = null;
        /// <summary>
        /// Each entry must be a boxed long, because the size loops unbox it with a (long) cast,
        /// which throws for any other boxed type.
        /// </summary>
        private ArrayList _arrFileSize = null;
        private ResourceManager resourceManager = null;
        private Thread threadPar2 = null;		// PAR2 thread for generating
        /// <summary>
        /// Raised by the stop button and polled by PhPar2Create after each output line; cleared
        /// again once the worker has been joined.
        /// </summary>
        private volatile bool _bStopThread = false;


        /// <summary>
        /// Kind of constructor of Par2 files
        /// </summary>
        /// <param name="arrFilename">Contains filename (no path)</param>
        /// <param name="arrFilePath">Contains path of files</param>
        /// <param name="arrFileSize">Contains files size</param>
        /// <param name="iSegmentSize">Segment size used</param>
        public FormGeneratePar2(ArrayList arrFilename, ArrayList arrFilePath, ArrayList arrFileSize, int iSegmentSize)
        {
            InitializeComponent();

            _arrFilename	= arrFilename;
            _arrFilePath	= arrFilePath;
            _arrFileSize	= arrFileSize;
            _iSegmentSize	= iSegmentSize;

            // BeginUpdate and EndUpdate hold back repainting until every row is added; each row
            // starts checked, so all files are selected at first.
            listViewFiles.BeginUpdate();
            for (int i = 0; i < arrFilename.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                // The full path rides in Tag, while the visible text is the bare filename.
                item.Tag	= arrFilePath[i];
                item.Text	= (string)arrFilename[i];
                item.Checked = true;
                listViewFiles.Items.Add(item);
            }
            listViewFiles.EndUpdate();
            
            // Must run after the rows exist, since it reads the item count and the check states to
            // fill the size labels.
            ApplyLanguage();

            // Subscribed only after the list is filled and the texts are set, so adding the
            // initially checked rows does not run these handlers.
            trackBarPercentRecovery.ValueChanged	+= new EventHandler(trackBarPercentRecovery_ValueChanged);
            listViewFiles.ItemChecked				+= new ItemCheckedEventHandler(listViewFiles_ItemChecked);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGeneratePar2));
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.textBoxPar2Filename = new System.Windows.Forms.TextBox();
            this.labelPar2Filename = new System.Windows.Forms.Label();
            this.buttonSelectPar2Dir = new System.Windows.Forms.Button();
            this.textBoxPar2Dir = new System.Windows.Forms.TextBox();
            this.labelPar2Dir = new System.Windows.Forms.Label();
            this.groupBoxInfos = new System.Windows.Forms.GroupBox();
            this.labelInfoPar2Size = new System.Windows.Forms.Label();
            this.labelInfoSegmentSize = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.labelPercentRecovery = new System.Windows.Forms.Label();
            this.trackBarPercentRecovery = new System.Windows.Forms.TrackBar();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeaderFilename = new System.Windows.Forms.ColumnHeader();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonReturn = new System.Windows.Forms.Button();
            this.textBoxDisplayOutput = new System.Windows.Forms.TextBox();
            this.buttonStartGen = new System.Windows.Forms.Button();
            this.labelInfoFilesSelected = new System.Windows.Forms.Label();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxInfos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPercentRecovery)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOptions.Controls.Add(this.textBoxPar2Filename);
            this.groupBoxOptions.Controls.Add(this.labelPar2Filename);
            this.groupBoxOptions.Controls.Add(this.buttonSelectPar2Dir);
            this.groupBoxOptions.Controls.Add(this.textBoxPar2Dir);
            this.groupBoxOptions.Controls.Add(this.labelPar2Dir);
            this.groupBoxOptions.Controls.Add(this.groupBoxInfos);
            this.groupBoxOptions.Controls.Add(this.labelPercent);
            this.groupBoxOptions.Controls.Add(this.labelPercentRecovery);
            this.groupBoxOptions.Controls.Add(this.trackBarPercentRecovery);
            this.groupBoxOptions.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(564, 191);
            this.groupBoxOptions.TabIndex = 0;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options de réparation";
            // 
            // textBoxPar2Filename
            // 
            this.textBoxPar2Filename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPar2Filename.Location = new System.Drawing.Point(225, 57);
            this.textBoxPar2Filename.Name = "textBoxPar2Filename";
            this.textBoxPar2Filename.Size = new System.Drawing.Size(298, 20);
            this.textBoxPar2Filename.TabIndex = 4;
            this.textBoxPar2Filename.Leave += new System.EventHandler(this.textBoxPar2Filename_Leave);
            // 
            // labelPar2Filename
            // 
            this.labelPar2Filename.AutoSize = true;
            this.labelPar2Filename.Location = new System.Drawing.Point(6, 60);
            this.labelPar2Filename.Name = "labelPar2Filename";
            this.labelPar2Filename.Size = new System.Drawing.Size(112, 13);
            this.labelPar2Filename.TabIndex = 3;
            this.labelPar2Filename.Text = "Nom du fichier PAR2 :";
            // 
            // buttonSelectPar2Dir
            // 
            this.buttonSelectPar2Dir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectPar2Dir.Location = new System.Drawing.Point(529, 81);
            this.buttonSelectPar2Dir.Name = "buttonSelectPar2Dir";
            this.buttonSelectPar2Dir.Size = new System.Drawing.Size(29, 23);
            this.buttonSelectPar2Dir.TabIndex = 7;
            this.buttonSelectPar2Dir.Text = "...";
            this.buttonSelectPar2Dir.UseVisualStyleBackColor = true;
            this.buttonSelectPar2Dir.Click += new System.EventHandler(this.buttonSelectPar2Dir_Click);
            // 
            // textBoxPar2Dir
            // 
            this.textBoxPar2Dir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPar2Dir.Location = new System.Drawing.Point(225, 83);
            this.textBoxPar2Dir.Name = "textBoxPar2Dir";
            this.textBoxPar2Dir.Size = new System.Drawing.Size(298, 20);
            this.textBoxPar2Dir.TabIndex = 6;
            this.textBoxPar2Dir.Leave += new System.EventHandler(this.textBoxPar2Dir_Leave);
            // 
            // labelPar2Dir
            // 
            this.labelPar2Dir.AutoSize = true;
            this.labelPar2Dir.Location = new System.Drawing.Point(6, 86);
            this.labelPar2Dir.Name = "labelPar2Dir";
            this.labelPar2Dir.Size = new System.Drawing.Size(176, 13);
            this.labelPar2Dir.TabIndex = 5;
            this.labelPar2Dir.Text = "Répertoire où enregistrer les PAR2 :";
            // 
            // groupBoxInfos
            // 
            this.groupBoxInfos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxInfos.Controls.Add(this.labelInfoPar2Size);
            this.groupBoxInfos.Controls.Add(this.labelInfoSegmentSize);
            this.groupBoxInfos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxInfos.Location = new System.Drawing.Point(9, 111);
            this.groupBoxInfos.Name = "groupBoxInfos";
            this.groupBoxInfos.Size = new System.Drawing.Size(549, 74);
            this.groupBoxInfos.TabIndex = 8;
            this.groupBoxInfos.TabStop = false;
            this.groupBoxInfos.Text = "Informations";
            // 
            // labelInfoPar2Size
            // 
            this.labelInfoPar2Size.AutoSize = true;
            this.labelInfoPar2Size.Location = new System.Drawing.Point(6, 47);
            this.labelInfoPar2Size.Name = "labelInfoPar2Size";
            this.labelInfoPar2Size.Size = new System.Drawing.Size(196, 14);
            this.labelInfoPar2Size.TabIndex = 1;
            this.labelInfoPar2Size.Text = "Taille des fichiers PAR2 à générer : xxx";
            // 
            // labelInfoSegmentSize
            // 
            this.labelInfoSegmentSize.AutoSize = true;
            this.labelInfoSegmentSize.Location = new System.Drawing.Point(6, 26);
            this.labelInfoSegmentSize.Name = "labelInfoSegmentSize";
            this.labelInfoSegmentSize.Size = new System.Drawing.Size(175, 14);
            this.labelInfoSegmentSize.TabIndex = 0;
            this.labelInfoSegmentSize.Text = "Taille moyenne des segments : xxx";
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(430, 31);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(0, 13);
            this.labelPercent.TabIndex = 2;
            // 
            // labelPercentRecovery
            // 
            this.labelPercentRecovery.AutoSize = true;
            this.labelPercentRecovery.Location = new System.Drawing.Point(6, 31);
            this.labelPercentRecovery.Name = "labelPercentRecovery";
            this.labelPercentRecovery.Size = new System.Drawing.Size(210, 13);
            this.labelPercentRecovery.TabIndex = 0;
            this.labelPercentRecovery.Text = "Pourcentage de données de récupération :";
            // 
            // trackBarPercentRecovery
            // 
            this.trackBarPercentRecovery.Location = new System.Drawing.Point(275, 19);
            this.trackBarPercentRecovery.Maximum = 5;
            this.trackBarPercentRecovery.Minimum = 1;
            this.trackBarPercentRecovery.Name = "trackBarPercentRecovery";
            this.trackBarPercentRecovery.Size = new System.Drawing.Size(139, 45);
            this.trackBarPercentRecovery.TabIndex = 1;
            this.trackBarPercentRecovery.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarPercentRecovery.Value = 1;
            // 
            // listViewFiles
            // 
            this.listViewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewFiles.CheckBoxes = true;
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilename});
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.GridLines = true;
            this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFiles.Location = new System.Drawing.Point(12, 209);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(564, 248);
            this.listViewFiles.TabIndex = 1;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderFilename
            // 
            this.columnHeaderFilename.Text = "Nom de fichier";
            this.columnHeaderFilename.Width = 535;
            // 
            // buttonReturn
            // 
            this.buttonReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReturn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonReturn.Location = new System.Drawing.Point(501, 502);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(75, 27);
            this.buttonReturn.TabIndex = 4;
            this.buttonReturn.Text = "Retour";
            this.buttonReturn.UseVisualStyleBackColor = true;
            // 
            // textBoxDisplayOutput
            // 
            this.textBoxDisplayOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDisplayOutput.Enabled = false;
            this.textBoxDisplayOutput.Location = new System.Drawing.Point(12, 465);
            this.textBoxDisplayOutput.Name = "textBoxDisplayOutput";
            this.textBoxDisplayOutput.Size = new System.Drawing.Size(564, 20);
            this.textBoxDisplayOutput.TabIndex = 2;
            // 
            // buttonStartGen
            // 
            this.buttonStartGen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartGen.Location = new System.Drawing.Point(306, 502);
            this.buttonStartGen.Name = "buttonStartGen";
            this.buttonStartGen.Size = new System.Drawing.Size(180, 27);
            this.buttonStartGen.TabIndex = 5;
            this.buttonStartGen.Text = "Lancer la génération des PAR2";
            this.buttonStartGen.UseVisualStyleBackColor = true;
            this.buttonStartGen.Click += new System.EventHandler(this.buttonStartGen_Click);
            // 
            // labelInfoFilesSelected
            // 
            this.labelInfoFilesSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoFilesSelected.AutoSize = true;
            this.labelInfoFilesSelected.Location = new System.Drawing.Point(12, 509);
            this.labelInfoFilesSelected.Name = "labelInfoFilesSelected";
            this.labelInfoFilesSelected.Size = new System.Drawing.Size(132, 13);
            this.labelInfoFilesSelected.TabIndex = 3;
            this.labelInfoFilesSelected.Text = "xxx fichier(s) sélectionné(s)";
            // 
            // FormGeneratePar2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonReturn;
            this.ClientSize = new System.Drawing.Size(588, 541);
            this.Controls.Add(this.labelInfoFilesSelected);
            this.Controls.Add(this.buttonStartGen);
            this.Controls.Add(this.textBoxDisplayOutput);
            this.Controls.Add(this.buttonReturn);
            this.Controls.Add(this.listViewFiles);
            this.Controls.Add(this.groupBoxOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGeneratePar2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Génération des fichiers de réparation PAR2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGeneratePar2_FormClosing);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxInfos.ResumeLayout(false);
            this.groupBoxInfos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPercentRecovery)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        #region Thread

        /// <summary>
        /// Cancels any close, including the caption button or Escape, while phpar2 is running; the
        /// user must stop generation first.
        /// </summary>
        private void FormGeneratePar2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bIsWorkingPar2)
            {
                MessageBox.Show(resourceManager.GetString("PleaseCancelCurrentWork"), resourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Function that call phpar2 with correct command
        /// Write output from phpar2 to a textbox control
        /// </summary>
        /// <param name="iSegmentSize">Segment size used</param>
        /// <param name="iPercentRecovery">Percentage of recovery data</param>
        /// <param name="strPar2BaseName">Base name for the PAR2 files</param>
        /// <param name="strPar2Path">Path to the PAR2 files</param>
        /// <param name="arrFilesPath">Files to add to generate PAR2</param>
        /// <param name="oTextBox">TextBox that will receive the output line from phpar2</param>
        /// <returns>Exit code of phpar2</returns>
        private int PhPar2Create(int iSegmentSize, int iPercentRecovery, string strPar2BaseName, string strPar2Path, ArrayList arrFilesPath, TextBox oTextBox)
        {
            // Stays -1 when there is nothing to process, when a stop is asked for or when the
            // thread is aborted, so callers treat any of these as a failure.
            int iReturn					= -1;
            // The first command-line argument is the program path; phpar2.exe is looked for in a
            // phpar2 subfolder of its directory.
            string strExecutablePath	= Environment.GetCommandLineArgs()[0];
            string strBaseDir			= Path.GetDirectoryName(strExecutablePath);

            // An empty selection returns -1 without starting a process.
            if (arrFilesPath.Count == 0)
            {
                return iReturn;
            }

            // A folder that cannot be created is ignored here; phpar2 then reports its own failure
            // through the exit code.
            try
            {
                if (!Directory.Exists(strPar2Path))
                {
                    Directory.CreateDirectory(Path.GetFullPath(strPar2Path));
                }
            }
            catch (Exception)
            {
            }

			Process par2Process = null;
			try
			{
                ProcessStartInfo par2Info;
                par2Info = new ProcessStartInfo(strBaseDir + Path.AltDirectorySeparatorChar + "phpar2" + Path.AltDirectorySeparatorChar + "phpar2.exe");
				par2Info.RedirectStandardOutput = true;
				par2Info.CreateNoWindow         = true;
				par2Info.UseShellExecute        = false;
				par2Info.WindowStyle            = ProcessWindowStyle.Hidden;

                // Builds the create command, for example segment 384000, percent 10, folder C:\out
                // and base movie.par2 give c -s384000 -r10 "C:\out/movie.par2", with each source
                // file then added in its own quotes.
                par2Info.Arguments	            = "c -s" + iSegmentSize + " -r" + iPercentRecovery + " \"" + strPar2Path + Path.AltDirectorySeparatorChar + strPar2BaseName + "\"";

                for (int i = 0; i < arrFilesPath.Count; i++)
				{
					par2Info.Arguments += " \"" + arrFilesPath[i] + "\"";
				}
			
                using (par2Process = Process.Start(par2Info))
				{
                    // ReadLine blocks until phpar2 writes a full line, so the loop advances line
                    // by line until the process ends.
                    while (!par2Process.HasExited)
					{
						Thread.Sleep(1);
						// The line is shown through the UI thread: under Mono, a worker thread that
						// sets the text while the form paints ends the program.
						string strLine = par2Process.StandardOutput.ReadLine();
						oTextBox.BeginInvoke((MethodInvoker)delegate { oTextBox.Text = strLine; });

						// The stop flag is checked once per output line; killing phpar2 ends the
						// run early and the exit code is not read.
						if (_bStopThread)
						{
                            try
                            {
                                par2Process.Kill(); // kill phpar2 process if asked for
                            }
                            catch (Exception)
                            {
                            }
							break;
						}
					}

					// After a stop iReturn stays -1, which the caller reads as a failure and
					// treats by deleting the partial files.
					if (!_bStopThread)
					{
                        iReturn	= par2Process.ExitCode;
					}
				}
			}
            catch (ThreadAbortException)	// called if we kill the thread
			{
                if (par2Process != null)
                {
                    try
                    {
                        par2Process.Kill(); // kill phpar2 process if asked for
                    }
                    catch (Exception)
                    {
                    }
                }
                return iReturn;
            }

            return iReturn;
		}
		#endregion


        /// <summary>
        /// Apply the actual langage to the windows
        /// </summary>
        private void ApplyLanguage()
        {
            try
            {
                // The configured language sets both number formatting and the resource lookup
                // culture before any string is read.
                Thread.CurrentThread.CurrentCulture		= CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                Thread.CurrentThread.CurrentUICulture	= new CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);

                // Strings come from the NewsFire.String resources of this assembly for the culture
                // chosen above.
                resourceManager = new ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());

                this.Text								= resourceManager.GetString("Par2GenSetup");

                groupBoxOptions.Text					= resourceManager.GetString("Par2GenOptions");

                listViewFiles.Columns[0].Text			= resourceManager.GetString("Par2GenFilename");

                buttonReturn.Text						= resourceManager.GetString("ButtonReturn");
                buttonStartGen.Text						= resourceManager.GetString("ButtonPar2LaunchGen");

                labelPercentRecovery.Text				= resourceManager.GetString("Par2GenPercentRecovery");
                // Shows 5 because the track bar starts at 1 and each step is worth five percent.
                labelPercent.Text						= "5"+resourceManager.GetString("PercentDone");

                groupBoxInfos.Text						= resourceManager.GetString("Par2GenInformations");
                labelInfoSegmentSize.Text				= resourceManager.GetString("Par2GenSegmentSize") + _iSegmentSize + " " + resourceManager.GetString("Bytes");
                // With every file checked at start, this is five percent of the total; 200,000,000
                // bytes give 5 * 200,000,000 / 100 = 10,000,000 bytes, using integer division.
                labelInfoPar2Size.Text					= resourceManager.GetString("Par2GenPar2TotalSizeToGenerate") + FormCyveTia.ConvertBytesToPreferedUnit(5 * TotalSizeOfSelectedFiles() / 100);
                // Uses the full count and full size, which match the selection because every row
                // starts checked.
                labelInfoFilesSelected.Text				= listViewFiles.Items.Count + resourceManager.GetString("Par2GenPar2FilesSelected") + "(" + FormCyveTia.ConvertBytesToPreferedUnit(TotalSizeFiles()) + ")";

                labelPar2Dir.Text						= resourceManager.GetString("Par2GenDirectory");
                labelPar2Filename.Text					= resourceManager.GetString("Par2GenPar2Filename");

                // An empty file list throws here; the outer catch shows the message and bInitOk is
                // still set below.
                if ( ((string)_arrFilename[0]).LastIndexOf('.') != -1 )
                {
                    // find base name for par2 files
                    textBoxPar2Filename.Text			= ((string)_arrFilename[0]).Substring(0, ((string)_arrFilename[0]).LastIndexOf('.'));
                }
                else
                {
                    textBoxPar2Filename.Text			= (string)_arrFilename[0];
                }
                _strPar2BaseName						= textBoxPar2Filename.Text + ".par2";						// construct base name for par2

                try
                {
                    // The default output folder is the folder of the first file in the list.
                    textBoxPar2Dir.Text					= Path.GetFullPath(Path.GetDirectoryName((string)_arrFilePath[0]));	// base directory for saving par2 is base directory of files
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            bInitOk = true;
        }


        /// <summary>
        /// Find total size of checked files
        /// </summary>
        /// <returns>Size</returns>
        private long TotalSizeOfSelectedFiles()
        {
            long lSize = 0;

            // Relies on the list view holding one row per filename in the same order.
            for ( int i = 0 ; i < _arrFilename.Count ; i++ )
            {
                if (listViewFiles.Items[i].Checked)
                {
                    lSize+=(long)_arrFileSize[i];
                }
            }

            return lSize;
        }


        /// <summary>
        /// Find size of all files, including not checked files
        /// </summary>
        /// <returns>Size</returns>
        private long TotalSizeFiles()
        {
            long lSize = 0;

            for ( int i = 0 ; i < _arrFilename.Count ; i++ )
            {
                lSize += (long)_arrFileSize[i];
            }

            return lSize;
        }


        /// <summary>
        /// Get the number of checked files
        /// </summary>
        /// <returns>Nb files checked</returns>
        private int TotalFilesSelected()
        {
            int iCnt = 0;

            for ( int i = 0 ; i < _arrFilename.Count ; i++ )
            {
                if (listViewFiles.Items[i].Checked)
                {
                    iCnt++;
                }
            }

            return iCnt;
        }


        private void trackBarPercentRecovery_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (bInitOk)
                {
                    // Each track bar step is five percent, so the range 1 to 5 gives 5 to 25
                    // percent.
                    labelPercent.Text		= (trackBarPercentRecovery.Value*5) + resourceManager.GetString("PercentDone");
                    // Multiplies before dividing so small totals are not lost; step 3 with
                    // 1,000,000 bytes gives 3 * 5 * 1,000,000 / 100 = 150,000.
                    labelInfoPar2Size.Text	= resourceManager.GetString("Par2GenPar2TotalSizeToGenerate") + FormCyveTia.ConvertBytesToPreferedUnit(trackBarPercentRecovery.Value * 5 * TotalSizeOfSelectedFiles() / 100);
                }
            }
            catch (Exception)
            {
            }
        }


        private void listViewFiles_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                if (bInitOk)
                {
                    labelInfoPar2Size.Text			= resourceManager.GetString("Par2GenPar2TotalSizeToGenerate") + FormCyveTia.ConvertBytesToPreferedUnit(trackBarPercentRecovery.Value * 5 * TotalSizeOfSelectedFiles() / 100);
                    labelInfoFilesSelected.Text		= TotalFilesSelected() + resourceManager.GetString("Par2GenPar2FilesSelected") + "(" + FormCyveTia.ConvertBytesToPreferedUnit(TotalSizeOfSelectedFiles()) + ")";
                    // With no file checked the start button is disabled, as PhPar2Create would
                    // return -1 for an empty list.
                    buttonStartGen.Enabled			= TotalFilesSelected() != 0;
                }
            }
            catch (Exception)
            {
            }

        }


        private void buttonSelectPar2Dir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = resourceManager.GetString("SelectPar2Directory");
            
            if (folder.ShowDialog() == DialogResult.OK)
            {
                textBoxPar2Dir.Text = folder.SelectedPath;
            }
        }


        /// <summary>
        /// Whitespace is trimmed; an emptied box falls back to the first file's folder and other
        /// text is expanded to a full path, with any path error leaving the text as typed.
        /// </summary>
        private void textBoxPar2Dir_Leave(object sender, EventArgs e)
        {
            textBoxPar2Dir.Text = textBoxPar2Dir.Text.Trim();

            if ( textBoxPar2Dir.Text.Equals("") )
            {
                // get default base directory for par2
                try
                {
                    textBoxPar2Dir.Text = Path.GetFullPath(Path.GetDirectoryName((string)_arrFilePath[0]));
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // expand to a full path
                try
                {
                    textBoxPar2Dir.Text = Path.GetFullPath(textBoxPar2Dir.Text);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// An emptied box falls back to the first filename without its last extension; a typed
        /// .par2 suffix is stripped so it is not doubled when the base name is rebuilt below.
        /// </summary>
        private void textBoxPar2Filename_Leave(object sender, EventArgs e)
        {
            textBoxPar2Filename.Text	= textBoxPar2Filename.Text.Trim();

            if ( textBoxPar2Filename.Text.Equals("") )
            {
                if ( ((string)_arrFilename[0]).LastIndexOf('.') != -1 )
                {
                    // find base name for par2 files
                    textBoxPar2Filename.Text = ((string)_arrFilename[0]).Substring(0, ((string)_arrFilename[0]).LastIndexOf('.'));
                }
                else
                {
                    textBoxPar2Filename.Text = (string)_arrFilename[0];
                }
            }
            else
            {
                // check if file ends with par2
                if ( textBoxPar2Filename.Text.Length > 5 && textBoxPar2Filename.Text.ToUpper().EndsWith(".PAR2") )
                {
                    textBoxPar2Filename.Text = textBoxPar2Filename.Text.Substring(0, textBoxPar2Filename.Text.Length - 5);
                }
            }

            _strPar2BaseName			= textBoxPar2Filename.Text + ".par2";   // construct base name for par2
        }


        private void buttonStartGen_Click(object sender, EventArgs e)
        {
            // bIsWorkingPar2 is raised by the worker itself, so this branch only starts a run and
            // locks the inputs.
            if (!bIsWorkingPar2)
            {
                threadPar2				= new Thread(new ThreadStart(ThreadPar2));
                threadPar2.Start();

                trackBarPercentRecovery.Enabled	= false;
                textBoxPar2Dir.Enabled			= false;
                buttonSelectPar2Dir.Enabled		= false;
                listViewFiles.Enabled			= false;
                buttonReturn.Enabled			= false;

                buttonStartGen.Text				= resourceManager.GetString("Par2GenStopGen");    // adapt button text
            }
            else
            {
                // Asks the worker to stop, waits for it with Join, then clears the flag so the
                // next run is not stopped at once.
                _bStopThread					= true;
                threadPar2.Join();       // wait threads to finish and set vars
                _bStopThread					= false;

                textBoxDisplayOutput.Text		= "";  // clean output of phpar2

                buttonStartGen.Text				= resourceManager.GetString("ButtonPar2LaunchGen");

                bIsWorkingPar2					= false;
                trackBarPercentRecovery.Enabled	= true;
                textBoxPar2Dir.Enabled			= true;
                buttonSelectPar2Dir.Enabled		= true;
                listViewFiles.Enabled			= true;
                buttonReturn.Enabled			= true;
            }
        }


        /// <summary>
        /// Do the par2 generation
        /// </summary>
        public void ThreadPar2()
        {
            bIsWorkingPar2				= true;

            ArrayList arrFilesPath = new ArrayList();
            for ( int i = 0 ; i < _arrFilename.Count ; i++ )
            {
                if (listViewFiles.Items[i].Checked)
                {
                    arrFilesPath.Add(_arrFilePath[i]);
                }
            }

            // The percentage sent to phpar2 is the track bar step times five, and only checked
            // files are passed.
            int iRet = PhPar2Create(_iSegmentSize, trackBarPercentRecovery.Value * 5, _strPar2BaseName, textBoxPar2Dir.Text, arrFilesPath, textBoxDisplayOutput);
            if (iRet == 0)
            {
                // display phpar2 return code
                MessageBox.Show(this,CThreadPar2Unrar.GetPar2Info(iRet),resourceManager.GetString("Information"),MessageBoxButtons.OK,MessageBoxIcon.Information);

                // Waits half a second after the message before listing the output folder for the
                // new files.
                Thread.Sleep(500);

                // add PAR2 files to post form
                ArrayList arrFilePar2 = new ArrayList();
                // Path.ChangeExtension swaps the final .par2 for *par2, so the base movie.par2
                // gives the search pattern movie.*par2.
                try
                {
                    // Takes this run's repair files: the base name, then .par2 or .volNN+NN.par2.
                    string[] strFiles = System.IO.Directory.GetFiles(textBoxPar2Dir.Text, Path.ChangeExtension(_strPar2BaseName, "*par2"));
                    foreach ( string strFile in strFiles )
                    {
                        arrFilePar2.Add(strFile);
                    }
                }
                catch (Exception)
                {
                }

                if (arrFilePar2.Count > 0)
                {
                    // The poster list is rebuilt on the UI thread.
                    Invoke((MethodInvoker)delegate { FormCyveTia._oRefForm.AddFilesToPost(arrFilePar2); });
                }
            }
            else
            {
                // display phpar2 return code
                if (!_bStopThread)
                {
                    MessageBox.Show(this,CThreadPar2Unrar.GetPar2Info(iRet),resourceManager.GetString("Information"),MessageBoxButtons.OK,MessageBoxIcon.Error);
                }

                // Pauses two seconds before the partial files are deleted.
                Thread.Sleep(2000);

                // we delete PAR2 files
                try
                {
                    // Deletes this run's repair files only, not other .par2 files of the folder; a
                    // file that cannot be deleted is skipped.
                    string[] strFiles = Directory.GetFiles(textBoxPar2Dir.Text, Path.ChangeExtension(_strPar2BaseName, "*par2"));
                    foreach ( string strFile in strFiles )
                    {
                        try
                        {
                            File.Delete(strFile);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }


            // On the UI thread, queued: a stop waits for this thread in Join.
            BeginInvoke((MethodInvoker)delegate
            {
                textBoxDisplayOutput.Text		= "";

                buttonStartGen.Text				= resourceManager.GetString("ButtonPar2LaunchGen");
                // Cleared before Close below, so FormGeneratePar2_FormClosing lets the form close.
                bIsWorkingPar2					= false;

                trackBarPercentRecovery.Enabled	= true;
                textBoxPar2Dir.Enabled			= true;
                buttonSelectPar2Dir.Enabled		= true;
                listViewFiles.Enabled			= true;
                buttonReturn.Enabled			= true;

                // Only a successful run closes the dialog; after a failure or a stop it stays open
                // with its inputs unlocked.
                if (iRet == 0)    // close form
                {
                    bIsWorkingPar2				= false;
                    Close();
                }
            });
        }

    }    // end FormGeneratePar2
}
