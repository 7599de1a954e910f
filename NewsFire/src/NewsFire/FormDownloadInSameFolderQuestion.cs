using System;
using System.Windows.Forms;

namespace NewsFire
{
    /// <summary>
    /// Question posée quand le dossier de téléchargement d'un NZB existe déjà :
    /// Oui = télécharger dans ce dossier, Non = l'appelant choisit un nouveau nom.
    /// La case "se souvenir" garde la réponse pour la session.
    /// </summary>
    public partial class FormDownloadInSameFolderQuestion : Form
    {
        private System.Resources.ResourceManager resourceManager;

        public FormDownloadInSameFolderQuestion()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("Question");
                this.labelQuestion.Text = resourceManager.GetString("SameFolderQuestion");
                this.checkBoxRemember.Text = resourceManager.GetString("SameFolderRemember");
                this.buttonYes.Text = resourceManager.GetString("Yes");
                this.buttonNo.Text = resourceManager.GetString("No");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            RememberAnswer(true);
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            RememberAnswer(false);
        }

        /// <summary>
        /// La réponse est gardée pour la session si l'utilisateur l'a demandé
        /// </summary>
        private void RememberAnswer(bool bYes)
        {
            if (checkBoxRemember.Checked)
            {
                FormCyveTia._bIsDownloadInSameFolderQuestion = true;
                FormCyveTia._bIsDownloadInSameFolderYes = bYes;
            }
        }
    }
}
