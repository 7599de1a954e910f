using System;
using System.Reflection;
using System.Windows.Forms;

namespace NewsFire.Http.Component
{
    /// <summary>
    /// Navigateur de l'onglet web, avec un zoom de la page (50 à 200 %).
    /// </summary>
    public class CZoomBrowser : WebBrowser
    {
        private const int OLECMDID_OPTICAL_ZOOM = 63;
        private const int OLECMDEXECOPT_DONTPROMPTUSER = 2;

        /// <summary>
        /// Zoom optique de la page (IWebBrowser2.ExecWB). Sans moteur ActiveX (Mono),
        /// le zoom passe par le style du corps de la page.
        /// </summary>
        public void Zoom(int percent)
        {
            object oBrowser = null;
            try
            {
                oBrowser = this.ActiveXInstance;
            }
            catch (Exception) { }
            if (oBrowser != null)
            {
                oBrowser.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, oBrowser,
                    new object[] { OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT_DONTPROMPTUSER, percent, IntPtr.Zero });
            }
            else if (this.Document != null && this.Document.Body != null)
            {
                this.Document.Body.Style = "zoom:" + percent + "%";
            }
        }
    }
}
