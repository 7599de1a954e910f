using System;
using System.Windows.Forms;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Ajout d'un favori du navigateur (titre et adresse de la page affichée, modifiables).
    /// </summary>
    public partial class FormFavorisAdd : Form
    {
        private System.Resources.ResourceManager resourceManager;

        public FormFavorisAdd(string strTitle, string strUrl)
        {
            InitializeComponent();
            ApplyLanguage();
            textBoxLabel.Text = strTitle;
            textBoxUrl.Text = strUrl;
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("BrowserAddFav");
                this.labelLabel.Text = resourceManager.GetString("FavorisLabel");
                this.labelUrl.Text = resourceManager.GetString("FavorisUrl");
                this.buttonOk.Text = resourceManager.GetString("Ok");
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            CManageDatabase.GetCyveTiaManageDb().AddFavori(new CFavoris(textBoxLabel.Text, textBoxUrl.Text));
        }
    }
}
