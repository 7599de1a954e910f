using System;
using System.Runtime.InteropServices;

namespace Utils.TaskSchedulerInterop
{
    internal class CoTaskMem
    {
        /// <summary>
        /// Takes ownership of a COM-allocated wide string: the pointer is freed here and must not
        /// be used or freed again afterwards.
        /// </summary>
        public static string LPWStrToString(IntPtr lpwstr)
        {
            // Convert the LPWSTR to a .NET string
            string s = Marshal.PtrToStringUni(lpwstr);

            // Free the COM memory
            Marshal.FreeCoTaskMem(lpwstr);

            // Return the managed string
            return s;
        }
    }
}
