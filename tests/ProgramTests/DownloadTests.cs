using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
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
    /// The download engine: an NZB posted to CManageThreads is fetched from INN (127.0.0.1:119)
    /// by the NNTP threads, decoded and assembled by the decoder threads.
    /// </summary>
    [Collection("Program singletons")]
    public class DownloadTests : IDisposable
    {
        private const string C_Group = "alt.binaries.test";
        private readonly string _strRoot = Path.Combine(Path.GetTempPath(), "cyvetia-dl-" + Guid.NewGuid().ToString("N"));
        private readonly GlacialList _oThreadList = new GlacialList();
        private CManageThreads _oManager;

        public DownloadTests()
        {
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();
            oConf.CacheDir = Path.Combine(_strRoot, "cache");
            oConf.DownloadDir = Path.Combine(_strRoot, "download");
            oConf.ExtractedDir = Path.Combine(_strRoot, "extracted");
            oConf.AutoPar2Unrar = false;
            Directory.CreateDirectory(oConf.CacheDir);

            // a database of its own in the test folder
            TestDatabase.Use(Path.Combine(_strRoot, "CyveTia.db"));

            // the lists show sizes and speeds in the language's units
            FormCyveTia._resourceManager = new System.Resources.ResourceManager("NewsFire.String", typeof(FormCyveTia).Assembly);
            CSynchroTaskList.GetSynchroTaskListObject().GlacialTaskList = new GlacialList();
            CSynchroTaskList.GetSynchroTaskListObject().GlacialTaskListResume = new GlacialList();
            CTaskQueue.getInstance().ClearList();
        }

        private static void InsertServer(int iPort, int iNbConn, string strUser, string strPwd, string strNickname)
        {
            CManageDatabase.GetCyveTiaManageDb().InsertNewServer("127.0.0.1", iPort, iNbConn, strUser, strPwd, strNickname, false, Color.Blue);
        }

        public void Dispose()
        {
            if (_oManager != null)
                _oManager.Shutdown();
            try { Directory.Delete(_strRoot, true); } catch (Exception) { }
        }

        /// <summary>Posts the file in parts with the library's encoder; returns the NZB &lt;file&gt; element.</summary>
        private string PostFile(string strName, byte[] tabData, int iPartSize, string strMissingId)
        {
            CNntpFacade oNntp = new CNntpFacade(false, "127.0.0.1", 119, "tester", "secret");
            Assert.Equal(CNntpFacade.ConnectStatus.ConnectOk, oNntp.Connect(5000));
            int iTotal = (tabData.Length + iPartSize - 1) / iPartSize;
            StringBuilder sbSegments = new StringBuilder();
            for (int i = 0; i < iTotal; i++)
            {
                byte[] tabPart = new byte[Math.Min(iPartSize, tabData.Length - i * iPartSize)];
                Array.Copy(tabData, i * iPartSize, tabPart, 0, tabPart.Length);
                string strId = Guid.NewGuid().ToString("N") + "@dltest.example";
                string strArticle = Path.Combine(_strRoot, strId);
                long lSize = CYEncEncoder.WriteArticle(strArticle, "From: tester <tester@example.test>\r\nNewsgroups: " + C_Group
                    + "\r\nSubject: \"" + strName + "\" yEnc (" + (i + 1) + "/" + iTotal + ")\r\nMessage-ID: <" + strId + ">",
                    strName, tabData.Length, i + 1, iTotal, (long)i * iPartSize, tabPart);
                Assert.Equal(CNntpFacade.CmdStatus.CmdOk, oNntp.CmdPostSegment(strArticle, strName));
                sbSegments.Append("<segment bytes=\"" + lSize + "\" number=\"" + (i + 1) + "\">"
                    + (i == 1 && strMissingId != null ? strMissingId : strId) + "</segment>");
            }
            oNntp.Disconnect();
            return "<file poster=\"tester\" date=\"1700000000\" subject=\"&quot;" + strName + "&quot; yEnc (1/" + iTotal + ")\"><groups><group>"
                + C_Group + "</group></groups><segments>" + sbSegments + "</segments></file>";
        }

        /// <summary>Loads the NZB as the program does and waits until it is downloaded.</summary>
        private CNzbFiles Download(string strFiles, string strFolder)
        {
            string strNzb = Path.Combine(_strRoot, strFolder + ".nzb");
            File.WriteAllText(strNzb, "<?xml version=\"1.0\" encoding=\"iso-8859-1\" ?>\n<nzb xmlns=\"http://www.newzbin.com/DTD/2003/nzb\">"
                + strFiles + "</nzb>");
            string strError, strXml;
            CNzbFiles oNzb;
            CNzbParser.ParseNzb(strNzb, out strError, out oNzb, out strXml, false);
            Assert.NotNull(oNzb);
            oNzb.SeparatedFolderName = strFolder;
            _oManager.PostNzbFiles(oNzb);
            for (int i = 0; i < 600 && !oNzb.IsComplete; i++)
                Thread.Sleep(100);
            Assert.True(oNzb.IsComplete, "download not complete");
            return oNzb;
        }

        private void StartManager()
        {
            CManageServers.getInstance().loadServers();
            _oManager = new CManageThreads(_oThreadList, new ZedGraph.ZedGraphControl());
        }

        private static byte[] RandomBytes(int iLength, int iSeed)
        {
            byte[] tabData = new byte[iLength];
            new Random(iSeed).NextBytes(tabData);
            return tabData;
        }

        [Fact]
        public void NzbIsDownloadedOverTwoConnectionsIntoIdenticalFiles()
        {
            InsertServer(119, 2, "tester", "secret", "inn");
            StartManager();
            byte[] tabFirst = RandomBytes(70000, 1), tabSecond = RandomBytes(45000, 2);
            string strFiles = PostFile("first.bin", tabFirst, 20000, null) + PostFile("second.bin", tabSecond, 16000, null);

            CNzbFiles oNzb = Download(strFiles, "job");

            string strDir = Path.Combine(CCyveTiaConfigurationDB.getInstance().DownloadDir, "job");
            Assert.Equal(tabFirst, File.ReadAllBytes(Path.Combine(strDir, "first.bin")));
            Assert.Equal(tabSecond, File.ReadAllBytes(Path.Combine(strDir, "second.bin")));
            Assert.Equal(new[] { "first.bin", "second.bin" }, Array.ConvertAll(Directory.GetFileSystemEntries(strDir), Path.GetFileName));
            // the work started the connections: one row each, numbered from 1 (row 0 is par2/unrar)
            Assert.Equal(2, _oManager.NntpThreadsCount);
            Assert.Equal("1", _oThreadList.Items[1].Text);
            Assert.Equal("2", _oThreadList.Items[2].Text);
            Assert.Equal(CThreadNntp.Status.Working, _oThreadList.Items[2].Tag);
        }

        [Fact]
        public void ArticleLackingOnOneServerComesFromTheNextAndOneLackingEverywhereIsMissing()
        {
            using (CLackingServer oLacking = new CLackingServer(false))
            {
                InsertServer(oLacking.Port, 1, "", "", "lacking");
                InsertServer(119, 1, "", "", "inn");
                foreach (CServer oServer in CManageDatabase.GetCyveTiaManageDb().GetAllServers())
                {
                    oServer.IsDefault = true;
                    CManageDatabase.GetCyveTiaManageDb().UpdateServer(oServer);
                }
                StartManager();
                Assert.Equal(2, CManageServers.getInstance().ActiveServersCount);
                byte[] tabData = RandomBytes(30000, 3);

                CNzbFiles oNzb = Download(PostFile("holed.bin", tabData, 10000, "nowhere-" + Guid.NewGuid().ToString("N") + "@dltest.example"), "holed");

                CNntpFile oFile = oNzb.GetFile(0);
                Assert.True(oFile.GetSegmentNumber(2).IsMissing);
                Assert.True(oFile.GetSegmentNumber(1).IsDownloadedOk && oFile.GetSegmentNumber(3).IsDownloadedOk);
                Assert.True(oLacking.BodyRequests >= 1, "the lacking server was never asked");
                // part 2 is zeros, parts 1 and 3 are in place
                Array.Clear(tabData, 10000, 10000);
                Assert.Equal(tabData, File.ReadAllBytes(Path.Combine(CCyveTiaConfigurationDB.getInstance().DownloadDir, "holed", "holed.bin")));
            }
        }

        [Fact]
        public void BodyCutOffByTheServerIsFetchedAgain()
        {
            using (CLackingServer oCutting = new CLackingServer(false) { ArticleDir = _strRoot })
            {
                InsertServer(oCutting.Port, 1, "", "", "cutting");
                StartManager();
                byte[] tabData = RandomBytes(30000, 4);

                Download(PostFile("cut.bin", tabData, 10000, null), "cut");

                Assert.Equal(4, oCutting.BodyRequests);
                Assert.Equal(tabData, File.ReadAllBytes(Path.Combine(CCyveTiaConfigurationDB.getInstance().DownloadDir, "cut", "cut.bin")));
            }
        }

        [Fact]
        public void AbortedConnectionPutsItsSegmentBackInTheQueue()
        {
            using (CLackingServer oStalling = new CLackingServer(true))
            {
                InsertServer(oStalling.Port, 1, "", "", "stalling");
                StartManager();
                CNzbFiles oNzb = new CNzbFiles();
                CNntpFile oFile = new CNntpFile("p", "\"a.bin\" yEnc (1/1)", "0", oNzb);
                oFile.AddGroup(C_Group);
                CNntpSegment oSegment = oFile.AddSegment("100", "1", "stall@dltest.example");
                oNzb.AddFile(oFile);
                oNzb.SeparatedFolderName = "stall";
                _oManager.PostNzbFiles(oNzb);
                for (int i = 0; i < 100 && oStalling.BodyRequests == 0; i++)
                    Thread.Sleep(100);
                Assert.Equal(0, CTaskQueue.getInstance().Count);

                _oManager.AbortNntpThreads();

                Assert.Equal(1, CTaskQueue.getInstance().Count);
                Assert.Same(oSegment, CTaskQueue.getInstance().GetNextTask(-1).NntpSegment);
            }
        }

        [Fact]
        public void QueueFollowsFileOrderPausesAndServersTried()
        {
            CNzbFiles oNzb = new CNzbFiles();
            CNntpFile[] tabFiles = new CNntpFile[3];
            ArrayList arrTasks = new ArrayList();
            for (int i = 0; i < 3; i++)
            {
                tabFiles[i] = new CNntpFile("p", "f" + i, "0", oNzb);
                for (int j = 1; j <= 2; j++)
                {
                    CTask oTask = new CTask();
                    oTask.CommandGetNzbSegment(tabFiles[i].AddSegment("10", j.ToString(), i + "-" + j));
                    arrTasks.Add(oTask);
                }
            }
            CTaskQueue oQueue = CTaskQueue.getInstance();
            oQueue.AddTasks(arrTasks);

            oQueue.MoveFilesToTop(new ArrayList { tabFiles[2] });
            oQueue.MoveFilesToBottom(new ArrayList { tabFiles[0] });
            oQueue.TagNntpFilesInTasksForBatch();
            Assert.Equal(new long[] { 2, 1, 0 }, Array.ConvertAll(tabFiles, f => f.BatchOrder));

            // a paused file is skipped, a segment is not given again to a server that tried it
            tabFiles[2].IsPaused = true;
            CTask oFirst = oQueue.GetNextTask(7);
            Assert.Equal("1-1", oFirst.NntpSegment.SegmentId);
            oFirst.AddServerIdUsed(7);
            oQueue.PutBackTask(oFirst);
            Assert.Equal("1-2", oQueue.GetNextTask(7).NntpSegment.SegmentId);
            Assert.Same(oFirst, oQueue.GetNextTask(8));
            Assert.Equal(4, oQueue.Count);
        }

        /// <summary>
        /// A news server that has no article: it greets, answers HELP and GROUP, and answers BODY
        /// with 430 (or, stalling, never). Given an ArticleDir, it cuts off its first BODY after one
        /// line and then serves the articles written there.
        /// </summary>
        private class CLackingServer : IDisposable
        {
            private readonly TcpListener _oListener = new TcpListener(IPAddress.Loopback, 0);
            private readonly bool _bStall;
            public int BodyRequests;
            public string ArticleDir;

            public int Port { get { return ((IPEndPoint)_oListener.LocalEndpoint).Port; } }

            public CLackingServer(bool bStall)
            {
                _bStall = bStall;
                _oListener.Start();
                new Thread(Accept) { IsBackground = true }.Start();
            }

            private void Accept()
            {
                try
                {
                    while (true)
                    {
                        TcpClient oClient = _oListener.AcceptTcpClient();
                        new Thread(() => Serve(oClient)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }

            private void Serve(TcpClient oClient)
            {
                try
                {
                    using (oClient)
                    using (StreamReader oIn = new StreamReader(oClient.GetStream(), Encoding.ASCII))
                    using (StreamWriter oOut = new StreamWriter(oClient.GetStream(), Encoding.GetEncoding("iso-8859-1")) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        oOut.WriteLine("200 lacking server");
                        string strLine;
                        while ((strLine = oIn.ReadLine()) != null)
                        {
                            string strCmd = strLine.Split(' ')[0].ToUpperInvariant();
                            if (strCmd == "HELP") { oOut.WriteLine("100 help"); oOut.WriteLine("."); }
                            else if (strCmd == "GROUP") oOut.WriteLine("211 0 0 0 " + strLine.Substring(6));
                            else if (strCmd == "BODY")
                            {
                                int iRequest = Interlocked.Increment(ref BodyRequests);
                                if (_bStall) Thread.Sleep(Timeout.Infinite);
                                if (ArticleDir == null) oOut.WriteLine("430 no such article");
                                else if (iRequest == 1) { oOut.Write("222 body follows\r\n=ybegin part=1\r\n"); return; }
                                else
                                {
                                    string strArticle = File.ReadAllText(Path.Combine(ArticleDir, strLine.Split('<', '>')[1]), Encoding.GetEncoding("iso-8859-1"));
                                    oOut.Write("222 body follows\r\n" + strArticle.Substring(strArticle.IndexOf("\r\n\r\n") + 4));
                                }
                            }
                            else if (strCmd == "QUIT") { oOut.WriteLine("205 bye"); return; }
                            else oOut.WriteLine("500 what?");
                        }
                    }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                _oListener.Stop();
            }
        }
    }
}
