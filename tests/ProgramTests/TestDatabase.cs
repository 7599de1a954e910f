using System.Reflection;
using NewsFire;
using NewsFire.Utils;

namespace ProgramTests
{
    /// <summary>
    /// The program's database singleton, pointed at a file of the test's own.
    /// </summary>
    internal static class TestDatabase
    {
        internal static CManageDatabase Use(string strFile)
        {
            FormCyveTia._bIsAppliPortable = true;
            CManageDatabase oDb = CManageDatabase.GetCyveTiaManageDb();
            typeof(CManageDatabase).GetField("_strDatabaseDir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, strFile);
            oDb.InitializeDatabase();
            return oDb;
        }
    }
}
