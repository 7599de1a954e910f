/*
 * Tracks one downloadable segment of a file: its size, number and id as strings, its temporary and
 * decoded filenames, status flags and a link back to its owning CNntpFile. Neighbours are found by
 * asking that file for the segment at IdxNumberSorted plus or minus one, so the owner must set the
 * sorted index and File before the navigation and assembly helpers are used. FilenameDecoded,
 * SetCrcFailed and SetFileIsMissing set the downloaded, CRC-failed and missing flags together so
 * only one is true; the plain flag setters do not enforce this.
 */
using System;
using System.IO;
using System.Collections;

namespace ClassLibraryNNTP.NZBParser
{
    [Serializable()]
    public class CNntpSegment : System.Runtime.Serialization.ISerializable
    {
        string strBytes;
        string strNumber;
        string strSegmentId;
        string strFilenameDec;
		string strFilenameTmp;
        bool   bAssemblied;
        bool   bIsDownloadedOk;
        bool   bIsCrcFailed;
        bool   bIsMissing;
        CNntpFile oFile;

		/// <summary>
		/// Stays -1 until the owner assigns the segment's position in number order; IsFirstSegment
		/// and the neighbour lookups all depend on it.
		/// </summary>
		int    iIdxNumberSorted = -1;//for assembly and readahead, needed to be sorted

		public CNntpSegment()
		{
		}

		// the special constructor (used for deserialization)  
		public CNntpSegment(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) 
		{ 
			// Each key must match one written by GetObjectData; SerializationInfo.GetValue throws
			// SerializationException for a missing name.
			this.strBytes			= (string)info.GetValue("strBytes", typeof(string));
			this.strNumber			= (string)info.GetValue("strNumber", typeof(string));
			this.strSegmentId		= (string)info.GetValue("strSegmentId", typeof(string));
			this.strFilenameDec		= (string)info.GetValue("strFilenameDec", typeof(string));
			this.strFilenameTmp		= (string)info.GetValue("strFilenameTmp", typeof(string));
			this.iIdxNumberSorted	= (int)info.GetValue("iIdxNumberSorted", typeof(int));
			this.bAssemblied		= (bool)info.GetValue("bAssemblied", typeof(bool));
            this.bIsDownloadedOk    = (bool)info.GetValue("bIsDownloadedOk", typeof(bool));
            this.bIsCrcFailed       = (bool)info.GetValue("bIsCrcFailed", typeof(bool));
            this.bIsMissing         = (bool)info.GetValue("bIsMissing", typeof(bool));			
		}


		// the method to set the object data 
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) 
		{
			// The owning file reference is not written, so a deserialised segment has no File
			// until one is assigned, and the neighbour helpers need it.
			info.AddValue("strBytes", this.strBytes);
			info.AddValue("strNumber", this.strNumber);
			info.AddValue("strSegmentId", this.strSegmentId);
			info.AddValue("strFilenameDec", this.strFilenameDec);
			info.AddValue("strFilenameTmp", this.strFilenameTmp);
			info.AddValue("iIdxNumberSorted", this.iIdxNumberSorted);
			info.AddValue("bAssemblied", this.bAssemblied);
            info.AddValue("bIsDownloadedOk", this.bIsDownloadedOk);
            info.AddValue("bIsCrcFailed", this.bIsCrcFailed);
            info.AddValue("bIsMissing", this.bIsMissing);
		}


        //******************************************** 
        public CNntpSegment(CNntpFile oFile, string strBytes, string strNumber, string strSegmentId)
        {
            this.oFile = oFile;
            this.strBytes = strBytes;
            this.strNumber = strNumber;
            this.strSegmentId = strSegmentId;
        }
        
        //******************************************** 
        public bool IsFirstSegment
        {
            get
            {
                // Uses the sorted position, not the Number string, so no segment counts as first
                // until the index has been assigned.
                return ( this.IdxNumberSorted == 0 );
            }
        }

        //********************************************
        public int IdxNumberSorted
        {
            get { return this.iIdxNumberSorted; }
            set { this.iIdxNumberSorted = value; }
        }

        //********************************************
        public string FilenameTmp
        {
            get { return strFilenameTmp; }
            set { strFilenameTmp = value; }
        }

