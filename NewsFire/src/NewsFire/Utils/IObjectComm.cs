/*
 * Contract for objects that load a given NZB file and bring their window forward.
 */
namespace NewsFire.Utils
{
    public interface IObjectComm
    {
        void LoadNzbFile(string strNzbFile);
        void setForegroundWindow();
     }
}
