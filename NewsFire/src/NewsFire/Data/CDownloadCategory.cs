/*
 * Plain data holder for one download category with a numeric id, a display label and a path; label
 * and path start as empty strings rather than null.
 */
using System;

namespace NewsFire.Data
{
    public class CDownloadCategory
    {
        private Int32 iId = 0;

        public Int32 Id
        {
            get { return iId; }
            set { iId = value; }
        }

        private String strLabel = "";

        public String Label
        {
            get { return strLabel; }
            set { strLabel = value; }
        }

        private String strPath = "";

        public String Path
        {
            get { return strPath; }
            set { strPath = value; }
        }
    }
}
