/*
 * Represents one file posted as numbered segments, holding its poster, subject, date and
 * newsgroups plus the segments themselves in three collections that AddSegment keeps in step:
 * arrSegments in insertion order, hashNumberSegment keyed by the segment number string, and
 * arrNumberSorted holding the numbers as ascending ints. The counting and completion properties
 * scan each segment's downloaded, missing, CRC-failed and assembled flags, while the ordered
 * accessors walk arrNumberSorted and look each number up in the hash. Binary serialization stores
 * neither the hash nor the parent CNzbFiles link, and XML serialization skips the hash. After
 * loading, GenerateHashNumberSegment must run before any lookup by number.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ClassLibraryNNTP.NZBParser {
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read CNntpSegment objects held in the untyped
    /// ArrayLists below.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CNntpSegment))]
    public class CNntpFile : ISerializable {

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; all fields keep their initial
        /// values and no parent is set.
        /// </summary>
        public CNntpFile() {
        }

        /// <summary>
        /// Groups and segments start as empty lists; oParent is only reachable through NzbFiles and
        /// is not written by GetObjectData.
        /// </summary>
        public CNntpFile(string strPoster, string strSubject, string strDate, CNzbFiles oParent) {
            this.strSubject = strSubject;
            this.strDate = strDate;
            this.strPoster = strPoster;
            this.oNzbFiles = oParent;
        }

        /// <summary>
        /// Key names must match GetObjectData exactly, and GetValue throws SerializationException
        /// when one is absent. Field initializers still run before this body, so hashNumberSegment
        /// is an empty Hashtable and oNzbFiles is null until GenerateHashNumberSegment and the
        /// NzbFiles setter fill them.
        /// </summary>
        public CNntpFile(SerializationInfo info, StreamingContext ctxt) {
            this.strPoster = (string)info.GetValue("strPoster", typeof(string));
            this.strSubject = (string)info.GetValue("strSubject", typeof(string));
            this.strDate = (string)info.GetValue("strDate", typeof(string));
            this.arrGroups = (ArrayList)info.GetValue("arrGroups", typeof(ArrayList));
            this.arrSegments = (ArrayList)info.GetValue("arrSegments", typeof(ArrayList));
            this.bPartsAssemblied = (bool)info.GetValue("bPartsAssemblied", typeof(bool));
            this.strFilename = (string)info.GetValue("strFilename", typeof(string));
            this.arrNumberSorted = (ArrayList)info.GetValue("arrNumberSorted", typeof(ArrayList));
            this.bTriedToDownload = (bool)info.GetValue("bTriedToDownload", typeof(bool));
            this.bCanceled = (bool)info.GetValue("bCanceled", typeof(bool));
            this.lBatchOrder = (long)info.GetValue("lBatchOrder", typeof(long));
            this.bIsPaused = (bool)info.GetValue("bIsPaused", typeof(bool));
        }

        /// <summary>
        /// Writes twelve values; hashNumberSegment is omitted because GenerateHashNumberSegment
        /// rebuilds it from arrSegments, and the parent CNzbFiles is omitted as well.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            info.AddValue("strPoster", this.strPoster);
            info.AddValue("strSubject", this.strSubject);
            info.AddValue("strDate", this.strDate);
            info.AddValue("arrGroups", this.arrGroups);
            info.AddValue("arrSegments", this.arrSegments);
            info.AddValue("bPartsAssemblied", this.bPartsAssemblied);
            info.AddValue("strFilename", this.strFilename);
            info.AddValue("arrNumberSorted", this.arrNumberSorted);
            info.AddValue("bTriedToDownload", this.bTriedToDownload);
            info.AddValue("bCanceled", this.bCanceled);
            info.AddValue("lBatchOrder", this.lBatchOrder);
            info.AddValue("bIsPaused", this.bIsPaused);
        }


        /// <summary>
        /// Needed for serialization, and DO NOT USE IT
        /// </summary>
        public void GenerateHashNumberSegment() {
            // Replaces the hash with a fresh one keyed by each segment's Number; Hashtable.Add
            // throws ArgumentException if two segments share a number, which AddSegment's repost
            // handling keeps from happening.
            hashNumberSegment = new Hashtable();
            foreach (CNntpSegment oSeg in arrSegments) {
                hashNumberSegment.Add(oSeg.Number, oSeg);
            }
        }
        /// <summary>
        /// Hidden from XmlSerializer, so after XML loading the hash is the empty one from the field
        /// initializer until it is regenerated.
        /// </summary>
        [XmlIgnore]
        public Hashtable HashNbSegment {
            get { return hashNumberSegment; }
            set { hashNumberSegment = value; }
        }

        /// <summary>
        /// Needed for serialization, and DO NOT USE IT
        /// </summary>
        public ArrayList ArrayNbSorted {
            get { return arrNumberSorted; }
            set { arrNumberSorted = value; }
        }


        /// <summary>
        /// Necessary to get group list to download files
        /// </summary>
        public ArrayList ArrayGroups {
            get { return arrGroups; }
            set { arrGroups = value; }
        }

        /// <summary>
        /// Necessary to get segments list to download
        /// </summary>
        public ArrayList ArraySegments {
            get { return arrSegments; }
            set { arrSegments = value; }
        }

        public bool TriedToDownload {
            get { return this.bTriedToDownload; }
            set { this.bTriedToDownload = value; }
        }

        public CNzbFiles NzbFiles {
            get { return oNzbFiles; }
            set { oNzbFiles = value; }
        }

        public string Filename {
            get { return strFilename; }
            set { strFilename = value; }
        }

        public string Poster {
            get { return strPoster; }
            set { strPoster = value; }
        }

        public string Subject {
            get { return strSubject; }
            set { strSubject = value; }
        }

        public string Date {
            get { return strDate; }
            set { strDate = value; }
        }

        /// <summary>
        /// Sums the sizes of segments that have reached any final state, so this counts progress
        /// rather than good data. Example: segments of 100, 200 and 300 bytes flagged ok, missing
        /// and pending give 300. NbBytes is a string parsed with long.Parse, which throws
        /// FormatException on non-numeric text.
        /// </summary>
        public long NbBytesDownloaded {
            get {
                long NbBytesTmp = 0;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++) {
                    CNntpSegment oSegTmp = (CNntpSegment)arrSegments[iIdx];
                    if (oSegTmp.IsDownloadedOk || oSegTmp.IsMissing || oSegTmp.IsCrcFailed) // Missing and CrcFailed are taken in account
                        NbBytesTmp += long.Parse(oSegTmp.NbBytes);
                }
                return NbBytesTmp;
            }
        }

        /// <summary>
        /// Totals every segment regardless of state; a file with no segments gives 0.
        /// </summary>
        public long NbBytes {
            get {
                long NbBytesTmp = 0;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++)
                    NbBytesTmp += long.Parse(((CNntpSegment)arrSegments[iIdx]).NbBytes);
                return NbBytesTmp;
            }
        }

        /// <summary>
        /// Stops at the first segment not flagged ok; a file with no segments returns true.
        /// </summary>
        public bool IsDownloadedOk {
            get {
                bool bOk = true;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++)
                {
                    if (!((CNntpSegment)arrSegments[iIdx]).IsDownloadedOk)
                    {
                        bOk = false;
                        break;
                    }
                }
                return bOk;
            }
        }

        /// <summary>
        /// Each of these counters rescans the whole list, and the completion properties below call
        /// several of them per read.
        /// </summary>
        public long NbSegmentsDownloadedOk {
            get {
                long NbSegmentsDownloadedOkTmp = 0;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++) {
                    if (((CNntpSegment)arrSegments[iIdx]).IsDownloadedOk) NbSegmentsDownloadedOkTmp++;
                }
                return NbSegmentsDownloadedOkTmp;
            }
        }

        public long NbSegmentsCrcFailed {
            get {
                long NbSegmentsCrcFailedTmp = 0;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++) {
                    if (((CNntpSegment)arrSegments[iIdx]).IsCrcFailed) NbSegmentsCrcFailedTmp++;
                }
                return NbSegmentsCrcFailedTmp;
            }
        }

        public long NbSegmentsMissing {
            get {
                long NbSegmentsMissingTmp = 0;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++) {
                    if (((CNntpSegment)arrSegments[iIdx]).IsMissing) NbSegmentsMissingTmp++;
                }
                return NbSegmentsMissingTmp;
            }
        }

        /// <summary>
        /// With missing segments, the file can be complete too
        /// (we have all segments or can't retrieve the rest)
        ///  so NO MORE download possible on these segments in this session
        /// or Only several segments were CrcFailed, so no more download possible too.
        /// (NB: when all segments are flagged, we only have to wait for the Assemblage()
        /// thread to end for this file, and we can call EndOfFileDownload() method)
        /// </summary>
        public bool CanConsiderFileIsComplete {
            // Example: 10 segments with 7 ok, 2 CRC-failed and 1 missing sum to 10 and return
            // true; one pending segment makes the sum 9 and returns false.
            get {
                // Missing segments are in this sum, so a file whose remaining segments are
                // missing can be considered complete by this test. A file with no segments satisfies 0 == 0
                // and counts as complete.
                if ((NbSegmentsDownloadedOk + NbSegmentsCrcFailed + NbSegmentsMissing) == GetNbSegments()) return true;
                return false;
            }
        }

        /// <summary>
        /// Can assemply parts without missing or crcfailed segment
        /// or with missing and/or crcfailed segment(s) when the file 
        /// was already downloaded in an another session (IsDownloadedOk == true)
        /// </summary>
        public bool CanAssemblyParts {
            // The sum test matches CanConsiderFileIsComplete; the IsDownloadedOk check runs first
            // and returns true on its own when every segment is flagged ok.
            get {
                if (IsDownloadedOk) return true;
                if ((NbSegmentsDownloadedOk + NbSegmentsCrcFailed + NbSegmentsMissing)== GetNbSegments()) return true;
                return false;
            }
        }

        /// <summary>
        /// Asemblied or missing
        /// </summary>
        public bool FileIsComplete {
            get {
                // Downloaded or CRC-failed segments count here only once flagged Assemblied.
                // Example: 5 segments with 4 assembled and 1 missing give 5 and true; if one of
                // those 4 is only CRC-failed, the sum is 4 and false.
                return (NbSegmentsMissing + NbSegmentsAssemblied) == GetNbSegments();
            }
        }

        public long NbSegmentsAssemblied {
            get {
                long NbSegmentsAssembliedTmp = 0;
                for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++) {
                    if (((CNntpSegment)arrSegments[iIdx]).Assemblied) NbSegmentsAssembliedTmp++;
                }
                return NbSegmentsAssembliedTmp;
            }
        }

        public bool PartsAssemblied {
            get { return this.bPartsAssemblied; }
            set { this.bPartsAssemblied = value; }
        }

        public bool Canceled {
            get { return bCanceled; }
            set { bCanceled = value; }
        }

        public long BatchOrder {
            get { return lBatchOrder; }
            set { lBatchOrder = value; }
        }

        public bool IsPaused {
            get { return bIsPaused; }
            set { bIsPaused = value; }
        }

        public void AddGroup(string strGroup) {
            arrGroups.Add(strGroup);
        }

        public int GetNbGroups() {
            return arrGroups.Count;
        }

        /// <summary>
        /// First idx begin at 0
        /// </summary>
        public string GetGroup(int iIdx) {
            // Returns null instead of throwing for an index outside 0 to count minus 1; (iIdx + 1)
            // > count is the same test as iIdx >= count.
            if (iIdx < 0 || (iIdx + 1) > GetNbGroups()) return (null);
            return (string)arrGroups[iIdx];
        }

        public CNntpSegment AddSegment(string strBytes, string strNumber, string strSegmentId) {
            // The segment is built with this file as owner before the duplicate check runs.
            CNntpSegment oSegment = new CNntpSegment(this, strBytes, strNumber, strSegmentId);

            #region REPOST MANAGEMENT
            // A number already present is a repost: the old segment leaves all three collections
            // so the new one takes its place. ArrayList.Remove matches the boxed int by value, and
            // the loop stops at the first arrSegments entry, since the collections hold one
            // segment per number.
            if (hashNumberSegment.Contains(strNumber)) {
                hashNumberSegment.Remove(strNumber);
                arrNumberSorted.Remove(Int32.Parse(strNumber));
                for (int i = 0; i < GetNbSegments(); i++) {
                    CNntpSegment oSegmentTmp = (CNntpSegment)arrSegments[i];
                    if (oSegmentTmp.Number.Equals(strNumber)) {
                        arrSegments.RemoveAt(i);
                        break;
                    }
                }
            }
            #endregion REPOST MANAGEMENT
            // The new segment goes to the end of arrSegments even on a repost, while its sorted
            // position comes from the sort. strNumber must read exactly as int.ToString of its
            // value, because the loop below finds each segment again through GetSegmentNumber.
            hashNumberSegment.Add(strNumber, oSegment);
            arrSegments.Add(oSegment);
            arrNumberSorted.Add(Int32.Parse(strNumber));
            arrNumberSorted.Sort();
            // Every segment's IdxNumberSorted is rewritten after each insertion. Example: with
            // numbers 3 and 1 present, adding 2 sorts to [1, 2, 3] and sets indexes 0, 1 and 2 on
            // segments 1, 2 and 3.
            for (int i = 0; i < GetNbSegments(); i++) {
                GetSegmentNumber((int)arrNumberSorted[i]).IdxNumberSorted = i;
            }
            return oSegment;
        }

        public int GetNbSegments() {
            return arrSegments.Count;
        }

        /// <summary>
        /// First idx begin at 0
        /// </summary>
        /// <param name="iIdx">segment's index in segment array</param>
        public CNntpSegment GetSegment(int iIdx) {
            // Same bounds rule as GetGroup; the index is the insertion position, not the segment
            // number.
            if (iIdx < 0 || (iIdx + 1) > GetNbSegments()) return (null);
            return (CNntpSegment)arrSegments[iIdx];
        }

        /// <summary>
        /// First idx begin at 1
        /// </summary>
        /// <param name="iNumber">segment's nntp number</param>
        public CNntpSegment GetSegmentNumber(int iNumber) {
            // Keys are strings, so the int is formatted with ToString; an absent number makes the
            // Hashtable indexer return null rather than throw.
            Object oSegment = hashNumberSegment[iNumber.ToString()];
            return (CNntpSegment)oSegment;
        }

        /// <summary>
        /// Maps a sorted position to its segment, where position 0 is the lowest segment number.
        /// </summary>
        public CNntpSegment GetSegmentNumberSortedIdx(int iIdx) {
            if (iIdx < 0 || iIdx >= arrNumberSorted.Count) return null;
            return GetSegmentNumber((int)arrNumberSorted[iIdx]);
        }

        public ArrayList GetOrderedSegmentFilenames() {
            ArrayList arrFilenames = new ArrayList();
            for (int i = 0; i < GetNbSegments(); i++) {
                // Walks segments in ascending number order and skips missing and still-pending
                // ones, so CRC-failed segments' decoded files are listed alongside good ones. An
                // empty result comes back as null, not as an empty list.
                CNntpSegment oSegment = GetSegmentNumber((int)arrNumberSorted[i]);
                if (true != oSegment.IsMissing)
                {
                    if (oSegment.IsCrcFailed || oSegment.IsDownloadedOk)
                        arrFilenames.Add(oSegment.FilenameDecoded);
                }
            }
            if (arrFilenames.Count > 0) return arrFilenames;
            return null;
        }

        public ArrayList GetOrderedSegments() {
            // This local list hides the arrSegments field, but GetNbSegments still counts the
            // field; a file with no segments returns null.
            ArrayList arrSegments = new ArrayList();
            for (int i = 0; i < GetNbSegments(); i++) {
                arrSegments.Add(GetSegmentNumber((int)arrNumberSorted[i]));
            }
            if (arrSegments.Count > 0) return arrSegments;
            return null;
        }

        public CNntpSegment GetFirstOrderedSegment() {
            // Returns the lowest-numbered segment, or null when there are none.
            if (GetNbSegments() > 0)
                return GetSegmentNumber((int)arrNumberSorted[0]);
            return null;
        }

        /// <summary>
        /// Reset to not downloaded state;
        /// To be able to download again
        /// </summary>
        public void ResetToNotDownloadedState() {
            // Clears the four status flags on every segment. PartsAssemblied is cleared inside the
            // loop, so a file with no segments keeps its value. TriedToDownload, Canceled and
            // IsPaused are left as they are.
            for (int iIdx = 0; iIdx < GetNbSegments(); iIdx++) {
                this.PartsAssemblied = false;
                CNntpSegment oSeg = (CNntpSegment)arrSegments[iIdx];
                oSeg.Assemblied = false;
                oSeg.IsMissing = false;
                oSeg.IsCrcFailed = false;
                oSeg.IsDownloadedOk = false;
            }
        }

        private bool bPartsAssemblied;
        private string strPoster = "";
        private string strSubject = "";
        private string strDate = "";
        private ArrayList arrGroups = new ArrayList();
        private ArrayList arrSegments = new ArrayList();
        private string strFilename = "";
        /// <summary>
        /// Keyed by segment number as a string, with the CNntpSegment as value.
        /// </summary>
        private Hashtable hashNumberSegment = new Hashtable();
        /// <summary>
        /// Segment numbers as ints, re-sorted ascending after each AddSegment.
        /// </summary>
        private ArrayList arrNumberSorted = new ArrayList();
        private CNzbFiles oNzbFiles;
        private bool bTriedToDownload;
        /// <summary>
        /// Declared volatile so that a write made on one thread is seen by reads on another without
        /// a lock.
        /// </summary>
        private volatile bool bCanceled;
        /// <summary>
        /// Starts at -1 until a batch order is assigned through BatchOrder.
        /// </summary>
        private long lBatchOrder = -1;
        private bool bIsPaused;

    }
}
