using System;
using System.IO;

namespace ClassLibraryNNTP.YEncEncoder
{
    /// <summary>
    /// A part of a CPostFile handed out by CPosterManager.GetNextPartToPost to one poster thread.
    /// </summary>
    public class CPostPart
    {
        private CPostFile _oFile;
        private int _iNumber;
        private int _iTotal;
        private long _lBegin;
        private int _iLength;
        private string _strMessageId;
        private long _lBytes;
        private string _strPoster;
        private string _strGroup;
        private string _strSubject;

        internal CPostPart(CPostFile oFile, int iNumber, int iTotal, long lBegin, int iLength)
        {
            _oFile = oFile;
            _iNumber = iNumber;
            _iTotal = iTotal;
            _lBegin = lBegin;
            _iLength = iLength;
        }

        public CPostFile File { get { return _oFile; } }
        // 1-based part number, of Total
        public int Number { get { return _iNumber; } }
        public int Total { get { return _iTotal; } }
        // Message-ID without <>, and article size, once CreateArticleFile has run
        public string MessageId { get { return _strMessageId; } }
        public long Bytes { get { return _lBytes; } }
        internal string Poster { get { return _strPoster; } }
        internal string Group { get { return _strGroup; } }
        internal string Subject { get { return _strSubject; } }

        /// <summary>
        /// Writes the article of this part (yEnc) into strDir (created if needed) and returns its
        /// path, for CNntpFacade.CmdPostSegment. The Subject header is strSubject + " (part/total)";
        /// From is "strNickname &lt;strFrom&gt;" (strFrom alone without nickname); the Message-ID is
        /// made unique on strDomainId. strOrganization/strReplyTo are left out when empty.
        /// </summary>
        public string CreateArticleFile(string strDir, string strFrom, string strNickname, string strGroup, string strSubject, string strOrganization, string strReplyTo, string strDomainId, bool bXNoArchive)
        {
            Directory.CreateDirectory(strDir);
            _strPoster = string.IsNullOrEmpty(strNickname) ? strFrom : strNickname + " <" + strFrom + ">";
            _strGroup = strGroup;
            _strSubject = strSubject;
            _strMessageId = Guid.NewGuid().ToString("N") + "." + _iNumber + "@" + strDomainId;

            string strHeaders = "From: " + _strPoster + "\r\n"
                + "Newsgroups: " + strGroup + "\r\n"
                + "Subject: " + strSubject + " (" + _iNumber + "/" + _iTotal + ")\r\n"
                + "Message-ID: <" + _strMessageId + ">\r\n"
                + (string.IsNullOrEmpty(strOrganization) ? "" : "Organization: " + strOrganization + "\r\n")
                + (string.IsNullOrEmpty(strReplyTo) ? "" : "Reply-To: " + strReplyTo + "\r\n")
                + (bXNoArchive ? "X-No-Archive: yes\r\n" : "");

            byte[] tabData = new byte[_iLength];
            using (FileStream oInput = new FileStream(_oFile.FullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                oInput.Seek(_lBegin, SeekOrigin.Begin);
                int iRead = 0, iNb;
                while (iRead < _iLength && (iNb = oInput.Read(tabData, iRead, _iLength - iRead)) > 0)
                    iRead += iNb;
            }

            string strPath = Path.Combine(strDir, _strMessageId.Replace('@', '_') + ".yenc");
            _lBytes = CYEncEncoder.WriteArticle(strPath, strHeaders, _oFile.Filename, _oFile.FileSize, _iNumber, _iTotal, _lBegin, tabData);
            return strPath;
        }
    }
}
