/*
 * Turns one tab-separated article summary line into named header values, then strips a trailing
 * part counter such as "(3/12)" from the subject. The constructor splits the line on tabs and
 * takes field 0 as the article number. For each wanted header it finds that header's position in
 * the caller's field-order list; the value sits one tab field further right, because the article
 * number comes first. ExtractMultipartInfo then rewrites the stored subject in place through ref
 * parameters and records the part number and total for the read-only multipart properties.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace ClassLibraryNNTP
{
    public class CXOverStruct
    {
        string strArticleNumber;
        string strSubject;
        string strFrom;
        string strDate;
        string strMessageId;
        string strReferences;
        string strBytes;
        string strLines;

        bool   bIsMultipart;
        /// <summary>
        /// Both stay -1 unless the subject ended in a well-formed "(n/m)" counter.
        /// </summary>
        int    iMultipartNumber; 
        int    iMultipartTotal;

        public CXOverStruct(string strArticleDetail, ArrayList arrFieldOrder)
        {
            char[] tabSep = {'\t'};
            // Every tab yields a field, so empty values keep their positions; each matched
            // header's index plus one must exist in this array or the lookup throws
            // IndexOutOfRangeException.
            string[] tabFields = strArticleDetail.Split(tabSep);
            this.ArticleNumber = tabFields[0];
            //********
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 7 && Convert.ToString(arrFieldOrder[i]).Substring(0,7).Equals("subject", StringComparison.InvariantCultureIgnoreCase))   { this.Subject    = tabFields[i+1]; break;} }
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 4 && Convert.ToString(arrFieldOrder[i]).Substring(0,4).Equals("from",    StringComparison.InvariantCultureIgnoreCase))   { this.From       = tabFields[i+1]; break;} }            
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 4 && Convert.ToString(arrFieldOrder[i]).Substring(0,4).Equals("date",    StringComparison.InvariantCultureIgnoreCase))   { this.Date       = tabFields[i+1]; break;} }
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 10 && Convert.ToString(arrFieldOrder[i]).Substring(0,10).Equals("message-id",StringComparison.InvariantCultureIgnoreCase))   { this.MessageId  = tabFields[i+1]; break;} }
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 10 && Convert.ToString(arrFieldOrder[i]).Substring(0,10).Equals("references",StringComparison.InvariantCultureIgnoreCase))   { this.References = tabFields[i+1]; break;} }
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 5 && Convert.ToString(arrFieldOrder[i]).Substring(0,5).Equals("bytes",     StringComparison.InvariantCultureIgnoreCase))   { this.Bytes      = tabFields[i+1]; break;} }            
            for(int i = 0; i < arrFieldOrder.Count; i++){ if(Convert.ToString(arrFieldOrder[i]).Length >= 5 && Convert.ToString(arrFieldOrder[i]).Substring(0,5).Equals("lines",     StringComparison.InvariantCultureIgnoreCase))   { this.Lines      = tabFields[i+1]; break;} }                        
            //*****
            this.bIsMultipart = ExtractMultipartInfo(ref this.strSubject, ref this.iMultipartNumber, ref this.iMultipartTotal);
        }        
        //********************************************
        public static bool ExtractMultipartInfo(ref string strSubject, ref int iNumPart, ref int iTotal)
        {
            // Set before any test so every false return leaves both counters at -1.
            iNumPart = iTotal = -1;

            //premier test rapide
            if(strSubject.LastIndexOf(')') + 1 != strSubject.Length)
                return false;
            if(strSubject.LastIndexOf('(') == -1)
                return false;

            string strNumPart    = strSubject.Substring(strSubject.LastIndexOf('('));
            // The anchored pattern accepts only a parenthesised pair of digit runs and nothing
            // else, so "(1 of 3)" or "(a/3)" fail and leave the subject untouched.
            Regex  oReNumParts   = new Regex("^\\(\\d+/\\d+\\)$"); 
            Match  oMatchNumPart = oReNumParts.Match(strNumPart);
            if(oMatchNumPart.Success)
            {
                string strNumPartClean = strNumPart.Substring(1, strNumPart.Length - 2);
                Regex  oRe = new Regex(@"[()/]");                
                // With the parentheses already removed, only the slash splits, giving exactly two
                // parts; a digit run too large for int makes Convert.ToInt32 throw
                // OverflowException.
                string[] arrPartNumbers = oRe.Split(strNumPartClean);
                iNumPart = Convert.ToInt32(arrPartNumbers[0]);
                iTotal   = Convert.ToInt32(arrPartNumbers[1]);
                // Example: "song.mp3 (3/12)" gives part 3 of 12 and leaves "song.mp3"; Trim drops
                // the space before the parenthesis.
                strSubject = strSubject.Substring(0, strSubject.LastIndexOf('(')).Trim();
                return true;
            }
            return false;
        }
        //********************************************
        public bool IsMultipart
        {
            get { return this.bIsMultipart; }
        }
        //********************************************
        public int MultipartNum
        {
            // Returns -1 when the subject had no counter, and MultipartTotal does the same.
            get { return this.iMultipartNumber; }
        }
        //********************************************
        public int MultipartTotal
        {
            get { return this.iMultipartTotal; }
        }
        //********************************************
        public string ArticleNumber
        {
            get { return this.strArticleNumber; }
            set { this.strArticleNumber = value; }
        }
        //********************************************
        public string Subject
        {
            get { return this.strSubject; }
            set { this.strSubject = value; }
        }
        //********************************************
        public string From
        {
            get { return this.strFrom; }
            set { this.strFrom = value; }
        }
        //********************************************
        public string Date
        {
            get { return this.strDate; }
            set { this.strDate = value; }
        }
        //********************************************
        public string MessageId
        {
            get { return this.strMessageId; }
            set { this.strMessageId = value; }
        }
        //********************************************
        public string References
        {
            get { return this.strReferences; }
            set { this.strReferences = value; }
        }
        //********************************************
        public string Bytes
        {
            get { return this.strBytes; }
            set { this.strBytes = value; }
        }
        //********************************************
        public string Lines
        {
            get { return this.strLines; }
            set { this.strLines = value; }
        }
        //********************************************
    }
}
