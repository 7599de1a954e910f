using System;
using System.IO;
using Microsoft.Win32;

namespace NewsFire.Utils
{
    /// <summary>
    /// The program's keys in the registry: the installer's language, the install path and the
    /// association of .nzb files with the program.
    /// </summary>
    public static class CRegistry
    {
        private const string C_strKeyApp = @"Software\CyveTia";
        private const string C_strNzbFileType = "CyveTia.nzb";

        private static string GetExePath()
        {
            return Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
        }

        /// <summary>
        /// Language chosen in the installer (e.g. "fr-FR"), or null when none was.
        /// </summary>
        public static string GetInstallLanguage()
        {
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(C_strKeyApp))
            {
                return (null == oKey) ? null : oKey.GetValue("Language") as string;
            }
        }

        /// <summary>
        /// Opens .nzb files with this program.
        /// </summary>
        public static void ManageRegistry()
        {
            try
            {
                using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"Software\Classes\.nzb"))
                {
                    oKey.SetValue("", C_strNzbFileType);
                }
                using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + C_strNzbFileType + @"\shell\open\command"))
                {
                    oKey.SetValue("", "\"" + GetExePath() + "\" \"%1\"");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the folder the program runs from.
        /// </summary>
        public static void UpdateInstallPath()
        {
            try
            {
                using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(C_strKeyApp))
                {
                    oKey.SetValue("InstallPath", Path.GetDirectoryName(GetExePath()));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
