/*
 * Abstract base for NZB search providers: subclasses implement plain and advanced searches that
 * return result lists, NZB download from POST variables, and building a POST string from selected
 * ids. Each enum is matched by position to a parallel table (server URL, sort keyword, result
 * count, age in days), so a value is turned into a request parameter by indexing. The error text
 * and result list are static, so every instance and subclass shares them. Static helpers convert
 * between form-encoded POST strings and dictionaries and read a whole stream into a byte array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace ClassLibraryNNTP.NzbSearch
{
    public abstract class ANzbSearch
    {

        /// <summary>
        /// Static, so the last error set by any search instance is what every instance's LastError
        /// reports.
        /// </summary>
        protected static string strError;
        public string LastError
        {
            get
            {
                // A null error reads as an empty string, so callers never get null.
                if (strError != null)
                    return strError;
                return "";
            }
        }
        public enum E_ServerUrl : int
        {

            E_BinSearch
        }

        /// <summary>
        /// Indexed by E_ServerUrl; the order must match the enum. The program's config file
        /// (appSettings "NzbSearchUrl", ending with '/') replaces the default address.
        /// </summary>
        protected static string[] tabServerUrl = {
                                                     System.Configuration.ConfigurationManager.AppSettings["NzbSearchUrl"] ?? "https://www.binsearch.info/"
                                                 };

        public enum E_GroupType : int
        {
            E_PopularGroups,
            E_OtherGroups,
            /// <summary>
            /// Aliases share the underlying values, so E_BIN and POP both equal E_PopularGroups (0)
            /// and OTHER equals E_OtherGroups (1).
            /// </summary>
            E_BIN = E_PopularGroups, POP = E_PopularGroups, OTHER = E_OtherGroups
        }

        public enum E_SortBy : int
        {
            E_DateMostRecentFirst,
            E_DateOldestFirst,
            E_Poster,
            E_Subject
        }

        /// <summary>
        /// Indexed by E_SortBy, so the order must match the enum; for example, E_Poster (2) gives
        /// "poster".
        /// </summary>
        public static string[] tabSortBy = {"date", "asc_date", "poster", "subject"};
        protected static string strNzbUrl = "";
        protected static string strNzbSearchName = "";


        public enum E_NbResults : int
        {
            E_25,
            E_50,
            E_100,
            E_250
        }

        /// <summary>
        /// Indexed by E_NbResults; for example, E_100 (2) gives 100.
        /// </summary>
        public static int[] tabNbResults = {25, 50, 100, 250};

        public enum E_AdvAge : int
        {
            E_1,
            E_7,
            E_14,
            E_21,
            E_50,
            E_70,
            E_99,
            E_120,
            E_365,
            E_600,
            E_900,
            E_SHOW_ALL
        }

        /// <summary>
        /// Indexed by E_AdvAge, with twelve entries for twelve enum values; E_SHOW_ALL (11) gives
        /// 0.
        /// </summary>
        public static int[] tabAdvAge = {1, 7, 14, 21, 50, 70, 99, 120, 365, 600, 900, 0};

        public enum E_Error : int
        {
            E_NoError,
            E_NoResultFound,
            E_TagFormatException,
            E_Exception,
            NO_ERROR = E_NoError, NO_RESULT = E_NoResultFound, TAG_EXCEPTION = E_TagFormatException, EXCEPTION = E_Exception
        }

        public enum E_SearchType : int
        {
            E_SearchSubject,
            E_SearchBody
        }


        /// <summary>
        /// Static, so one result list is shared by all instances.
        /// </summary>
        protected static ArrayList arrResults = new ArrayList();

        /// <summary>
        /// Each pair is URL-encoded and followed by '&amp;', so the result always ends in '&amp;'
        /// unless the dictionary is empty (then ""); for example, {q: "a b"} gives "q=a+b&amp;".
        /// </summary>
        public static string dictionaryToPostString(Dictionary<string, string> postVariables)
        {
            string temp = "";
            foreach (var pair in postVariables)
            {
                temp += (HttpUtility.UrlEncode(pair.Key) + "=" + HttpUtility.UrlEncode(pair.Value) + "&");
            }
            return temp;
        }

        /// <summary>
        /// Pieces without '=' (such as the empty piece after a trailing '&amp;') are skipped, and
        /// in "a=b=c" only "b" is kept as the value. Dictionary.Add throws if a key repeats after
        /// decoding.
        /// </summary>
        public static Dictionary<string, string> postStringToDictionary(string postString)
        {
            var temp = postString.Split('&');

            var postVariables = new Dictionary<string, string>();

            foreach (var s in temp)
            {
                var splittedVariable = s.Split('=');

                if (splittedVariable.Length > 1)
                {
                    postVariables.Add(HttpUtility.UrlDecode(splittedVariable[0]),
                                      HttpUtility.UrlDecode(splittedVariable[1]));
                }
            }

            return postVariables;
        }

        /// <summary>
        /// Reads until Read returns 0 and leaves the stream open. For example, with initialLength 4
        /// and a 5-byte stream, the buffer fills, the probe reads byte 5, the buffer doubles to 8,
        /// read becomes 5, and the result is shrunk to 5 bytes.
        /// </summary>
        public static byte[] ReadFully(Stream stream, int initialLength)
        {
            // If we've been passed an unhelpful initial length, just
            // use 32K.
            if (initialLength < 1)
            {
                initialLength = 32768;
            }

            byte[] buffer = new byte[initialLength];
            int read = 0;

            int chunk;
            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += chunk;

                // If we've reached the end of our buffer, check to see if there's
                // any more information
                if (read == buffer.Length)
                {
                    int nextByte = stream.ReadByte();

                    // End of stream? If so, we're done
                    if (nextByte == -1)
                    {
                        // The buffer is exactly full here, so its length equals the byte count and
                        // no shrink is needed.
                        return buffer;
                    }

                    // Nope. Resize the buffer, put in the byte we've just
                    // read, and carry on
                    byte[] newBuffer = new byte[buffer.Length * 2];
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    newBuffer[read] = (byte) nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }
            // Buffer is now too big. Shrink it.
            byte[] ret = new byte[read];
            Array.Copy(buffer, ret, read);
            return ret;
        }


        /// <summary>
        /// bNextPage and eError are outputs set by the implementation alongside the returned list.
        /// </summary>
        public abstract ArrayList getResults(string strSearch, E_AdvAge eAdvAge, E_NbResults eNbResults,
                                             E_GroupType eGroupType, int iPageNumber, ref bool bNextPage,
                                             ref E_Error eError);

        public abstract ArrayList getAdvancedResults(string strSearch, string strSizeMin, string strSizeMax,
                                                     string strSearchType, E_AdvAge eAdvAge, E_NbResults eNbResults,
                                                     string strNewsgroup, int iSortBy, bool bShowCol, bool bShowPostsNfo,
                                                     int iPageNumber, ref bool bNextPage, ref E_Error eError);

        public abstract string getNzb(Dictionary<string, string> postVariables, string strSegmentPath,
                                      string strNzbDesiredName);

        /// <summary>
        /// Builds a POST string from the chosen result ids, for use with postStringToDictionary and
        /// getNzb.
        /// </summary>
        public abstract string getPostString(ArrayList arrId);
    }
}
