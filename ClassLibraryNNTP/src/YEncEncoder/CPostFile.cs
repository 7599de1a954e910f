using System;
using System.IO;

namespace ClassLibraryNNTP.YEncEncoder
{
    /// <summary>
    /// One file of the post list, cut in parts of NbMaxLines x 128 bytes. Keeps, per part, the
    /// Message-ID (without &lt;&gt;) and the article size once posted, for the NZB. Compared by
    /// reference (the form uses it as a Hashtable key).
    /// </summary>
    [Serializable]
    public class CPostFile
    {
        private string _strFilename;
        private string _strFilepath;
        private long _lFileSize;
        private bool _bIsNzb;

        // Parts: planned on the first hand-out (0 = not yet)
        private long _lPartSize = 0;
        private string[] _tabMessageIds = new string[0];
        private long[] _tabBytes = new long[0];
        [NonSerialized]
        private bool[] _tabInProgress;

        // Values of the posted articles, written in the NZB
        private string _strPoster;
        private string _strGroup;
        private string _strSubject;
        private long _lDate;

        public CPostFile(string strFullPath, bool bIsNzb)
        {
            _strFilename = Path.GetFileName(strFullPath);
            _strFilepath = Path.GetDirectoryName(Path.GetFullPath(strFullPath));
            _bIsNzb = bIsNzb;
            _lFileSize = File.Exists(strFullPath) ? new FileInfo(strFullPath).Length : 0;
        }

        public string Filename { get { return _strFilename; } }

        public string Filepath { get { return _strFilepath; } }

        public string FullPath { get { return _strFilepath + Path.AltDirectorySeparatorChar + _strFilename; } }

        public long FileSize { get { return _lFileSize; } }

        public bool IsNzb { get { return _bIsNzb; } }

        public int NbParts { get { return _tabMessageIds.Length; } }

        public int NbPartsPosted
        {
            get
            {
                int iNb = 0;
                foreach (string strId in _tabMessageIds)
                    if (strId != null) iNb++;
                return iNb;
            }
        }

        /// <summary>
        /// 0..100, parts posted.
        /// </summary>
        public int Progress
        {
            get { return NbParts == 0 ? 0 : NbPartsPosted * 100 / NbParts; }
        }

        public bool IsTreatmentComplete
        {
            get { return NbParts > 0 && NbPartsPosted == NbParts; }
        }

        public string Poster { get { return _strPoster; } }
        public string Group { get { return _strGroup; } }
        public string Subject { get { return _strSubject; } }
        public long Date { get { return _lDate; } }

        public string GetMessageId(int iPart) { return _tabMessageIds[iPart - 1]; }
        public long GetBytes(int iPart) { return _tabBytes[iPart - 1]; }

        /// <summary>
        /// Cuts the file in parts of lPartSize bytes (once: the plan is kept with the batch).
        /// </summary>
        internal void PlanParts(long lPartSize)
        {
            if (File.Exists(FullPath))
                _lFileSize = new FileInfo(FullPath).Length;
            int iNbParts = (int)Math.Max(1, (_lFileSize + lPartSize - 1) / lPartSize);
            _lPartSize = lPartSize;
            _tabMessageIds = new string[iNbParts];
            _tabBytes = new long[iNbParts];
            _tabInProgress = new bool[iNbParts];
        }

        internal bool IsPlanned { get { return _lPartSize > 0; } }

        /// <summary>
        /// Next part neither posted nor handed out (marked handed out), or null.
        /// </summary>
        internal CPostPart TakeNextPart()
        {
            if (_tabInProgress == null || _tabInProgress.Length != NbParts)
                _tabInProgress = new bool[NbParts];
            for (int i = 0; i < NbParts; i++)
            {
                if (_tabMessageIds[i] == null && !_tabInProgress[i])
                {
                    _tabInProgress[i] = true;
                    long lBegin = i * _lPartSize;
                    return new CPostPart(this, i + 1, NbParts, lBegin, (int)Math.Min(_lPartSize, _lFileSize - lBegin));
                }
            }
            return null;
        }

        internal void ReleasePart(int iPart)
        {
            if (_tabInProgress != null && iPart <= _tabInProgress.Length)
                _tabInProgress[iPart - 1] = false;
        }

        internal void ResetPartsInProgress()
        {
            _tabInProgress = null;
        }

        internal void SetPartPosted(CPostPart oPart)
        {
            _tabMessageIds[oPart.Number - 1] = oPart.MessageId;
            _tabBytes[oPart.Number - 1] = oPart.Bytes;
            ReleasePart(oPart.Number);
            if (_strSubject == null || oPart.Number == 1)
            {
                _strPoster = oPart.Poster;
                _strGroup = oPart.Group;
                _strSubject = oPart.Subject + " (1/" + oPart.Total + ")";
                _lDate = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            }
        }
    }
}
