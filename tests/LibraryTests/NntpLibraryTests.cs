using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ClassLibraryNNTP;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.SegmentDecoder;
using ClassLibraryNNTP.Utils;
using ClassLibraryNNTP.YEncEncoder;
using Xunit;

namespace LibraryTests
{
    /// <summary>
    /// The NNTP library through CNntpFacade, as the program calls it, against INN on 127.0.0.1:119
    /// (shared/nntp/setup-inn.sh: group alt.binaries.test, user tester / secret).
    /// </summary>
    public class NntpLibraryTests : IDisposable
    {
        private const string C_Group = "alt.binaries.test";
        private readonly string _strRun = Guid.NewGuid().ToString("N");
        private readonly string _strDir;

        public NntpLibraryTests()
        {
            _strDir = Path.Combine(Path.GetTempPath(), "nntp-" + _strRun);
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        private static CNntpFacade Connect(string strUser, string strPwd, out CNntpFacade.ConnectStatus eStatus)
        {
            CNntpFacade oNntp = new CNntpFacade();
            oNntp.ServerName = "127.0.0.1";
            oNntp.ServerPort = 119;
            oNntp.UserName = strUser;
            oNntp.UserPassword = strPwd;
            eStatus = oNntp.Connect(ANntpConnection.C_DefaultTimout);
            return oNntp;
        }

        [Fact]
        public void ConnectListsAndSelectsGroups()
        {
            CNntpFacade.ConnectStatus eStatus;
            CNntpFacade oNntp = Connect(null, null, out eStatus);
            Assert.Equal(CNntpFacade.ConnectStatus.Ok, eStatus);

            ArrayList arrGroups;
            Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdGroupList(out arrGroups));
            Assert.Contains(C_Group, arrGroups.Cast<string>());

            ArrayList arrInfo;
            Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdSelectGroup(C_Group, out arrInfo));
            Assert.Equal(3, arrInfo.Count);
            Assert.Equal(CNntpFacade.CmdStatus.Error, oNntp.CmdSelectGroup("alt.no.such." + _strRun, out arrInfo));
            Assert.StartsWith("411", oNntp.LastErrorMessage);
            Assert.Equal(CNntpFacade.DisconnectStatus.DisconnectionOk, oNntp.Disconnect());
        }

        [Fact]
        public void AuthinfoPassesAndAWrongPasswordReportsTheServerReply()
        {
            CNntpFacade.ConnectStatus eStatus;
            Connect("tester", "secret", out eStatus).Disconnect();
            Assert.Equal(CNntpFacade.ConnectStatus.Ok, eStatus);

            CNntpFacade oNntp = Connect("tester", "wrong", out eStatus);
            Assert.Equal(CNntpFacade.ConnectStatus.ErrCmd, eStatus);
            Assert.StartsWith("481", oNntp.LastErrorMessage);
        }

