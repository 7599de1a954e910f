using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NewsFire.Data;

namespace NewsFire
{
    /// <summary>
    /// Demande, au chargement d'un NZB, s'il faut l'extraire dans le dossier d'extraction par
    /// défaut ou dans un autre dossier. OK : bChangeExtractDir et strNewExtractDir donnent le
    /// choix ; Annuler : le NZB n'est pas chargé.
    /// </summary>
    public partial class FormExtractInFolder : Form
    {
        public bool bChangeExtractDir = false;
        public string strNewExtractDir = null;

        private System.Resources.ResourceManager resourceManager;

        public FormExtractInFolder()
        {
            InitializeComponent();
            textBoxFolder.Text = CCyveTiaConfigurationDB.getInstance().ExtractedDir;
            ApplyLanguage();
            UpdateControls();
        }

        private void ApplyLanguage()
        {
            try
            {
                // Le dialogue peut tourner sur son propre thread (FormCyveTia.LoadNzbFile)
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);

                resourceManager = new System.Resources.ResourceManager("NewsFire.String", Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("ExtractInFolderTitle");
                labelQuestion.Text = resourceManager.GetString("ExtractInFolderQuestion");
                radioButtonDefault.Text = resourceManager.GetString("ExtractFolderDefaultExtract");
                radioButtonOther.Text = resourceManager.GetString("ExtractInFolderOther");
                buttonOk.Text = resourceManager.GetString("Ok");
                buttonCancel.Text = resourceManager.GetString("Cancel");
            }
            catch (Exception)
            {
            }
        }

        private void UpdateControls()
        {
            textBoxFolder.Enabled = radioButtonOther.Checked;
            buttonSelectFolder.Enabled = radioButtonOther.Checked;
            buttonOk.Enabled = !radioButtonOther.Checked || textBoxFolder.Text.Trim().Length > 0;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void buttonSelectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = (resourceManager != null) ? resourceManager.GetString("ExtractFolderChooseExtractFolder") : "";
            folderBrowserDialog.SelectedPath = textBoxFolder.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bChangeExtractDir = radioButtonOther.Checked;
            strNewExtractDir = bChangeExtractDir ? textBoxFolder.Text.Trim() : null;
        }
    }
}
