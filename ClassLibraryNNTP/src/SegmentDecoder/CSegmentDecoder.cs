/*
 * Decodes downloaded Usenet segment files written as yEnc, uuencode or base64 MIME into binary
 * output files, and then merges decoded parts into one file. GetSegmentEncoding and DecodeSegment
 * both read a segment line by line as ISO-8859-1 text and look for a begin marker near the top.
 * DecodeSegment then runs a small state machine keyed on strEncType: it moves between header
 * scanning and per-encoding body decoding, and it opens, writes and closes one output stream as
 * markers appear. AttachSegment later joins each decoded part onto the file named by its NZB entry
 * by appending only the bytes past that file's current end, and DeletePartFiles removes leftover
 * parts. The constructor is private, so the class is used only through its static methods.
 */
namespace ClassLibraryNNTP.SegmentDecoder
{
    // Import modules
    using ClassLibraryNNTP.NZBParser;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class manage decoding of binaries files
    /// </summary>
    public sealed class CSegmentDecoder
    {
        private const uint C_NBLIGNESMAX = 10;

        /// <summary>
        /// This function is used to convert long path into short path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="shortPath"></param>
        /// <param name="shortPathLength"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string path,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
            int shortPathLength);
 
        /// <summary>
        /// Constructor
        /// </summary>
        private CSegmentDecoder()
        {
        }
        #region UUENCODE ENCODING
        /// <summary>
        /// This function decode a uuencoded char
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int uudecode_dec(char c)
        {
            // Subtraction binds tighter than the mask, so this is (c - 32) & 0x3F. For example,
            // 'M' (77) gives 45, and both ' ' (32) and '`' (96) give 0 because 64 & 0x3F is 0.
            return c - 32 & 0x3F;
        }
        /// <summary>
        /// This function test if char can be decoded
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool uudecode_is_dec(char c)
        {
            // Accepts only characters 32 through 96, the range whose offset from space fits in the
            // 0..64 span that uudecode_dec folds into six bits.
            return ((c - 32) >= 0) && !(((c - 32) > (96 - 32)));
        }
        /// <summary>
        /// This function chek if line can be decoded
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static bool uudecode_checkline(char[] buffer)
        {
            int dec_len = 0;
            // The first character of a uuencoded line encodes the number of bytes the line decodes
            // to. A count of zero or less rejects the line, so a lone backquote or space length
            // line is not decoded.
            dec_len = buffer[0] - 32;
            if (dec_len <= 0)
                return false;
            // A uuencoded line holds at most 45 decoded bytes
            if (dec_len > 45)
                return false;
            // Needs enough encoded characters after the length character. For dec_len 45 ('M'),
            // (46 / 3) * 4 = 60, so the line must be at least 61 characters. Integer division
            // makes this bound loose for counts that are not a multiple of 3, for example dec_len
            // 1 gives 0.
            if ((dec_len + 1) / 3 * 4 > (buffer.Length - 1))
                return false;
            // The length character itself is also checked here, so every character of the line
            // must lie in the 32..96 range.
            foreach (char c in buffer)
            {
                if (!uudecode_is_dec(c))
                    return false;
            }
            return true;
        }
        #endregion

        #region Segment Encoding
        /// <summary>
        /// This function is used to detect the type of encoding used to encode the segments.
        /// </summary>
        /// <param name="strSegmentDirectory"></param>
        /// <param name="strSegmentName"></param>
        /// <returns></returns>
        public static SegmentEncoding GetSegmentEncoding(string strSegmentDirectory, string strSegmentName)
        {
            StreamReader oSRsegment = null;
            uint nNbLignes = 0;
            string strLine;
            SegmentEncoding oEncoding = SegmentEncoding.UNKNOWN;

            try
            {
                // The directory and name are joined by plain concatenation, so strSegmentDirectory
                // has to end with a separator for the path to point inside it.
                if (!File.Exists(Path.GetFullPath (strSegmentDirectory + strSegmentName)))
                {
                    return SegmentEncoding.UNKNOWN;
                }

                // On ouvre le fichier segment pour le lire
                oSRsegment = new StreamReader(Path.GetFullPath(strSegmentDirectory + strSegmentName), Encoding.GetEncoding("iso-8859-1"));

                // On prends la ligne suivante du segment
                strLine = oSRsegment.ReadLine();
                // nNbLignes counts lines already read, including the current one, and starts at 1
                // for the first line.
                nNbLignes++;

                // Tant que l'on a pas trouvé une ligne de type yBegin ou debut de TBD ou NDT
                while (strLine != null)
                {
                    // Check ybegin
                    if (strLine.StartsWith("=ybegin "))
                    {
                        // The first marker found decides the result. Later lines are not read, so
                        // a segment holding several kinds of body reports only the earliest one.
                        oEncoding = SegmentEncoding.YENC;
                        break;
                    }

                    // Check uuencode
                    if (strLine.StartsWith("begin 644 "))
                    {
                        oEncoding = SegmentEncoding.UUENCODE;
                        break;
                    }

                    // Check MIME
                    if (strLine.StartsWith("Content-Type: application/octet-stream;"))
                    {
                        oEncoding = SegmentEncoding.MIME;
                        break;
                    }
 
                    // If number of lines too big then return
                    if (nNbLignes > C_NBLIGNESMAX)
                    {
                        // Reached on the eleventh line without a marker. The reader is closed
                        // before the early return because the catch below only runs on exceptions.
                        oSRsegment.Close();
                        oSRsegment = null;
                        return SegmentEncoding.UNKNOWN;
                    }
                    // On prends la ligne suivante du segment
                    strLine = oSRsegment.ReadLine();
                    nNbLignes++;
                }

                oSRsegment.Close();
                oSRsegment = null;
            }
            catch (Exception exc)
            {
                // Any read or open failure, including one from the encoding lookup, is reported as
                // UNKNOWN rather than passed on to the caller.
                if (oSRsegment != null)
                {
                    oSRsegment.Close();
                    oSRsegment = null;
                }
                oEncoding = SegmentEncoding.UNKNOWN;
            }
            return oEncoding;
        }
        #endregion

