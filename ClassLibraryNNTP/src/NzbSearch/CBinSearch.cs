using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using ClassLibraryNNTP.Utils;
using ClassLibraryNNTP.SegmentDecoder;
using System.Web;
using System.Runtime.InteropServices;

namespace ClassLibraryNNTP.NzbSearch
{
    /// <summary>gets the result from the nzb search engine binSearch</summary>
    public class CBinSearch : ANzbSearch
    {
        /// <summary>Initiates a new instance</summary>
        public CBinSearch()
        {
            // Turning off Expect100Continue makes the POST send its body at once instead of
            // waiting for a 100 reply. Some servers reject or stall on that header.
            ServicePointManager.Expect100Continue = false;
        }

        /// <summary>converts an arraylist to a post string</summary>
        /// <param name="arrId">an arraylist of selected id in results of getResults</param>
        ///<returns>returns the equivalent string for getNzb method, empty string if error or arrId is null</returns>
        public override string getPostString(ArrayList arrId)
        {
            String strResult = "";
			
			// An empty result (not null) tells getNzb that nothing was selected.
			if (arrId == null || arrId.Count == 0)
			{
				return strResult;
			}

            // Each selected id becomes a checkbox field, for example ids 12 and 34 give
            // "12=on&34=on". Every item must be a CResult, or the cast in the foreach throws.
            foreach (CResult tempCResult in arrId)
            {
                if (strResult.Length == 0)
                {
                    strResult += tempCResult.strID + "=on";
                }
                else
                {
                    strResult += "&" + tempCResult.strID + "=on";
                }
            }

            return strResult;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName
               ([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
                int shortPathLength);
        
        /// <summary>downloads the nzb that matches with postString, generates its own name</summary>
        /// <param name="postVariables">contains the parameters for the post request, string represents the parameter name and the value</param>
        /// <param name="strSegmentPath">path where nzb should be downloaded (short path will be returned) If null or empty, no file will be downloaded</param>
        /// <param name="strNzbDesiredName">Nzb file name (The extension is not required). If null or empty, it will download the file in the query name</param>
        /// <returns>nzb file path (.Nzb), null if error</returns>
        public override string getNzb(Dictionary<string, string> postVariables, string strSegmentPath, String strNzbDesiredName)
        {
            int iRename = 1;
            String strNzbPath = null;
            byte[] tabReceived;
            byte[] tabNzbContent;
            FileStream filestreamFile;
            HttpWebResponse response = null;

            if (strSegmentPath == null || strSegmentPath.Trim().Equals(""))
            {
                return null;
            }

            try
            {
                //create the segment folder if do not exist
                StringBuilder sPath = new StringBuilder(255);
                // sPath starts empty and GetShortPathName only fills it when the folder already
                // exists. Directory.Exists("") is false, so a missing folder leads to creation and
                // a second lookup.
                GetShortPathName(Path.GetFullPath(strSegmentPath), sPath, sPath.Capacity);

				if (!Directory.Exists(sPath.ToString()))
                {
                    Directory.CreateDirectory(Path.GetFullPath(strSegmentPath));
                    GetShortPathName(Path.GetFullPath(strSegmentPath), sPath, sPath.Capacity);
                }
				
				
				// dictionaryToPostString must end with a separator or be empty, because
				// "action=nzb" is appended straight after it with no "&" of its own.
				String strPost = dictionaryToPostString(postVariables) + "action=nzb";

                UTF8Encoding encoding = new UTF8Encoding();
                byte[] data = encoding.GetBytes(strPost);
				
                //post request

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(ANzbSearch.strNzbUrl);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                request.Headers.Add(HttpRequestHeader.AcceptCharset, "ISO-8859-1,utf-8;q=0.7,*;q=0.7");

                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();


                //get response----------------------------------------------------------------------
                response = (HttpWebResponse)request.GetResponse();

                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                
                Stream receiveStream = response.GetResponseStream();


                // A null desired name falls back to "<last query>.nzb"; a desired name gets the
                // ".nzb" extension too.
                String strNzbFileName = ((strNzbDesiredName != null) ? strNzbDesiredName + ".nzb" : ANzbSearch.strNzbSearchName + ".nzb");

				strNzbFileName = CSegmentDecoder.NormalizeFilename(strNzbFileName);
				
                //generates the nzb name
                //if same nzb, rename the downloaded nzb
                while (File.Exists(sPath.ToString() + Path.AltDirectorySeparatorChar + strNzbFileName))
                {
                    strNzbFileName = CSegmentDecoder.NormalizeFilename(ANzbSearch.strNzbSearchName + "." + iRename + ".nzb");
                    iRename++;
                }

                tabReceived = ReadFully(receiveStream, 32768);
                // Closing the response frees its connection; otherwise, with the default limit of two
                // connections per host, the third NZB of a download waits forever.
                response.Close();
                // The body is read as a whole and then decompressed. ISO-8859-1 is used on both
                // sides because it maps each byte 0-255 to exactly one character, so the bytes
                // pass through the string form unchanged.
                tabNzbContent = Encoding.GetEncoding("iso-8859-1").GetBytes(CZipUtil.GetZipUtil().UncompressBytes(Encoding.GetEncoding("iso-8859-1"), tabReceived));
                
                String strPath = sPath.ToString();

                //if a file with the same name already exist, delete it
                try { File.Delete(strPath + Path.AltDirectorySeparatorChar + strNzbFileName); }
                catch (Exception) { }

                // If anything above throws, this stays null, and the caller gets null with the
                // message in ANzbSearch.strError.
                strNzbPath = ((strPath + Path.DirectorySeparatorChar) + strNzbFileName);

                //writes the file----------------------------------------------------
                filestreamFile = new FileStream(strNzbPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1048576);


                filestreamFile.Write(tabNzbContent, 0, tabNzbContent.Length);
                filestreamFile.Flush();
                filestreamFile.Close();
            }
            catch (Exception exceptionException)
            {
                ANzbSearch.strError = exceptionException.Message;
                // A failure after the reply came must free its connection as well.
                if (response != null)
                    response.Close();
            }

            return strNzbPath;
        }
		
		/// <summary>gets the results of a simple query</summary>
        /// <param name="strSearch">keywords research</param>
        /// <param name="eAdvAge">research only on results under this age limit, In days</param>
        /// <param name="eNbResults">Number of results the server will return</param>
        /// <param name="eGroupType">Desired group type to look for</param>
        /// <param name="iPageNumber">represents the current page to display</param>
        /// <param name="bNextPage">if true, the next page is available</param>
        /// <param name="eError">Type of error</param>
        /// <returns>returns the results</returns>
        public override ArrayList getResults(String strSearch, E_AdvAge eAdvAge, E_NbResults eNbResults, E_GroupType eGroupType, int iPageNumber, ref bool bNextPage, ref E_Error eError)
        {
            String strBuffer = "";
            String strUrl = tabServerUrl[(int)E_ServerUrl.E_BinSearch];
            // An age of 0 means no limit, so adv_age is sent empty here, while the advanced search
            // sends "999".
            String strAdv = ((tabAdvAge[(int)eAdvAge] == 0) ? "" : tabAdvAge[(int)eAdvAge].ToString());
            String strType = "server=";
            // strNzbSearchName is a shared field. It keeps the raw trimmed text for naming the
            // downloaded NZB, while the local copy is escaped for the URL.
            String strSearchName = strNzbSearchName = strSearch.Trim();
            String strMax = tabNbResults[(int)eNbResults].ToString();

            // Only space, '&' and '#' are escaped. Spaces become '+', and '&' and '#' are escaped
            // so they don't end the q parameter or start a fragment. Other reserved characters
            // pass through unchanged.
            strSearchName = strSearchName.Replace(' ', '+');
            strSearchName = strSearchName.Replace("&", "%26");
            strSearchName = strSearchName.Replace("#", "%23");

            // The binary group type sends "server=" with an empty value. Any other type sends
            // "server=2".
            strType += ((eGroupType == E_GroupType.E_BIN) ? "" : "2");
            eError = E_Error.E_NoError;
            bNextPage = false;
            int startIndex = 0;
            arrResults = new ArrayList();
            WebClient client;
            String strResultsUrl;

            //number of results per page
            int iDesiredPage;

            try
            {
                client = new WebClient();

                strResultsUrl = strUrl + "?q=" + strSearchName + "&max=" + strMax + "&adv_age=" + strAdv + "&" + strType;

                // Pages are 1-based. For example, page 3 with max 25 requests min=50, the index of
                // the first row on that page.
                if (iPageNumber > 1)
                {
                    strResultsUrl += "&min=" + ((iPageNumber - 1) * Convert.ToInt32(strMax));
                }

                strBuffer = client.DownloadString(strResultsUrl);
                // The NZB URL repeats the same query and paging, so getNzb posts against the page
                // the results came from.
                strNzbUrl = strUrl + "fcgi/nzb.fcgi?q=" + strSearchName + "&max=" + strMax + "&adv_age=" + strAdv + "&" + strType;


                if (iPageNumber > 1)
                {
                    strNzbUrl += "&min=" + ((iPageNumber - 1) * Convert.ToInt32(strMax));
                }

                // Each result row carries a checkbox, so a page with none is treated as having no
                // results, not as a parse error.
                if ((startIndex = strBuffer.IndexOf("checkbox", 0)) == -1)
                {
                    eError = E_Error.E_NoResultFound;
                    return arrResults;
                }

                //if there is no result, next page button unavailable
                iDesiredPage = tabNbResults[(int)eNbResults] * iPageNumber;

                string strNextPage = "?q=" + strSearchName + "&max=" + strMax + "&adv_age=" + strAdv + "&" + strType + "&min=" + iDesiredPage;
                bNextPage = (strBuffer.IndexOf(HttpUtility.HtmlEncode(strNextPage)) != -1);


                // Cutting the buffer to the span from the first checkbox up to the closing table
                // keeps later IndexOf calls inside the results table.
                strBuffer = strBuffer.Substring(startIndex);

                //extracts each result
                if ((startIndex = strBuffer.IndexOf("</table>", 0)) == -1)
                {
                    eError = E_Error.E_TagFormatException;
                    return arrResults;
                }

                strBuffer = strBuffer.Substring(0, startIndex);

                String strOneResultSub;

                // The parser walks forward by cutting strBuffer after each marker it finds. Any
                // missing marker makes IndexOf return -1, and the Substring that follows throws.
                // The catch below then reports E_Exception but keeps the rows already parsed.
                while (true)
                {
                    CResult tempCResult = new CResult();

                    //----------get id
                    if ((startIndex = strBuffer.IndexOf("name=\"", 0)) == -1)
                    {
                        eError = E_Error.E_TagFormatException;
                        return arrResults;
                    }

                    strBuffer = strBuffer.Substring(startIndex + ("name=\"").Length);
                    tempCResult.strID = strBuffer.Substring(0, strBuffer.IndexOf("\""));


                    //------------get subject
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td><span class=\"s\">") + ("<td><span class=\"s\">").Length);
                    tempCResult.strSubject = strBuffer.Substring(0, strBuffer.IndexOf("</span>"));
                    tempCResult.strSubject = HttpUtility.HtmlDecode(tempCResult.strSubject);
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("</span>") + ("</span>").Length);

                    //if there is advanced options after subject, ?
                    if (!strBuffer.Substring(0, ("<td>").Length).Equals("<td>"))
                    {
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("</a>") + ("</a>").Length);
                        tempCResult.strDetails = strBuffer.Substring(0, strBuffer.IndexOf("<br>")) + " ";
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("<br>") + ("<br>").Length);
                        try
                        {
                            tempCResult.strDetails += strBuffer.Substring(0, strBuffer.IndexOf("<br>"));
                        }
                        catch (Exception)
                        {
                            tempCResult.strDetails = "";
                        }

                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td>") + ("<td>").Length);
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("\">") + ("\">").Length);