        [Fact]
        public void ServerClosingTheConnectionInAListEndsTheCommand()
        {
            // a server that greets, answers HELP, and closes the connection after the first line of LIST
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            Task.Run(() =>
            {
                using (TcpClient oClient = oListener.AcceptTcpClient())
                using (StreamReader oIn = new StreamReader(oClient.GetStream(), Encoding.ASCII))
                using (StreamWriter oOut = new StreamWriter(oClient.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    oOut.WriteLine("200 closing server");
                    while (!oIn.ReadLine().StartsWith("LIST"))
                        oOut.Write("100 help\r\n.\r\n");
                    oOut.WriteLine("215 list follows");
                }
            });
            CNntpFacade oNntp = new CNntpFacade();
            oNntp.ServerName = "127.0.0.1";
            oNntp.ServerPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            Assert.Equal(CNntpFacade.ConnectStatus.Ok, oNntp.Connect(ANntpConnection.C_DefaultTimout));

            Task<CNntpFacade.CmdStatus> oList = Task.Run(() => { ArrayList arrGroups; return oNntp.CmdGroupList(out arrGroups); });
            Assert.True(oList.Wait(10000), "LIST still waits for its end after the server closed");
            Assert.Equal(CNntpFacade.CmdStatus.Error, oList.Result);
            oListener.Stop();
        }

        /// <summary>
        /// Post a 4-part file with the library's yEnc encoder (then the NZB the poster writes), find
        /// it by XOVER/OVER, BODY every segment of the NZB, decode, assemble, compare.
        /// </summary>
        [Fact]
        public void PostedMultipartFileComesBackByteIdentical()
        {
            byte[] tabData = new byte[4 * 1280 - 100];
            new Random(3).NextBytes(tabData);
            for (int i = 0; i < 256; i++)
                tabData[i * 5] = (byte)i;   // every value, some at the start of a line
            string strName = "h1-" + _strRun + ".bin";
            File.WriteAllBytes(Path.Combine(_strDir, strName), tabData);
            string strNzbPath = Path.Combine(_strDir, "post.nzb");

            CPosterManager oManager = CPosterManager.GetInstance();
            oManager.SetCPostFiles(new CPostFiles());
            oManager.AddFilesToPost(new ArrayList { Path.Combine(_strDir, strName) });
            oManager.AddNzbToPost(strNzbPath);

            CNntpFacade.ConnectStatus eStatus;
            CNntpFacade oNntp = Connect("tester", "secret", out eStatus);
            Assert.Equal(CNntpFacade.ConnectStatus.Ok, eStatus);
            CPostPart oPart;
            while ((oPart = oManager.GetNextPartToPost(10)) != null)
            {
                string strSubject = "h1 " + _strRun + " \"" + oPart.File.Filename + "\" yEnc";
                string strArticle = oPart.CreateArticleFile(Path.Combine(_strDir, "articles"), "poster@example.test", "h1", C_Group, strSubject, null, null, "example.test", false);
                Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdPostSegment(strArticle, strSubject));
                oManager.SetPartPosted(oPart);
            }
            Assert.True(oManager.IsTreatmentComplete());

            string strError, strXml;
            CNzbFiles oNzb;
            CNzbParser.ParseNzb(strNzbPath, out strError, out oNzb, out strXml, false);
            Assert.Equal("", strError);
            CNntpFile oFile = oNzb.GetFile(0);
            Assert.Equal(4, oFile.GetNbSegments());
            Assert.Equal(C_Group, oFile.GetGroup(0));

            ArrayList arrInfo, arrXOver, arrOver;
            Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdSelectGroup(C_Group, out arrInfo));
            Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdXOver((string)arrInfo[1], (string)arrInfo[2], out arrXOver));
            CXOverStruct[] tabXOver = arrXOver.Cast<CXOverStruct>().Where(o => o.Subject.Contains(strName)).ToArray();
            Assert.Equal(new[] { 1, 2, 3, 4 }, tabXOver.Select(o => o.MultipartNum).OrderBy(n => n));
            Assert.All(tabXOver, o => Assert.Equal(4, o.MultipartTotal));
            Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdOver((string)arrInfo[1], (string)arrInfo[2], out arrOver));
            Assert.Contains("<" + oFile.GetSegmentNumber(1).SegmentId + ">", arrOver.Cast<COverStruct>().Select(o => o.MessageId));

            string strCache = Path.Combine(_strDir, "cache");
            for (int i = 0; i < oFile.GetNbSegments(); i++)
            {
                CNntpSegment oSegment = oFile.GetSegmentNumberSortedIdx(i);
                string strTmp, strBodyError, strDecoded, strRealName, strDecodeError;
                Assert.Equal(CNntpFacade.CmdStatus.Ok, oNntp.CmdBody(oSegment.SegmentId, strCache, oSegment, out strTmp, out strBodyError));
                Assert.Equal(CSegmentDecoder.DecodeStatus.Decoded, CSegmentDecoder.DecodeSegment(strCache + "/", strCache + "/d" + oSegment.Number, strTmp,
                    out strDecoded, out strRealName, out strDecodeError, ""));
                oSegment.FilenameDecoded = "d" + oSegment.Number + "/" + strRealName;
                oFile.Filename = strRealName;
                Assert.True(CSegmentDecoder.AttachSegment(oSegment, strCache, out strDecodeError), strDecodeError);
            }
            oNntp.Disconnect();
            Assert.Equal(tabData, File.ReadAllBytes(Path.Combine(strCache, strName)));

            // The NZB written back from CNzbFiles reads the same
            string strRewritten = Path.Combine(_strDir, "rewritten.nzb");
            File.WriteAllText(strRewritten, CNzbParser.ParseCNzbFiles(oNzb));
            CNzbFiles oNzb2;
            CNzbParser.ParseNzb(strRewritten, out strError, out oNzb2, out strXml, false);
            CNntpFile oFile2 = oNzb2.GetFile(0);
            Assert.Equal(oFile.Subject, oFile2.Subject);
            Assert.Equal(oFile.Poster, oFile2.Poster);
            for (int i = 1; i <= 4; i++)
            {
                Assert.Equal(oFile.GetSegmentNumber(i).SegmentId, oFile2.GetSegmentNumber(i).SegmentId);
                Assert.Equal(oFile.GetSegmentNumber(i).NbBytes, oFile2.GetSegmentNumber(i).NbBytes);
            }
        }

        /// <summary>
        /// Part 2 of 3 whose =yend also carries the whole file's crc32 (as many posters write):
        /// both decoders check the part against pcrc32 only; a wrong pcrc32 still fails.
        /// </summary>
        [Fact]
        public void DecodersCheckAMultipartPostAgainstItsPartCrc()
        {
            byte[] tabPart = Encoding.ASCII.GetBytes("second part of the file");
            string strArticle = Path.Combine(_strDir, "part2");
            CYEncEncoder.WriteArticle(strArticle, "Subject: x", "file.bin", 100, 2, 3, 40, tabPart);
            Encoding oLatin1 = Encoding.GetEncoding("iso-8859-1");
            string strText = oLatin1.GetString(File.ReadAllBytes(strArticle));
            string strGood = strText.Replace(" pcrc32=", " crc32=0badc0de pcrc32=");
            string strBad = strText.Replace(" pcrc32=", " pcrc32=0badc0de x=");

            foreach (string strCase in new[] { strGood, strBad })
            {
                CSegmentDecoder.DecodeStatus eExpected = strCase == strGood ? CSegmentDecoder.DecodeStatus.Decoded : CSegmentDecoder.DecodeStatus.FailedCRC;
                File.WriteAllBytes(strArticle, oLatin1.GetBytes(strCase));
                string strName, strRealName, strError;
                Assert.Equal(eExpected, CSegmentDecoder.DecodeSegment(_strDir + "/", _strDir + "/out", "part2", out strName, out strRealName, out strError, ""));

                CDecoder oDecoder = new CDecoder(_strDir);
                Assert.Equal(eExpected == CSegmentDecoder.DecodeStatus.Decoded ? CDecoder.DecodeStatus.Decoded : CDecoder.DecodeStatus.FailedCRC, oDecoder.Decode(strCase));
                oDecoder.StopDecoding();
            }
        }

        [Fact]
        public void DecoderFindsTheArticleEndInTheNextBuffer()
        {
            string strArticle = Path.Combine(_strDir, "part1");
            CYEncEncoder.WriteArticle(strArticle, "Subject: x", "file.bin", 5, 1, 1, 0, Encoding.ASCII.GetBytes("whole"));
            string strText = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(strArticle));
            int iEnd = strText.LastIndexOf("\r\n.\r\n") + 2;

            CDecoder oDecoder = new CDecoder(_strDir);
            Assert.Equal(CDecoder.DecodeStatus.OkContinue, oDecoder.Decode(strText.Substring(0, iEnd)));
            Assert.Equal(CDecoder.DecodeStatus.Decoded, oDecoder.Decode(strText.Substring(iEnd)));
            oDecoder.StopDecoding();
        }

        [Fact]
        public void ZipUtilRoundTripsAndPassesPlainTextThrough()
        {
            string strNzb = "<nzb>été</nzb>";
            CZipUtil oZip = CZipUtil.GetZipUtil();
            Assert.Equal(strNzb, oZip.UncompressBytes(Encoding.UTF8, oZip.CompressString(Encoding.UTF8, strNzb)));
            Assert.Equal(strNzb, oZip.UncompressBytes(Encoding.UTF8, Encoding.UTF8.GetBytes(strNzb)));
        }
    }
}
