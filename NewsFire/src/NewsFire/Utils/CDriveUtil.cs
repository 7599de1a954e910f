using System;
using System.Collections;
using System.IO;

namespace NewsFire.Utils
{
    /// <summary>
    /// Free space of the drives that hold the program's folders.
    /// </summary>
    public class CDriveUtil
    {
        private static CDriveUtil _oDriveUtil = null;

        /// <summary>
        /// A drive and its free space in bytes.
        /// </summary>
        public class CInfoDrive
        {
            public string Name;
            public long AvailableFreeSpace;
        }

        private CDriveUtil()
        {
        }

        public static CDriveUtil GetDriveUtil()
        {
            if (null == _oDriveUtil)
            {
                _oDriveUtil = new CDriveUtil();
            }
            return _oDriveUtil;
        }

        /// <summary>
        /// One CInfoDrive per distinct drive of the given folders, in the order of the folders.
        /// </summary>
        public ArrayList GetDistinctDirectoriesInfo(params string[] tabDirectories)
        {
            ArrayList arrInfos = new ArrayList();
            Hashtable oHashNames = new Hashtable();
            foreach (string strDirectory in tabDirectories)
            {
                try
                {
                    DriveInfo oDrive = new DriveInfo(Path.GetFullPath(strDirectory));
                    if (oHashNames.ContainsKey(oDrive.Name))
                        continue;
                    oHashNames[oDrive.Name] = true;
                    CInfoDrive oInfo = new CInfoDrive();
                    oInfo.Name = oDrive.Name;
                    oInfo.AvailableFreeSpace = oDrive.AvailableFreeSpace;
                    arrInfos.Add(oInfo);
                }
                catch (Exception)
                {
                }
            }
            return arrInfos;
        }
    }
}
