using System.Runtime.InteropServices;

namespace NewsFire.Utils
{
    /// <summary>
    /// TOKEN_PRIVILEGES holding one privilege, for CShutdown's AdjustTokenPrivileges call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokPriv1Luid
    {
        public int Count;
        public long Luid;
        public int Attr;
    }
}
