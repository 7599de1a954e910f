using System;
using System.Windows.Forms;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Boite "A propos" : titre, version, description, produit, copyright et société
    /// lus dans les attributs de l'assembly (CAssemblyInfos).
    /// </summary>
    public partial class AboutBox : Form
    {
        private System.Resources.ResourceManager resourceManager;

        public AboutBox()
        {
            InitializeComponent();
            ApplyLanguage();
            CAssemblyInfos oInfos = CAssemblyInfos.GetAssemblyInfos();
            this.labelProductName.Text = oInfos.AssemblyProduct;
            this.labelVersion.Text = String.Format(resourceManager.GetString("AboutVersion"), oInfos.AssemblyVersion);
            this.labelCopyright.Text = oInfos.AssemblyCopyright;
            this.labelCompanyName.Text = oInfos.AssemblyCompany;
            this.textBoxDescription.Text = oInfos.AssemblyDescription;
            this.Text = String.Format(resourceManager.GetString("AboutTitle"), oInfos.AssemblyTitle);
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.buttonOk.Text = resourceManager.GetString("Ok");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