        #region Segment Decoding
        /// <summary>
        /// This fonction remove Windows incompatible char from a filename and return this filename
        /// </summary>
        /// <param name="strFilename"></param>
        /// <returns></returns>
        public static string NormalizeFilename(string strFilename)
        {
            // Null and empty names are returned unchanged. Otherwise every character from the set
            // backslash, slash, colon, asterisk, question mark, double quote, less than, greater
            // than and pipe is removed, so "a:b?.rar" becomes "ab.rar".
            if (strFilename == null || strFilename.Length == 0)
            {
                return strFilename;
            }
            // Win32 invalid char \/:*?"<>|
            string strSearch = @"[\\/:*?""<>|]";
            // Replace invalid characters with empty strings.
            return Regex.Replace(strFilename, strSearch, String.Empty);
        }

        /// <summary>
        /// This simple function provide method to decode a CNntpSegment described in a NZB file
        /// It supports both yEnc, UUDECODE and MIME encoding.
        /// </summary>
        /// <param name="strSegmentDirectory"></param>
        /// <param name="strDestinationDir"></param>
        /// <param name="strSegmentName"></param>
        /// <returns></returns>
        public static DecodeStatus DecodeSegment(string strSegmentDirectory, string strDestinationDir, string strSegmentName,
                                                 out string strFileName, out string strRealFilename, out string strErrMsg,
                                                 string strSubjectFilename)
        {                        
            FileStream oFSdestination = null;
            StreamReader oSRsegment = null;
            uint nNbLignes = 0;
            string strLine;
            string[] strT, strS;
            // Decoder state. "" means scanning for a begin marker; "yenc", "mime" or "uudecode"
            // means the current line belongs to that body. Each end marker sets it back to "".
            string strEncType = "";
            string strContentTransferEncoding = "";
            // Set once any begin marker is seen and never cleared. It turns off the ten-line limit
            // for the rest of the segment and decides between Decoded and FailedNothingToDecode at
            // the end.
            bool boolFileCompleted = false;
            // Name of the file the open stream writes to. It is compared on each =ybegin so that a
            // repeated header with the same name keeps appending to the stream that is already
            // open.
            string strCurFilename = "";
            // Declared yEnc size of the current file, or -1 when unknown or already satisfied. It
            // is set only when a =ybegin line carries line=, size= and name=.
            long lngFileLength = -1;
            // Set by a CRC mismatch at =yend. Decoding goes on to the end of the segment, and
            // FailedCRC is returned only after the output is flushed and closed.
            bool boolIsCorrupted = false;
            Ccrc32 oCRC32 = new Ccrc32();

            strErrMsg = "";
            strFileName = "";
            strRealFilename = "";

            try
            {
                // On ouvre le fichier segment pour le lire
                if (!File.Exists(Path.GetFullPath(strSegmentDirectory + strSegmentName)))
                {
                    return DecodeStatus.FileNotFound;
                }

                // ISO-8859-1 maps each byte 0..255 to the char of the same code, so the (byte)c
                // casts in the yEnc branch get back the exact raw bytes.
                oSRsegment = new StreamReader(Path.GetFullPath(strSegmentDirectory + strSegmentName), Encoding.GetEncoding("iso-8859-1"));

                // On prend la ligne suivante du segment
                strLine = oSRsegment.ReadLine();
                nNbLignes++;

                // Tant que l'on a pas lu l'ensemble du fichier
                while (strLine != null)
                {
                    // The same switch handles body lines and marker lines. A begin marker only
                    // changes strEncType, so the body starts being decoded with the next line
                    // read.
                    switch (strEncType)
                    {
                        // YENC ENCODING
                        case "yenc":

                            #region YENC ENCODING
                            // Check ypart
                            if (strLine.StartsWith("=ypart "))
                            {
                                // On split pour retrouver les parametres
                                strT = strLine.Split(" ".ToCharArray());
                                // yEnc part offsets are 1-based, so "begin=384001" seeks to byte
                                // 384000. Remove(0, 6) strips "begin=". The stream must already
                                // have been opened by a =ybegin line; if it is null, the exception
                                // reaches the outer catch and OtherError is returned.
                                foreach (string strO in strT)
                                {
                                    // On recherche le parametre begin
                                    if (strO.StartsWith("begin"))
                                    {
                                        // On se deplace sur l'emplacement begin - 1 comme indiquy dans la specs 'ienc
                                        oFSdestination.Seek(long.Parse(strO.Remove(0, 6)) - 1, SeekOrigin.Begin);
                                    }
                                }
                            }
                            else
                            {
                                // Check yend
                                if (strLine.StartsWith("=yend "))
                                {
                                    // Going back to scanning mode before the trailer is parsed
                                    // lets a following =ybegin in the same segment start a new
                                    // file.
                                    strEncType = "";
                                    // On split pour retrouver les parametres
                                    strT = strLine.Split(" ".ToCharArray());
                                    // pcrc32 (the part CRC) takes priority; crc32 counts only when
                                    // the line has no " pcrc32=" field. Remove(0, 7) and Remove(0,
                                    // 6) strip "pcrc32=" and "crc32=", and the remaining hex text
                                    // is parsed as a 64-bit value.
                                    foreach (string strO in strT)
                                    {
                                        // On recherche les parametres crc32 et pcerc32
                                        if (strO.StartsWith("pcrc32") || (strO.StartsWith("crc32") && !strLine.Contains(" pcrc32=")))
                                        {
                                            // On prends le crc32 de l'encoder
                                            long nCRC32 = strO.StartsWith("pcrc32") ? System.Convert.ToInt64(strO.Remove(0, 7), 16) : System.Convert.ToInt64(strO.Remove(0, 6), 16);
                                            // On prends le crc32 decoder
                                            long nDecodedCRC32 = oCRC32.EndByteCRC();
                                            // The decoded value comes from the same Ccrc32 object
                                            // that was started at =ybegin and fed each written
                                            // byte. Any mismatch marks the whole segment as
                                            // corrupted.
                                            if (nCRC32 != nDecodedCRC32)
                                            {
                                                boolIsCorrupted = true;
                                            }
                                        }
                                    }

                                    // Check file size
                                    if (lngFileLength == oFSdestination.Length)
                                    {
                                        // When the declared size is reached, -1 signals that the
                                        // file is finished, and the close below runs.
                                        lngFileLength = -1;
                                    }

                                    // When the size is not yet reached, the stream and
                                    // strCurFilename stay as they are. A later =ybegin with the
                                    // same name in this segment then keeps writing into the same
                                    // stream, at the offset from its =ypart.
                                    if (lngFileLength == -1)
                                    {
                                        oFSdestination.Close();
                                        oFSdestination = null;
                                        strCurFilename = "";
                                    }
                                }
                                else
                                {
                                    // Yenc decoding
                                    bool bEscapeNext = false;
                                    // On parcourt les char d'une ligne
                                    foreach (char c in strLine.ToCharArray())
                                    {
                                        // An unescaped '=' only sets the flag and writes nothing.
                                        // The next character is taken as escaped, even if it is
                                        // another '='.
                                        if (c == '=' && !bEscapeNext) { bEscapeNext = true; }
                                        else
                                        {
                                            // byte arithmetic wraps in the default unchecked
                                            // context. Char 42 gives 0, char 41 gives 255, and an
                                            // escaped char 125 gives 125 - 64 - 42 = 19.
                                            byte by = (byte)c;
                                            if (bEscapeNext)
                                            {
                                                by -= (byte)(64);
                                                // The flag covers only one character, so escapes
                                                // never carry over to the next line. Each line
                                                // starts with a fresh bEscapeNext.
                                                bEscapeNext = false;
                                            }
                                            by -= (byte)(42);
                                            // On ecrit le caractere dans le fichier destination
                                            oFSdestination.WriteByte(by);
                                            // Calcul CRC32
                                            oCRC32.AddByteCRC(by);
                                        }
                                    }

                                }
                            }
                            break;
                            #endregion
                        // MIME DECODING
                        case "mime":

                            #region MIME DECODING
                            if (strLine.StartsWith("Content-Transfer-Encoding:"))
                            {
                                // "Content-Transfer-Encoding:" is 26 characters, so removing 27
                                // also drops the single space and keeps the value. Only an exact,
                                // case-sensitive "base64" enables decoding below.
                                strContentTransferEncoding = strLine.Remove(0, 27);
                            }

                            // A boundary or a new Content-Type ends the part. The transfer
                            // encoding is cleared before the base64 check further down, so that
                            // check cannot write to the stream that is nulled here.
                            if (strLine.StartsWith("--=") || strLine.StartsWith("Content-Type:"))
                            {
                                strEncType = "";
                                strContentTransferEncoding = "";
                                strCurFilename = "";
                                oFSdestination.Close();
                                oFSdestination = null;
                            }

                            if (strLine.StartsWith("Content-Disposition:"))
                            {
                                // The disposition header is blanked so that the base64 step does
                                // not try to decode it.
                                strLine = "";
                            }

                            // Base64 DECODING
                            if (strContentTransferEncoding.Equals("base64"))
                            {
                                // A line encoded in base64 is a multiple of 4
                                if ((strLine.Length % 4) > 0)
                                {
                                    // Header lines and other text whose length is not a multiple
                                    // of 4 are dropped. For example, "Content-Transfer-Encoding:
                                    // base64" has 33 characters and is skipped on the line that
                                    // sets the encoding.
                                    strLine = "";
                                }

                                if (!strLine.Equals(""))
                                {
                                    // A line that passes the length test but is not valid base64
                                    // throws here. The outer catch then reports OtherError with
                                    // the exception message.
                                    byte[] aBytes = Convert.FromBase64String(strLine);
                                    // On ecrit les caractere dans le fichier destination
                                    oFSdestination.Write(aBytes, 0, aBytes.Length);
                                }
                            }

                            break;
                            #endregion
                        // UUENCODING DECODING
                        case "uudecode":

                            #region UUENCODING DECODING
                            // Blank lines and the "end" line carry no data. Lines that fail
                            // uudecode_checkline are skipped without an error.
                            if (!strLine.Equals("") && !strLine.Equals("end"))
                            {
                                // Decoding line for get bytes
                                char[] strLineChar = strLine.ToCharArray();
                                if (uudecode_checkline(strLineChar))
                                {
                                    // p indexes the encoded characters and starts after the length
                                    // character. nlen is the number of bytes still to produce from
                                    // this line.
                                    int p = 0;
                                    int nlen = 0;

                                    nlen = uudecode_dec(strLineChar[p]);
                                    p++;
                                    // Each pass turns 4 characters into up to 3 bytes. For nlen 5,
                                    // the first pass writes 3 bytes and the second, with nlen 2,
                                    // writes 2; p ends at 9.
                                    for (; nlen > 0; nlen -= 3)
                                    {
                                        if (nlen >= 3)
                                        {
                                            if (!uudecode_is_dec(strLineChar[p]) || !uudecode_is_dec(strLineChar[p + 1])
                                                || !uudecode_is_dec(strLineChar[p + 2]) || !uudecode_is_dec(strLineChar[p + 3]))
                                            {
                                                throw new Exception("33");
                                            }

                                            // Extract 3 bytes
                                            var A = (byte)(uudecode_dec(strLineChar[p]) << 2 | uudecode_dec(strLineChar[p + 1]) >> 4);
                                            // Four 6-bit values d0..d3 are spread over three
                                            // bytes, and the byte casts drop the high bits. For
                                            // d0=16, d1=6, d2=5, d3=52: A = 64 | 0 = 64, B = 96 |
                                            // 1 = 97, and C = 320 | 52 = 372, truncated to 116.
                                            oFSdestination.WriteByte(A);
                                            var B = (byte)(uudecode_dec(strLineChar[p + 1]) << 4 | uudecode_dec(strLineChar[p + 2]) >> 2);
                                            oFSdestination.WriteByte(B);
                                            var C = (byte)(uudecode_dec(strLineChar[p + 2]) << 6 | uudecode_dec(strLineChar[p + 3]));
                                            oFSdestination.WriteByte(C);
                                        }
                                        else
                                        {
                                            // The last group of a line can hold 1 or 2 bytes. Only
                                            // the bytes the length character counts are written,
                                            // so padding characters never reach the output.
                                            if (nlen >= 1)
                                            {
                                                if (!uudecode_is_dec(strLineChar[p]) || !uudecode_is_dec(strLineChar[p + 1]))
                                                {
                                                    throw new Exception("34");
                                                }
                                                // Extract 3 first bytes
                                                var A = (byte)(uudecode_dec(strLineChar[p]) << 2 | uudecode_dec(strLineChar[p + 1]) >> 4);
                                                oFSdestination.WriteByte(A);
                                            }

                                            if (nlen >= 2)
                                            {
                                                if (!uudecode_is_dec(strLineChar[p + 1]) || !uudecode_is_dec(strLineChar[p + 2]))
                                                {
                                                    throw new Exception("35");
                                                }
                                                var B = (byte)(uudecode_dec(strLineChar[p + 1]) << 4 | uudecode_dec(strLineChar[p + 2]) >> 2);
                                                oFSdestination.WriteByte(B);
                                            }

                                            if (nlen >= 3)
                                            {
                                                if (!uudecode_is_dec(strLineChar[p + 2]) || !uudecode_is_dec(strLineChar[p + 3]))
                                                {
                                                    throw new Exception("36");
                                                }

                                                var C = (byte)(uudecode_dec(strLineChar[p + 2]) << 6 | uudecode_dec(strLineChar[p + 3]));
                                                oFSdestination.WriteByte(C);
                                            }
                                        }
                                        // Advances to the next 4-character group even after a
                                        // short final group, because the loop ends as soon as nlen
                                        // drops to 0 or below.
                                        p += 4;
                                    }
                                }
                            }
                            // "end" closes the uuencoded file and returns to scanning, so another
                            // begin line later in the segment opens a new output.
                            if (strLine.Equals("end"))
                            {
                                strEncType = "";
                                strCurFilename = "";
                                oFSdestination.Close();
                                oFSdestination = null;
                            }
                            break;
                            #endregion
                        // NO ENCODING - Waiting plain TDB/NDT detect
                        case "":
                            #region NO ENCODING

                            // Check yBegin
                            if (strLine.StartsWith("=ybegin "))
                            {
                                strEncType = "yenc";
                                boolFileCompleted = true;
                                // Resets the CRC accumulator so that the =yend check covers only
                                // the bytes of this yEnc block.
                                oCRC32.StartByteCRC();

                                // Splits the header around the name field. The part before drops
                                // the space in front of "name", and the part after skips "name=",
                                // so spaces inside the file name are kept.
                                int p1 = strLine.IndexOf("name");
                                string strBeforeName = strLine.Substring(0, p1 - 1);
                                string strAfterName = strLine.Substring(p1 + 5);

                                // Removes all spaces from the fields before the name, then puts
                                // exactly one back before part=, line= and size=. "=ybegin  part=1
                                // line=128  size=500000" becomes "=ybegin part=1 line=128
                                // size=500000", so the IndexOf parsing below sees single spaces.
                                strLine = strBeforeName.Replace(" ", "");
                                strBeforeName = strLine.Replace("part=", " part=");

                                strLine = strBeforeName.Replace("line=", " line=");

                                strBeforeName = strLine.Replace("size=", " size=");

                                strLine = strBeforeName + " name=" + strAfterName;

                                // Without all three fields, no output is opened and lngFileLength
                                // stays -1, but the state still switches to yenc.
                                if (strLine.IndexOf("line=") != -1 && strLine.IndexOf("size=") != -1 && strLine.IndexOf("name=") != -1)
                                {
                                    int p2 = strLine.IndexOf("size=");
                                    int p3 = strLine.IndexOf(" ", p2);
                                    // The size value runs from after "size=" to the next space,
                                    // and " name=" always follows it in the rebuilt line. In
                                    // "size=500000 name=a.bin", p3 - p2 - 5 is 6, which gives
                                    // 500000.
                                    lngFileLength = long.Parse(strLine.Substring(p2 + 5, p3 - p2 - 5));

                                    p2 = strLine.IndexOf("name=");
                                    // A header naming the file already open skips reopening, so
                                    // the existing stream and its position are reused.
                                    if (strCurFilename != strLine.Substring(p2 + 5))
                                    {
                                        // The header name is replaced by the subject name whenever
                                        // a subject name is given and does not contain the header
                                        // name, ignoring case.
                                        strRealFilename = NormalizeFilename(strLine.Substring(p2 + 5));
                                        if (!strSubjectFilename.Equals("") && !strSubjectFilename.ToUpper().Contains(strRealFilename.ToUpper()))
                                            strRealFilename = NormalizeFilename(strSubjectFilename);
                                        
                                        strCurFilename = strRealFilename;

                                        // Renseigne le nom de fichier final
                                        if (strFileName.Equals(""))
                                        {
                                            // strFileName keeps the first file opened in this
                                            // segment, while strRealFilename and strCurFilename
                                            // follow the latest one.
                                            strFileName = strCurFilename;
                                        }

                                        string strFullOutputPath = strDestinationDir;

                                        // Creation du repertoire destination
                                        try
                                        {
                                            // The destination directory is created on demand. A
                                            // failure ends decoding with OtherError and puts the
                                            // exception text in strErrMsg.
                                            if (!Directory.Exists(Path.GetFullPath(strFullOutputPath)))
                                            {
                                                Directory.CreateDirectory(Path.GetFullPath(strFullOutputPath));
                                            }
                                        }
                                        catch (Exception oOutputException)
                                        {
                                            strErrMsg = oOutputException.Message;
                                            if (oSRsegment != null)
                                            {
                                                oSRsegment.Close();
                                                oSRsegment = null;
                                            }
                                            return DecodeStatus.OtherError;
                                        }

                                        // Ouverture du fichier de sortie
                                        if (oFSdestination != null)
                                        {
                                            // Closes any stream still open from an earlier file
                                            // that did not reach its declared size or end marker,
                                            // before the new one replaces it.
                                            oFSdestination.Close();
                                            oFSdestination = null;
                                        }
                                        try
                                        {
                                            StringBuilder shortPath = new StringBuilder(255);
                                            GetShortPathName(Path.GetFullPath(strFullOutputPath), shortPath, shortPath.Capacity);
                                            // The directory is turned into its short form through
                                            // GetShortPathName, whose return value is not checked,
                                            // and the name is joined with '/'. OpenOrCreate does
                                            // not truncate, so an existing longer file keeps its
                                            // bytes beyond what this segment writes. The buffer is
                                            // 1 MiB.
                                            oFSdestination = new FileStream(shortPath.ToString() + Path.AltDirectorySeparatorChar + strCurFilename,
                                                                      FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1048576);
                                        }
                                        catch (Exception exc)
                                        {
                                            oSRsegment.Close();
                                            oSRsegment = null;
                                            return DecodeStatus.FailedCreateOutputFile;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Check uudecode
                                if (strLine.StartsWith("begin 644 "))
                                {
                                    strEncType = "uudecode";
                                    boolFileCompleted = true;
                                    // "begin 644 " is 10 characters, so the rest of the line is
                                    // the name. Only mode 644 headers are recognised here and in
                                    // GetSegmentEncoding.
                                    strRealFilename = NormalizeFilename(strLine.Remove(0, 10));
                                    if (!strSubjectFilename.Equals("") && !strSubjectFilename.ToUpper().Contains(strRealFilename.ToUpper()))
                                        strRealFilename = NormalizeFilename(strSubjectFilename);
                                    strCurFilename = strRealFilename;

                                    // Renseigne le nom de fichier final
                                    if (strFileName.Equals(""))
                                    {
                                        strFileName = strCurFilename;
                                    }

                                    string strFullOutputPath = strDestinationDir;

                                    // Creation du repertoire destination
                                    try
                                    {
                                        if (!Directory.Exists(Path.GetFullPath(strFullOutputPath)))
                                        {
                                            Directory.CreateDirectory(Path.GetFullPath(strFullOutputPath));
                                        }
                                    }
                                    catch (Exception oOutputException)
                                    {
                                        strErrMsg = oOutputException.Message;
                                        if (oSRsegment != null)
                                        {
                                            oSRsegment.Close();
                                            oSRsegment = null;
                                        }
                                        return DecodeStatus.OtherError;
                                    }

                                    // Ouverture du fichier de sortie
                                    if (oFSdestination != null)
                                    {
                                        oFSdestination.Close();
                                        oFSdestination = null;
                                    }
                                    try
                                    {
                                        StringBuilder shortPath = new StringBuilder(255);
                                        GetShortPathName(Path.GetFullPath(strFullOutputPath), shortPath, shortPath.Capacity);
                                        oFSdestination = new FileStream(shortPath.ToString() + Path.AltDirectorySeparatorChar + strCurFilename,
                                                                        FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1048576);
                                    }
                                    catch (Exception exc)
                                    {
                                        oSRsegment.Close();
                                        oSRsegment = null;
                                        return DecodeStatus.FailedCreateOutputFile;
                                    }
                                }
                                else
                                {
                                    // Check MIME encoding
                                    if (strLine.StartsWith("Content-Type: application/octet-stream;"))
                                    {
                                        // The transfer encoding is cleared so that no body is
                                        // decoded until this part's own Content-Transfer-Encoding
                                        // line is seen.
                                        strEncType = "mime";
                                        strContentTransferEncoding = "";
                                        boolFileCompleted = true;
                                        // The name is everything after the first "name=".
                                        // NormalizeFilename has already removed double quotes, and
                                        // surrounding single quotes are stripped next.
                                        strRealFilename = NormalizeFilename(strLine.Substring(strLine.IndexOf("name=") + 5));

                                        if (strRealFilename[0] == '"' && strRealFilename[strRealFilename.Length - 1] == '"')
                                        {
                                            strRealFilename = strRealFilename.Substring(1, strRealFilename.Length - 2);
                                        }
                                        
                                        if (strRealFilename[0] == '\'' && strRealFilename[strRealFilename.Length - 1] == '\'')
                                        {
                                            strRealFilename = strRealFilename.Substring(1, strRealFilename.Length - 2);
                                        }

                                        if (!strSubjectFilename.Equals("") && !strSubjectFilename.ToUpper().Contains(strRealFilename.ToUpper()))
                                            strRealFilename = NormalizeFilename(strSubjectFilename);

                                        strCurFilename = strRealFilename;

                                        // Renseigne le nom de fichier final
                                        if (strFileName.Equals(""))
                                        {
                                            strFileName = strCurFilename;
                                        }

                                        string strFullOutputPath = strDestinationDir;

                                        // Creation du répertoire destination
                                        try
                                        {
                                            if (!Directory.Exists(Path.GetFullPath(strFullOutputPath)))
                                            {
                                                Directory.CreateDirectory(Path.GetFullPath(strFullOutputPath));
                                            }
                                        }
                                        catch (Exception oOutputException)
                                        {
                                            strErrMsg = oOutputException.Message;
                                            if (oSRsegment != null)
                                            {
                                                oSRsegment.Close();
                                                oSRsegment = null;
                                            }
                                            return DecodeStatus.OtherError;
                                        }

                                        // Ouverture du fichier de sortie
                                        if (oFSdestination != null)
                                        {
                                            oFSdestination.Close();
                                            oFSdestination = null;
                                        }
                                        try
                                        {
                                            StringBuilder shortPath = new StringBuilder(255);
                                            GetShortPathName(Path.GetFullPath(strFullOutputPath), shortPath, shortPath.Capacity);
                                            oFSdestination = new FileStream(shortPath.ToString() + Path.AltDirectorySeparatorChar + strCurFilename,
                                                FileMode.OpenOrCreate, 
                                                FileAccess.Write,
                                                FileShare.None,
                                                1048576);
                                        }
                                        catch (Exception exc)
                                        {
                                            oSRsegment.Close();
                                            oSRsegment = null;
                                            return DecodeStatus.FailedCreateOutputFile;
                                        }
                                    }
                                    else
                                    {
                                        // If number of lines too big then return
                                        if (!boolFileCompleted && nNbLignes > C_NBLIGNESMAX)
                                        {
                                            // Without any begin marker by the eleventh line, the
                                            // segment is given up. strFileName falls back to the
                                            // segment's own name so that the caller still has a
                                            // name to report.
                                            oSRsegment.Close();
                                            oSRsegment = null;
                                            strFileName = strSegmentName;
                                            return DecodeStatus.FailedNothingToDecode;
                                        }
                                    }
                                }
                            }
                            break;
                            #endregion
                    }

                    // On prends la ligne suivante du segment
                    strLine = oSRsegment.ReadLine();
                    nNbLignes++;
                }

                // Reached when the whole segment has been read. A stream still open here belongs
                // to a file that did not reach its size or end marker, and it is kept by flushing
                // and closing it.
                oSRsegment.Close();
                oSRsegment = null;

                // Flush and close oSRsegment oFSdestination
                try
                {
                    if (oFSdestination != null)
                    {
                        oFSdestination.Flush();
                    }
                }
                catch (Exception exc)
                {
                    // The rethrow is still inside the outer try, so a flush failure becomes
                    // OtherError with its message.
                    throw exc;
                }
                if (oFSdestination != null)
                {
                    oFSdestination.Close();
                    oFSdestination = null;
                }

                // The CRC result is checked before completion, so a corrupted yEnc block reports
                // FailedCRC even though its bytes were written.
                if (boolIsCorrupted)
                {
                    return DecodeStatus.FailedCRC;
                }

                // On controle que quelbque chose a bien été décodé
                if (!boolFileCompleted)
                {
                    // Happens when the file ended within eleven lines without any begin marker.
                    strFileName = strSegmentName;
                    return DecodeStatus.FailedNothingToDecode;
                }
            }
            catch (Exception exc)
            {
                // Any exception from parsing, seeking, decoding or I/O lands here. Both streams
                // are closed and OtherError is returned, with the message in strErrMsg.
                strErrMsg = exc.Message;
                if (oSRsegment != null)
                {
                    oSRsegment.Close();
                    oSRsegment = null;
                }
                if (oFSdestination != null)
                {
                    oFSdestination.Close();
                    oFSdestination = null;
                }
                return DecodeStatus.OtherError;
            }

            // Decoded means at least one begin marker was seen and no CRC mismatch occurred.
            return DecodeStatus.Decoded;
        }
        #endregion

        #region Common Conversion methods
        /// <summary>
        /// This function deletes the decoded part files of a CNntpFile described in a NZB file
        /// </summary>
        /// <param name="strSegmentsDirectory"></param>
        /// <param name="oNntpFile"></param>
        public static void DeletePartFiles(string strSegmentsDirectory, CNntpFile oNntpFile)
        {
            // Per-segment failures are swallowed inside the loop, so one missing or locked part
            // does not stop the others from being deleted.
            if (oNntpFile == null) { return; }

            for (int i = 0; i < oNntpFile.GetNbSegments(); i++)
            {
                try
                {
                    File.Delete(Path.GetFullPath(strSegmentsDirectory) + Path.AltDirectorySeparatorChar +
                        oNntpFile.GetSegment(i).FilenameDecoded);
                }
                catch (Exception exc) { }
            }
        }

        /// <summary>
        /// This function renames a file
        /// </summary>
        /// <param name="strOldName"></param>
        /// <param name="strNewName"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public static bool RenameFile(string strOldName, string strNewName, out string strError)
        {
            strError = "";
            try
            {
                // File.Move fails if the target already exists. The exception text is returned
                // through strError instead of being thrown.
                File.Move(strOldName, strNewName);
            }
            catch (Exception exc)
            {
                strError = exc.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This simple function provide method to assemble a CNntpFile described in a NZB file
        /// </summary>
        /// <param name="oSegment"></param>
        /// <param name="strSegmentsDirectory"></param>
        /// <param name="strError"></param>
        public static bool AttachSegment(CNntpSegment oSegment, string strSegmentsDirectory, out string strError)
        {
            // The target file is the NZB file's name inside the segments directory, and each
            // segment's decoded part is merged into it.
            string strDest = oSegment.File.Filename;

            strError = "";

            // Both names are checked to resolve inside the segments directory before any rename,
            // open or delete uses them.
            if (!IsInsideDirectory(strSegmentsDirectory, strSegmentsDirectory + Path.AltDirectorySeparatorChar + strDest))
            {
                strError = "Invalid file name : " + strDest;
                return false;
            }

            if (!IsInsideDirectory(strSegmentsDirectory, strSegmentsDirectory + Path.AltDirectorySeparatorChar + oSegment.FilenameDecoded))
            {
                strError = "Invalid file name : " + oSegment.FilenameDecoded;
                return false;
            }

            FileStream oFSdest = null;
            FileStream oFSsource = null;
            // When the target does not exist yet, the first decoded part simply becomes the target
            // by renaming, and nothing is copied.
            try
            {
                // Check if destination file is already here, if not rename, else open it in write-mode
                // to write end of source one
                if (!File.Exists(strSegmentsDirectory + Path.AltDirectorySeparatorChar + strDest))
                {
                    // On renomme le fichier dans le cas d'un fichier unsegmented avec quotes manquants
                    return RenameFile(strSegmentsDirectory + Path.AltDirectorySeparatorChar +
                        oSegment.FilenameDecoded, strSegmentsDirectory + Path.AltDirectorySeparatorChar + strDest, out strError);
                }

                // OpenOrCreate with FileShare.None keeps other writers out while the tail is
                // appended. The buffer is 1 MiB.
                oFSdest = new FileStream(strSegmentsDirectory + Path.AltDirectorySeparatorChar + strDest, FileMode.OpenOrCreate,
                    FileAccess.Write, FileShare.None, 1048576);
                oFSsource = File.OpenRead(strSegmentsDirectory + Path.AltDirectorySeparatorChar + oSegment.FilenameDecoded);

                // On commence a lire à partie de la destination 
                var iNbRead = 0;
                var tmpBuffer = new byte[4096];

                // Test if source file is longer than dest file, if not an error was probably occured and decompressing
                // wont actually be done
                if (oFSsource.Length <= oFSdest.Length)
                {
                    // Each decoded part is expected to be cumulative, longer than what has already
                    // been merged. A part that is not longer is deleted and reported as a length
                    // error.
                    strError = "File length error : " + oSegment.FilenameDecoded;

                    if (oFSdest != null)
                    {
                        oFSdest.Flush();
                        oFSdest.Close();
                        oFSdest = null;
                    }

                    if (oFSsource != null)
                    {
                        oFSsource.Close();
                        oFSsource = null;
                    }

                    // On delete le fichier source
                    File.Delete(strSegmentsDirectory + Path.AltDirectorySeparatorChar + oSegment.FilenameDecoded);

                    return false;
                }


                // On se deplace à l'endroit demandé
                oFSsource.Seek(oFSdest.Length, SeekOrigin.Begin);
                // On se deplace à la fin destination
                oFSdest.Seek(0, SeekOrigin.End);


                // Only the source bytes past the target's current length are appended. A
                // 768000-byte part merged onto a 384000-byte target copies its last 384000 bytes
                // in 4096-byte chunks, flushing after each chunk.
                while ((iNbRead = oFSsource.Read(tmpBuffer, 0, 4096)) > 0)
                {
                    oFSdest.Write(tmpBuffer, 0, iNbRead);
                    oFSdest.Flush();
                }
            }
            catch (Exception exc)
            {
                // On any failure the part file is deleted, with delete errors ignored, and both
                // streams are closed before false is returned.
                strError = exc.Message;

                // On delete le fichier source
                try
                {
                    File.Delete(strSegmentsDirectory + Path.AltDirectorySeparatorChar + oSegment.FilenameDecoded);
                }
                catch (Exception excc)
                {
                }
                if (oFSdest != null)
                {
                    oFSdest.Flush();
                    oFSdest.Close();
                    oFSdest = null;
                }

                if (oFSsource != null)
                {
                    oFSsource.Close();
                    oFSsource = null;
                }
                return false;
            }

            // Streams are closed before the part is deleted, because the delete needs the source
            // handle released.
            if (oFSdest != null)
            {
                oFSdest.Flush();
                oFSdest.Close();
                oFSdest = null;
            }

            if (oFSsource != null)
            {
                oFSsource.Close();
                oFSsource = null;
            }

            // On delete le fichier source
            File.Delete(strSegmentsDirectory + Path.AltDirectorySeparatorChar + oSegment.FilenameDecoded);

            // Success means the part's new bytes are in the target and the part file has been
            // removed.
            return true;
        }

        /// <summary>
        /// This function checks that a path resolves to a location inside the given directory
        /// </summary>
        /// <param name="strDirectory"></param>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private static bool IsInsideDirectory(string strDirectory, string strPath)
        {
            try
            {
                // Adding a separator before GetFullPath, and making sure one is present after,
                // means "C:\seg" does not match a sibling such as "C:\segX".
                string strBase = Path.GetFullPath(strDirectory + Path.AltDirectorySeparatorChar);
                if (!strBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !strBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    strBase += Path.DirectorySeparatorChar;
                }
                // GetFullPath resolves ".." segments, so "C:\seg/../x.bin" becomes "C:\x.bin" and
                // fails the prefix test.
                string strFull = Path.GetFullPath(strPath);
                // The path must be strictly longer than the base, so an empty file name that
                // resolves to the directory itself is rejected. The comparison ignores case.
                return strFull.Length > strBase.Length && strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path GetFullPath rejects, such as one with invalid characters, counts as
                // outside.
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Results of DecodeSegment. FailedCRC is returned only when no earlier error return
        /// happened, and OtherError carries its text in strErrMsg.
        /// </summary>
        public enum DecodeStatus
        {
            Decoded,
            FailedCRC,
            FailedNothingToDecode,
            FileNotFound,
            FailedCreateOutputFile,
            OtherError
        } 

   /// <summary>
   /// Results of GetSegmentEncoding. UNKNOWN covers a missing file, a read error and no marker by
   /// the eleventh line.
   /// </summary>
   public enum SegmentEncoding
        {
            YENC,
            UUENCODE,
            MIME,
            UNKNOWN
        }

        public enum AssemblyStatus
        {
            Ok,
            FileMissing,
            FailedCreateOutputFile,
            FileLengthError,
            OtherError
        }
    }
}
