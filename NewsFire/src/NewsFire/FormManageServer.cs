/*
 * Dialog that collects one news server's settings (address, port, connection count, optional login
 * and password, SSL, nickname, color) and either inserts a new server or updates an existing one
 * through the database manager. The parameterless constructor prepares an insert with defaults,
 * while the CServer constructor fills the controls from that server and switches to update mode;
 * both end by loading localized captions. Field handlers check each box as the user leaves it, and
 * CheckConfiguration re-checks every required field before a connection test and before saving.
 * buttonOk_Click writes the data and sets DialogResult.OK after the write. A download-counter
 * reset is only recorded in a flag until an update is saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace NewsFire
{
    /// <summary>
    /// Formulaire qui permet de gérer
    /// la configuration d'un serveur.
    /// </summary>
    public class FormManageServer : System.Windows.Forms.Form
    {
        #region enum
        /// <summary>
        /// Types de configuration.
        /// </summary>
        private enum TypeConfig
        {
            /// <summary>
            /// Constante qui signifie que l'utilisateur veut
            /// ajouter une nouvelle configuration de serveur
            /// </summary>
            Insert,
            /// <summary>
            /// Constante qui signifie que l'utilisateur veut
            /// éditer une configuration de serveur existante
            /// </summary>
            Update,
        }
        #endregion
        //Constantes
        public const Int32 C_TestTimeout = 2500;
        /// <summary>
        /// Upper bound of the connection-count list. The combo holds 1 through this value in order,
        /// so an item's index equals its count minus one: count 8 sits at index 7.
        /// </summary>
        public const Int32 C_NbMaxConnections = 64;
        /// <summary>
        /// Port written into textBoxPort when SSL is checked. It is kept as text because it goes
        /// straight into the box.
        /// </summary>
        public const String C_SslPort = "563";
        /// <summary>
        /// Port used when SSL is unchecked and shown by the designer at start.
        /// textBoxPort_Validating also puts it back for an empty, unparsable or zero port.
        /// </summary>
        public const String C_NoSslPort = "119";
        #region attributs
        //Déclaration des attributs de la forms
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.GroupBox groupBoxNickname;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelNbConnections;
        private System.Windows.Forms.Label labelServerAddress;
        private System.Windows.Forms.CheckBox checkBoxSslConnection;
        private System.Windows.Forms.CheckBox checkBoxRequiresLogin;
        private System.Windows.Forms.GroupBox groupBoxAuthentication;
        private System.Windows.Forms.TextBox textBoxServerAddress;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.ComboBox comboBoxNbConnections;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxLogin;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TextBox textBoxNickname;
        private System.Windows.Forms.Label labelNickname;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelTestServerConnection;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Label labelServerColor;
        private System.Windows.Forms.TextBox textBoxDownloadCounter;
        private System.Windows.Forms.Button buttonResetDownloadCounter;
        private System.Windows.Forms.Label labelStartDateCounter;
        //Déclaration des variables
        /// <summary>
        /// Nécessaire pour le designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Couleur à affecter au serveur
        /// </summary>
        private Color oColor;
        /// <summary>
        /// Ressource avec les chaînes prises en charge
        /// </summary>
        private System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// Identifiant du serveur
        /// </summary>
        private int idServer = 0;
        /// <summary>
        /// Information pour savoir si le serveur sélectionné est celui par défaut.
        /// </summary>
        private bool bIsServerDefault = false;
        /// <summary>
        /// Information pour savoir si le compteur est à 0.
        /// </summary>
        private bool bResetDownloadCounter = false;
        /// <summary>
        /// Type de configuration.
        /// </summary>
        private TypeConfig typeConfig;
        #endregion attributs

        /// <summary>
        /// Libérer les ressources utilisées
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the error provider and tooltip created in InitializeComponent, so
            // disposing it releases them together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageServer));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.labelServerColor = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.comboBoxNbConnections = new System.Windows.Forms.ComboBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxServerAddress = new System.Windows.Forms.TextBox();
            this.groupBoxAuthentication = new System.Windows.Forms.GroupBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxLogin = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelLogin = new System.Windows.Forms.Label();
            this.checkBoxRequiresLogin = new System.Windows.Forms.CheckBox();
            this.checkBoxSslConnection = new System.Windows.Forms.CheckBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelNbConnections = new System.Windows.Forms.Label();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.buttonResetDownloadCounter = new System.Windows.Forms.Button();
            this.textBoxDownloadCounter = new System.Windows.Forms.TextBox();
            this.groupBoxNickname = new System.Windows.Forms.GroupBox();
            this.labelStartDateCounter = new System.Windows.Forms.Label();
            this.textBoxNickname = new System.Windows.Forms.TextBox();
            this.labelNickname = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelTestServerConnection = new System.Windows.Forms.Label();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxAuthentication.SuspendLayout();
            this.groupBoxNickname.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(435, 376);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(351, 376);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.labelServerColor);
            this.groupBoxGeneral.Controls.Add(this.panelColor);
            this.groupBoxGeneral.Controls.Add(this.comboBoxNbConnections);
            this.groupBoxGeneral.Controls.Add(this.textBoxPort);
            this.groupBoxGeneral.Controls.Add(this.textBoxServerAddress);
            this.groupBoxGeneral.Controls.Add(this.groupBoxAuthentication);
            this.groupBoxGeneral.Controls.Add(this.checkBoxSslConnection);
            this.groupBoxGeneral.Controls.Add(this.labelPort);
            this.groupBoxGeneral.Controls.Add(this.labelNbConnections);
            this.groupBoxGeneral.Controls.Add(this.labelServerAddress);
            this.groupBoxGeneral.Location = new System.Drawing.Point(12, 14);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(496, 223);
            this.groupBoxGeneral.TabIndex = 0;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "Paramètres généraux du serveur";
            // 
            // labelServerColor
            // 
            this.labelServerColor.AutoSize = true;
            this.labelServerColor.Location = new System.Drawing.Point(307, 181);
            this.labelServerColor.Name = "labelServerColor";
            this.labelServerColor.Size = new System.Drawing.Size(106, 14);
            this.labelServerColor.TabIndex = 8;
            this.labelServerColor.Text = "Couleur du serveur :";
            // 
            // panelColor
            // 
            this.panelColor.BackColor = System.Drawing.SystemColors.Control;
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelColor.Location = new System.Drawing.Point(449, 174);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(29, 26);
            this.panelColor.TabIndex = 9;
            this.panelColor.Click += new System.EventHandler(this.panelColor_Click);
            // 
            // comboBoxNbConnections
            // 
            this.comboBoxNbConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNbConnections.FormattingEnabled = true;
            this.comboBoxNbConnections.Location = new System.Drawing.Point(310, 39);
            this.comboBoxNbConnections.Name = "comboBoxNbConnections";
            this.comboBoxNbConnections.Size = new System.Drawing.Size(75, 22);
            this.comboBoxNbConnections.TabIndex = 5;
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(225, 41);
            this.textBoxPort.MaxLength = 5;
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(60, 20);
            this.textBoxPort.TabIndex = 3;
            this.textBoxPort.Text = C_NoSslPort;
            this.textBoxPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            this.textBoxPort.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPort_Validating);
            // 
            // textBoxServerAddress
            // 
            this.textBoxServerAddress.Location = new System.Drawing.Point(25, 41);
            this.textBoxServerAddress.MaxLength = 256;
            this.textBoxServerAddress.Name = "textBoxServerAddress";
            this.textBoxServerAddress.Size = new System.Drawing.Size(172, 20);
            this.textBoxServerAddress.TabIndex = 1;
            this.textBoxServerAddress.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxServerAddress_Validating);
            // 
            // groupBoxAuthentication
            // 
            this.groupBoxAuthentication.Controls.Add(this.textBoxPassword);
            this.groupBoxAuthentication.Controls.Add(this.textBoxLogin);
            this.groupBoxAuthentication.Controls.Add(this.labelPassword);
            this.groupBoxAuthentication.Controls.Add(this.labelLogin);
            this.groupBoxAuthentication.Controls.Add(this.checkBoxRequiresLogin);
            this.groupBoxAuthentication.Location = new System.Drawing.Point(19, 66);
            this.groupBoxAuthentication.Name = "groupBoxAuthentication";
            this.groupBoxAuthentication.Size = new System.Drawing.Size(459, 102);
            this.groupBoxAuthentication.TabIndex = 6;
            this.groupBoxAuthentication.TabStop = false;
            this.groupBoxAuthentication.Text = "Authentification";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Enabled = false;
            this.textBoxPassword.Location = new System.Drawing.Point(291, 64);
            this.textBoxPassword.MaxLength = 256;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(153, 20);
            this.textBoxPassword.TabIndex = 4;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
            // 
            // textBoxLogin
            // 
            this.textBoxLogin.Enabled = false;
            this.textBoxLogin.Location = new System.Drawing.Point(9, 64);
            this.textBoxLogin.MaxLength = 256;
            this.textBoxLogin.Name = "textBoxLogin";
            this.textBoxLogin.Size = new System.Drawing.Size(226, 20);
            this.textBoxLogin.TabIndex = 2;
            this.textBoxLogin.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLogin_Validating);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(288, 47);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(78, 14);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "Mot de passe :";
            // 
            // labelLogin
            // 
            this.labelLogin.AutoSize = true;
            this.labelLogin.Location = new System.Drawing.Point(6, 47);
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Size = new System.Drawing.Size(124, 14);
            this.labelLogin.TabIndex = 1;
            this.labelLogin.Text = "Nom du compte (Login) :";
            // 
            // checkBoxRequiresLogin
            // 
            this.checkBoxRequiresLogin.AutoSize = true;
            this.checkBoxRequiresLogin.Location = new System.Drawing.Point(9, 19);
            this.checkBoxRequiresLogin.Name = "checkBoxRequiresLogin";
            this.checkBoxRequiresLogin.Size = new System.Drawing.Size(172, 18);
            this.checkBoxRequiresLogin.TabIndex = 0;
            this.checkBoxRequiresLogin.Text = "Authentification sur le serveur";
            this.checkBoxRequiresLogin.UseVisualStyleBackColor = true;
            this.checkBoxRequiresLogin.CheckedChanged += new System.EventHandler(this.checkBoxRequiresLogin_CheckedChanged);
            // 
            // checkBoxSslConnection
            // 
            this.checkBoxSslConnection.AutoSize = true;
            this.checkBoxSslConnection.Location = new System.Drawing.Point(28, 180);
            this.checkBoxSslConnection.Name = "checkBoxSslConnection";
            this.checkBoxSslConnection.Size = new System.Drawing.Size(159, 18);
            this.checkBoxSslConnection.TabIndex = 7;
            this.checkBoxSslConnection.Text = "Connexion sécurisée (SSL)";
            this.checkBoxSslConnection.UseVisualStyleBackColor = true;
            this.checkBoxSslConnection.CheckedChanged += new System.EventHandler(this.checkBoxSslConnection_CheckedChanged);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(222, 24);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(32, 14);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port :";
            // 
            // labelNbConnections
            // 
            this.labelNbConnections.AutoSize = true;
            this.labelNbConnections.Location = new System.Drawing.Point(307, 22);
            this.labelNbConnections.Name = "labelNbConnections";
            this.labelNbConnections.Size = new System.Drawing.Size(124, 14);
            this.labelNbConnections.TabIndex = 4;
            this.labelNbConnections.Text = "Nombre de connexions :";
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new System.Drawing.Point(22, 24);
            this.labelServerAddress.Name = "labelServerAddress";
            this.labelServerAddress.Size = new System.Drawing.Size(111, 14);
            this.labelServerAddress.TabIndex = 0;
            this.labelServerAddress.Text = "Adresse du serveur :";
            // 
            // buttonResetDownloadCounter
            // 
            this.buttonResetDownloadCounter.Location = new System.Drawing.Point(406, 41);
            this.buttonResetDownloadCounter.Name = "buttonResetDownloadCounter";
            this.buttonResetDownloadCounter.Size = new System.Drawing.Size(72, 23);
            this.buttonResetDownloadCounter.TabIndex = 3;
            this.buttonResetDownloadCounter.Text = "Reset";
            this.buttonResetDownloadCounter.UseVisualStyleBackColor = true;
            this.buttonResetDownloadCounter.Click += new System.EventHandler(this.buttonResetDownloadCounter_Click);
            // 
            // textBoxDownloadCounter
            // 
            this.textBoxDownloadCounter.Enabled = false;
            this.textBoxDownloadCounter.Location = new System.Drawing.Point(291, 42);
            this.textBoxDownloadCounter.MaxLength = 256;
            this.textBoxDownloadCounter.Name = "textBoxDownloadCounter";
            this.textBoxDownloadCounter.Size = new System.Drawing.Size(103, 20);
            this.textBoxDownloadCounter.TabIndex = 2;
            // 
            // groupBoxNickname
            // 
            this.groupBoxNickname.Controls.Add(this.labelStartDateCounter);
            this.groupBoxNickname.Controls.Add(this.buttonResetDownloadCounter);
            this.groupBoxNickname.Controls.Add(this.textBoxNickname);
            this.groupBoxNickname.Controls.Add(this.textBoxDownloadCounter);
            this.groupBoxNickname.Controls.Add(this.labelNickname);
            this.groupBoxNickname.Location = new System.Drawing.Point(12, 243);
            this.groupBoxNickname.Name = "groupBoxNickname";
            this.groupBoxNickname.Size = new System.Drawing.Size(496, 83);
            this.groupBoxNickname.TabIndex = 1;
            this.groupBoxNickname.TabStop = false;
            this.groupBoxNickname.Text = "Surnom du serveur";
            // 
            // labelStartDateCounter
            // 
            this.labelStartDateCounter.AutoSize = true;
            this.labelStartDateCounter.Location = new System.Drawing.Point(288, 65);
            this.labelStartDateCounter.Name = "labelStartDateCounter";
            this.labelStartDateCounter.Size = new System.Drawing.Size(29, 14);
            this.labelStartDateCounter.TabIndex = 4;
            this.labelStartDateCounter.Text = "Date";
            // 
            // textBoxNickname
            // 
            this.textBoxNickname.Location = new System.Drawing.Point(25, 42);
            this.textBoxNickname.MaxLength = 128;
            this.textBoxNickname.Name = "textBoxNickname";
            this.textBoxNickname.Size = new System.Drawing.Size(260, 20);
            this.textBoxNickname.TabIndex = 1;
            this.textBoxNickname.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNickname_Validating);
            // 
            // labelNickname
            // 
            this.labelNickname.AutoSize = true;
            this.labelNickname.Location = new System.Drawing.Point(22, 25);
            this.labelNickname.Name = "labelNickname";
            this.labelNickname.Size = new System.Drawing.Size(197, 14);
            this.labelNickname.TabIndex = 0;
            this.labelNickname.Text = "Choisissez un surnom pour le serveur :";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTestConnection.BackgroundImage")));
            this.buttonTestConnection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonTestConnection.Location = new System.Drawing.Point(12, 332);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(46, 49);
            this.buttonTestConnection.TabIndex = 2;
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // labelTestServerConnection
            // 
            this.labelTestServerConnection.AutoSize = true;
            this.labelTestServerConnection.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelTestServerConnection.Location = new System.Drawing.Point(12, 387);
            this.labelTestServerConnection.Name = "labelTestServerConnection";
            this.labelTestServerConnection.Size = new System.Drawing.Size(279, 14);
            this.labelTestServerConnection.TabIndex = 3;
            this.labelTestServerConnection.Text = "Cliquez sur le bouton ci-dessus pour tester la connexion";
            // 
            // FormManageServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(522, 410);
            this.Controls.Add(this.labelTestServerConnection);
            this.Controls.Add(this.buttonTestConnection);
            this.Controls.Add(this.groupBoxNickname);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormManageServer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestion du serveur";
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxAuthentication.ResumeLayout(false);
            this.groupBoxAuthentication.PerformLayout();
            this.groupBoxNickname.ResumeLayout(false);
            this.groupBoxNickname.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region constructeurs
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public FormManageServer()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            // Insert mode makes buttonOk_Click check the nickname for duplicates and call
            // InsertNewServer instead of UpdateServer.
            this.typeConfig = TypeConfig.Insert;
            
            //Ajout des valeurs à la liste déroulante qui contient le nb de connexions
            for (Int32 i = 1; i <= C_NbMaxConnections; i++)
            {
                // Items are boxed Int32 values 1 to 64. Saving reads the selection back through
                // the combo's Text and Int32.Parse.
                this.comboBoxNbConnections.Items.Add(i);
            }
            // Selects the first item, so a new server starts with one connection.
            this.comboBoxNbConnections.SelectedItem = this.comboBoxNbConnections.Items[0];

            //Couleur noire par défaut
            this.oColor = Color.FromArgb(0, 0, 0);
            // Sets the thread culture and captions with the new-server title. The swatch is
            // painted afterwards so that it shows the default black.
            this.ApplyLanguage(true);

            this.panelColor.BackColor = this.oColor;
        }

        /// <summary>
        /// Constructeur de classe avec affection
        /// des propriétés à partir d'un objet
        /// CServer.
        /// </summary>
        /// <param name="oServer">Objet de type CServer</param>
        public FormManageServer(CServer oServer)
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            // Update mode makes buttonOk_Click rebuild a CServer with this server's Id and call
            // UpdateServer.
            this.typeConfig = TypeConfig.Update;

            //Ajout des valeurs à la liste déroulante qui contient le nb de connexions
            for (Int32 i = 1; i <= C_NbMaxConnections; i++)
            {
                this.comboBoxNbConnections.Items.Add(i);
            }

            //Affectation des propriétés
            this.textBoxServerAddress.Text = oServer.ServerAddress;
            // Maps the stored count to its item, so 4 connections selects index 3. A count outside
            // 1 to C_NbMaxConnections makes the indexer throw, so the stored value must stay in
            // that range.
            this.comboBoxNbConnections.SelectedItem = this.comboBoxNbConnections.Items[oServer.ServerNbConnections - 1];
            if (oServer.Login != null)
            {
                // Checking the box fires checkBoxRequiresLogin_CheckedChanged, which enables the
                // login and password boxes before they are filled. A null Login leaves
                // authentication off and both boxes disabled and empty.
                this.checkBoxRequiresLogin.Checked = true;
                this.textBoxLogin.Text = oServer.Login;
                
                // A stored password is loaded only together with a login.
                if (oServer.Password != null)
                {
                    this.textBoxPassword.Text = oServer.Password;
                }
            }
            // Changing Checked fires checkBoxSslConnection_CheckedChanged, which overwrites
            // textBoxPort with 563 or 119. The stored port is therefore written on a later line so
            // that it wins.
            this.checkBoxSslConnection.Checked = oServer.IsSsl;
            this.textBoxNickname.Text = oServer.Nickname;
            // Must stay after the SSL checkbox assignment. Moving it earlier would let the SSL
            // handler replace a custom port such as 8119 with a default one.
            this.textBoxPort.Text = oServer.ServerPort.ToString();
            this.oColor = oServer.Color;
            // The counter text is the byte count converted by FormCyveTia into a display unit. It
            // counts bytes since the start date shown below.
            this.textBoxDownloadCounter.Text = FormCyveTia.ConvertBytesToPreferedUnit(oServer.NewBytesDownloaded);
            // There is nothing to reset when the counter is already zero, so in that case the
            // button starts disabled.
            this.buttonResetDownloadCounter.Enabled = oServer.NewBytesDownloaded == 0 ? false : true;
            // The date order follows the configured language. fr-FR shows day/month/year and any
            // other language shows month/day/year, both with a 24-hour time.
            this.labelStartDateCounter.Text = NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language.Equals("fr-FR")
                ? oServer.StartDateBytesDownloaded.ToString("dd/MM/yyyy HH:mm:ss") : oServer.StartDateBytesDownloaded.ToString("MM/dd/yyyy HH:mm:ss");
            // The Id and the default flag are kept only to be copied into the CServer built on
            // save. This makes the update target the same record and keep its default status.
            this.idServer = oServer.Id;
            this.bIsServerDefault = oServer.IsDefault;

            // false selects the update title.
            this.ApplyLanguage(false);

            // Shows the server's stored color in the swatch.
            this.panelColor.BackColor = this.oColor;  
        }
        #endregion
        #region métodes
        /// <summary>
        /// Affecte le langage spécifié par l'utilisateur
        /// </summary>
        /// <param name="bIsNewServer">TRUE si l'utilisateur veut configurer un nouveau serveur</param>
        private void ApplyLanguage(bool bIsNewServer)
        {
            // Any failure here, such as an unknown culture name or a missing resource, is reported
            // in a message box. Captions not yet assigned keep the French designer text.
            try
            {
                //Changement du langage courant
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Data.CCyveTiaConfigurationDB.getInstance().Language);
                // CurrentCulture, built by CreateSpecificCulture, drives number and date
                // formatting. CurrentUICulture decides which localized resources ResourceManager
                // loads. Both change for the whole current thread, not only for this form.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Data.CCyveTiaConfigurationDB.getInstance().Language);

                //Affecte son langage
                this.resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                //Configuration pour un nouveau serveur ou bien la mise à jour
                if (bIsNewServer)
                {
                    // The title depends on the mode: NewServerSetup from the parameterless
                    // constructor, UpdateServerSetup when editing.
                    this.Text = resourceManager.GetString("NewServerSetup");
                }
                else
                {
                    this.Text = resourceManager.GetString("UpdateServerSetup");
                }

                //Controles
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
                this.buttonOk.Text = resourceManager.GetString("Ok");
                this.groupBoxGeneral.Text = resourceManager.GetString("GeneralServerSettings");
                this.groupBoxNickname.Text = resourceManager.GetString("NicknameServer");
                this.labelServerAddress.Text = resourceManager.GetString("ServerAddress");
                this.labelPort.Text = resourceManager.GetString("ServerPort");
                this.labelNbConnections.Text = resourceManager.GetString("ServerNbConnections");
                this.groupBoxAuthentication.Text = resourceManager.GetString("Authentication");
                this.checkBoxRequiresLogin.Text = resourceManager.GetString("ServerAuthentication");
                this.labelLogin.Text = resourceManager.GetString("AccountName");
                this.labelPassword.Text = resourceManager.GetString("Password");
                this.checkBoxSslConnection.Text = resourceManager.GetString("SslConnection");
                this.labelNickname.Text = resourceManager.GetString("ChooseNickname");
                this.labelTestServerConnection.Text = resourceManager.GetString("TestConnectionHelp");
                this.labelServerColor.Text = resourceManager.GetString("ServerColorToDefine");
                this.buttonResetDownloadCounter.Text = resourceManager.GetString("ServerResetDlCounter");
                // The test button shows only a background image, so its text is given as a
                // tooltip.
                this.toolTip.SetToolTip(this.buttonTestConnection, resourceManager.GetString("TestConnection"));
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces whatever port was typed with the standard port for the chosen mode: checking
        /// SSL gives 563 and unchecking gives 119. It also fires when the constructor loads a
        /// server, which is why the stored port is applied after the checkbox.
        /// </summary>
        private void checkBoxSslConnection_CheckedChanged(object sender, EventArgs e)
        {
            //On affecte le bon numéro de port au controle textBoxPort en fonction de SSL
            this.textBoxPort.Text = this.checkBoxSslConnection.Checked ? C_SslPort : C_NoSslPort;
        }

        /// <summary>
        /// Runs when focus leaves the port box. Text that is not all digits gets an error icon, and
        /// then the value is normalized: empty, unparsable or zero text becomes 119, and leading
        /// zeros are dropped, so 00119 becomes 119. e.Cancel is never set, so focus always moves
        /// on.
        /// </summary>
        private void textBoxPort_Validating(object sender, CancelEventArgs e)
        {
            //Expression régulière pour savoir si uniquement des caractères numériques ont été saisis
            System.Text.RegularExpressions.Regex oRegEx = new System.Text.RegularExpressions.Regex("^[0-9]*$");

            //Saisie uniquement numérique
            if (oRegEx.IsMatch(this.textBoxPort.Text))
            {
                //Nettoyage du control errorProvider
                this.errorProvider.SetError(this.textBoxPort, String.Empty);
            }
            //Mauvais format
            else
            {
                try
                {
                    //Informe l'utilisateur, écrire uniquement des caractères numérique
                    this.errorProvider.SetError(this.textBoxPort, resourceManager.GetString("ErrorProviderEnterNumber"));
                }
                catch (Exception oEx)
                {
                    MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //Vérification que la valeur n'est pas vide
            Int32 port = 0;
            // The checks run in order. TryParse runs only for non-blank text, and port stays 0
            // when parsing fails, so the zero test catches both a typed 0 and a failed parse.
            if (this.textBoxPort.Text.Trim().Equals("") || !Int32.TryParse(this.textBoxPort.Text, out port) || 0 == port)
            {
                this.textBoxPort.Text = C_NoSslPort;
            }

            //Mise en forme du code saisi : suppression des zéros avant
            this.textBoxPort.Text = Int32.Parse(this.textBoxPort.Text).ToString();
        }

        /// <summary>
        /// Int32.TryParse on a single character succeeds only for a digit, so any other key except
        /// control keys such as Backspace is swallowed.
        /// </summary>
        private void textBoxPort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // value only serves as the out target; the parsed digit is discarded.
            Int32 value = 0;

            //Uniquement saisie des caractères numérique
            e.Handled = !Char.IsControl(e.KeyChar) && !Int32.TryParse(e.KeyChar.ToString(), out value);
        }

        /// <summary>
        /// Flags a blank address and clears whitespace-only text, so later checks and the saved
        /// value never hold spaces alone. e.Cancel is not set, so the user can move on while the
        /// error icon shows.
        /// </summary>
        private void textBoxServerAddress_Validating(object sender, CancelEventArgs e)
        {
            if (this.textBoxServerAddress.Text.Trim().Equals(""))
            {
                errorProvider.SetError(this.textBoxServerAddress, resourceManager.GetString("ErrorProviderServerNameRequired"));

                //Effacer l'espace
                this.textBoxServerAddress.Text = "";
            }
            else
            {
                try
                {
                    errorProvider.SetError(this.textBoxServerAddress, String.Empty);
                }
                catch (Exception oEx)
                {
                    MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same rule for the login box. It only runs while the box is enabled, which means while
        /// authentication is checked.
        /// </summary>
        private void textBoxLogin_Validating(object sender, CancelEventArgs e)
        {
            if (this.textBoxLogin.Text.Trim().Equals(""))
            {
                errorProvider.SetError(this.textBoxLogin, resourceManager.GetString("ErrorProviderAuthRequiresLogin"));

                //Effacer l'espace
                this.textBoxLogin.Text = "";
            }
            else
            {
                try
                {
                    errorProvider.SetError(this.textBoxLogin, String.Empty);
                }
                catch (Exception oEx)
                {
                    MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Leading or trailing spaces in a password are kept unless the user answers No, in which
        /// case both ends are trimmed: " abc " becomes "abc". Inner spaces are never changed, and
        /// the connection test and save pass the text as it is.
        /// </summary>
        private void textBoxPassword_Leave(object sender, EventArgs e)
        {
            //Supprimer les espaces => Ajout de guillemets pour la future authentification
            //et faire en sorte que le mot de passe soit bien respecté
            if (0 < this.textBoxPassword.Text.Length
                && (' ' == this.textBoxPassword.Text[0] || ' ' == this.textBoxPassword.Text[this.textBoxPassword.Text.Length - 1]))
            {
                if (MessageBox.Show(resourceManager.GetString("PasswordContainsSpacesWarning"), resourceManager.GetString("Question"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.textBoxPassword.Text = this.textBoxPassword.Text.Trim();
                }
            }
        }

        /// <summary>
        /// The nickname must not be blank. On insert, buttonOk_Click also uses it as the key to
        /// detect an existing server.
        /// </summary>
        private void textBoxNickname_Validating(object sender, CancelEventArgs e)
        {
            if (this.textBoxNickname.Text.Trim().Equals(""))
            {
                errorProvider.SetError(this.textBoxNickname, resourceManager.GetString("ErrorProviderNicknameRequired"));

                //Effacer l'espace
                this.textBoxNickname.Text = "";
            }
            else
            {
                try
                {
                    errorProvider.SetError(this.textBoxNickname, String.Empty);
                }
                catch (Exception oEx)
                {
                    MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

           
        }

        private void checkBoxRequiresLogin_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxRequiresLogin.Checked)
            {
                this.textBoxLogin.Enabled = true;
                this.textBoxPassword.Enabled = true;
            }
            else
            {
                // Disabling the boxes keeps their text. When saving an update with the box
                // unchecked, that text is not assigned to the server.
                this.textBoxLogin.Enabled = false;
                this.textBoxPassword.Enabled = false;

                // Clears a login error left from an earlier check, since a blank login is allowed
                // without authentication. The password box never carries an error.
                this.errorProvider.SetError(this.textBoxLogin, String.Empty);
            }
        }

        /// <summary>
        /// Vérifie si les données sont bien affectées
        /// aux controles de la forms.
        /// </summary>
        /// <returns>TRUE si tout est convenable, FALSE sinon</returns>
        private Boolean CheckConfiguration()
        {
            // Starts valid and is cleared by each failed check. The checks do not stop at the
            // first failure, so every missing field gets its icon in one pass: with a blank
            // address and a blank nickname, both are flagged and false is returned.
            Boolean bIsValid = true;

            // Any exception, such as one from a resource lookup, is shown and counts as invalid.
            try
            {
                //Adresse du serveur
                if (this.textBoxServerAddress.Text.Trim().Equals(""))
                {
                    errorProvider.SetError(this.textBoxServerAddress, resourceManager.GetString("ErrorProviderServerNameRequired"));

                    //Effacer l'espace
                    this.textBoxServerAddress.Text = "";

                    bIsValid = false;
                }

                //Vérification si le serveur demande un login et que ce dernier est vide
                if (this.checkBoxRequiresLogin.Checked && this.textBoxLogin.Text.Trim().Equals(""))
                {
                    // A login is required only while authentication is checked. With the box
                    // unchecked, any login text passes.
                    errorProvider.SetError(this.textBoxLogin, resourceManager.GetString("ErrorProviderAuthRequiresLogin"));

                    //Effacer l'espace
                    this.textBoxLogin.Text = "";

                    bIsValid = false;
                }

                //Vérification si l'utilisateur n'a pas oublié son surnom
                if (this.textBoxNickname.Text.Trim().Equals(""))
                {
                    errorProvider.SetError(this.textBoxNickname, resourceManager.GetString("ErrorProviderNicknameRequired"));

                    //Effacer l'espace
                    this.textBoxNickname.Text = "";

                    bIsValid = false;
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                bIsValid = false;
            }

            return bIsValid;
        }

        /// <summary>
        /// Builds a temporary NNTP client from the current fields, tries one connection and reports
        /// the result. Nothing is saved.
        /// </summary>
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            //On vérifie que l'utilisateur n'a pas simplement oublié de saisir un truc
            if (this.CheckConfiguration() == false)
            {
                return;
            }

            //Curseur d'attente pendant le test
            this.Cursor = Cursors.WaitCursor;

            //Pour le test de connexion
            ClassLibraryNNTP.CNntpFacade oTestConnection = new ClassLibraryNNTP.CNntpFacade();
            // The address is trimmed and the port text is parsed directly, relying on
            // textBoxPort_Validating having normalized it.
            oTestConnection.ServerName = this.textBoxServerAddress.Text.Trim();
            oTestConnection.ServerPort = Int32.Parse(this.textBoxPort.Text);

            //Vérification si le serveur demande un login et que ce dernier est vide
            if (this.checkBoxRequiresLogin.Checked)
            {
                // Only the login is trimmed. An empty password is not assigned to the client at
                // all.
                oTestConnection.UserName = this.textBoxLogin.Text.Trim();   //Suppression des espaces avant/arrière

                //La chaîne du mot de passe peut contenir des espaces, il faut pas toucher
                if (!this.textBoxPassword.Text.Equals(""))
                {
                    oTestConnection.UserPassword = this.textBoxPassword.Text;
                }
            }

            //Vérification si la connexion sera sécurisée
            if (this.checkBoxSslConnection.Checked)
            {
                // SslConnect is only ever set to true here; with SSL unchecked it is left
                // untouched.
                oTestConnection.SslConnect = true;
            }

            //Résultat
            ClassLibraryNNTP.CNntpFacade.ConnectStatus eResult = oTestConnection.Connect(C_TestTimeout);

            //Le curseur de la souris redevient normal
            this.Cursor = Cursors.Default;

            //Affiche le résultat
            try
            {
                // Connect has already returned after running on the UI thread with the 2500 ms
                // C_TestTimeout, under the wait cursor. Success shows a localized message, and any
                // other status shows the client's LastErrorMessage. The try only guards the
                // resource lookups and message boxes.
                if (eResult == ClassLibraryNNTP.CNntpFacade.ConnectStatus.Ok)
                {
                    MessageBox.Show(resourceManager.GetString("ConnectionSucceeded"), "Ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(oTestConnection.LastErrorMessage, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //Déconnexion du serveur
            oTestConnection.Disconnect();
            // Disconnect is called whatever the status, including after a failed connect.
            oTestConnection = null;
        }

        /// <summary>
        /// Validates the fields, then writes to the database according to the mode and closes the
        /// dialog with OK. Every early return sets DialogResult.None so the dialog stays open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            //On vérifie que l'utilisateur n'a pas simplement oublié de saisir un truc
            if (this.CheckConfiguration() == false)
            {
                // The form closes only when this handler sets DialogResult.OK (a DialogResult on
                // buttonOk would close it under Mono before this check), so the user can fix the flagged fields.
                this.DialogResult = DialogResult.None;  //Ne pas sortir de la boîte de dialogue
                return;
            }

            //Tout est ok, ajout du serveur dans la base de données
            //Client pour accéder à la base de données
            Utils.CManageDatabase oManageDatabase = Utils.CManageDatabase.GetCyveTiaManageDb();

            //Ajout
            if (this.typeConfig == TypeConfig.Insert)
            {
                //Vérification que le serveur n'existe pas déjà
                try
                {
                    // Duplicates are detected by trimmed nickname, not by address, and a match
                    // keeps the dialog open.
                    if (oManageDatabase.IsServerExists(this.textBoxNickname.Text.Trim()))
                    {
                        MessageBox.Show(resourceManager.GetString("ServerAlreadyExistsInDb"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
                catch (Exception oEx)
                {
                    // If the existence check throws, the error is shown and the code still falls
                    // through to InsertNewServer. That call gets the trimmed address, login and
                    // nickname, the untrimmed password, the parsed port and connection count, the
                    // SSL state and the chosen color.
                    MessageBox.Show(oEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                //Ajout du nouveau serveur
                oManageDatabase.InsertNewServer(this.textBoxServerAddress.Text.Trim(), Int32.Parse(this.textBoxPort.Text),
                    Int32.Parse(this.comboBoxNbConnections.Text), this.textBoxLogin.Text.Trim(), this.textBoxPassword.Text,
                    this.textBoxNickname.Text.Trim(), this.checkBoxSslConnection.Checked, this.oColor);
            }
            //Mise à jour
            else
            {
                //Création de l'objet à remplacer
                CServer oServer = new CServer();
                // A fresh CServer is filled rather than an existing one being edited. Id ties it
                // to the stored record, and IsDefault is carried over from the constructor so
                // saving keeps the server's default status.
                oServer.Id = this.idServer;
                oServer.IsDefault = this.bIsServerDefault;
                oServer.IsSsl = this.checkBoxSslConnection.Checked;

                // Login and Password are assigned only with authentication checked. An empty
                // password is stored as null, matching the constructor, which loads a password
                // only when it is non-null.
                if (this.checkBoxRequiresLogin.Checked == true)
                {
                    oServer.Login = this.textBoxLogin.Text;

                    if (this.textBoxPassword.Text.Length > 0)
                    {
                        oServer.Password = this.textBoxPassword.Text;
                    }
                    else
                    {
                        oServer.Password = null;
                    }
                }

                oServer.Nickname = this.textBoxNickname.Text;
                oServer.ServerAddress = this.textBoxServerAddress.Text;
                // The combo's Text is the selected number, so "8" is parsed back to 8.
                oServer.ServerNbConnections = Int32.Parse(this.comboBoxNbConnections.Text);
                oServer.ServerPort = Int32.Parse(this.textBoxPort.Text);
                oServer.Color = this.oColor;

                //Mise à jour dans la base de données
                oManageDatabase.UpdateServer(oServer);

                //Remise à zéro du compteur des octets téléchargés
                if (this.bResetDownloadCounter)
                {
                    // The counter reset requested with the Reset button is written only here,
                    // after UpdateServer. Cancel closes the dialog without reaching this handler,
                    // so the request is dropped.
                    oManageDatabase.ResetServerCounter(oServer);
                }
            }
            // Reached in both modes. Setting OK is what closes the dialog and tells the caller the
            // save happened.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens a color picker seeded with the current color. Only OK changes oColor and the
        /// swatch, and Cancel keeps the previous color. The color reaches the database only when OK
        /// is pressed on this form.
        /// </summary>
        private void panelColor_Click(object sender, EventArgs e)
        {
            //Boîte de dialogue
            ColorDialog oDialog = new ColorDialog();
            oDialog.Color = this.oColor;
            oDialog.AllowFullOpen = true;
            oDialog.SolidColorOnly = false;
            
            if (oDialog.ShowDialog() == DialogResult.OK)
            {
                this.oColor = oDialog.Color;
                this.panelColor.BackColor = this.oColor;
            }
        }

        /// <summary>
        /// Only changes the display and sets bResetDownloadCounter; the stored counter is reset
        /// later in buttonOk_Click, in update mode. The button disables itself, so the reset is
        /// requested once.
        /// </summary>
        private void buttonResetDownloadCounter_Click(object sender, EventArgs e)
        {
            this.textBoxDownloadCounter.Text = FormCyveTia.ConvertBytesToPreferedUnit(0);
            this.labelStartDateCounter.Text = "";
            this.buttonResetDownloadCounter.Enabled = false;
            this.bResetDownloadCounter = true;
        }
        #endregion métodes
    }
}
