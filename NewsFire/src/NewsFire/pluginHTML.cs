using System;
using System.Runtime.InteropServices;

namespace NewsFire
{
    /// <summary>
    /// Objet donné aux scripts des pages du navigateur (window.external), voir
    /// webBrowser_DocumentCompleted. Il doit être visible de COM pour être accepté
    /// par WebBrowser.ObjectForScripting.
    /// </summary>
    [ComVisible(true)]
    public class pluginHTML
    {
        private FormCyveTia _oForm;

        public pluginHTML(FormCyveTia oForm)
        {
            _oForm = oForm;
        }
    }
}
