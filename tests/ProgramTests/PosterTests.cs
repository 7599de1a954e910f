using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ClassLibraryNNTP;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.YEncEncoder;
using GlacialComponents.Controls;
using NewsFire;
using NewsFire.Data;
using NewsFire.Utils;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// The poster: files posted by CThreadPoster (started by CManageThreads) to INN at
    /// 127.0.0.1:119, their NZB written and posted last, then downloaded back by the program.
    /// </summary>
    [Collection("Program singletons")]
    public class PosterTests : IDisposable
    {
        private const string C_Group = "alt.binaries.test";
        private const int C_MaxLines = 100;                      // parts of 12800 bytes
        private readonly string _strRoot = Path.Combine(Path.GetTempPath(), "cyvetia-post-" + Guid.NewGuid().ToString("N"));
        private readonly string _strSubject = "Holiday " + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly CManageThreads _oManager;
        private readonly CServer _oServer;

        public PosterTests()
        {
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();
            oConf.CacheDir = Path.Combine(_strRoot, "cache");
            oConf.DownloadDir = Path.Combine(_strRoot, "download");
            oConf.ExtractedDir = Path.Combine(_strRoot, "extracted");
            oConf.AutoPar2Unrar = false;
            Directory.CreateDirectory(oConf.CacheDir);

            FormCyveTia._resourceManager = new System.Resources.ResourceManager("NewsFire.String", typeof(FormCyveTia).Assembly);
            CManageDatabase oDb = TestDatabase.Use(Path.Combine(_strRoot, "CyveTia.db"));
            oDb.InsertNewServer("127.0.0.1", 119, 2, "tester", "secret", "inn", false, Color.Blue);
            CManageServers.getInstance().loadServers();
            _oServer = (CServer)oDb.GetAllServers()[0];
            CSynchroTaskList.GetSynchroTaskListObject().GlacialTaskList = new GlacialList();
            CSynchroTaskList.GetSynchroTaskListObject().GlacialTaskListResume = new GlacialList();
            CTaskQueue.getInstance().ClearList();
            CPosterManager.GetInstance().SetCPostFiles(new CPostFiles());
            _oManager = new CManageThreads(new GlacialList(), new ZedGraph.ZedGraphControl());
        }

        public void Dispose()
        {
            _oManager.Shutdown();
            CPosterManager.GetInstance().SetCPostFiles(new CPostFiles());
            try { Directory.Delete(_strRoot, true); } catch (Exception) { }
        }

        private string WriteFile(string strName, int iLength, int iSeed)
        {
            byte[] tabData = new byte[iLength];
            new Random(iSeed).NextBytes(tabData);
            string strPath = Path.Combine(_strRoot, "in", strName);
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllBytes(strPath, tabData);
            return strPath;
        }

        private void StartPost(int iNbConnections)
        {
            _oManager.StartThreadsPoster(iNbConnections, _oServer, CCyveTiaConfigurationDB.getInstance().CacheDir, C_MaxLines,
                "poster@example.test", "Poster", C_Group, _strSubject, "Org", "reply@example.test", "cyvetia.test", true);
        }

        /// <summary>Posts a.bin (3 parts and a bit), b.bin (exactly 1 part) and the NZB.</summary>
        private CPostFile[] Post()
        {
            CPosterManager oPoster = CPosterManager.GetInstance();
            oPoster.AddFilesToPost(new ArrayList { WriteFile("a.bin", 40000, 1), WriteFile("b.bin", 12800, 2) });
            oPoster.AddNzbToPost(Path.Combine(_strRoot, "post.nzb"));
            StartPost(2);
            WaitFor(() => oPoster.IsTreatmentComplete());
            return oPoster.GetCPostFiles().Cast<CPostFile>().ToArray();
        }

        private static void WaitFor(Func<bool> fCondition)
        {
            for (int i = 0; i < 600 && !fCondition(); i++)
                Thread.Sleep(100);
            Assert.True(fCondition(), "timed out");
        }

        private static CNntpFacade Connect()
        {
            CNntpFacade oNntp = new CNntpFacade(false, "127.0.0.1", 119, "tester", "secret");
            Assert.Equal(CNntpFacade.ConnectStatus.ConnectOk, oNntp.Connect(5000));
            return oNntp;
        }

        private static CNzbFiles ParseNzb(string strPath)
        {
            string strError, strXml;
            CNzbFiles oNzb;
            CNzbParser.ParseNzb(strPath, out strError, out oNzb, out strXml, false);
            Assert.NotNull(oNzb);
            return oNzb;
        }

        [Fact]
        public void PostedFilesComeBackIdenticalThroughTheirNzb()
        {
            Post();

            CNzbFiles oNzb = ParseNzb(Path.Combine(_strRoot, "post.nzb"));
            oNzb.SeparatedFolderName = "back";
            _oManager.PostNzbFiles(oNzb);
            WaitFor(() => oNzb.IsComplete);
            string strBack = Path.Combine(CCyveTiaConfigurationDB.getInstance().DownloadDir, "back");
            Assert.Equal(File.ReadAllBytes(Path.Combine(_strRoot, "in", "a.bin")), File.ReadAllBytes(Path.Combine(strBack, "a.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(_strRoot, "in", "b.bin")), File.ReadAllBytes(Path.Combine(strBack, "b.bin")));
        }

        [Fact]
        public void ArticlesCarryTheHeadersPartsOfMaxLinesAndNumberedSubjects()
        {
            CPostFile[] tabFiles = Post();
            CNntpFacade oNntp = Connect();
            string[] tabNames = { "a.bin", "b.bin", "post.nzb" };
            int[] tabParts = { 4, 1, 1 };
            for (int f = 0; f < 3; f++)
            {
                Assert.Equal(tabNames[f], tabFiles[f].Filename);
                Assert.Equal(tabParts[f], tabFiles[f].NbParts);
                for (int p = 1; p <= tabParts[f]; p++)
                {
                    string strHeader, strId = tabFiles[f].GetMessageId(p);
                    Assert.Equal(CNntpFacade.CmdStatus.CmdOk, oNntp.CmdHeader(strId, out strHeader));
                    Assert.Contains("Subject: " + _strSubject + " [" + (f + 1) + "/3] - \"" + tabNames[f] + "\" yEnc (" + p + "/" + tabParts[f] + ")", strHeader);
                    Assert.Contains("From: Poster <poster@example.test>", strHeader);
                    Assert.Contains("Newsgroups: " + C_Group, strHeader);
                    Assert.Contains("Message-ID: <" + strId + ">", strHeader);
                    Assert.Contains("Organization: Org", strHeader);
                    Assert.Contains("Reply-To: reply@example.test", strHeader);
                    Assert.Contains("X-No-Archive: yes", strHeader);
                    Assert.EndsWith("@cyvetia.test", strId);

                    // each part holds MaxLines x 128 bytes of the file, the last one the rest
                    byte[] tabBody;
                    Assert.Equal(CNntpFacade.CmdStatus.CmdOk, oNntp.CmdBody(strId, out tabBody));
                    Match oPart = Regex.Match(System.Text.Encoding.ASCII.GetString(tabBody), @"=ypart begin=(\d+) end=(\d+)");
                    long lBegin = (p - 1) * C_MaxLines * 128L;
                    Assert.Equal(lBegin + 1, long.Parse(oPart.Groups[1].Value));
                    Assert.Equal(Math.Min(lBegin + C_MaxLines * 128, tabFiles[f].FileSize), long.Parse(oPart.Groups[2].Value));
                }
            }
            oNntp.Disconnect();
        }

        [Fact]
        public void NzbListsEverySegmentOfTheDataFiles()
        {
            CPostFile[] tabFiles = Post();

            CNzbFiles oNzb = ParseNzb(Path.Combine(_strRoot, "post.nzb"));
            Assert.Equal(2, oNzb.GetNbFiles());
            for (int f = 0; f < 2; f++)
            {
                CNntpFile oFile = oNzb.GetFile(f);
                Assert.Equal(_strSubject + " [" + (f + 1) + "/3] - \"" + tabFiles[f].Filename + "\" yEnc (1/" + tabFiles[f].NbParts + ")", oFile.Subject);
                Assert.Equal("Poster <poster@example.test>", oFile.Poster);
                Assert.Equal(C_Group, oFile.GetGroup(0));
                Assert.Equal(tabFiles[f].NbParts, oFile.GetNbSegments());
                for (int p = 1; p <= tabFiles[f].NbParts; p++)
                {
                    Assert.Equal(tabFiles[f].GetMessageId(p), oFile.GetSegmentNumber(p).SegmentId);
                    Assert.Equal(tabFiles[f].GetBytes(p).ToString(), oFile.GetSegmentNumber(p).NbBytes);
                }
            }
        }

        [Fact]
        public void PausedPostResumesAfterRestartWithoutPostingPartsAgain()
        {
            CPosterManager oPoster = CPosterManager.GetInstance();
            oPoster.AddFilesToPost(new ArrayList { WriteFile("long.bin", 40 * C_MaxLines * 128, 3) });
            oPoster.AddNzbToPost(Path.Combine(_strRoot, "resumed.nzb"));
            CPostFile oFile = (CPostFile)oPoster.GetCPostFiles()[0];
            StartPost(1);
            WaitFor(() => oFile.NbPartsPosted >= 3);
            _oManager.StopThreadsPoster();
            Assert.False(oPoster.IsTreatmentComplete());
            string[] tabPosted = Enumerable.Range(1, oFile.NbParts).Select(p => oFile.GetMessageId(p)).ToArray();

            // closing saves the unfinished list, the next start loads it back
            CPostFilesSerializerToByteArray oSerializer = new CPostFilesSerializerToByteArray();
            oPoster.SetCPostFiles(oSerializer.DeSerializeObject(oSerializer.SerializeObject(oPoster.GetPostFilesToSerialize())));
            oFile = (CPostFile)oPoster.GetCPostFiles()[0];
            StartPost(2);
            WaitFor(() => oPoster.IsTreatmentComplete());

            for (int p = 1; p <= oFile.NbParts; p++)
                if (tabPosted[p - 1] != null)
                    Assert.Equal(tabPosted[p - 1], oFile.GetMessageId(p));
            Assert.Equal(40, ParseNzb(Path.Combine(_strRoot, "resumed.nzb")).GetFile(0).GetNbSegments());
        }

        [Fact]
        public void GroupsListOfAServerCountsForThatServerOnly()
        {
            CManageDatabase oDb = CManageDatabase.GetCyveTiaManageDb();
            oDb.InsertNewServer("127.0.0.1", 119, 1, "", "", "other", false, Color.Red);
            CNntpFacade oNntp = Connect();
            ArrayList arrGroups;
            Assert.Equal(CNntpFacade.CmdStatus.CmdOk, oNntp.CmdGroupList(out arrGroups));
            oNntp.Disconnect();
            Assert.Contains(C_Group, arrGroups.Cast<object>().Select(o => o.ToString()));

            oDb.SaveGroups(arrGroups.Cast<object>().Select(o => o.ToString()).ToArray(), _oServer.Id);

            foreach (CServer oServer in oDb.GetAllServers())
                Assert.Equal(oServer.Id == _oServer.Id ? arrGroups.Count : 0, oServer.NbGroups);
        }
    }
}
