/*
 * Shows the files of one NZB stored in the history database and lets the user download a chosen
 * subset again, export it as a .nzb file, or rename the download. The constructor loads the
 * compressed NZB XML by id and decompresses it, first as UTF-8 and then as UTF-16 if parsing
 * fails. It writes the text to a temp file for the parser and fills the list view with one row per
 * file, each tagged with its CNntpFile. Checking rows recomputes the selection size and count
 * through UpdateInformations, which also toggles the download and export buttons. The download
 * buttons rebuild a new CNzbFiles from the checked rows and post it to the main form, while the
 * name box is saved to the database by Apply or Enter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.Utils;
using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
	public class FormHistoNzbDetails : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button buttonReturn;
        private System.Windows.Forms.ListView listViewFileDetails;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Label labelNbBytes;
        private System.Windows.Forms.GroupBox groupBoxInfos;
        private System.Windows.Forms.Label labelNbFiles;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Button buttonExportNzb;
        private System.Windows.Forms.GroupBox groupBoxDownloadName;
        private System.Windows.Forms.Label labelDlName;
        private System.Windows.Forms.TextBox textBoxDlName;
        private System.Windows.Forms.Button buttonModifyName;
        private System.Windows.Forms.Button buttonDownloadInExtractFolder;

	    #region Propriétés

	    /// <summary>
	    /// True only if stored data was found for the id and one of the two decoding attempts
	    /// parsed; callers can read it after construction to learn whether loading failed.
	    /// </summary>
	    public bool InfosLoaded
	    {
	        get { return _bNzbInfosLoaded; }
	    }

	    #endregion

	    /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Référence sur le nzb à afficher.
        /// </summary>
        private CNzbFiles _oNzbFiles = null;
        /// <summary>
        /// indique si les infos ont été chargées correctement.
        /// </summary>
        private bool _bNzbInfosLoaded = false;
        /// <summary>
        /// Indique l'id du nzb
        /// </summary>
        private long _lNzbId;
        /// <summary>
        /// Nom du téléchargement.
        /// </summary>
        private string _strDownloadName = "";
        /// <summary>
        /// Resource Manager pour le multilangue.
        /// </summary>
        private ResourceManager _resourceManager;
        /// <summary>
        /// indique si le nom a ete modifie.
        /// </summary>
        public bool _bNameModified = false;

		/// <summary>
		/// iNzbId selects the history record; strDlName fills the name box and is the name used by
		/// both download buttons.
		/// </summary>
		public FormHistoNzbDetails(long iNzbId, string strDlName)
		{
		    string strTmpFile = "";
            string strError = "";
            string strHintPath = "";
            bool bParseOk = true;
            FileStream fWrite = null;
			//requis pour le Concepteur Windows Form
			InitializeComponent();
			_lNzbId = iNzbId;
		    _strDownloadName = strDlName;
		    // Must run before any message box below, since it creates _resourceManager, which
		    // every error path reads.
		    ApplyLanguage();
            // A null result means nothing was stored for this id and takes the else branch: error
            // message, Close, and InfosLoaded stays false.
            byte[] bNzbInfos = CManageDatabase.GetCyveTiaManageDb().LoadNzbXmlData(iNzbId);
            if (null != bNzbInfos)
            {
                // Set before parsing and reset to false only if the second decoding attempt also
                // fails.
                _bNzbInfosLoaded = true;
                string strNzbInfos = CZipUtil.GetZipUtil().UncompressBytes(Encoding.UTF8, bNzbInfos);
                try
                {
                    // ParseNzb reads from a path, so the decoded text goes to a fresh temp file
                    // that is deleted once parsing returns.
                    strTmpFile = System.IO.Path.GetTempFileName();
                    fWrite = new FileStream(strTmpFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1024*1024);
                    // Re-encoded with the system default code page, whichever encoding was used to
                    // decompress.
                    byte[] byBuffer = Encoding.Default.GetBytes(strNzbInfos);
                    fWrite.Write(byBuffer, 0, byBuffer.Length);
                    fWrite.Flush();
                    fWrite.Close();
                    fWrite = null;
                    CNzbParser.ParseNzb(strTmpFile, out strError, out _oNzbFiles, out strHintPath, CCyveTiaConfigurationDB.getInstance().SmartDownload);
                    System.IO.File.Delete(strTmpFile);
                    // A parser that returns no files without throwing still counts as failure;
                    // strError carries its message into the catch.
                    if (null == _oNzbFiles)
                        throw new Exception(strError);
                }
                catch (Exception)
                {
                    // Any exception here, from file I/O or parsing, leads to the UTF-16 retry
                    // below, and its message is discarded.
                    bParseOk = false;
                }
                if (!bParseOk)
                {
                    // Second attempt: the same bytes decompressed as UTF-16 (Encoding.Unicode),
                    // then written and parsed exactly as above.
                    strNzbInfos = CZipUtil.GetZipUtil().UncompressBytes(Encoding.Unicode, bNzbInfos);
                    try
                    {
                        strTmpFile = System.IO.Path.GetTempFileName();
                        fWrite = new FileStream(strTmpFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1024 * 1024);
                        byte[] byBuffer = Encoding.Default.GetBytes(strNzbInfos);
                        fWrite.Write(byBuffer, 0, byBuffer.Length);
                        fWrite.Flush();
                        fWrite.Close();
                        fWrite = null;
                        CNzbParser.ParseNzb(strTmpFile, out strError, out _oNzbFiles, out strHintPath,
                                            CCyveTiaConfigurationDB.getInstance().SmartDownload);
                        System.IO.File.Delete(strTmpFile);
                        if (null == _oNzbFiles)
                            throw new Exception(strError);
                    }
                    catch (Exception ex)
                    {
                        // Only this second failure is reported; the constructor returns with an
                        // empty list and InfosLoaded false, without calling Close.
                        MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        _bNzbInfosLoaded = false;
                        return;
                    }
                }

                // Tag keeps the parsed CNntpFile so the download and export handlers can rebuild a
                // selection without reparsing.
                foreach (CNntpFile oFile in _oNzbFiles.ArrayFiles)
                {
                    ListViewItem oItem = new ListViewItem();
                    ListViewItem.ListViewSubItem oSubItem = new ListViewItem.ListViewSubItem();
                    oItem.Text = oFile.Subject;
                    // Whole KB by integer division, e.g. 1,500,000 bytes / 1024 = 1464 (1464.84
                    // truncated); listViewFileDetails_ItemChecked later sums these truncated
                    // values.
                    oSubItem.Text = (oFile.NbBytes/1024L).ToString();
                    oItem.Tag = oFile;
                    oItem.SubItems.Add(oSubItem);
                    listViewFileDetails.Items.Add(oItem);
                }
                // The box starts unchecked, so this fires checkBoxSelectAll_CheckedChanged, which
                // checks every row and shows the full totals.
                checkBoxSelectAll.Checked = true;
                textBoxDlName.Text = _strDownloadName;
                // Setting the text just above fires textBoxDlName_TextChanged, which enables
                // Apply, so it is disabled again afterwards; the order matters.
                buttonModifyName.Enabled = false;
            }
            else
            {
                MessageBox.Show(_resourceManager.GetString("HistoNzbDetailsErrorLoad"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
		}

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup when called from Dispose(); components holds designer-created
			// components.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHistoNzbDetails));
            this.buttonReturn = new System.Windows.Forms.Button();
            this.listViewFileDetails = new System.Windows.Forms.ListView();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.labelNbBytes = new System.Windows.Forms.Label();
            this.groupBoxInfos = new System.Windows.Forms.GroupBox();
            this.labelNbFiles = new System.Windows.Forms.Label();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonExportNzb = new System.Windows.Forms.Button();
            this.groupBoxDownloadName = new System.Windows.Forms.GroupBox();
            this.buttonModifyName = new System.Windows.Forms.Button();
            this.labelDlName = new System.Windows.Forms.Label();
            this.textBoxDlName = new System.Windows.Forms.TextBox();
            this.buttonDownloadInExtractFolder = new System.Windows.Forms.Button();
            this.groupBoxInfos.SuspendLayout();
            this.groupBoxDownloadName.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReturn
            // 
            this.buttonReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReturn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonReturn.Location = new System.Drawing.Point(600, 463);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(75, 27);
            this.buttonReturn.TabIndex = 0;
            this.buttonReturn.Text = "Retour";
            this.buttonReturn.UseVisualStyleBackColor = true;
            // 
            // listViewFileDetails
            // 
            this.listViewFileDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewFileDetails.CheckBoxes = true;
            this.listViewFileDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderSize});
            this.listViewFileDetails.FullRowSelect = true;
            this.listViewFileDetails.GridLines = true;
            this.listViewFileDetails.Location = new System.Drawing.Point(12, 30);
            this.listViewFileDetails.Name = "listViewFileDetails";
            this.listViewFileDetails.Size = new System.Drawing.Size(663, 347);
            this.listViewFileDetails.TabIndex = 4;
            this.listViewFileDetails.UseCompatibleStateImageBehavior = false;
            this.listViewFileDetails.View = System.Windows.Forms.View.Details;
            this.listViewFileDetails.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewFileDetails_ItemChecked);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "Nom du fichier";
            this.columnHeaderFileName.Width = 540;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Taille (Ko)";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderSize.Width = 100;
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(12, 7);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(108, 17);
            this.checkBoxSelectAll.TabIndex = 3;
            this.checkBoxSelectAll.Text = "Tout sélectionner";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // labelNbBytes
            // 
            this.labelNbBytes.AutoSize = true;
            this.labelNbBytes.Location = new System.Drawing.Point(6, 20);
            this.labelNbBytes.Name = "labelNbBytes";
            this.labelNbBytes.Size = new System.Drawing.Size(62, 13);
            this.labelNbBytes.TabIndex = 0;
            this.labelNbBytes.Text = "Nb octets : ";
            // 
            // groupBoxInfos
            // 
            this.groupBoxInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxInfos.Controls.Add(this.labelNbFiles);
            this.groupBoxInfos.Controls.Add(this.labelNbBytes);
            this.groupBoxInfos.Location = new System.Drawing.Point(12, 383);
            this.groupBoxInfos.Name = "groupBoxInfos";
            this.groupBoxInfos.Size = new System.Drawing.Size(245, 63);
            this.groupBoxInfos.TabIndex = 5;
            this.groupBoxInfos.TabStop = false;
            this.groupBoxInfos.Text = "Informations sur la sélection";
            // 
            // labelNbFiles
            // 
            this.labelNbFiles.AutoSize = true;
            this.labelNbFiles.Location = new System.Drawing.Point(6, 47);
            this.labelNbFiles.Name = "labelNbFiles";
            this.labelNbFiles.Size = new System.Drawing.Size(143, 13);
            this.labelNbFiles.TabIndex = 1;
            this.labelNbFiles.Text = "Nb de fichiers sélectionnés : ";
            // 
            // buttonDownload
            // 
            this.buttonDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDownload.Location = new System.Drawing.Point(247, 463);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(104, 27);
            this.buttonDownload.TabIndex = 1;
            this.buttonDownload.Text = "Télécharger !";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonExportNzb
            // 
            this.buttonExportNzb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExportNzb.Location = new System.Drawing.Point(490, 463);
            this.buttonExportNzb.Name = "buttonExportNzb";
            this.buttonExportNzb.Size = new System.Drawing.Size(104, 27);
            this.buttonExportNzb.TabIndex = 2;
            this.buttonExportNzb.Text = "Exporter NZB";
            this.buttonExportNzb.UseVisualStyleBackColor = true;
            this.buttonExportNzb.Click += new System.EventHandler(this.buttonExportNzb_Click);
            // 
            // groupBoxDownloadName
            // 
            this.groupBoxDownloadName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDownloadName.Controls.Add(this.buttonModifyName);
            this.groupBoxDownloadName.Controls.Add(this.labelDlName);
            this.groupBoxDownloadName.Controls.Add(this.textBoxDlName);
            this.groupBoxDownloadName.Location = new System.Drawing.Point(263, 383);
            this.groupBoxDownloadName.Name = "groupBoxDownloadName";
            this.groupBoxDownloadName.Size = new System.Drawing.Size(412, 63);
            this.groupBoxDownloadName.TabIndex = 6;
            this.groupBoxDownloadName.TabStop = false;
            this.groupBoxDownloadName.Text = "Nom du téléchargement";
            // 
            // buttonModifyName
            // 
            this.buttonModifyName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonModifyName.Enabled = false;
            this.buttonModifyName.Location = new System.Drawing.Point(327, 12);
            this.buttonModifyName.Name = "buttonModifyName";
            this.buttonModifyName.Size = new System.Drawing.Size(79, 27);
            this.buttonModifyName.TabIndex = 2;
            this.buttonModifyName.Text = "Appliquer";
            this.buttonModifyName.UseVisualStyleBackColor = true;
            this.buttonModifyName.Click += new System.EventHandler(this.buttonModifyName_Click);
            // 
            // labelDlName
            // 
            this.labelDlName.AutoSize = true;
            this.labelDlName.Location = new System.Drawing.Point(6, 20);
            this.labelDlName.Name = "labelDlName";
            this.labelDlName.Size = new System.Drawing.Size(38, 13);
            this.labelDlName.TabIndex = 0;
            this.labelDlName.Text = "Nom : ";
            // 
            // textBoxDlName
            // 
            this.textBoxDlName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDlName.Location = new System.Drawing.Point(59, 16);
            this.textBoxDlName.MaxLength = 255;
            this.textBoxDlName.Name = "textBoxDlName";
            this.textBoxDlName.Size = new System.Drawing.Size(262, 20);
            this.textBoxDlName.TabIndex = 1;
            this.textBoxDlName.TextChanged += new System.EventHandler(this.textBoxDlName_TextChanged);
            this.textBoxDlName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDlName_KeyPress);
            // 
            // buttonDownloadInExtractFolder
            // 
            this.buttonDownloadInExtractFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDownloadInExtractFolder.Location = new System.Drawing.Point(357, 463);
            this.buttonDownloadInExtractFolder.Name = "buttonDownloadInExtractFolder";
            this.buttonDownloadInExtractFolder.Size = new System.Drawing.Size(114, 27);
            this.buttonDownloadInExtractFolder.TabIndex = 7;
            this.buttonDownloadInExtractFolder.Text = "Télécharger dans ...";
            this.buttonDownloadInExtractFolder.UseVisualStyleBackColor = true;
            this.buttonDownloadInExtractFolder.Click += new System.EventHandler(this.buttonDownloadInExtractFolder_Click);
            // 
            // FormHistoNzbDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonReturn;
            this.ClientSize = new System.Drawing.Size(687, 502);
            this.Controls.Add(this.buttonDownloadInExtractFolder);
            this.Controls.Add(this.groupBoxDownloadName);
            this.Controls.Add(this.buttonExportNzb);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.groupBoxInfos);
            this.Controls.Add(this.checkBoxSelectAll);
            this.Controls.Add(this.listViewFileDetails);
            this.Controls.Add(this.buttonReturn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(695, 536);
            this.Name = "FormHistoNzbDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Détails du téléchargement";
            this.TopMost = true;
            this.groupBoxInfos.ResumeLayout(false);
            this.groupBoxInfos.PerformLayout();
            this.groupBoxDownloadName.ResumeLayout(false);
            this.groupBoxDownloadName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Applique les préférences de langue.
        /// </summary>
	    private void ApplyLanguage()
	    {
	        try
	        {

                // Both cultures come from the configured language: CurrentCulture drives the
                // decimal separator in the size label, and CurrentUICulture picks the resource
                // set.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
                // Every later GetString call in this form goes through this manager, reading the
                // "NewsFire.String" resources of this assembly.
                _resourceManager = new ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());
	            Text = _resourceManager.GetString("HistoNzbDetailsTitle");
	            buttonReturn.Text = _resourceManager.GetString("ButtonReturn");
                buttonDownload.Text = _resourceManager.GetString("ButtonDownload");
                buttonDownloadInExtractFolder.Text = _resourceManager.GetString("DownloadIn");
                buttonExportNzb.Text = _resourceManager.GetString("ButtonExportNzb");
                buttonModifyName.Text = _resourceManager.GetString("ButtonApply");
                checkBoxSelectAll.Text = _resourceManager.GetString("SelectAll");
                listViewFileDetails.Columns[0].Text = _resourceManager.GetString("LogsColFilename");
                listViewFileDetails.Columns[1].Text = _resourceManager.GetString("SizeKb");
                groupBoxInfos.Text = _resourceManager.GetString("SelectionInformations");
                groupBoxDownloadName.Text = _resourceManager.GetString("DownloadName");
                labelDlName.Text = _resourceManager.GetString("Name");
	        }
	        catch (Exception ex)
	        {
	            MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
	    }


        /// <summary>
        /// Setting each row's Checked fires listViewFileDetails_ItemChecked once per row, and the
        /// final call below then overrides those per-row totals.
        /// </summary>
        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            decimal lTotal = 0;
            int iNbFiles = 0;
            foreach (ListViewItem oFileItem in listViewFileDetails.Items)
                oFileItem.Checked = checkBoxSelectAll.Checked;
            if (checkBoxSelectAll.Checked)
            {
                // Uses the exact byte total rather than the truncated row values: two files of
                // 1500 bytes show 1 KB each (sum 2), but here 3000/1024 ≈ 2.93 KB.
                lTotal = ((decimal)_oNzbFiles.NbTotalBytes)/1024;
                iNbFiles = _oNzbFiles.GetNbFiles();
            }
            UpdateInformations(lTotal, iNbFiles);
        }

        /// <summary>
        /// Recounts every checked row on each change instead of adjusting by e.Item, so the result
        /// does not depend on event order.
        /// </summary>
        private void listViewFileDetails_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            decimal lTotal = 0;
            int iNbFiles = 0;

            foreach (ListViewItem oFileItem in listViewFileDetails.Items)
            {
                if (oFileItem.Checked)
                {
                    // Parses the KB column text with the current culture; the text is always an
                    // integer written by the constructor.
                    lTotal += Convert.ToDecimal(oFileItem.SubItems[1].Text);
                    iNbFiles++;
                }
            }
            UpdateInformations(lTotal, iNbFiles);
        }

        /// <summary>
        /// lTotal is in KB. Above 1024 and below 1048576 it becomes MB, from 1048576 it becomes GB,
        /// and exactly 1024 stays in KB.
        /// </summary>
        private void UpdateInformations(decimal lTotal, int iNbFiles)
        {
            string strUnit = _resourceManager.GetString("Kb");
            if (lTotal > 1024 && lTotal < 1024 * 1024)
            {
                // E.g. 5000 KB / 1024 = 4.8828125, rounded below to 4.88 Mb.
                lTotal /= 1024;
                strUnit = _resourceManager.GetString("Mb");
            }
            else if (lTotal >= 1024 * 1024)
            {
                lTotal /= (1024 * 1024);
                strUnit = _resourceManager.GetString("Gb");
            }
            // Two decimals, with midpoint values rounded away from zero (2.345 becomes 2.35).
            lTotal = Math.Round(lTotal, 2, MidpointRounding.AwayFromZero);
            labelNbBytes.Text = _resourceManager.GetString("GlacialListColNbBytes") + " : " + lTotal + " " + strUnit;
            labelNbFiles.Text = _resourceManager.GetString("NbSelectedFiles") + iNbFiles;
            // At least one file enables Download and Export; buttonDownloadInExtractFolder is not
            // toggled here.
            if (iNbFiles > 0)
            {
                buttonDownload.Enabled = true;
                buttonExportNzb.Enabled = true;
            }
            else
            {
                buttonDownload.Enabled = false;
                buttonExportNzb.Enabled = false;                
            }
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            // A new container holds only the checked files, so the posted NZB contains just the
            // user's selection.
            CNzbFiles oNzbFiles = new CNzbFiles();
            //on s'assure que les CNntpFiles contienne bien leur référence pour faire des rap
            CNntpFile oFile;
            foreach (ListViewItem oFileItem in listViewFileDetails.Items)
            {
                if (oFileItem.Checked)
                {
                    oFile = (CNntpFile)oFileItem.Tag;
                    // Changes the shared CNntpFile held in the row tag, pointing it at the new
                    // container before AddFile.
                    oFile.NzbFiles = oNzbFiles;
                    oNzbFiles.AddFile(oFile);
                }
            }
            // Serializes the selection back to NZB text, which is posted alongside the object
            // form.
            string strNzb = CNzbParser.ParseCNzbFiles(oNzbFiles);
            //On poste le fichier sur le gestionnaire
            FormCyveTia._oRefForm.PostCNzbFiles(_strDownloadName, oNzbFiles, strNzb, false);
            // OK tells the caller that a download was posted before the form closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Same as buttonDownload_Click except that it passes true as the last PostCNzbFiles
        /// argument.
        /// </summary>
        private void buttonDownloadInExtractFolder_Click(object sender, EventArgs e)
        {
            CNzbFiles oNzbFiles = new CNzbFiles();
            //on s'assure que les CNntpFiles contienne bien leur référence pour faire des rap
            CNntpFile oFile;
            foreach (ListViewItem oFileItem in listViewFileDetails.Items)
            {
                if (oFileItem.Checked)
                {
                    oFile = (CNntpFile)oFileItem.Tag;
                    oFile.NzbFiles = oNzbFiles;
                    oNzbFiles.AddFile(oFile);
                }
            }
            string strNzb = CNzbParser.ParseCNzbFiles(oNzbFiles);
            //On poste le fichier sur le gestionnaire
            FormCyveTia._oRefForm.PostCNzbFiles(_strDownloadName, oNzbFiles, strNzb, true);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonExportNzb_Click(object sender, EventArgs e)
        {
            CNzbFiles oNzbFiles = new CNzbFiles();
            CNntpFile oFile;
            foreach (ListViewItem oFileItem in listViewFileDetails.Items)
            {
                if (oFileItem.Checked)
                {
                    // Unlike the download handlers, the file's NzbFiles reference is left as it
                    // was.
                    oFile = (CNntpFile)oFileItem.Tag;
                    //On ne sauvegarde pas le membcnntp pour un export nzb                    
                    oNzbFiles.AddFile(oFile);
                }
            }            
            string strNzb = CNzbParser.ParseCNzbFiles(oNzbFiles);
            SaveFileDialog oSaveFileNzbDlg = new SaveFileDialog();
            oSaveFileNzbDlg.CheckFileExists = false;
            oSaveFileNzbDlg.CheckPathExists = true;
            oSaveFileNzbDlg.Title = _resourceManager.GetString("LogExportNzbDialogTitle");
            oSaveFileNzbDlg.Filter = _resourceManager.GetString("NZBDialogFilter");
            oSaveFileNzbDlg.RestoreDirectory = true;
            // Proposes the current text box content, trimmed, even if it was never applied.
            oSaveFileNzbDlg.FileName = (textBoxDlName.Text.Trim() + ".nzb");
            if (oSaveFileNzbDlg.ShowDialog() == DialogResult.OK)
            {
                // Cancel aborts without writing; OK falls through, and FileMode.Create truncates
                // the existing file.
                if (System.IO.File.Exists(oSaveFileNzbDlg.FileName))
                {
                    if(MessageBox.Show(_resourceManager.GetString("LogsExportedFileExistsConfirm"),_resourceManager.GetString("Question"),MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.Cancel)
                        return;
                }
                try
                {
                    // ASCIIEncoding writes any character outside 7-bit ASCII as '?'.
                    ASCIIEncoding ascii = new ASCIIEncoding();                    
                    FileStream fWrite = new FileStream(oSaveFileNzbDlg.FileName, FileMode.Create,
                                                       FileAccess.Write, FileShare.None, 1024*1024);
                    byte[] byBuffer = ascii.GetBytes(strNzb);
                    fWrite.Write(byBuffer, 0, byBuffer.Length);
                    fWrite.Flush();
                    fWrite.Close();
                    fWrite = null;
                    MessageBox.Show(_resourceManager.GetString("NzbExportedOk"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        private void buttonModifyName_Click(object sender, EventArgs e)
        {
            // The trimmed name must have 1 to 255 characters; MaxLength already caps typed input
            // at 255.
            if (textBoxDlName.Text.Trim().Length == 0 || textBoxDlName.Text.Trim().Length > 255)
            {
                MessageBox.Show(_resourceManager.GetString("HistoNzbDetailsErrorDlName"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Only the database record changes; _strDownloadName is not updated, so later
                // download posts from this form keep the old name.
                CManageDatabase.GetCyveTiaManageDb().UpdateNzbName((int)_lNzbId, textBoxDlName.Text.Trim());
                MessageBox.Show(_resourceManager.GetString("HistoNzbDetailsInfoDlName"),_resourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Apply stays disabled until the next edit fires textBoxDlName_TextChanged.
                buttonModifyName.Enabled = false;
                // Never reset within this form, so the caller can read it after closing to know a
                // rename was saved.
                _bNameModified = true;
            }
        }

        private void textBoxDlName_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter applies the name when Apply is enabled; otherwise the key is marked
                // handled and goes no further.
                case '\r':
                    if (!buttonModifyName.Enabled)
                        e.Handled = true;
                    else
                        buttonModifyName_Click(sender, e);
                    break;
            }
        }

        private void textBoxDlName_TextChanged(object sender, EventArgs e)
        {
            // Any change re-enables Apply, including one that restores the saved name.
            buttonModifyName.Enabled = true;
        }
	}
}
