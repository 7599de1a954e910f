/*
 * Native layouts for Task Scheduler trigger data and for the property sheet header.
 * TriggerTypeData overlays four schedule shapes at the same offset, so one struct can carry
 * whichever shape a trigger uses. The four small structs are the members of that overlay.
 * PropSheetHeader describes a property sheet to show, and PropSheetFlags values are combined into
 * its dwFlags field.
 */
using System;
using System.Runtime.InteropServices;

namespace Utils.TaskSchedulerInterop
{
    /// <summary>
    /// Every field starts at offset 0, so writing one view overwrites the others. The struct is as
    /// large as its largest member, MonthlyDate at eight bytes: its UInt32 plus ushort make six
    /// bytes, padded to a multiple of four.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct TriggerTypeData
    {
        [FieldOffset(0)]
        public Daily daily;
        [FieldOffset(0)]
        public Weekly weekly;
        [FieldOffset(0)]
        public MonthlyDate monthlyDate;
        [FieldOffset(0)]
        public MonthlyDOW monthlyDOW;
    }

    internal struct Daily
    {
        public ushort DaysInterval;
    }

    internal struct Weekly
    {
        public ushort WeeksInterval;
        public ushort DaysOfTheWeek;
    }

    internal struct MonthlyDate
    {
        public UInt32 Days;
        public ushort Months;
    }

    internal struct MonthlyDOW
    {
        public ushort WhichWeek;
        public ushort DaysOfTheWeek;
        public ushort Months;
    }


    /// <summary>
    /// Field order follows the native header passed to the property sheet call. dwSize must hold
    /// the marshaled size of this struct, and phpage points to nPages page handles.
    /// </summary>
    internal struct PropSheetHeader
    {
        public UInt32        dwSize; 
        public UInt32        dwFlags; 
        public IntPtr        hwndParent; 
        public IntPtr        hInstance; 
        public IntPtr        hIcon; 
        public string        pszCaption; 
        public UInt32        nPages; 
        public UInt32        nStartPage; 
        public IntPtr        phpage; 
        public IntPtr        pfnCallback; 
        public IntPtr        hbmWatermark; 
        public IntPtr        hplWatermark; 
        public IntPtr        hbmHeader; 
    } 

    /// <summary>
    /// Each value except PSH_DEFAULT is a separate bit, so flags combine with bitwise OR; for
    /// example, PSH_PROPTITLE | PSH_NOAPPLYNOW gives 0x81.
    /// </summary>
    [Flags]
    internal enum PropSheetFlags : uint
    {
        PSH_DEFAULT = 0x00000000, 
        PSH_PROPTITLE =         0x00000001, 
        PSH_USEHICON =          0x00000002, 
        PSH_USEICONID =         0x00000004, 
        PSH_PROPSHEETPAGE =     0x00000008, 
        PSH_WIZARDHASFINISH =   0x00000010, 
        PSH_WIZARD =            0x00000020, 
        PSH_USEPSTARTPAGE =     0x00000040, 
        PSH_NOAPPLYNOW =        0x00000080, 
        PSH_USECALLBACK =       0x00000100, 
        PSH_HASHELP =           0x00000200, 
        PSH_MODELESS =          0x00000400, 
        PSH_RTLREADING =        0x00000800, 
        PSH_WIZARDCONTEXTHELP = 0x00001000, 
        PSH_WIZARD97 =          0x01000000, 
        PSH_WATERMARK =         0x00008000, 
        PSH_USEHBMWATERMARK =   0x00010000,  // user pass in a hbmWatermark instead of pszbmWatermark 
        PSH_USEHPLWATERMARK =   0x00020000, 
        PSH_STRETCHWATERMARK =  0x00040000,  // stretchwatermark also applies for the header 
        PSH_HEADER =            0x00080000, 
        PSH_USEHBMHEADER =      0x00100000, 
        PSH_USEPAGELANG =       0x00200000,  // use frame dialog template matched to page 
    } 
}
