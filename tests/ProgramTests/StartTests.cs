using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using NewsFire;
using Xunit;

// The program's classes are singletons and its start holds a fixed port: test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProgramTests
{
    /// <summary>
    /// The program's start as a user runs it: mono CyveTia.exe, a portable copy in a folder of its own.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "cyvetia-start-" + Guid.NewGuid().ToString("N"));
        // the user's folder, where the default folders go, holds an apostrophe
        private readonly string _strHome;
        private Process _oFirst;

        public StartTests()
        {
            string strBin = Path.GetDirectoryName(typeof(FormCyveTia).Assembly.Location);
            foreach (string strFile in Directory.GetFiles(strBin, "*", SearchOption.AllDirectories))
            {
                string strCopy = Path.Combine(_strDir, strFile.Substring(strBin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(strCopy));
                File.Copy(strFile, strCopy);
            }
            string strConfig = Path.Combine(_strDir, "CyveTia.exe.config");
            File.WriteAllText(strConfig, File.ReadAllText(strConfig).Replace("key=\"Portable\" value=\"false\"", "key=\"Portable\" value=\"true\""));
            _strHome = Directory.CreateDirectory(Path.Combine(_strDir, "o'home")).FullName;
        }

        public void Dispose()
        {
            Stop(_oFirst);
            try { Directory.Delete(_strDir, true); } catch (Exception) { }
        }

        private Process Start(string strArgs)
        {
            ProcessStartInfo oInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(_strDir, "CyveTia.exe") + "\" " + strArgs);
            oInfo.UseShellExecute = false;
            oInfo.EnvironmentVariables["HOME"] = _strHome;
            oInfo.WorkingDirectory = _strDir;
            return Process.Start(oInfo);
        }

        private static void Stop(Process oProcess)
        {
            if (oProcess != null && !oProcess.HasExited)
            {
                oProcess.Kill();
                oProcess.WaitForExit(10000);
            }
        }

        private static bool WaitFor(Func<bool> fCondition, int iSeconds)
        {
            for (int i = 0; i < iSeconds * 4; i++)
            {
                try { if (fCondition()) return true; } catch (Exception) { }
                Thread.Sleep(250);
            }
            return false;
        }

        private static bool IsListening()
        {
            using (TcpClient oClient = new TcpClient())
            {
                oClient.Connect("127.0.0.1", FormCyveTia.C_iTcpRemotingPort);
                return true;
            }
        }

        private object Query(string strSql)
        {
            using (SQLiteConnection oConn = new SQLiteConnection("Data Source=" + Path.Combine(_strDir, "CyveTia.db")))
            {
                oConn.Open();
                using (SQLiteCommand oCmd = new SQLiteCommand(strSql, oConn))
                    return oCmd.ExecuteScalar();
            }
        }

        [Fact]
        public void FirstStartCreatesTheDatabaseAndASecondStartHandsItsNzbToTheRunningWindow()
        {
            Assert.False(WaitFor(IsListening, 1), "another CyveTia runs on this machine");

            // first start: the database is created beside the exe (portable)
            _oFirst = Start("");
            Assert.True(WaitFor(() => File.Exists(Path.Combine(_strDir, "CyveTia.db")) && "fr-FR".Equals(Query("SELECT conf_value FROM Configuration WHERE conf_label='language'")) && IsListening(), 60), "database created");
            Assert.Equal(Path.Combine(_strHome, FormCyveTia._strAppTitle, "DOWNLOAD"), Query("SELECT conf_value FROM Configuration WHERE conf_label='downloaddir'"));
            Stop(_oFirst);
            Query("UPDATE Configuration SET conf_value='false' WHERE conf_label='checkopenextractinfolder'");

            // next start reads it; a second start passes its NZB to the running window and ends
            _oFirst = Start("");
            Assert.True(WaitFor(IsListening, 60), "second start");
            string strNzb = Path.Combine(_strDir, "handed.over.nzb");
            File.WriteAllText(strNzb, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<nzb xmlns=\"http://www.newzbin.com/DTD/2003/nzb\">"
                + "<file poster=\"p@example.test\" date=\"1300000000\" subject=\"handed &quot;a.bin&quot; yEnc (1/1)\"><groups><group>alt.binaries.test</group></groups>"
                + "<segments><segment bytes=\"100\" number=\"1\">part1of1.handed@example.test</segment></segments></file></nzb>");
            Process oSecond = Start("handed.over.nzb");
            Assert.True(oSecond.WaitForExit(60000), "handing over ends");
            Assert.Equal(0, oSecond.ExitCode);
            Assert.True(WaitFor(() => Convert.ToInt64(Query("SELECT COUNT(*) FROM Nzb WHERE Nzb_Name='handed.over'")) == 1, 60), "NZB loaded by the running window");
            Assert.False(_oFirst.HasExited);
        }
    }
}
