using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using ClassLibraryNNTP.Utils;
using NewsFire;
using NewsFire.Data;
using NewsFire.Utils;
using Xunit;

namespace ProgramTests
{
    /// <summary>
    /// The History tab's data: past downloads by date range and name, their logs and the log filters.
    /// </summary>
    [Collection("Program singletons")]
    public class HistoryTests : IDisposable
    {
        private readonly string _strRoot = Path.Combine(Path.GetTempPath(), "cyvetia-histo-" + Guid.NewGuid().ToString("N"));

        public HistoryTests()
        {
            Directory.CreateDirectory(_strRoot);
            CCyveTiaConfigurationDB.getInstance().StoreNzb = true;
            CCyveTiaConfigurationDB.getInstance().StoreLogs = true;
            TestDatabase.Use(Path.Combine(_strRoot, "CyveTia.db"));
        }

        public void Dispose()
        {
            try { Directory.Delete(_strRoot, true); } catch (Exception) { }
        }

        private static CManageDatabase Db
        {
            get { return CManageDatabase.GetCyveTiaManageDb(); }
        }

        private static int SaveNzb(string strName)
        {
            return Db.SaveNzb(CZipUtil.GetZipUtil().CompressString(Encoding.UTF8, "<nzb/>"), strName);
        }

        private static DataRowCollection History(DateTime dtFrom, DateTime dtTo, string strName)
        {
            return Db.LoadNzbInfos(dtFrom, dtTo, strName).Tables["Nzb"].Rows;
        }

        [Fact]
        public void DownloadsAreListedWithTheirEndDateAndLogsAndDeleteRemovesOne()
        {
            int iFirst = SaveNzb("Holiday.Pictures");
            int iSecond = SaveNzb("Other.Files");
            Assert.True(iFirst > 0 && iSecond > iFirst);
            Db.UpdateNzbDateDownloadEnded(iFirst, DateTime.Now);
            Db.InsertLog(iFirst, EnumTypeLog.TYPE_LOG_INFO, "a.bin", EnumLogger.LOGGER_THREAD_DECODER, "decoded");
            Db.InsertLog(iFirst, EnumTypeLog.TYPE_LOG_ERROR, "b.bin", EnumLogger.LOGGER_THREAD_NNTP, "missing");

            DataRowCollection rows = History(DateTime.Now, DateTime.Now, "");
            Assert.Equal(2, rows.Count);
            rows = History(DateTime.Now.AddDays(-30), DateTime.Now, "HOLIDAY");
            Assert.Single(rows);
            Assert.NotEqual(DBNull.Value, rows[0]["Nzb_DateDownloadEnded"]);
            Assert.Equal(2, Db.GetNzbLogs(iFirst).Tables["Logs"].Rows.Count);

            Db.DeleteNzbAndLogs(iFirst);
            Assert.Single(History(DateTime.Now, DateTime.Now, ""));
            Assert.Empty(Db.GetNzbLogs(iFirst).Tables["Logs"].Rows);
            Db.PurgeNzbAndLogs();
            Assert.Empty(History(DateTime.Now, DateTime.Now, ""));
        }

        [Fact]
        public void DateRangeCoversWholeDaysOnly()
        {
            SaveNzb("Today");
            Assert.Single(History(DateTime.Today, DateTime.Today, ""));
            Assert.Empty(History(DateTime.Today.AddDays(-5), DateTime.Today.AddDays(-1), ""));
            Assert.Empty(History(DateTime.Today.AddDays(1), DateTime.Today.AddDays(2), ""));
        }

        [Fact]
        public void LogFiltersSelectTheTickedTypes()
        {
            int iNzb = SaveNzb("Filtered");
            foreach (EnumTypeLog eType in Enum.GetValues(typeof(EnumTypeLog)))
                Db.InsertLog(iNzb, eType, "", EnumLogger.LOGGER_THREAD_PAR2UNRAR, eType.ToString());
            DataTable dtLogs = Db.GetNzbLogs(iNzb).Tables["Logs"];

            Assert.Equal(4, dtLogs.Select(Filter(true, true, true, true)).Length);
            Assert.Null(Filter(false, false, false, false));
            DataRow[] rows = dtLogs.Select(Filter(false, true, false, true));
            string[] tabMsgs = Array.ConvertAll(rows, r => r["Log_Msg"].ToString());
            Array.Sort(tabMsgs);
            Assert.Equal(new[] { "TYPE_LOG_EXCEPTION", "TYPE_LOG_WARNING" }, tabMsgs);
        }

        /// <summary>The form's filter string for the ticked boxes (info, warning, error, exception).</summary>
        private static string Filter(params bool[] tabTicked)
        {
            object oForm = FormatterServices.GetUninitializedObject(typeof(FormCyveTia));
            string[] tabNames = { "checkBoxLogFilterInfo", "checkBoxLogFilterWarning", "checkBoxLogFilterError", "checkBoxLogFilterException" };
            for (int i = 0; i < tabNames.Length; i++)
            {
                CheckBox oBox = new CheckBox();
                oBox.Checked = tabTicked[i];
                typeof(FormCyveTia).GetField(tabNames[i], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(oForm, oBox);
            }
            return (string)typeof(FormCyveTia).GetMethod("GetFilterLogsString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, null);
        }
    }
}