                        // Details are kept only when they mention parts available. Otherwise "?"
                        // marks them as unknown, the same as rows without details.
                        if (!tempCResult.strDetails.ToUpper().Contains("PARTS AVAILABLE"))
                        {
                            tempCResult.strDetails = "?";
                        }

                        tempCResult.strDetails = tempCResult.strDetails.Replace("&nbsp;", " ");
                    }
                    else
                    {
                        tempCResult.strDetails = "?";
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("\">") + ("\">").Length);
                    }
                    //--------------get poster
                    tempCResult.strPoster = strBuffer.Substring(0, strBuffer.IndexOf("</a>"));
                    tempCResult.strPoster = HttpUtility.HtmlDecode(tempCResult.strPoster);
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td>") + ("<td>").Length);
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("\">") + ("\">").Length);

                    //------------get groups
                    strOneResultSub = strBuffer.Substring(0, strBuffer.IndexOf("<td>"));

                    //get each groups, if more than one
                    while (true)
                    {
                        tempCResult.strGroups += strOneResultSub.Substring(0, strOneResultSub.IndexOf("</a>"));
                        strOneResultSub = strOneResultSub.Substring(strOneResultSub.IndexOf("</a>") + ("</a>").Length);

                        if (strOneResultSub.IndexOf("<br>") == -1)
                        {
                            break;
                        }

                        strOneResultSub = strOneResultSub.Substring(strOneResultSub.IndexOf("\">") + ("\">").Length);
                        tempCResult.strGroups += " - ";
                    }

                    //remove the last symbol -
                    if (tempCResult.strGroups.Length > 3 && tempCResult.strGroups.Substring(tempCResult.strGroups.Length - 3).Equals(" - "))
                    {
                        tempCResult.strGroups = tempCResult.strGroups.Substring(0, tempCResult.strGroups.Length - 3);
                    }

                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td>") + ("<td>").Length);

                    //---------------get age
                    if (strBuffer.IndexOf("<tr") == -1)
                    {
                        tempCResult.strAge = strBuffer;
                    }
                    else
                    {
                        tempCResult.strAge = strBuffer.Substring(0, strBuffer.IndexOf("<tr"));
                    }

                    //if the subject contains a bad data, skip it
                    if (!tempCResult.strSubject.ToLower().Contains("binsearch may only be used for personal use"))
                    {
                        arrResults.Add(tempCResult);
                    }

                    //try to find another result
                    if (strBuffer.IndexOf("<tr") == -1)
                    {
                        break;
                    }

                    // The cut restarts at the next checkbox, so the next pass finds the id in that
                    // row.
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("checkbox"));
                }
            }
            catch (Exception exceptionException)
            {
                eError = E_Error.E_Exception;
                strError = exceptionException.Message;
            }


            return arrResults;
        }
		
		 /// <summary>gets the results of a simple query</summary>
        /// <param name="strSearch">keywords research</param>
        /// <param name="strSizeMin">Search only a certain minimum size</param>
        /// <param name="strSizeMax">Search only a certain maximum size</param>
        /// <param name="strSearchType">Search type</param>
        /// <param name="eAdvAge">research only on results under this age limit, In days</param>
        /// <param name="eNbResults">Number of results the server will return</param>
        /// <param name="strNewsgroup">Search only inside this group</param>
        /// <param name="iSortBy">value of a sort filter DO NOT USE USE A RESULT FROM getSortName or comboboxSort</param>
        /// <param name="bShowCol">Search only result with parts available</param>
        /// <param name="bShowPostsNfo">Search only result with NFO</param>
        /// <param name="iPageNumber">represents the current page to display</param>
        /// <param name="bNextPage">if true, the next page is available</param>
        /// <param name="eError">Type of error</param>
        /// <returns>returns the results</returns>
        public override ArrayList getAdvancedResults(String strSearch, String strSizeMin, String strSizeMax, String strSearchType, E_AdvAge eAdvAge, E_NbResults eNbResults, String strNewsgroup, int iSortBy, bool bShowCol, bool bShowPostsNfo, int iPageNumber, ref bool bNextPage, ref E_Error eError)
        {
            String strBuffer = "";
            String strUrl = tabServerUrl[(int)E_ServerUrl.E_BinSearch];
            // In the advanced query an unlimited age is sent as "999", whereas the simple query
            // leaves it empty.
            String strAdv = ((tabAdvAge[(int)eAdvAge] == 0) ? "999" : tabAdvAge[(int)eAdvAge].ToString());
            String strSearchType2 = "&m=" + strSearchType;
            String strSearchName = strNzbSearchName = strSearch.Trim();
            String strMax = tabNbResults[(int)eNbResults].ToString();
            // iSortBy indexes tabSortBy directly, so a value outside its range throws before the
            // try block and is not caught.
            String strSort = tabSortBy[iSortBy];

            strSearchName = strSearchName.Replace(' ', '+');
            strSearchName = strSearchName.Replace("&", "%26");
            strSearchName = strSearchName.Replace("#", "%23");

            eError = E_Error.E_NoError;
            bNextPage = false;
            int startIndex = 0;
            arrResults = new ArrayList();
            WebClient client;
            String strResultsUrl;

            //number of results per page
            int iDesiredPage;

            try
            {
                client = new WebClient();

                // The same parameter order must be used in strResultsUrl, strNzbUrl and
                // strNextPage. The next-page check matches the link text exactly, so a different
                // order or a missing flag makes bNextPage false.
                strResultsUrl = strUrl + "?q=" + strSearchName + strSearchType2 + "&max=" + strMax + "&adv_g=" + strNewsgroup + "&adv_age=" + strAdv + "&adv_sort=" + strSort;
                if (bShowCol)
                {
                    strResultsUrl += "&adv_col=on";
                }

                if (bShowPostsNfo)
                {
                    strResultsUrl += "&adv_nfo=on";
                }

                // The size bounds are inserted unescaped. "&font=" is empty but is kept so the
                // string matches the site's own next-page link.
                strResultsUrl += "&minsize=" + strSizeMin + "&maxsize=" + strSizeMax + "&font=";

                if (iPageNumber > 1)
                {
                    strResultsUrl += "&min=" + ((iPageNumber - 1) * Convert.ToInt32(strMax));
                }
                strBuffer = client.DownloadString(strResultsUrl);
                strNzbUrl = strUrl + "fcgi/nzb.fcgi?q=" + strSearchName + strSearchType2 + "&max=" + strMax + "&adv_g=" + strNewsgroup + "&adv_age=" + strAdv + "&adv_sort=" + strSort;
                if (bShowCol)
                {
                    strNzbUrl += "&adv_col=on";
                }

                if (bShowPostsNfo)
                {
                    strNzbUrl += "&adv_nfo=on";
                }
                strNzbUrl += "&minsize=" + strSizeMin + "&maxsize=" + strSizeMax + "&font=";

                if (iPageNumber > 1)
                {
                    strNzbUrl += "&min=" + ((iPageNumber - 1) * Convert.ToInt32(strMax));
                }

                if ((startIndex = strBuffer.IndexOf("checkbox", 0)) == -1)
                {
                    eError = E_Error.E_NoResultFound;
                    return arrResults;
                }

                //if there is no result, next page button unavailable
                iDesiredPage = tabNbResults[(int)eNbResults] * iPageNumber;

                string strNextPage = "?q=" + strSearchName + strSearchType2 + "&max=" + strMax + "&adv_g=" + strNewsgroup + "&adv_age=" + strAdv + "&adv_sort=" + strSort;
                if (bShowCol)
                {
                    strNextPage += "&adv_col=on";
                }

                if (bShowPostsNfo)
                {
                    strNextPage += "&adv_nfo=on";
                }
                // The next-page link ends in min = max times the page number. Page 1 with max 50
                // looks for min=50.
                strNextPage += "&minsize=" + strSizeMin + "&maxsize=" + strSizeMax + "&font=" + "&min=" + iDesiredPage;
                bNextPage = (strBuffer.IndexOf(HttpUtility.HtmlEncode(strNextPage)) != -1);


                strBuffer = strBuffer.Substring(startIndex);

                //extracts each result
                if ((startIndex = strBuffer.IndexOf("</table>", 0)) == -1)
                {
                    eError = E_Error.E_TagFormatException;
                    return arrResults;
                }

                strBuffer = strBuffer.Substring(0, startIndex);

                String strOneResultSub;

                while (true)
                {
                    CResult tempCResult = new CResult();

                    //----------get id
                    if ((startIndex = strBuffer.IndexOf("name=\"", 0)) == -1)
                    {
                        eError = E_Error.E_TagFormatException;
                        return arrResults;
                    }

                    strBuffer = strBuffer.Substring(startIndex + ("name=\"").Length);
                    tempCResult.strID = strBuffer.Substring(0, strBuffer.IndexOf("\""));


                    //------------get subject
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td><span class=\"s\">") + ("<td><span class=\"s\">").Length);
                    tempCResult.strSubject = strBuffer.Substring(0, strBuffer.IndexOf("</span>"));
                    tempCResult.strSubject = HttpUtility.HtmlDecode(tempCResult.strSubject);
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("</span>") + ("</span>").Length);

                    //if there is advanced options after subject, ?
                    if (!strBuffer.Substring(0, ("<td>").Length).Equals("<td>"))
                    {
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("</a>") + ("</a>").Length);
                        tempCResult.strDetails = strBuffer.Substring(0, strBuffer.IndexOf("<br>")) + " ";
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("<br>") + ("<br>").Length);

                        try
                        {
                            tempCResult.strDetails += strBuffer.Substring(0, strBuffer.IndexOf("<br>"));
                        }
                        catch (Exception)
                        {
                            tempCResult.strDetails = "";
                        }

                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td>") + ("<td>").Length);
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("\">") + ("\">").Length);

                        if (!tempCResult.strDetails.ToUpper().Contains("PARTS AVAILABLE"))
                        {
                            tempCResult.strDetails = "?";
                        }

                        tempCResult.strDetails = tempCResult.strDetails.Replace("&nbsp;", " ");
                    }
                    else
                    {
                        tempCResult.strDetails = "?";
                        strBuffer = strBuffer.Substring(strBuffer.IndexOf("\">") + ("\">").Length);
                    }
                    //--------------get poster
                    tempCResult.strPoster = strBuffer.Substring(0, strBuffer.IndexOf("</a>"));
                    tempCResult.strPoster = HttpUtility.HtmlDecode(tempCResult.strPoster);
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td>") + ("<td>").Length);
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("\">") + ("\">").Length);

                    //------------get groups
                    strOneResultSub = strBuffer.Substring(0, strBuffer.IndexOf("<td>"));

                    //get each groups, if more than one
                    while (true)
                    {
                        tempCResult.strGroups += strOneResultSub.Substring(0, strOneResultSub.IndexOf("</a>"));
                        strOneResultSub = strOneResultSub.Substring(strOneResultSub.IndexOf("</a>") + ("</a>").Length);

                        if (strOneResultSub.IndexOf("<br>") == -1)
                        {
                            break;
                        }

                        strOneResultSub = strOneResultSub.Substring(strOneResultSub.IndexOf("\">") + ("\">").Length);
                        tempCResult.strGroups += " - ";
                    }

                    //remove the last symbol -
                    if (tempCResult.strGroups.Length > 3 && tempCResult.strGroups.Substring(tempCResult.strGroups.Length - 3).Equals(" - "))
                    {
                        tempCResult.strGroups = tempCResult.strGroups.Substring(0, tempCResult.strGroups.Length - 3);
                    }

                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("<td>") + ("<td>").Length);

                    //---------------get age
                    if (strBuffer.IndexOf("<tr") == -1)
                    {
                        tempCResult.strAge = strBuffer;
                    }
                    else
                    {
                        tempCResult.strAge = strBuffer.Substring(0, strBuffer.IndexOf("<tr"));
                    }

                    if (!tempCResult.strSubject.ToLower().Contains("binsearch may only be used for personal use"))
                    {
                        arrResults.Add(tempCResult);
                    }

                    //try to find another result
                    if (strBuffer.IndexOf("<tr") == -1)
                    {
                        break;
                    }

                    strBuffer = strBuffer.Substring(strBuffer.IndexOf("checkbox"));
                }
            }
            catch (Exception exceptionException)
            {
                eError = E_Error.E_Exception;
                strError = exceptionException.Message;
            }


            return arrResults;
        }
    }
}
