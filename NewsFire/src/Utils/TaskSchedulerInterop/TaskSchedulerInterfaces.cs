/*
 * COM interop declarations for two Task Scheduler interfaces: an enumerator over work item names
 * and a provider of a task's property sheet page.
 */
using System;
using System.Runtime.InteropServices;

namespace Utils.TaskSchedulerInterop
{ 
    [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
        Guid("148BD528-A2AB-11CE-B11F-00AA00530503")]
    internal interface IEnumWorkItems 
    { 
        /// <summary>
        /// PreserveSig makes Next return the HRESULT instead of throwing; Names receives a native
        /// pointer to an array of string pointers, and Fetched holds how many were filled.
        /// </summary>
        [PreserveSig] int Next([In] uint RequestCount, out IntPtr Names, 
            // ARRAY* of LPWSTR* 
            out UInt32 Fetched); 

        void Skip([In] uint Count); 
        void Reset();

        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumWorkItems EnumWorkItems);
    }

    [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
        Guid("4086658a-cbbb-11cf-b604-00c04fd8d565")]
    internal interface IProvideTaskPage
    {
        void GetPage([In] int tpType, [In] bool fPersistChanges, out IntPtr phPage);
    }
}
