using System;
using System.Configuration;
using System.Net;
using System.Windows.Forms;
using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
    /// <summary>
    /// Recherche d'une nouvelle version : la dernière version publiée est lue à l'adresse
    /// que donne le réglage VersionCheckUrl du fichier de configuration du programme
    /// (première ligne de la réponse, ex. "0.8.8.0"), puis comparée à celle de l'assembly.
    /// Lancé sur un thread (menu, ou au démarrage si CheckCyvetiaUpdate).
    /// </summary>
    public class CCheckVersion
    {
        /// <summary>
        /// Clé (appSettings) de l'adresse de la dernière version ; vide = pas de vérification
        /// </summary>
        public const string C_strVersionUrlKey = "VersionCheckUrl";

        private static CCheckVersion _oCheckVersion = null;

        private CCheckVersion()
        {
        }

        public static CCheckVersion GetCheckVersion()
        {
            if (null == _oCheckVersion)
            {
                _oCheckVersion = new CCheckVersion();
            }
            return _oCheckVersion;
        }

        /// <summary>
        /// Lit la dernière version à l'adresse donnée et la compare à celle du programme :
        /// positif si elle est plus récente, 0 si identique, négatif si plus ancienne.
        /// </summary>
        public int CompareWithLatestVersion(string strUrl, out string strLatestVersion)
        {
            using (WebClient oClient = new WebClient())
            {
                strLatestVersion = oClient.DownloadString(strUrl).Trim().Split('\n')[0].Trim();
            }
            return new Version(strLatestVersion).CompareTo(new Version(CAssemblyInfos.GetAssemblyInfos().AssemblyVersion));
        }

        /// <summary>
        /// Vérification du menu : donne toujours une réponse (nouvelle version, à jour, ou erreur)
        /// </summary>
        public void CheckForNewVersion()
        {
            Check(true);
        }

        /// <summary>
        /// Vérification au démarrage : ne signale qu'une nouvelle version
        /// </summary>
        public void CheckForNewVersionWhenStartingApplication()
        {
            Check(false);
        }

        private void Check(bool bAlwaysReport)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("NewsFire.String", System.Reflection.Assembly.GetExecutingAssembly());
            string strTitle = resourceManager.GetString("menuSearchForUpdates");
            try
            {
                string strUrl = ConfigurationManager.AppSettings[C_strVersionUrlKey];
                if (String.IsNullOrEmpty(strUrl))
                {
                    if (bAlwaysReport)
                    {
                        MessageBox.Show(resourceManager.GetString("CheckVersionNoSource"), strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                string strLatestVersion;
                if (CompareWithLatestVersion(strUrl, out strLatestVersion) > 0)
                {
                    MessageBox.Show(String.Format(resourceManager.GetString("CheckVersionNewVersion"), strLatestVersion, CAssemblyInfos.GetAssemblyInfos().AssemblyVersion),
                        strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (bAlwaysReport)
                {
                    MessageBox.Show(String.Format(resourceManager.GetString("CheckVersionUpToDate"), CAssemblyInfos.GetAssemblyInfos().AssemblyVersion),
                        strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Au démarrage, une erreur (réseau, réponse illisible) est ignorée
                if (bAlwaysReport && !(ex is System.Threading.ThreadAbortException))
                {
                    MessageBox.Show(resourceManager.GetString("CheckVersionError") + "\r\n" + ex.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
