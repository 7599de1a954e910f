using System;
using System.Collections.Generic;
using System.IO;
using ClassLibraryFileSplitter;
using Xunit;

namespace LibraryTests
{
    public class SplitterTests : IDisposable
    {
        private readonly string _strDir = Path.Combine(Path.GetTempPath(), "splitter-" + Guid.NewGuid().ToString("N"));

        public SplitterTests()
        {
            Directory.CreateDirectory(_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(_strDir, true);
        }

        [Fact]
        public void UnSplitJoinsPlainNumberedPartsAndReportsProgress()
        {
            byte[] tabData = new byte[250000];
            new Random(7).NextBytes(tabData);
            for (int i = 0; i < 3; i++)
            {
                int iLength = Math.Min(100000, tabData.Length - i * 100000);
                byte[] tabPart = new byte[iLength];
                Array.Copy(tabData, i * 100000, tabPart, 0, iLength);
                File.WriteAllBytes(Path.Combine(_strDir, "movie.avi.00" + (i + 1)), tabPart);
            }

            ASplit oSplit = CSplitBuilder.GetSplitBuilder().GetSplitter(Path.Combine(_strDir, "movie.avi.001"));
            Assert.NotNull(oSplit);
            Assert.Equal(ASplit.E_SplitType.GenericSplit, oSplit.SplitType);
            List<int> lstProgress = new List<int>();
            oSplit.Unspliting += (sender, e) => lstProgress.Add(e.NbFileDone);

            string strOut = Path.Combine(_strDir, "out");
            Assert.Equal(ASplit.E_SplitResult.Ok, oSplit.UnSplit(strOut));
            Assert.Equal(tabData, File.ReadAllBytes(Path.Combine(strOut, "movie.avi")));
            Assert.Equal(new[] { 2, 3 }, lstProgress);
        }

        [Fact]
        public void GetSplitterRefusesAnUnknownFormat()
        {
            string strFile = Path.Combine(_strDir, "movie.avi.002");
            File.WriteAllBytes(strFile, new byte[] { 1, 2, 3 });
            Assert.Null(CSplitBuilder.GetSplitBuilder().GetSplitter(strFile));
            Assert.Null(CSplitBuilder.GetSplitBuilder().GetSplitter(Path.Combine(_strDir, "missing.001")));
        }
    }
}
