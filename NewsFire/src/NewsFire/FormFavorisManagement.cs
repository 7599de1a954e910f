using System;
using System.Collections;
using System.Windows.Forms;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Gestion des favoris du navigateur : renommer, changer l'adresse, supprimer.
    /// La liste n'est enregistrée (SetFavorisList) que sur OK.
    /// </summary>
    public partial class FormFavorisManagement : Form
    {
        private System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// Vrai pendant que les zones de texte sont remplies depuis la sélection
        /// </summary>
        private bool _bIsLoadingSelection = false;

        public FormFavorisManagement()
        {
            InitializeComponent();
            ApplyLanguage();
            foreach (CFavoris oFavoris in CManageDatabase.GetCyveTiaManageDb().GetFavoris())
            {
                listBoxFavoris.Items.Add(oFavoris);
            }
            listBoxFavoris_SelectedIndexChanged(null, null);
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("BrowserManageFav");
                this.labelLabel.Text = resourceManager.GetString("FavorisLabel");
                this.labelUrl.Text = resourceManager.GetString("FavorisUrl");
                this.buttonDelete.Text = resourceManager.GetString("FavorisDelete");
                this.buttonOk.Text = resourceManager.GetString("Ok");
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listBoxFavoris_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bIsLoadingSelection)
            {
                return;
            }
            CFavoris oFavoris = (CFavoris)listBoxFavoris.SelectedItem;
            _bIsLoadingSelection = true;
            textBoxLabel.Text = (oFavoris == null) ? "" : oFavoris.Label;
            textBoxUrl.Text = (oFavoris == null) ? "" : oFavoris.Value;
            _bIsLoadingSelection = false;
            textBoxLabel.Enabled = textBoxUrl.Enabled = buttonDelete.Enabled = (oFavoris != null);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            int iIdx = listBoxFavoris.SelectedIndex;
            if (_bIsLoadingSelection || iIdx < 0)
            {
                return;
            }
            CFavoris oFavoris = (CFavoris)listBoxFavoris.Items[iIdx];
            oFavoris.Label = textBoxLabel.Text;
            oFavoris.Value = textBoxUrl.Text;
            // Ré-affecter l'élément redessine son libellé dans la liste
            _bIsLoadingSelection = true;
            listBoxFavoris.Items[iIdx] = oFavoris;
            _bIsLoadingSelection = false;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int iIdx = listBoxFavoris.SelectedIndex;
            listBoxFavoris.Items.RemoveAt(iIdx);
            if (listBoxFavoris.Items.Count > 0)
            {
                listBoxFavoris.SelectedIndex = Math.Min(iIdx, listBoxFavoris.Items.Count - 1);
            }
            else
            {
                listBoxFavoris_SelectedIndexChanged(null, null);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            CManageDatabase.GetCyveTiaManageDb().SetFavorisList(new ArrayList(listBoxFavoris.Items));
        }
    }
}
