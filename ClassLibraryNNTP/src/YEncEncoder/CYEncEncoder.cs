using System;
using System.IO;
using System.Text;
using ClassLibraryNNTP.SegmentDecoder;

namespace ClassLibraryNNTP.YEncEncoder
{
    /// <summary>
    /// yEnc encoder (yEnc 1.3, multi-part form): writes one article file that
    /// ANntpConnection.CmdPostFile sends verbatim after POST/340: headers, blank line,
    /// =ybegin/=ypart, lines of C_LineLength encoded characters, =yend, "." line.
    /// </summary>
    public static class CYEncEncoder
    {
        public const int C_LineLength = 128;

        // Headers and yEnc body are 8-bit: every byte is one char, as the decoders read it.
        private static readonly Encoding _oLatin1 = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// Writes the article of part iPart/iTotal (tabData = the part's bytes, taken at lBegin of
        /// a file of lFileSize bytes). pcrc32 is written on every part, crc32 (whole file) only
        /// when the file has a single part. Returns the article size in bytes.
        /// </summary>
        public static long WriteArticle(string strArticlePath, string strHeaders, string strName, long lFileSize, int iPart, int iTotal, long lBegin, byte[] tabData)
        {
            string strCrc = (new Ccrc32().CRC(tabData)).ToString("x8");

            using (FileStream oOutput = new FileStream(strArticlePath, FileMode.Create, FileAccess.Write))
            {
                WriteLine(oOutput, strHeaders.TrimEnd('\r', '\n') + "\r\n");
                WriteLine(oOutput, "=ybegin part=" + iPart + " total=" + iTotal + " line=" + C_LineLength + " size=" + lFileSize + " name=" + strName);
                WriteLine(oOutput, "=ypart begin=" + (lBegin + 1) + " end=" + (lBegin + tabData.Length));
                byte[] tabEncoded = Encode(tabData);
                oOutput.Write(tabEncoded, 0, tabEncoded.Length);
                WriteLine(oOutput, "=yend size=" + tabData.Length + " part=" + iPart + " pcrc32=" + strCrc + (iTotal == 1 ? " crc32=" + strCrc : ""));
                WriteLine(oOutput, ".");
                return oOutput.Length;
            }
        }

        private static void WriteLine(Stream oOutput, string strLine)
        {
            byte[] tabLine = _oLatin1.GetBytes(strLine + "\r\n");
            oOutput.Write(tabLine, 0, tabLine.Length);
        }

        /// <summary>
        /// Encoded lines, each ended by CRLF. Escaped: NUL, LF, CR, '=', TAB/space at the start or
        /// end of a line and '.' at the start of a line (the NNTP terminator).
        /// </summary>
        public static byte[] Encode(byte[] tabData)
        {
            MemoryStream oOutput = new MemoryStream(tabData.Length * 103 / 100 + 256);
            int iColumn = 0;
            for (int i = 0; i < tabData.Length; i++)
            {
                byte c = (byte)(tabData[i] + 42);
                bool bLastOfLine = (iColumn >= C_LineLength - 1) || (i == tabData.Length - 1);
                bool bEscape = c == 0 || c == 10 || c == 13 || c == 61
                    || ((c == 9 || c == 32) && (iColumn == 0 || bLastOfLine))
                    || (c == 46 && iColumn == 0);
                if (bEscape)
                {
                    oOutput.WriteByte(61);
                    c = (byte)(c + 64);
                    iColumn++;
                }
                oOutput.WriteByte(c);
                iColumn++;
                if (iColumn >= C_LineLength || i == tabData.Length - 1)
                {
                    oOutput.WriteByte(13);
                    oOutput.WriteByte(10);
                    iColumn = 0;
                }
            }
            return oOutput.ToArray();
        }
    }
}
