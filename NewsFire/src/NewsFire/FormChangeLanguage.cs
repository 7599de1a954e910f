using System;
using System.Collections;
using System.Windows.Forms;
using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Choix de la langue au premier lancement (sans langue d'installation).
    /// Sur OK, la langue choisie est mise dans CCyveTiaConfigurationDB ; l'appelant
    /// l'applique et l'enregistre.
    /// </summary>
    public partial class FormChangeLanguage : Form
    {
        private System.Resources.ResourceManager resourceManager;

        public FormChangeLanguage()
        {
            InitializeComponent();
            ApplyLanguage();
            // Hashtable libellé -> code de la table Language
            Hashtable oLanguages = CManageDatabase.GetCyveTiaManageDb().GetLanguages();
            ArrayList arrLabels = new ArrayList(oLanguages.Keys);
            arrLabels.Sort();
            foreach (string strLabel in arrLabels)
            {
                int iIdx = comboBoxLanguage.Items.Add(new CLanguageItem(strLabel, (string)oLanguages[strLabel]));
                if (((string)oLanguages[strLabel]).Equals(CCyveTiaConfigurationDB.getInstance().Language))
                {
                    comboBoxLanguage.SelectedIndex = iIdx;
                }
            }
            if (comboBoxLanguage.SelectedIndex < 0 && comboBoxLanguage.Items.Count > 0)
            {
                comboBoxLanguage.SelectedIndex = 0;
            }
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("ChangeLanguageTitle");
                this.labelLanguage.Text = resourceManager.GetString("PrefLanguage");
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
            if (comboBoxLanguage.SelectedItem != null)
            {
                CCyveTiaConfigurationDB.getInstance().Language = ((CLanguageItem)comboBoxLanguage.SelectedItem).Code;
            }
        }
    }

    /// <summary>
    /// Une langue de la table Language, affichée par son libellé
    /// </summary>
    internal class CLanguageItem
    {
        public string Label;
        public string Code;

        public CLanguageItem(string strLabel, string strCode)
        {
            Label = strLabel;
            Code = strCode;
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
