using System;
using System.Windows.Forms;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Compte à rebours avant l'action programmée (arrêt, veille, hibernation ou fermeture
    /// de CyveTia), affiché par CManageThreads quand PopupBeforeShutdown est actif.
    /// </summary>
    public partial class FormShutdownConfirm : Form
    {
        /// <summary>
        /// Durée du compte à rebours en secondes
        /// </summary>
        public const int C_iCountdown = 30;

        private CManageThreads _oManagerThreads;
        private CShutdown _oShutdown;
        private int _iRemainingSeconds = C_iCountdown;
        private System.Resources.ResourceManager resourceManager;

        public FormShutdownConfirm(CManageThreads oManagerThreads, ref CShutdown oShutdown)
        {
            InitializeComponent();
            _oManagerThreads = oManagerThreads;
            _oShutdown = oShutdown;
            ApplyLanguage();
            UpdateCountdown();
            timerCountdown.Start();
        }

        /// <summary>
        /// Lance l'action du mode d'arrêt. Le mode n'est pas remis à zéro : l'appelant le relit
        /// pour savoir s'il doit relancer les threads NNTP.
        /// </summary>
        public static void configureShutdown(CShutdown oShutdown, CManageThreads oManagerThreads)
        {
            switch (oShutdown.ShutdownMode)
            {
                case CShutdown.EShutdownMode.Shutdown:
                    oShutdown.ShutdownComputer();
                    break;
                case CShutdown.EShutdownMode.Suspend:
                    oShutdown.SuspendComputer();
                    break;
                case CShutdown.EShutdownMode.Hibernate:
                    oShutdown.HibernateComputer();
                    break;
                case CShutdown.EShutdownMode.CloseApp:
                    // Appelé depuis le timer d'arrêt : la fermeture se fait sur le thread de la fenêtre
                    FormCyveTia._oRefForm.BeginInvoke(new MethodInvoker(FormCyveTia._oRefForm.CloseApplicationWithoutAsking));
                    break;
            }
        }

        private void ApplyLanguage()
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(NewsFire.Data.CCyveTiaConfigurationDB.getInstance().Language);
                resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());

                this.Text = resourceManager.GetString("ShutdownConfirmTitle");
                this.labelShutdown.Text = _oShutdown.ToString();
                this.buttonOk.Text = resourceManager.GetString("Ok");
                this.buttonCancel.Text = resourceManager.GetString("Cancel");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateCountdown()
        {
            labelCountdown.Text = String.Format(resourceManager.GetString("ShutdownConfirmCountdown"), _iRemainingSeconds);
        }

        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            _iRemainingSeconds--;
            if (_iRemainingSeconds <= 0)
            {
                buttonOk_Click(null, null);
                return;
            }
            UpdateCountdown();
        }

        /// <summary>
        /// Fin du compte à rebours (ou OK) : comme sans popup, les threads NNTP sont arrêtés,
        /// l'action est lancée, puis ils repartent sauf si CyveTia se ferme.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            timerCountdown.Stop();
            this.Close();
            _oManagerThreads.AbortNntpThreads();
            configureShutdown(_oShutdown, _oManagerThreads);
            if (_oShutdown.ShutdownMode != CShutdown.EShutdownMode.CloseApp)
            {
                _oManagerThreads.StartNntpThreads(FormCyveTia._bIsAppliPaused);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            timerCountdown.Stop();
            this.Close();
        }
    }
}
