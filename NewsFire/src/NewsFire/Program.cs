using System;
using System.Configuration;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;

using NewsFire.Utils;

namespace NewsFire
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée : une seule instance ; une seconde instance passe son NZB à la première.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            FormCyveTia._bIsAppliPortable = "true".Equals(ConfigurationManager.AppSettings["Portable"], StringComparison.OrdinalIgnoreCase);

            // Another instance holds the remoting endpoint: hand the NZB over and stop.
            if (IsAnotherInstanceRunning())
            {
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);
                IObjectComm oObjectComm = (IObjectComm)Activator.GetObject(typeof(IObjectComm),
                    "tcp://localhost:" + FormCyveTia.C_iTcpRemotingPort + "/" + FormCyveTia.C_strObjectCommManager);
                if (args.Length > 0)
                {
                    oObjectComm.LoadNzbFile(Path.GetFullPath(args[0]));
                }
                oObjectComm.setForegroundWindow();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Control.CheckForIllegalCrossThreadCalls = false;

            FormCyveTia oForm = new FormCyveTia();
            if (!oForm._bCanLaunchAppli)
            {
                oForm.Dispose();
                return;
            }
            Application.Run(oForm);
        }

        private static bool IsAnotherInstanceRunning()
        {
            try
            {
                using (System.Net.Sockets.TcpClient oClient = new System.Net.Sockets.TcpClient())
                {
                    oClient.Connect("127.0.0.1", FormCyveTia.C_iTcpRemotingPort);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
