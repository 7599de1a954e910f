using System;
using System.Collections;
using System.Windows.Forms;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Import des serveurs d'un fichier XML exporté : liste les serveurs du fichier,
    /// ajoute ceux cochés dont le surnom n'existe pas encore, et met à jour la liste
    /// des serveurs de la fenêtre principale.
    /// </summary>
    public partial class FormImportServers : Form
    {
        private System.Resources.ResourceManager resourceManager;

        public FormImportServers(ArrayList arrServers)
        {
            InitializeComponent();
            ApplyLanguage();
            foreach (CServer oServer in arrServers)
            {
                ListViewItem lviServer = new ListViewItem(oServer.Nickname);
                lviServer.SubItems.Add(oServer.ServerAddress + ":" + oServer.ServerPort);
                lviServer.Tag = oServer;
                lviServer.ForeColor = oServer.Color;
                // Un serveur dont le surnom existe déjà n'est pas proposé coché
                lviServer.Checked = !CManageDatabase.GetCyveTiaManageDb().IsServerExists(oServer.Nickname);
                listViewServers.Items.Add(lviServer);
            }
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("ImportServers");
                this.columnHeaderNickname.Text = resourceManager.GetString("ImportServersNickname");
                this.columnHeaderAddress.Text = resourceManager.GetString("ImportServersAddress");
                this.buttonImport.Text = resourceManager.GetString("ImportServersImport");
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            CManageDatabase oDb = CManageDatabase.GetCyveTiaManageDb();
            foreach (ListViewItem lviServer in listViewServers.CheckedItems)
            {
                CServer oServer = (CServer)lviServer.Tag;
                if (oDb.IsServerExists(oServer.Nickname))
                {
                    continue;
                }
                oDb.InsertNewServer(oServer.ServerAddress, oServer.ServerPort, oServer.ServerNbConnections,
                    oServer.Login ?? "", oServer.Password ?? "", oServer.Nickname, oServer.IsSsl, oServer.Color);
                // Add affiche le serveur d'identifiant le plus grand, c'est-à-dire celui-ci
                FormCyveTia._oRefForm.LoadlistViewServers(FormCyveTia.E_LoadListServersType.Add);
            }
        }
    }
}
