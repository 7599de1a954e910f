using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ClassLibraryNNTP.NZBParser;
using GlacialComponents.Controls;
using NewsFire;
using NewsFire.Data;
using NewsFire.Utils;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// Post-processing of a finished NZB by the par2/unrar thread that CManageThreads starts:
    /// par2 repair (Debian's par2 behind phpar2/phpar2.exe), 7z extraction, .001 join, deletion
    /// of the listed extensions and of the download folder.
    /// </summary>
    [Collection("Program singletons")]
    public class PostProcessingTests : IDisposable
    {
        private readonly string _strRoot = Path.Combine(Path.GetTempPath(), "cyvetia-pp-" + Guid.NewGuid().ToString("N"));
        private readonly string _strDlDir;
        private readonly string _strExtractDir;
        private readonly GlacialList _oThreadList = new GlacialList();
        private CManageThreads _oManager;

        public PostProcessingTests()
        {
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();
            oConf.CacheDir = Path.Combine(_strRoot, "cache");
            oConf.DownloadDir = Path.Combine(_strRoot, "download");
            oConf.ExtractedDir = Path.Combine(_strRoot, "extracted");
            oConf.AutoPar2Unrar = true;
            oConf.SeparateFolders = true;
            oConf.AutoDelDlFolder = true;
            oConf.AutoDelCompleteDlFromBatchList = false;
            oConf.ExtensionsToDeleteAfterDl = "nfo;sfv";
            oConf.StoreLogs = true;
            oConf.StoreNzb = true;
            Directory.CreateDirectory(oConf.CacheDir);
            _strDlDir = Path.Combine(oConf.DownloadDir, "set");
            _strExtractDir = Path.Combine(oConf.ExtractedDir, "set");
            Directory.CreateDirectory(_strDlDir);

            // a database of its own (logs), no server
            TestDatabase.Use(Path.Combine(_strRoot, "CyveTia.db"));
            CManageServers.getInstance().loadServers();
            CSynchroTaskList.GetSynchroTaskListObject().GlacialTaskList = new GlacialList();
            CSynchroTaskList.GetSynchroTaskListObject().GlacialTaskListResume = new GlacialList();
        }

        public void Dispose()
        {
            if (_oManager != null)
                _oManager.Shutdown();
            try { Directory.Delete(_strRoot, true); } catch (Exception) { }
        }

        private static void Run(string strDir, string strExe, string strArgs)
        {
            ProcessStartInfo oInfo = new ProcessStartInfo(strExe, strArgs) { WorkingDirectory = strDir, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process oProcess = Process.Start(oInfo))
            {
                oProcess.StandardOutput.ReadToEnd();
                oProcess.WaitForExit();
                Assert.Equal(0, oProcess.ExitCode);
            }
        }

        private static byte[] RandomBytes(int iLength, int iSeed)
        {
            byte[] tabData = new byte[iLength];
            new Random(iSeed).NextBytes(tabData);
            return tabData;
        }

        private static void Damage(string strFile)
        {
            byte[] tabData = File.ReadAllBytes(strFile);
            Array.Clear(tabData, 5000, 3000);
            File.WriteAllBytes(strFile, tabData);
        }

        /// <summary>
        /// A downloaded NZB of the download folder's files (all assembled), known to the database,
        /// plus the files held back (paused) by the smart download.
        /// </summary>
        private CNzbFiles MakeNzb(params string[] tabPaused)
        {
            CNzbFiles oNzb = new CNzbFiles();
            oNzb.SeparatedFolderName = "set";
            oNzb.NzbId = CManageDatabase.GetCyveTiaManageDb().SaveNzb(new byte[] { 1 }, "set");
            foreach (string strFile in Directory.GetFiles(_strDlDir))
            {
                CNntpFile oFile = new CNntpFile("p", "\"" + Path.GetFileName(strFile) + "\" yEnc (1/1)", "0", oNzb);
                oFile.PartsAssemblied = true;
                oNzb.AddFile(oFile);
            }
            foreach (string strName in tabPaused)
            {
                CNntpFile oFile = new CNntpFile("p", "\"" + strName + "\" yEnc (1/1)", "0", oNzb);
                oFile.IsPaused = true;
                oNzb.AddFile(oFile);
            }
            return oNzb;
        }

        private void Start(CNzbFiles oNzb)
        {
            _oManager = new CManageThreads(_oThreadList, new ZedGraph.ZedGraphControl());
            _oManager.PostNzbFiles(oNzb);
        }

        private static void WaitFor(Func<bool> fCondition)
        {
            for (int i = 0; i < 600 && !fCondition(); i++)
                Thread.Sleep(100);
            Assert.True(fCondition(), "timed out");
        }

        private static string[] Logs(CNzbFiles oNzb)
        {
            DataTable oTable = CManageDatabase.GetCyveTiaManageDb().GetNzbLogs(oNzb.NzbId).Tables[0];
            return oTable.Rows.Cast<DataRow>().Select(r => r["Log_Msg"].ToString()).ToArray();
        }

        [Fact]
        public void FinishedNzbIsRepairedExtractedJoinedAndCleanedUp()
        {
            byte[] tabArchived = RandomBytes(250000, 1), tabMovie = RandomBytes(150000, 2);
            tabMovie[5] = (byte)'x';
            File.WriteAllBytes(Path.Combine(_strDlDir, "data.bin"), tabArchived);
            Run(_strDlDir, "7zz", "a -mx0 -v100k archive.7z data.bin");
            File.Delete(Path.Combine(_strDlDir, "data.bin"));
            File.WriteAllBytes(Path.Combine(_strDlDir, "movie.avi.001"), tabMovie.Take(80000).ToArray());
            File.WriteAllBytes(Path.Combine(_strDlDir, "movie.avi.002"), tabMovie.Skip(80000).ToArray());
            File.WriteAllText(Path.Combine(_strDlDir, "readme.nfo"), "release notes");
            Run(_strDlDir, "par2", "c -q -s4000 -r10 set.par2 archive.7z.001 archive.7z.002 archive.7z.003 movie.avi.001 movie.avi.002 readme.nfo");
            Damage(Path.Combine(_strDlDir, "archive.7z.002"));
            // a later volume and a later part without their first ones: nothing extracts or joins them
            File.WriteAllBytes(Path.Combine(_strDlDir, "other.7z.004"), RandomBytes(3000, 5));
            File.WriteAllBytes(Path.Combine(_strDlDir, "lone.bin.002"), RandomBytes(3000, 6));
            CNzbFiles oNzb = MakeNzb();

            Start(oNzb);
            WaitFor(() => oNzb.RepairAndExtractDone);

            Assert.Equal(tabArchived, File.ReadAllBytes(Path.Combine(_strExtractDir, "data.bin")));
            Assert.Equal(tabMovie, File.ReadAllBytes(Path.Combine(_strExtractDir, "movie.avi")));
            // the .nfo went with the other loose files, then was deleted as a listed extension; the
            // unprocessed volume and part are kept
            Assert.Equal(new[] { "data.bin", "lone.bin.002", "movie.avi", "other.7z.004" }, Directory.GetFiles(_strExtractDir).Select(Path.GetFileName).OrderBy(s => s).ToArray());
            Assert.False(Directory.Exists(_strDlDir));
            string[] tabLogs = Logs(oNzb);
            Assert.Contains(CThreadPar2Unrar.GetPar2Info(0), tabLogs);
            Assert.Contains(tabLogs, s => s.EndsWith("set") && s != CThreadPar2Unrar.GetPar2Info(0));
            Assert.EndsWith("set", _oThreadList.Items[0].SubItems[2].Text);
            // the NZB, done, no longer holds the end of downloads (shutdown, purge)
            Assert.False(_oManager.IsNzbToFinish());
        }

        [Fact]
        public void RepairLackingBlocksFetchesTheHeldBackVolumesThenRepairs()
        {
            File.WriteAllBytes(Path.Combine(_strDlDir, "file.bin"), RandomBytes(120000, 3));
            Run(_strDlDir, "par2", "c -q -s4000 -r10 -n1 file.par2 file.bin");
            string strVolume = Directory.GetFiles(_strDlDir, "file.vol*.par2").Single();
            File.Move(strVolume, Path.Combine(_strRoot, Path.GetFileName(strVolume)));
            byte[] tabGood = File.ReadAllBytes(Path.Combine(_strDlDir, "file.bin"));
            Damage(Path.Combine(_strDlDir, "file.bin"));
            CNzbFiles oNzb = MakeNzb(Path.GetFileName(strVolume));
            CNntpFile oVolume = oNzb.GetFile(oNzb.GetNbFiles() - 1);

            Start(oNzb);
            // par2 exits 2 (not enough blocks): the held-back volume is downloaded, the NZB waits
            WaitFor(() => !oVolume.IsPaused);
            Thread.Sleep(1500);
            Assert.False(oNzb.RepairAndExtractDone);
            Assert.Contains(Logs(oNzb), s => s.StartsWith(CThreadPar2Unrar.GetPar2Info(2)));

            // the volume arrives: the NZB is complete again and the repair succeeds
            File.Move(Path.Combine(_strRoot, Path.GetFileName(strVolume)), strVolume);
            oVolume.PartsAssemblied = true;
            WaitFor(() => oNzb.RepairAndExtractDone);
            Assert.Equal(tabGood, File.ReadAllBytes(Path.Combine(_strExtractDir, "file.bin")));
            Assert.Contains(CThreadPar2Unrar.GetPar2Info(0), Logs(oNzb));
        }

        [Fact]
        public void FailedRepairKeepsTheDownloadFolderAndExtractsNothing()
        {
            File.WriteAllBytes(Path.Combine(_strDlDir, "file.bin"), RandomBytes(120000, 4));
            Run(_strDlDir, "par2", "c -q -s4000 -r1 file.par2 file.bin");
            foreach (string strVolume in Directory.GetFiles(_strDlDir, "file.vol*.par2"))
                File.Delete(strVolume);
            Run(_strDlDir, "7zz", "a -mx0 archive.7z file.par2");
            Damage(Path.Combine(_strDlDir, "file.bin"));
            CNzbFiles oNzb = MakeNzb();

            Start(oNzb);
            WaitFor(() => oNzb.RepairAndExtractDone);

            Assert.Contains(CThreadPar2Unrar.GetPar2Info(2), Logs(oNzb));
            Assert.NotEqual(CThreadPar2Unrar.GetPar2Info(0), CThreadPar2Unrar.GetPar2Info(2));
            Assert.True(File.Exists(Path.Combine(_strDlDir, "file.bin")));
            Assert.True(File.Exists(Path.Combine(_strDlDir, "archive.7z")));
            Assert.False(Directory.Exists(_strExtractDir));
        }
    }
}
