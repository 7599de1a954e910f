using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClassLibraryNNTP.NzbSearch;
using NewsFire;
using SearchSite;
using Xunit;

namespace ProgramTests
{
    /// <summary>The NZB search: CBinSearch against the search-site stand-in, and the result list's sorting.</summary>
    public class SearchTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
        private readonly CSearchSite _oSite;

        public SearchTests()
        {
            Directory.CreateDirectory(Path.Combine(_strDir, "data"));
            long lNow = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?><nzb xmlns=\"http://www.newzbin.com/DTD/2003/nzb\">");
            for (int i = 1; i <= 30; i++)
                sb.Append("<file poster=\"poster" + (i % 3) + "@example.org\" date=\"" + (lNow - i * 86400 + 43200) + "\" subject=\"Holiday &quot;photos.part" + i.ToString("00") + ".rar&quot; yEnc (1/2)\">"
                    + "<groups><group>alt.binaries.test</group>" + (i == 1 ? "<group>alt.binaries.misc</group>" : "") + "</groups><segments>"
                    + "<segment bytes=\"" + (i * 1000) + "\" number=\"1\">part" + i + ".1@test</segment>"
                    + (i == 1 ? "" : "<segment bytes=\"1000\" number=\"2\">part" + i + ".2@test</segment>") + "</segments></file>");
            File.WriteAllText(Path.Combine(_strDir, "data", "Holiday.nzb"), sb.Append("</nzb>").ToString());

            TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
            oFree.Start();
            int iPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
            oFree.Stop();
            _oSite = new CSearchSite(Path.Combine(_strDir, "data"));
            _oSite.Start(iPort);
            // The program runs with the framework's default of two connections per host.
            ServicePointManager.DefaultConnectionLimit = 2;
            // What the program's config file setting NzbSearchUrl does, for this test's port.
            ((string[])typeof(ANzbSearch).GetField("tabServerUrl", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[0] = "http://127.0.0.1:" + iPort + "/";
        }

        public void Dispose()
        {
            _oSite.Stop();
            Directory.Delete(_strDir, true);
        }

        [Fact]
        public void SearchListsResultsAndDownloadsTheCheckedNzb()
        {
            CBinSearch oSearch = new CBinSearch();
            bool bNext = false;
            ANzbSearch.E_Error eError = ANzbSearch.E_Error.NO_ERROR;
            ArrayList alResults = oSearch.getResults("holiday part01", ANzbSearch.E_AdvAge.E_SHOW_ALL, ANzbSearch.E_NbResults.E_25,
                ANzbSearch.E_GroupType.POP, 1, ref bNext, ref eError);
            Assert.Equal(ANzbSearch.E_Error.NO_ERROR, eError);
            CResult oResult = Assert.IsType<CResult>(Assert.Single(alResults));
            Assert.Equal("Holiday \"photos.part01.rar\" yEnc (1/2)", oResult.strSubject);
            Assert.Equal("poster1@example.org", oResult.strPoster);
            Assert.Equal("alt.binaries.test - alt.binaries.misc", oResult.strGroups);
            Assert.Equal("12h", oResult.strAge);
            Assert.Contains("size: 1000.00 B, parts available: <font color='red'>1</font> / 2", oResult.strDetails);

            // One request per checked row, as the search tab does: each must come back.
            for (int i = 0; i < 3; i++)
            {
                string strNzb = oSearch.getNzb(ANzbSearch.postStringToDictionary(oSearch.getPostString(alResults)), Path.Combine(_strDir, "cache"), "photos.part01");
                Assert.True(strNzb != null, oSearch.LastError);
                Assert.Equal(i == 0 ? "photos.part01.nzb" : "holiday part01." + i + ".nzb", Path.GetFileName(strNzb));
                Assert.Contains("part1.1@test", File.ReadAllText(strNzb));
                Assert.DoesNotContain("part2.1@test", File.ReadAllText(strNzb));
            }
        }

        [Fact]
        public void PagesFollowTheNextLinkAndNoMatchSaysSo()
        {
            CBinSearch oSearch = new CBinSearch();
            bool bNext = false;
            ANzbSearch.E_Error eError = ANzbSearch.E_Error.NO_ERROR;
            ArrayList alPage1 = oSearch.getAdvancedResults("holiday", "", "", "", ANzbSearch.E_AdvAge.E_21, ANzbSearch.E_NbResults.E_25,
                "alt.binaries.test", (int)ANzbSearch.E_SortBy.E_DateOldestFirst, false, false, 1, ref bNext, ref eError);
            Assert.Equal(ANzbSearch.E_Error.NO_ERROR, eError);
            Assert.Equal(21, alPage1.Count);
            Assert.False(bNext);
            Assert.Contains("part21", ((CResult)alPage1[0]).strSubject);

            ArrayList alAll = oSearch.getResults("holiday", ANzbSearch.E_AdvAge.E_SHOW_ALL, ANzbSearch.E_NbResults.E_25,
                ANzbSearch.E_GroupType.POP, 1, ref bNext, ref eError);
            Assert.Equal(25, alAll.Count);
            Assert.True(bNext);
            ArrayList alPage2 = oSearch.getResults("holiday", ANzbSearch.E_AdvAge.E_SHOW_ALL, ANzbSearch.E_NbResults.E_25,
                ANzbSearch.E_GroupType.POP, 2, ref bNext, ref eError);
            Assert.Equal(5, alPage2.Count);
            Assert.False(bNext);

            oSearch.getResults("holiday", ANzbSearch.E_AdvAge.E_SHOW_ALL, ANzbSearch.E_NbResults.E_25,
                ANzbSearch.E_GroupType.OTHER, 1, ref bNext, ref eError);
            Assert.Equal(ANzbSearch.E_Error.NO_RESULT, eError);
        }

        private static ListViewItem Row(string strSubject, string strSize, string strAge, string strParts)
        {
            return new ListViewItem(new string[] { strSubject, strSize, strAge, "alt.binaries.test", strParts, "poster" });
        }

        private static string[] Sort(string strComparer, params ListViewItem[] tabItems)
        {
            ArrayList alItems = new ArrayList(tabItems);
            alItems.Sort((IComparer)Activator.CreateInstance(typeof(FormCyveTia).GetNestedType(strComparer, BindingFlags.NonPublic)));
            string[] tabSubjects = new string[alItems.Count];
            for (int i = 0; i < alItems.Count; i++)
                tabSubjects[i] = ((ListViewItem)alItems[i]).Text;
            return tabSubjects;
        }

        [Fact]
        public void ColumnsSortByValueNotByText()
        {
            ListViewItem oSmall = Row("small", "900.00 KB", "2h", " 9 / 10");
            ListViewItem oBig = Row("big", "1.20 GB", "3d", " 10 / 10");
            ListViewItem oMid = Row("mid", "1.50 MB", "1w", " 2 / 2");
            ListViewItem oUnknown = Row("unknown", "?", "?", "?");

            Assert.Equal(new[] { "unknown", "small", "mid", "big" }, Sort("sortBySizeAscComparer", oBig, oUnknown, oMid, oSmall));
            Assert.Equal(new[] { "big", "mid", "small", "unknown" }, Sort("sortBySizeDescComparer", oSmall, oMid, oUnknown, oBig));
            Assert.Equal(new[] { "big", "small", "mid", "unknown" }, Sort("sortByAvailPartsDescComparer", oMid, oUnknown, oSmall, oBig));
            Assert.Equal(new[] { "small", "big", "mid" }, Sort("sortByDateDescComparer", oMid, oBig, oSmall));
            Assert.Equal(new[] { "mid", "big", "small" }, Sort("sortByDateAscComparer", oSmall, oBig, oMid));
        }
    }
}
