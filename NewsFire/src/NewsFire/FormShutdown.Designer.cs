#pragma warning disable 1591

using System;
using System.Windows.Forms;

namespace NewsFire
{
    public class FormShutdown : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxConfiguration;
        private System.Windows.Forms.RadioButton radioButtonShutdownAtDate;
        private System.Windows.Forms.RadioButton radioButtonShutdownDlFinished;
        private System.Windows.Forms.RadioButton radioButtonNoShutdown;
        private System.Windows.Forms.DateTimePicker dateTimePickerShutdown;
        private System.Windows.Forms.GroupBox groupBoxShutdownMode;
        private System.Windows.Forms.RadioButton radioButtonSuspend;
        private System.Windows.Forms.RadioButton radioButtonShutdown;
        private System.Windows.Forms.RadioButton radioButtonHibernate;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.DateTimePicker datePickerShutdown;
        private System.Windows.Forms.RadioButton radioButtonCloseApp;
        private System.Windows.Forms.CheckBox checkBoxSaveShutdown;
        private System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private NewsFire.Utils.CShutdown _oShutdown;
        private CManageThreads _oManagerThreads;
        private NewsFire.Utils.CShutdown.EShutdownMode eMode;
        private NewsFire.Utils.CShutdown.EShutdownType eType;
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShutdown));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
            this.datePickerShutdown = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerShutdown = new System.Windows.Forms.DateTimePicker();
            this.radioButtonNoShutdown = new System.Windows.Forms.RadioButton();
            this.radioButtonShutdownAtDate = new System.Windows.Forms.RadioButton();
            this.radioButtonShutdownDlFinished = new System.Windows.Forms.RadioButton();
            this.groupBoxShutdownMode = new System.Windows.Forms.GroupBox();
            this.radioButtonCloseApp = new System.Windows.Forms.RadioButton();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.radioButtonHibernate = new System.Windows.Forms.RadioButton();
            this.radioButtonSuspend = new System.Windows.Forms.RadioButton();
            this.radioButtonShutdown = new System.Windows.Forms.RadioButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxSaveShutdown = new System.Windows.Forms.CheckBox();
            this.groupBoxConfiguration.SuspendLayout();
            this.groupBoxShutdownMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(309, 318);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(225, 318);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.Controls.Add(this.datePickerShutdown);
            this.groupBoxConfiguration.Controls.Add(this.dateTimePickerShutdown);
            this.groupBoxConfiguration.Controls.Add(this.radioButtonNoShutdown);
            this.groupBoxConfiguration.Controls.Add(this.radioButtonShutdownAtDate);
            this.groupBoxConfiguration.Controls.Add(this.radioButtonShutdownDlFinished);
            this.groupBoxConfiguration.Location = new System.Drawing.Point(12, 12);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Size = new System.Drawing.Size(372, 143);
            this.groupBoxConfiguration.TabIndex = 4;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration de la fermeture";
            // 
            // datePickerShutdown
            // 
            this.datePickerShutdown.Location = new System.Drawing.Point(27, 97);
            this.datePickerShutdown.Name = "datePickerShutdown";
            this.datePickerShutdown.Size = new System.Drawing.Size(186, 20);
            this.datePickerShutdown.TabIndex = 6;
            // 
            // dateTimePickerShutdown
            // 
            this.dateTimePickerShutdown.Location = new System.Drawing.Point(219, 97);
            this.dateTimePickerShutdown.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerShutdown.Name = "dateTimePickerShutdown";
            this.dateTimePickerShutdown.Size = new System.Drawing.Size(79, 20);
            this.dateTimePickerShutdown.TabIndex = 5;
            // 
            // radioButtonNoShutdown
            // 
            this.radioButtonNoShutdown.AutoSize = true;
            this.radioButtonNoShutdown.Location = new System.Drawing.Point(6, 28);
            this.radioButtonNoShutdown.Name = "radioButtonNoShutdown";
            this.radioButtonNoShutdown.Size = new System.Drawing.Size(235, 17);
            this.radioButtonNoShutdown.TabIndex = 4;
            this.radioButtonNoShutdown.TabStop = true;
            this.radioButtonNoShutdown.Text = "Pas de fermeture programmée de l\'ordinateur";
            this.radioButtonNoShutdown.UseVisualStyleBackColor = true;
            this.radioButtonNoShutdown.CheckedChanged += new System.EventHandler(this.radioButtonNoShutdown_CheckedChanged);
            // 
            // radioButtonShutdownAtDate
            // 
            this.radioButtonShutdownAtDate.AutoSize = true;
            this.radioButtonShutdownAtDate.Location = new System.Drawing.Point(6, 74);
            this.radioButtonShutdownAtDate.Name = "radioButtonShutdownAtDate";
            this.radioButtonShutdownAtDate.Size = new System.Drawing.Size(158, 17);
            this.radioButtonShutdownAtDate.TabIndex = 3;
            this.radioButtonShutdownAtDate.TabStop = true;
            this.radioButtonShutdownAtDate.Text = "Fermeture à une date/heure";
            this.radioButtonShutdownAtDate.UseVisualStyleBackColor = true;
            this.radioButtonShutdownAtDate.CheckedChanged += new System.EventHandler(this.radioButtonShutdownAtDate_CheckedChanged);
            // 
            // radioButtonShutdownDlFinished
            // 
            this.radioButtonShutdownDlFinished.AutoSize = true;
            this.radioButtonShutdownDlFinished.Location = new System.Drawing.Point(6, 51);
            this.radioButtonShutdownDlFinished.Name = "radioButtonShutdownDlFinished";
            this.radioButtonShutdownDlFinished.Size = new System.Drawing.Size(207, 17);
            this.radioButtonShutdownDlFinished.TabIndex = 2;
            this.radioButtonShutdownDlFinished.TabStop = true;
            this.radioButtonShutdownDlFinished.Text = "Fermeture à la fin des téléchargements";
            this.radioButtonShutdownDlFinished.UseVisualStyleBackColor = true;
            // 
            // groupBoxShutdownMode
            // 
            this.groupBoxShutdownMode.Controls.Add(this.radioButtonCloseApp);
            this.groupBoxShutdownMode.Controls.Add(this.pictureBox);
            this.groupBoxShutdownMode.Controls.Add(this.radioButtonHibernate);
            this.groupBoxShutdownMode.Controls.Add(this.radioButtonSuspend);
            this.groupBoxShutdownMode.Controls.Add(this.radioButtonShutdown);
            this.groupBoxShutdownMode.Location = new System.Drawing.Point(12, 161);
            this.groupBoxShutdownMode.Name = "groupBoxShutdownMode";
            this.groupBoxShutdownMode.Size = new System.Drawing.Size(372, 125);
            this.groupBoxShutdownMode.TabIndex = 5;
            this.groupBoxShutdownMode.TabStop = false;
            this.groupBoxShutdownMode.Text = "Mode de fermeture";
            // 
            // radioButtonCloseApp
            // 
            this.radioButtonCloseApp.AutoSize = true;
            this.radioButtonCloseApp.Location = new System.Drawing.Point(6, 51);
            this.radioButtonCloseApp.Name = "radioButtonCloseApp";
            this.radioButtonCloseApp.Size = new System.Drawing.Size(203, 17);
            this.radioButtonCloseApp.TabIndex = 4;
            this.radioButtonCloseApp.TabStop = true;
            this.radioButtonCloseApp.Text = "Fermeture de l\'application uniquement";
            this.radioButtonCloseApp.UseVisualStyleBackColor = true;
            this.radioButtonCloseApp.CheckedChanged += new System.EventHandler(this.radioButtonCloseApp_CheckedChanged);
            // 
            // pictureBox
            // 
            this.pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox.Location = new System.Drawing.Point(334, 13);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(32, 32);
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            // 
            // radioButtonHibernate
            // 
            this.radioButtonHibernate.AutoSize = true;
            this.radioButtonHibernate.Location = new System.Drawing.Point(6, 97);
            this.radioButtonHibernate.Name = "radioButtonHibernate";
            this.radioButtonHibernate.Size = new System.Drawing.Size(208, 17);
            this.radioButtonHibernate.TabIndex = 2;
            this.radioButtonHibernate.TabStop = true;
            this.radioButtonHibernate.Text = "Mise en veille prolongée de l\'ordinateur";
            this.radioButtonHibernate.UseVisualStyleBackColor = true;
            this.radioButtonHibernate.CheckedChanged += new System.EventHandler(this.radioButtonHibernate_CheckedChanged);
            // 
            // radioButtonSuspend
            // 
            this.radioButtonSuspend.AutoSize = true;
            this.radioButtonSuspend.Location = new System.Drawing.Point(6, 74);
            this.radioButtonSuspend.Name = "radioButtonSuspend";
            this.radioButtonSuspend.Size = new System.Drawing.Size(158, 17);
            this.radioButtonSuspend.TabIndex = 1;
            this.radioButtonSuspend.TabStop = true;
            this.radioButtonSuspend.Text = "Mise en veille de l\'ordinateur";
            this.radioButtonSuspend.UseVisualStyleBackColor = true;
            this.radioButtonSuspend.CheckedChanged += new System.EventHandler(this.radioButtonSuspend_CheckedChanged);
            // 
            // radioButtonShutdown
            // 
            this.radioButtonShutdown.AutoSize = true;
            this.radioButtonShutdown.Location = new System.Drawing.Point(6, 28);
            this.radioButtonShutdown.Name = "radioButtonShutdown";
            this.radioButtonShutdown.Size = new System.Drawing.Size(141, 17);
            this.radioButtonShutdown.TabIndex = 0;
            this.radioButtonShutdown.TabStop = true;
            this.radioButtonShutdown.Text = "Fermeture de l\'ordinateur";
            this.radioButtonShutdown.UseVisualStyleBackColor = true;
            this.radioButtonShutdown.CheckedChanged += new System.EventHandler(this.radioButtonShutdown_CheckedChanged);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "hibernate.png");
            this.imageList.Images.SetKeyName(1, "veille.png");
            this.imageList.Images.SetKeyName(2, "arret.png");
            this.imageList.Images.SetKeyName(3, "shutdown-ns.png");
            // 
            // checkBoxSaveShutdown
            // 
            this.checkBoxSaveShutdown.AutoSize = true;
            this.checkBoxSaveShutdown.Location = new System.Drawing.Point(12, 292);
            this.checkBoxSaveShutdown.Name = "checkBoxSaveShutdown";
            this.checkBoxSaveShutdown.Size = new System.Drawing.Size(236, 17);
            this.checkBoxSaveShutdown.TabIndex = 6;
            this.checkBoxSaveShutdown.Text = "Sauvegarde de la configuration de fermeture";
            this.checkBoxSaveShutdown.UseVisualStyleBackColor = true;
            this.checkBoxSaveShutdown.CheckedChanged += new System.EventHandler(this.checkBoxSaveShutdown_CheckedChanged);
            // 
            // FormShutdown
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(396, 353);
            this.Controls.Add(this.checkBoxSaveShutdown);
            this.Controls.Add(this.groupBoxShutdownMode);
            this.Controls.Add(this.groupBoxConfiguration);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShutdown";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration de la fermeture de l\'ordinateur";
            this.TopMost = true;
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.groupBoxShutdownMode.ResumeLayout(false);
            this.groupBoxShutdownMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public FormShutdown(ref NewsFire.Utils.CShutdown oShutdown, ref CManageThreads oManagerThreads)
        {
            InitializeComponent();
            _oShutdown = oShutdown;
            _oManagerThreads = oManagerThreads;

            ApplyLanguage();
            this.dateTimePickerShutdown.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerShutdown.ShowUpDown = true;

            switch (_oShutdown.ShutdownType)
            {
                case Utils.CShutdown.EShutdownType.NoShutdown:
                    this.radioButtonNoShutdown.Checked = true;
                    this.radioButtonShutdown.Enabled = false;
                    this.radioButtonSuspend.Enabled = false;
                    this.radioButtonHibernate.Enabled = false;
                    this.radioButtonCloseApp.Enabled = false;
                    break;
                case Utils.CShutdown.EShutdownType.ShutdownAtDateTime:
                    this.radioButtonShutdownAtDate.Checked = true;
                    this.dateTimePickerShutdown.Value = _oShutdown.TimeShutdown;
                    this.datePickerShutdown.Value = _oShutdown.DateShutdown;
                    break;
                case Utils.CShutdown.EShutdownType.ShutdownAtDownloadsEnd:
                    this.radioButtonShutdownDlFinished.Checked = true;
                    break;
            }
            this.eType = _oShutdown.ShutdownType;

            switch (_oShutdown.ShutdownMode)
            {
                case Utils.CShutdown.EShutdownMode.CloseApp:
                    radioButtonCloseApp.Checked = true;
                    pictureBox.BackgroundImage = this.imageList.Images[3];
                    break;
                case Utils.CShutdown.EShutdownMode.Shutdown:
                    radioButtonShutdown.Checked = true;
                    pictureBox.BackgroundImage = this.imageList.Images[2];
                    break;
                case Utils.CShutdown.EShutdownMode.Suspend:
                    radioButtonSuspend.Checked = true;
                    pictureBox.BackgroundImage = this.imageList.Images[1];
                    break;
                case Utils.CShutdown.EShutdownMode.Hibernate:
                    radioButtonHibernate.Checked = true;
                    pictureBox.BackgroundImage = this.imageList.Images[0];
                    break;
            }
            this.eMode = _oShutdown.ShutdownMode;

            this.dateTimePickerShutdown.Enabled = this.radioButtonShutdownAtDate.Checked;
            this.datePickerShutdown.Enabled = this.radioButtonShutdownAtDate.Checked;

            this.checkBoxSaveShutdown.Checked = _oManagerThreads._bIsShutdownSaved;
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("ShutdownSetup");
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
                this.buttonOk.Text = resourceManager.GetString("Ok");
                this.groupBoxConfiguration.Text = resourceManager.GetString("ConfigurationShutdown");
                this.groupBoxShutdownMode.Text = resourceManager.GetString("ShutdownMode");
                this.radioButtonNoShutdown.Text = resourceManager.GetString("ShutdownNoShutdown");
                this.radioButtonShutdownDlFinished.Text = resourceManager.GetString("ShutdownEndDownloads");
                this.radioButtonShutdownAtDate.Text = resourceManager.GetString("ShutdownDateTime");
                this.radioButtonShutdown.Text = resourceManager.GetString("ShutdownComputer");
                this.radioButtonSuspend.Text = resourceManager.GetString("ShutdownSuspendComputer");
                this.radioButtonHibernate.Text = resourceManager.GetString("ShutdownHibernateComputer");
                this.radioButtonCloseApp.Text = resourceManager.GetString("ShutdownCloseApp");
                this.checkBoxSaveShutdown.Text = resourceManager.GetString("ShutdownSaveShutdown");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void radioButtonShutdownAtDate_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dateTimePickerShutdown.Enabled = this.radioButtonShutdownAtDate.Checked;
            this.datePickerShutdown.Enabled = this.radioButtonShutdownAtDate.Checked;
        }

        private void radioButtonNoShutdown_CheckedChanged(object sender, System.EventArgs e)
        {
            this.radioButtonShutdown.Enabled = !this.radioButtonNoShutdown.Checked;
            this.radioButtonSuspend.Enabled = !this.radioButtonNoShutdown.Checked;
            this.radioButtonHibernate.Enabled = !this.radioButtonNoShutdown.Checked;
            this.radioButtonCloseApp.Enabled = !this.radioButtonNoShutdown.Checked;
        }

        private void radioButtonShutdown_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox.BackgroundImage = this.imageList.Images[2];
        }

        private void radioButtonSuspend_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox.BackgroundImage = this.imageList.Images[1];
        }

        private void radioButtonHibernate_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox.BackgroundImage = this.imageList.Images[0];
        }

        private void radioButtonCloseApp_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox.BackgroundImage = this.imageList.Images[3];
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            _oShutdown.DateHorodate = DateTime.Now;

            if (radioButtonNoShutdown.Checked)
            {
                _oShutdown.ShutdownType = Utils.CShutdown.EShutdownType.NoShutdown;
            }
            else if (radioButtonShutdownDlFinished.Checked)
            {
                _oShutdown.ShutdownType = Utils.CShutdown.EShutdownType.ShutdownAtDownloadsEnd;
            }
            else if (radioButtonShutdownAtDate.Checked)
            {
                _oShutdown.ShutdownType = Utils.CShutdown.EShutdownType.ShutdownAtDateTime;
                _oShutdown.TimeShutdown = dateTimePickerShutdown.Value;
                _oShutdown.DateShutdown = datePickerShutdown.Value;

                DateTime dtCurrentDateTime = DateTime.Now;
                DateTime dtShutdownDateTime = new DateTime(_oShutdown.DateShutdown.Year, _oShutdown.DateShutdown.Month, _oShutdown.DateShutdown.Day, _oShutdown.TimeShutdown.Hour, _oShutdown.TimeShutdown.Minute, _oShutdown.TimeShutdown.Second);

                if ((dtCurrentDateTime > dtShutdownDateTime) &&
                    !((dtCurrentDateTime.Day == _oShutdown.DateShutdown.Day) && (dtCurrentDateTime.Month == _oShutdown.DateShutdown.Month) && (dtCurrentDateTime.Year == _oShutdown.DateShutdown.Year)))
                {
                    MessageBox.Show(resourceManager.GetString("DateHourCannotBeAttained"));
                }
            }

            if (radioButtonShutdown.Checked)
            {
                _oShutdown.ShutdownMode = Utils.CShutdown.EShutdownMode.Shutdown;
            }
            else if (radioButtonSuspend.Checked)
            {
                _oShutdown.ShutdownMode = Utils.CShutdown.EShutdownMode.Suspend;
            }
            else if (radioButtonHibernate.Checked)
            {
                _oShutdown.ShutdownMode = Utils.CShutdown.EShutdownMode.Hibernate;
            }
            else if (radioButtonCloseApp.Checked)
            {
                _oShutdown.ShutdownMode = Utils.CShutdown.EShutdownMode.CloseApp;
            }
        }

        private void checkBoxSaveShutdown_CheckedChanged(object sender, EventArgs e)
        {
            _oManagerThreads._bIsShutdownSaved = this.checkBoxSaveShutdown.Checked;
        }
    }
}

#pragma warning restore 1591