        //********************************************
        public string FilenameDecoded
        {
            get { return strFilenameDec; }
            // Storing a decoded filename marks the segment as downloaded and clears the CRC-failed
            // and missing flags, keeping the three states exclusive.
            set { strFilenameDec = value; this.bIsDownloadedOk = true; this.bIsCrcFailed = false; this.bIsMissing = false; }
        }

        //********************************************
        public string NbBytes
        {
            get { return strBytes; }
            set { strBytes = value; }
        }
        //********************************************
        public string Number
        {
            get { return strNumber; }
            set { strNumber = value; }
        }
        //********************************************
        public string SegmentId
        {
            get { return strSegmentId; }
            set { strSegmentId = value; }
        }
        //********************************************
        public bool IsDownloadedOk
        {
            get { return bIsDownloadedOk; }
            set { bIsDownloadedOk = value; }
        }
        //********************************************
        public bool IsCrcFailed
        {
            get { return bIsCrcFailed; }
            set { bIsCrcFailed = value; }
        }
        //********************************************
        public bool IsMissing
        {
            get { return bIsMissing; }
            set { bIsMissing = value; }
        }
        //********************************************
        public bool Assemblied
        {
            get { return bAssemblied; }
            set { bAssemblied = value; }
        }
        //********************************************
        public CNntpFile File
        {
            get { return oFile; }
            set { oFile = value; }
        }
        //******************************************** 
        public void SetFileIsMissing()
        {
            // Like SetCrcFailed, sets one status flag and clears the other two.
            this.bIsMissing      = true;
            this.bIsCrcFailed    = false;
            this.bIsDownloadedOk = false;
        }

        //******************************************** 
        public void SetCrcFailed()
        {
            this.bIsCrcFailed    = true;
            this.bIsDownloadedOk = false;
            this.bIsMissing      = false;            
        }

        //******************************************** 
        public CNntpSegment GetPreviousSegment()
        {
            // Both neighbour lookups pass the index shifted by one to the owning file; the loops
            // below treat a null result as the end of the list.
            return this.File.GetSegmentNumberSortedIdx(this.IdxNumberSorted - 1);
        }
        //******************************************** 
        public CNntpSegment GetNextSegment()
        {
            return this.File.GetSegmentNumberSortedIdx(this.IdxNumberSorted + 1);
        }
        //******************************************** 
        public bool IsPreviousSegmentsAssemblied()
        {            
            // Walks backward past missing segments. Reaching the start (null) or an assembled
            // segment gives true; the first earlier segment that is neither missing nor assembled
            // gives false. Example: for segment 2, with 1 missing and 0 assembled the result is
            // true; if 0 is only downloaded, it is false.
            bool bRet = false;
            CNntpSegment oSegm = this.GetPreviousSegment();
            while(true)
            {
                if(oSegm == null || oSegm.Assemblied)
                {
                    bRet = true;
                    break;
                }
                else if(!oSegm.IsMissing)
                    break;
                else //if missing
                    oSegm = oSegm.GetPreviousSegment();
            }
            return bRet;
        }
        //******************************************** 
        //must be called only if bIsDownloadedOk!
        public ArrayList GetNextSegmentsToAssembly()
        {
            // Walks forward collecting the run of segments that can follow this one. Downloaded
            // and CRC-failed segments are added, missing ones are skipped without being added, and
            // the first segment in any other state stops the walk. Example: after segment 2, with
            // 3 downloaded, 4 missing, 5 CRC-failed and 6 still pending, the result is [3, 5].
            ArrayList arrRet = new ArrayList();
            CNntpSegment oSegm = this.GetNextSegment();
            while(oSegm != null)
            {
                if(!oSegm.IsMissing)
                {
                    if(oSegm.IsDownloadedOk || oSegm.IsCrcFailed)
                    {
                        arrRet.Add(oSegm);
                        oSegm = oSegm.GetNextSegment();
                    }
                    else//un seg non telecharge
                        break;
                }
                else//missing next seg
                    oSegm = oSegm.GetNextSegment();
            }
            // An empty list means either the next present segment is not ready yet or no later
            // segment exists.
            return arrRet;
        }
        //******************************************** 
        //********************************************
    }
}
