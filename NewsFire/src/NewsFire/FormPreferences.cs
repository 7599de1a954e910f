using System;
using System.Collections;
using System.Windows.Forms;
using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Préférences de CyveTia. Sur OK les réglages sont déjà enregistrés en base
    /// (UpdateConfigurationParam) ainsi que les catégories de téléchargement ;
    /// l'appelant relit la configuration.
    /// </summary>
    public partial class FormPreferences : Form
    {
        private System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// Des téléchargements ou réparations sont en cours : les dossiers cache,
        /// téléchargement et extraction ne peuvent pas changer.
        /// </summary>
        private bool _bNzbToFinish;

        public FormPreferences(bool bNzbToFinish)
        {
            InitializeComponent();
            _bNzbToFinish = bNzbToFinish;
            ApplyLanguage();
            LoadValues();
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("PreferencesSetup");
                this.buttonOk.Text = resourceManager.GetString("Ok");
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
                this.tabPageGeneral.Text = resourceManager.GetString("PrefGeneral");
                this.tabPageFolders.Text = resourceManager.GetString("PrefFolders");
                this.tabPageDownloads.Text = resourceManager.GetString("PrefDownloads");
                this.tabPageCategories.Text = resourceManager.GetString("PrefCategories");
                this.tabPageWeb.Text = resourceManager.GetString("PrefWeb");
                this.labelLanguage.Text = resourceManager.GetString("PrefLanguage");
                this.checkBoxAskConfirmLeaving.Text = resourceManager.GetString("PrefAskConfirmLeaving");
                this.checkBoxRemainsIcon.Text = resourceManager.GetString("PrefRemainsIcon");
                this.checkBoxIconized.Text = resourceManager.GetString("PrefIconized");
                this.checkBoxIconizedAtStartup.Text = resourceManager.GetString("PrefIconizedAtStartup");
                this.checkBoxPopupBeforeShutdown.Text = resourceManager.GetString("PrefPopupBeforeShutdown");
                this.checkBoxCheckUpdates.Text = resourceManager.GetString("PrefCheckUpdates");
                this.checkBoxDisplayTooltip.Text = resourceManager.GetString("PrefDisplayTooltip");
                this.checkBoxStoreLogs.Text = resourceManager.GetString("PrefStoreLogs");
                this.checkBoxStoreNzb.Text = resourceManager.GetString("PrefStoreNzb");
                this.labelCacheDir.Text = resourceManager.GetString("PrefCacheDir");
                this.labelDownloadDir.Text = resourceManager.GetString("PrefDownloadDir");
                this.labelExtractedDir.Text = resourceManager.GetString("PrefExtractedDir");
                this.labelAutoImportDir.Text = resourceManager.GetString("PrefAutoImportDir");
                this.checkBoxAutoImportEnabled.Text = resourceManager.GetString("PrefAutoImportEnabled");
                this.labelFoldersLocked.Text = resourceManager.GetString("PrefFoldersLocked");
                this.checkBoxSeparateFolders.Text = resourceManager.GetString("PrefSeparateFolders");
                this.labelBandwidthLimit.Text = resourceManager.GetString("PrefBandwidthLimit");
                this.labelConnectionTimeout.Text = resourceManager.GetString("PrefConnectionTimeout");
                this.checkBoxSmartDownload.Text = resourceManager.GetString("PrefSmartDownload");
                this.checkBoxCheckOpenExtractInFolder.Text = resourceManager.GetString("PrefCheckOpenExtractInFolder");
                this.checkBoxAutoPar2Unrar.Text = resourceManager.GetString("PrefAutoPar2Unrar");
                this.checkBoxAutoDelDlFolder.Text = resourceManager.GetString("PrefAutoDelDlFolder");
                this.checkBoxAutoDelCompleteFromBatch.Text = resourceManager.GetString("PrefAutoDelCompleteFromBatch");
                this.labelExtensionsToDelete.Text = resourceManager.GetString("PrefExtensionsToDelete");
                this.labelCategoryLabel.Text = resourceManager.GetString("PrefCategoryLabel");
                this.labelCategoryPath.Text = resourceManager.GetString("PrefCategoryPath");
                this.buttonCategoryAdd.Text = resourceManager.GetString("PrefCategoryAdd");
                this.buttonCategoryRemove.Text = resourceManager.GetString("PrefCategoryRemove");
                this.checkBoxLaunchBrowserHomePage.Text = resourceManager.GetString("PrefLaunchBrowserHomePage");
                this.labelBrowserHomePage.Text = resourceManager.GetString("PrefBrowserHomePage");
                this.groupBoxRemoteControl.Text = resourceManager.GetString("PrefRemoteControl");
                this.labelRemotePort.Text = resourceManager.GetString("PrefRemotePort");
                this.labelRemoteTimeout.Text = resourceManager.GetString("PrefRemoteTimeout");
                this.labelRemoteLogin.Text = resourceManager.GetString("PrefRemoteLogin");
                this.labelRemotePassword.Text = resourceManager.GetString("PrefRemotePassword");
                this.checkBoxRemoteSecured.Text = resourceManager.GetString("PrefRemoteSecured");
                this.labelRemoteP12Path.Text = resourceManager.GetString("PrefRemoteP12Path");
                this.labelRemoteP12Password.Text = resourceManager.GetString("PrefRemoteP12Password");
                this.columnHeaderCategoryLabel.Text = resourceManager.GetString("PrefCategoryLabel");
                this.columnHeaderCategoryPath.Text = resourceManager.GetString("PrefCategoryPath");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Affiche les valeurs de la configuration en mémoire
        /// </summary>
        private void LoadValues()
        {
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();

            Hashtable oLanguages = CManageDatabase.GetCyveTiaManageDb().GetLanguages();
            ArrayList arrLabels = new ArrayList(oLanguages.Keys);
            arrLabels.Sort();
            foreach (string strLabel in arrLabels)
            {
                int iIdx = comboBoxLanguage.Items.Add(new CLanguageItem(strLabel, (string)oLanguages[strLabel]));
                if (((string)oLanguages[strLabel]).Equals(oConf.Language))
                {
                    comboBoxLanguage.SelectedIndex = iIdx;
                }
            }
            checkBoxAskConfirmLeaving.Checked = oConf.AskForConfirmationBeforeLeaving;
            checkBoxRemainsIcon.Checked = oConf.CyveTiaRemainsIcon;
            checkBoxIconized.Checked = oConf.CyveTiaIconized;
            checkBoxIconizedAtStartup.Checked = oConf.CyveTiaIconizedAtStartup;
            checkBoxPopupBeforeShutdown.Checked = oConf.PopupBeforeShutdown;
            checkBoxCheckUpdates.Checked = oConf.CheckCyvetiaUpdate;
            checkBoxDisplayTooltip.Checked = oConf.DisplayTooltip;
            checkBoxStoreLogs.Checked = oConf.StoreLogs;
            checkBoxStoreNzb.Checked = oConf.StoreNzb;

            textBoxCacheDir.Text = oConf.CacheDir;
            textBoxDownloadDir.Text = oConf.DownloadDir;
            textBoxExtractedDir.Text = oConf.ExtractedDir;
            textBoxAutoImportDir.Text = oConf.AutoImportDir;
            checkBoxAutoImportEnabled.Checked = oConf.AutoImportEnabled;
            textBoxCacheDir.Enabled = buttonCacheDir.Enabled = !_bNzbToFinish;
            textBoxDownloadDir.Enabled = buttonDownloadDir.Enabled = !_bNzbToFinish;
            textBoxExtractedDir.Enabled = buttonExtractedDir.Enabled = !_bNzbToFinish;
            labelFoldersLocked.Visible = _bNzbToFinish;

            checkBoxSeparateFolders.Checked = oConf.SeparateFolders;
            numericUpDownBandwidthLimit.Value = oConf.BandwidthLimit;
            numericUpDownConnectionTimeout.Value = oConf.ConnectionTimeout;
            checkBoxSmartDownload.Checked = oConf.SmartDownload;
            checkBoxCheckOpenExtractInFolder.Checked = oConf.CheckOpenExtractInFolder;
            checkBoxAutoPar2Unrar.Checked = oConf.AutoPar2Unrar;
            checkBoxAutoDelDlFolder.Checked = oConf.AutoDelDlFolder;
            checkBoxAutoDelCompleteFromBatch.Checked = oConf.AutoDelCompleteDlFromBatchList;
            textBoxExtensionsToDelete.Text = oConf.ExtensionsToDeleteAfterDl;

            CManageDownloadCategory oCategories = CManageDownloadCategory.getInstance();
            for (int i = 0; i < oCategories.Length; i++)
            {
                AddCategoryItem(oCategories.GetDownloadCategory(i));
            }
            listViewCategories_SelectedIndexChanged(null, null);

            checkBoxLaunchBrowserHomePage.Checked = oConf.LaunchBrowserHomePage;
            textBoxBrowserHomePage.Text = oConf.BrowserHomePage;
            numericUpDownRemotePort.Value = oConf.RemoteServerPort;
            numericUpDownRemoteTimeout.Value = oConf.RemoteServerTimeout;
            textBoxRemoteLogin.Text = oConf.RemoteServerLogin;
            textBoxRemotePassword.Text = oConf.RemoteServerPwd;
            checkBoxRemoteSecured.Checked = oConf.RemoteServerIsSecured;
            textBoxRemoteP12Path.Text = oConf.RemoteServerP12Path;
            textBoxRemoteP12Password.Text = oConf.RemoteServerP12Password;
            checkBoxRemoteSecured_CheckedChanged(null, null);
        }

        private void AddCategoryItem(CDownloadCategory oCategory)
        {
            ListViewItem lviCategory = new ListViewItem(oCategory.Label);
            lviCategory.SubItems.Add(oCategory.Path);
            lviCategory.Tag = oCategory;
            listViewCategories.Items.Add(lviCategory);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();

            if (comboBoxLanguage.SelectedItem != null)
            {
                oConf.Language = ((CLanguageItem)comboBoxLanguage.SelectedItem).Code;
            }
            oConf.AskForConfirmationBeforeLeaving = checkBoxAskConfirmLeaving.Checked;
            oConf.CyveTiaRemainsIcon = checkBoxRemainsIcon.Checked;
            oConf.CyveTiaIconized = checkBoxIconized.Checked;
            oConf.CyveTiaIconizedAtStartup = checkBoxIconizedAtStartup.Checked;
            oConf.PopupBeforeShutdown = checkBoxPopupBeforeShutdown.Checked;
            oConf.CheckCyvetiaUpdate = checkBoxCheckUpdates.Checked;
            oConf.DisplayTooltip = checkBoxDisplayTooltip.Checked;
            oConf.StoreLogs = checkBoxStoreLogs.Checked;
            oConf.StoreNzb = checkBoxStoreNzb.Checked;

            oConf.CacheDir = textBoxCacheDir.Text;
            oConf.DownloadDir = textBoxDownloadDir.Text;
            oConf.ExtractedDir = textBoxExtractedDir.Text;
            oConf.AutoImportDir = textBoxAutoImportDir.Text;
            oConf.AutoImportEnabled = checkBoxAutoImportEnabled.Checked;

            oConf.SeparateFolders = checkBoxSeparateFolders.Checked;
            oConf.BandwidthLimit = (int)numericUpDownBandwidthLimit.Value;
            oConf.ConnectionTimeout = (int)numericUpDownConnectionTimeout.Value;
            oConf.SmartDownload = checkBoxSmartDownload.Checked;
            oConf.CheckOpenExtractInFolder = checkBoxCheckOpenExtractInFolder.Checked;
            oConf.AutoPar2Unrar = checkBoxAutoPar2Unrar.Checked;
            oConf.AutoDelDlFolder = checkBoxAutoDelDlFolder.Checked;
            oConf.AutoDelCompleteDlFromBatchList = checkBoxAutoDelCompleteFromBatch.Checked;
            oConf.ExtensionsToDeleteAfterDl = textBoxExtensionsToDelete.Text;

            oConf.LaunchBrowserHomePage = checkBoxLaunchBrowserHomePage.Checked;
            oConf.BrowserHomePage = textBoxBrowserHomePage.Text;
            oConf.RemoteServerPort = (int)numericUpDownRemotePort.Value;
            oConf.RemoteServerTimeout = (int)numericUpDownRemoteTimeout.Value;
            oConf.RemoteServerLogin = textBoxRemoteLogin.Text;
            oConf.RemoteServerPwd = textBoxRemotePassword.Text;
            oConf.RemoteServerIsSecured = checkBoxRemoteSecured.Checked;
            oConf.RemoteServerP12Path = textBoxRemoteP12Path.Text;
            oConf.RemoteServerP12Password = textBoxRemoteP12Password.Text;

            SaveConfiguration(oConf);

            // Catégories : celles retirées de la liste, puis les nouvelles, puis enregistrement
            CManageDownloadCategory oCategories = CManageDownloadCategory.getInstance();
            ArrayList arrExisting = new ArrayList();
            for (int i = 0; i < oCategories.Length; i++)
            {
                arrExisting.Add(oCategories.GetDownloadCategory(i));
            }
            ArrayList arrKept = new ArrayList();
            foreach (ListViewItem lviCategory in listViewCategories.Items)
            {
                arrKept.Add(lviCategory.Tag);
                if (!arrExisting.Contains(lviCategory.Tag))
                {
                    oCategories.AddNewCategory((CDownloadCategory)lviCategory.Tag);
                }
            }
            foreach (CDownloadCategory oCategory in arrExisting)
            {
                if (!arrKept.Contains(oCategory))
                {
                    oCategories.RemoveCategory(oCategory);
                }
            }
            oCategories.SaveCategories();
        }

        /// <summary>
        /// Enregistre en base chaque réglage de la configuration sous le libellé que lit
        /// CManageDatabase.GetAppConfiguration (booléens "true"/"false", entiers en chiffres).
        /// </summary>
        public static void SaveConfiguration(CCyveTiaConfigurationDB oConf)
        {
            CManageDatabase oDb = CManageDatabase.GetCyveTiaManageDb();
            oDb.UpdateConfigurationParam("language", oConf.Language);
            oDb.UpdateConfigurationParam("askforconfirmationbeforeleaving", oConf.AskForConfirmationBeforeLeaving.ToString().ToLower());
            oDb.UpdateConfigurationParam("cyvetiaremainsicon", oConf.CyveTiaRemainsIcon.ToString().ToLower());
            oDb.UpdateConfigurationParam("cyvetiaiconized", oConf.CyveTiaIconized.ToString().ToLower());
            oDb.UpdateConfigurationParam("cyvetiaiconizedatstartup", oConf.CyveTiaIconizedAtStartup.ToString().ToLower());
            oDb.UpdateConfigurationParam("popupbeforeshutdown", oConf.PopupBeforeShutdown.ToString().ToLower());
            oDb.UpdateConfigurationParam("checkforcyvetiaupdates", oConf.CheckCyvetiaUpdate.ToString().ToLower());
            oDb.UpdateConfigurationParam("displaytooltip", oConf.DisplayTooltip.ToString().ToLower());
            oDb.UpdateConfigurationParam("storelogs", oConf.StoreLogs.ToString().ToLower());
            oDb.UpdateConfigurationParam("storenzb", oConf.StoreNzb.ToString().ToLower());
            oDb.UpdateConfigurationParam("cachedir", oConf.CacheDir);
            oDb.UpdateConfigurationParam("downloaddir", oConf.DownloadDir);
            oDb.UpdateConfigurationParam("extracteddir", oConf.ExtractedDir);
            oDb.UpdateConfigurationParam("autoimportdir", oConf.AutoImportDir);
            oDb.UpdateConfigurationParam("autoimportenabled", oConf.AutoImportEnabled.ToString().ToLower());
            oDb.UpdateConfigurationParam("separatedownloadfolders", oConf.SeparateFolders.ToString().ToLower());
            oDb.UpdateConfigurationParam("bandwidthlimit", oConf.BandwidthLimit.ToString());
            oDb.UpdateConfigurationParam("connectiontimeout", oConf.ConnectionTimeout.ToString());
            oDb.UpdateConfigurationParam("smartdownload", oConf.SmartDownload.ToString().ToLower());
            oDb.UpdateConfigurationParam("checkopenextractinfolder", oConf.CheckOpenExtractInFolder.ToString().ToLower());
            oDb.UpdateConfigurationParam("autopar2unrar", oConf.AutoPar2Unrar.ToString().ToLower());
            oDb.UpdateConfigurationParam("autodeletedownloadfolder", oConf.AutoDelDlFolder.ToString().ToLower());
            oDb.UpdateConfigurationParam("autodelcompletedownloadsfrombatch", oConf.AutoDelCompleteDlFromBatchList.ToString().ToLower());
            oDb.UpdateConfigurationParam("extensionstodeleteafterdl", oConf.ExtensionsToDeleteAfterDl);
            oDb.UpdateConfigurationParam("launchbrowserhomepage", oConf.LaunchBrowserHomePage.ToString().ToLower());
            oDb.UpdateConfigurationParam("browserhomepage", oConf.BrowserHomePage);
            oDb.UpdateConfigurationParam("remotecontrolport", oConf.RemoteServerPort.ToString());
            oDb.UpdateConfigurationParam("remotecontroltimeout", oConf.RemoteServerTimeout.ToString());
            oDb.UpdateConfigurationParam("remotecontrolissecured", oConf.RemoteServerIsSecured.ToString().ToLower());
            oDb.UpdateConfigurationParam("remotecontrolp12path", oConf.RemoteServerP12Path);
            oDb.UpdateConfigurationParam("remotecontrolp12password", oConf.RemoteServerP12Password);
            oDb.UpdateConfigurationParam("remotecontrollogin", oConf.RemoteServerLogin);
            oDb.UpdateConfigurationParam("remotecontrolpassword", oConf.RemoteServerPwd);
        }

        private void buttonBrowseFolder_Click(object sender, EventArgs e)
        {
            // Le bouton "..." remplit la zone de texte qui porte le même nom
            string strName = ((Control)sender).Name.Substring("button".Length);
            TextBox oTextBox = (TextBox)((Control)sender).Parent.Controls["textBox" + strName];
            FolderBrowserDialog oDialog = new FolderBrowserDialog();
            oDialog.SelectedPath = oTextBox.Text;
            if (oDialog.ShowDialog() == DialogResult.OK)
            {
                oTextBox.Text = oDialog.SelectedPath;
            }
        }

        private void buttonRemoteP12Path_Click(object sender, EventArgs e)
        {
            OpenFileDialog oDialog = new OpenFileDialog();
            oDialog.Filter = "PKCS#12 (*.p12;*.pfx)|*.p12;*.pfx|*.*|*.*";
            if (oDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxRemoteP12Path.Text = oDialog.FileName;
            }
        }

        private void checkBoxRemoteSecured_CheckedChanged(object sender, EventArgs e)
        {
            textBoxRemoteP12Path.Enabled = buttonRemoteP12Path.Enabled = textBoxRemoteP12Password.Enabled = checkBoxRemoteSecured.Checked;
        }

        private void listViewCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonCategoryRemove.Enabled = listViewCategories.SelectedItems.Count > 0;
        }

        private void buttonCategoryAdd_Click(object sender, EventArgs e)
        {
            if (textBoxCategoryLabel.Text.Trim().Length == 0 || textBoxCategoryPath.Text.Trim().Length == 0)
            {
                MessageBox.Show(resourceManager.GetString("PrefCategoryMissing"), resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CDownloadCategory oCategory = new CDownloadCategory();
            oCategory.Label = textBoxCategoryLabel.Text.Trim();
            oCategory.Path = textBoxCategoryPath.Text.Trim();
            AddCategoryItem(oCategory);
            textBoxCategoryLabel.Text = textBoxCategoryPath.Text = "";
        }

        private void buttonCategoryRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lviCategory in listViewCategories.SelectedItems)
            {
                listViewCategories.Items.Remove(lviCategory);
            }
        }
    }
}
