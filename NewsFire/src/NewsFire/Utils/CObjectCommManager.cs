using System;
using System.Windows.Forms;

namespace NewsFire.Utils
{
    /// <summary>
    /// Remoting endpoint (CObjectCommManager on port FormCyveTia.C_iTcpRemotingPort) through which a
    /// second start of the program hands its NZB file to the running window.
    /// </summary>
    public class CObjectCommManager : MarshalByRefObject, IObjectComm
    {
        /// <summary>
        /// The path is loaded by the window's remote NZB timer.
        /// </summary>
        public void LoadNzbFile(string strNzbFile)
        {
            FormCyveTia._strRemoteNzbToLoad = strNzbFile;
        }

        /// <summary>
        /// Remoting calls arrive on a pool thread: the window is brought forward on its own thread.
        /// </summary>
        public void setForegroundWindow()
        {
            FormCyveTia oForm = FormCyveTia._oRefForm;
            if (null != oForm && oForm.IsHandleCreated)
            {
                oForm.BeginInvoke((MethodInvoker)oForm.SetForegroundWindow);
            }
        }

        /// <summary>
        /// The singleton lives as long as the program.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
