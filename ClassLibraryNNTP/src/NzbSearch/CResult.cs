namespace ClassLibraryNNTP.NzbSearch
{
    /// <summary>
    /// One row of a search result page.
    /// </summary>
    public class CResult
    {
        // Name of the row's checkbox, sent back as "ID=on" to get the NZB
        public string strID = "";
        public string strSubject = "";
        public string strDetails = "";
        public string strPoster = "";
        public string strGroups = "";
        public string strAge = "";
    }
}
