using System;
using System.Collections;
using System.IO;
using System.Text;
using ClassLibraryNNTP.NZBParser;

namespace ClassLibraryNNTP.YEncEncoder
{
    /// <summary>
    /// The post list shared by the form and the poster threads. Every method holds one lock, so
    /// the threads can take parts and mark them posted at the same time.
    /// </summary>
    public class CPosterManager
    {
        private static CPosterManager _oInstance = new CPosterManager();

        private object _oLock = new object();
        private CPostFiles _oPostFiles = new CPostFiles();
        private bool _bIsUploadBegin = false;

        private CPosterManager() { }

        public static CPosterManager GetInstance()
        {
            return _oInstance;
        }

        #region List (form)

        public ArrayList GetCPostFiles()
        {
            lock (_oLock) { return new ArrayList(_oPostFiles.ArrayFiles); }
        }

        public CPostFiles GetPostFilesToSerialize()
        {
            lock (_oLock) { return _oPostFiles; }
        }

        /// <summary>
        /// Replaces the list; the upload is then not begun.
        /// </summary>
        public void SetCPostFiles(CPostFiles oPostFiles)
        {
            lock (_oLock)
            {
                _oPostFiles = oPostFiles ?? new CPostFiles();
                _bIsUploadBegin = false;
            }
        }

        /// <summary>
        /// Adds the files (full paths) not yet in the list, before the NZB entry.
        /// </summary>
        public void AddFilesToPost(ArrayList arrFilesPath)
        {
            lock (_oLock)
            {
                ArrayList arrFiles = _oPostFiles.ArrayFiles;
                foreach (string strPath in arrFilesPath)
                {
                    bool bFound = false;
                    foreach (CPostFile oFile in arrFiles)
                        bFound |= !oFile.IsNzb && oFile.FullPath == new CPostFile(strPath, false).FullPath;
                    if (bFound)
                        continue;
                    int iNzb = IndexOfNzb();
                    arrFiles.Insert(iNzb < 0 ? arrFiles.Count : iNzb, new CPostFile(strPath, false));
                }
            }
        }

        /// <summary>
        /// Adds the NZB entry at the end of the list, replacing the previous one.
        /// </summary>
        public void AddNzbToPost(string strNzbPath)
        {
            lock (_oLock)
            {
                int iNzb = IndexOfNzb();
                if (iNzb >= 0)
                    _oPostFiles.ArrayFiles.RemoveAt(iNzb);
                _oPostFiles.ArrayFiles.Add(new CPostFile(strNzbPath, true));
            }
        }

        public bool IsNzbIncluded()
        {
            lock (_oLock) { return IndexOfNzb() >= 0; }
        }

        /// <summary>
        /// Path of the NZB entry, or null.
        /// </summary>
        public string GetNzb()
        {
            lock (_oLock)
            {
                int iNzb = IndexOfNzb();
                return iNzb < 0 ? null : ((CPostFile)_oPostFiles.ArrayFiles[iNzb]).FullPath;
            }
        }

        public void RemoveFileAtIndex(int iIdx)
        {
            lock (_oLock)
            {
                if (iIdx >= 0 && iIdx < _oPostFiles.ArrayFiles.Count)
                    _oPostFiles.ArrayFiles.RemoveAt(iIdx);
            }
        }

        /// <summary>
        /// Moves a file; iTo is clamped to the list (-1 = first, Count = last).
        /// </summary>
        public void MoveFileFromIdxToIdx(int iFrom, int iTo)
        {
            lock (_oLock)
            {
                ArrayList arrFiles = _oPostFiles.ArrayFiles;
                if (iFrom < 0 || iFrom >= arrFiles.Count)
                    return;
                object oFile = arrFiles[iFrom];
                arrFiles.RemoveAt(iFrom);
                arrFiles.Insert(Math.Max(0, Math.Min(iTo, arrFiles.Count)), oFile);
            }
        }

        public int NumberOfFiles()
        {
            lock (_oLock) { return _oPostFiles.ArrayFiles.Count; }
        }

        public bool IsUploadBegin()
        {
            lock (_oLock) { return _bIsUploadBegin; }
        }

