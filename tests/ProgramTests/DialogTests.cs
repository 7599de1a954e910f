using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using NewsFire;
using NewsFire.Data;
using NewsFire.Utils;
using Xunit;

namespace ProgramTests
{
    /// <summary>The rules the dialogs rest on: preferences saved and read back, the scheduled shutdown action, the update check.</summary>
    public class DialogTests
    {
        private static object ValueFor(PropertyInfo oProp, int i)
        {
            if (oProp.PropertyType == typeof(bool)) return i % 2 == 0;
            if (oProp.PropertyType == typeof(int)) return 1000 + i;
            return "/tmp/h6 value '" + i;
        }

        [Fact]
        public void PreferencesSavedAreReadBackByGetAppConfiguration()
        {
            CManageDatabase oDb = TestDatabase.Use(Path.Combine(Path.GetTempPath(), "h6-prefs-" + Guid.NewGuid().ToString("N") + ".db"));
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();
            // Every setting of the dialog (the web server's start flag belongs to the main window).
            PropertyInfo[] tabProps = typeof(CCyveTiaConfigurationDB).GetProperties()
                .Where(p => p.CanWrite && p.Name != "WebServerToStart" && p.Name != "Language").ToArray();
            object[] tabBefore = tabProps.Select(p => p.GetValue(oConf)).ToArray();
            string strLanguage = oConf.Language;
            try
            {
                for (int i = 0; i < tabProps.Length; i++) tabProps[i].SetValue(oConf, ValueFor(tabProps[i], i));
                oConf.Language = "en-US";
                FormPreferences.SaveConfiguration(oConf);

                for (int i = 0; i < tabProps.Length; i++) tabProps[i].SetValue(oConf, ValueFor(tabProps[i], i + 1));
                oConf.Language = "fr-FR";
                oDb.GetAppConfiguration();

                for (int i = 0; i < tabProps.Length; i++) Assert.Equal(ValueFor(tabProps[i], i), tabProps[i].GetValue(oConf));
                Assert.Equal("en-US", oConf.Language);
            }
            finally
            {
                for (int i = 0; i < tabProps.Length; i++) tabProps[i].SetValue(oConf, tabBefore[i]);
                oConf.Language = strLanguage;
            }
        }

        [DllImport("libc")] private static extern int dup(int iFd);
        [DllImport("libc")] private static extern int dup2(int iFd, int iFd2);
        [DllImport("libc")] private static extern int close(int iFd);

        [Fact]
        public void ScheduledActionReachesThePowerCall()
        {
            // The Win32 stand-in writes each power request it receives on stderr, read back here from a file.
            string strFile = Path.GetTempFileName();
            int iSavedStderr = dup(2);
            using (FileStream oFile = new FileStream(strFile, FileMode.Create))
            {
                dup2((int)oFile.SafeFileHandle.DangerousGetHandle(), 2);
                try
                {
                    foreach (CShutdown.EShutdownMode eMode in new[] { CShutdown.EShutdownMode.Shutdown, CShutdown.EShutdownMode.Suspend, CShutdown.EShutdownMode.Hibernate })
                    {
                        FormShutdownConfirm.configureShutdown(new CShutdown { ShutdownMode = eMode }, null);
                    }
                }
                finally
                {
                    dup2(iSavedStderr, 2);
                    close(iSavedStderr);
                }
            }
            string strRequests = File.ReadAllText(strFile);
            File.Delete(strFile);
            Assert.Contains("ExitWindowsEx(flags=0x5,", strRequests);
            Assert.Contains("SetSuspendState(hibernate=0,", strRequests);
            Assert.Contains("SetSuspendState(hibernate=1,", strRequests);
        }

        [Fact]
        public void UpdateCheckComparesTheLatestVersionWithTheProgramOne()
        {
            string strFile = Path.GetTempFileName();
            string strCurrent = CAssemblyInfos.GetAssemblyInfos().AssemblyVersion;
            string strLatest;
            try
            {
                File.WriteAllText(strFile, "99.0.0.0\nnotes\n");
                Assert.True(CCheckVersion.GetCheckVersion().CompareWithLatestVersion(new Uri(strFile).AbsoluteUri, out strLatest) > 0);
                Assert.Equal("99.0.0.0", strLatest);

                File.WriteAllText(strFile, strCurrent + "\n");
                Assert.Equal(0, CCheckVersion.GetCheckVersion().CompareWithLatestVersion(new Uri(strFile).AbsoluteUri, out strLatest));

                File.WriteAllText(strFile, "0.0.0.1");
                Assert.True(CCheckVersion.GetCheckVersion().CompareWithLatestVersion(new Uri(strFile).AbsoluteUri, out strLatest) < 0);

                // A page that holds no version is an error, which the menu check reports.
                File.WriteAllText(strFile, "<html>not found</html>");
                Assert.ThrowsAny<Exception>(() => CCheckVersion.GetCheckVersion().CompareWithLatestVersion(new Uri(strFile).AbsoluteUri, out strLatest));
            }
            finally
            {
                File.Delete(strFile);
            }
        }
    }
}
