using System;
using System.Collections;

namespace ClassLibraryNNTP.YEncEncoder
{
    /// <summary>
    /// The post list (data files and the NZB entry), saved with BinaryFormatter so a post can be
    /// resumed after a restart.
    /// </summary>
    [Serializable]
    public class CPostFiles
    {
        private ArrayList _arrFiles = new ArrayList();

        public CPostFiles()
        {
        }

        public ArrayList ArrayFiles
        {
            get { return _arrFiles; }
        }

        /// <summary>
        /// True when every file (NZB included) is posted; true for an empty list.
        /// </summary>
        public bool IsTreatmentComplete()
        {
            foreach (CPostFile oFile in _arrFiles)
                if (!oFile.IsTreatmentComplete)
                    return false;
            return true;
        }
    }
}