        public void SetUploadBegin(bool bIsUploadBegin)
        {
            lock (_oLock) { _bIsUploadBegin = bIsUploadBegin; }
        }

        #endregion

        #region Parts (poster threads)

        /// <summary>
        /// Hands out the next part nobody posts yet (parts of iNbMaxLines x 128 bytes), data files
        /// first in list order. When every data file is posted, writes the NZB (once) to its entry's
        /// path and then hands out the NZB's parts. Null when nothing is left to hand out now (others
        /// may still be posting: see IsTreatmentComplete).
        /// </summary>
        public CPostPart GetNextPartToPost(int iNbMaxLines)
        {
            lock (_oLock)
            {
                long lPartSize = (long)Math.Max(1, iNbMaxLines) * CYEncEncoder.C_LineLength;
                bool bDataPosted = true;
                foreach (CPostFile oFile in _oPostFiles.ArrayFiles)
                {
                    if (oFile.IsNzb || oFile.IsTreatmentComplete)
                        continue;
                    bDataPosted = false;
                    if (!oFile.IsPlanned)
                        oFile.PlanParts(lPartSize);
                    CPostPart oPart = oFile.TakeNextPart();
                    if (oPart != null)
                        return oPart;
                }

                int iNzb = IndexOfNzb();
                if (!bDataPosted || iNzb < 0)
                    return null;
                CPostFile oNzb = (CPostFile)_oPostFiles.ArrayFiles[iNzb];
                if (oNzb.IsTreatmentComplete)
                    return null;
                if (!oNzb.IsPlanned)
                {
                    WriteNzb(oNzb.FullPath);
                    oNzb.PlanParts(lPartSize);
                }
                return oNzb.TakeNextPart();
            }
        }

        /// <summary>
        /// The part's article was accepted (240): keeps its Message-ID and size for the NZB.
        /// </summary>
        public void SetPartPosted(CPostPart oPart)
        {
            lock (_oLock) { oPart.File.SetPartPosted(oPart); }
        }

        /// <summary>
        /// The part could not be posted: it will be handed out again.
        /// </summary>
        public void ReleasePart(CPostPart oPart)
        {
            lock (_oLock) { oPart.File.ReleasePart(oPart.Number); }
        }

        /// <summary>
        /// On stop: every part handed out and not posted will be handed out again.
        /// </summary>
        public void ResetPartsInProgress()
        {
            lock (_oLock)
            {
                foreach (CPostFile oFile in _oPostFiles.ArrayFiles)
                    oFile.ResetPartsInProgress();
            }
        }

        /// <summary>
        /// True when every file, NZB included, is posted.
        /// </summary>
        public bool IsTreatmentComplete()
        {
            lock (_oLock) { return _oPostFiles.IsTreatmentComplete(); }
        }

        /// <summary>
        /// NZB text of the posted data files (CNzbParser format).
        /// </summary>
        public string GetNzbText()
        {
            lock (_oLock)
            {
                CNzbFiles oNzbFiles = new CNzbFiles();
                foreach (CPostFile oFile in _oPostFiles.ArrayFiles)
                {
                    if (oFile.IsNzb || !oFile.IsTreatmentComplete)
                        continue;
                    CNntpFile oNntpFile = new CNntpFile(oFile.Poster, oFile.Subject, oFile.Date.ToString(), oNzbFiles);
                    oNntpFile.AddGroup(oFile.Group);
                    for (int i = 1; i <= oFile.NbParts; i++)
                        oNntpFile.AddSegment(oFile.GetBytes(i).ToString(), i.ToString(), oFile.GetMessageId(i));
                    oNzbFiles.AddFile(oNntpFile);
                }
                return CNzbParser.ParseCNzbFiles(oNzbFiles);
            }
        }

        private void WriteNzb(string strPath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllText(strPath, GetNzbText(), new UTF8Encoding(false));
        }

        #endregion

        private int IndexOfNzb()
        {
            for (int i = 0; i < _oPostFiles.ArrayFiles.Count; i++)
                if (((CPostFile)_oPostFiles.ArrayFiles[i]).IsNzb)
                    return i;
            return -1;
        }
    }
}
