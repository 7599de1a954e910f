using System.Runtime.InteropServices;

namespace Utils.TaskSchedulerInterop
{
    internal class PropertySheetDisplay
    {
        /// <summary>
        /// Shows a property sheet from comctl32; the header is passed by reference so the native
        /// call reads the caller's structure.
        /// </summary>
        [DllImport("comctl32.dll")]
        public static extern int PropertySheet(
        [In, MarshalAs(UnmanagedType.Struct)] ref PropSheetHeader psh);
    }
}
