/*
 * Holds Windows definitions for platform-invoke device access. SetupAPI device-listing flags,
 * CreateFile access, share, creation and attribute values, HID report kinds and Win32 error codes
 * are kept as constants in empty structs. Two sequential-layout records mirror the native
 * device-interface and HID attribute data.
 */
using System;
using System.Runtime.InteropServices;

namespace Hid_private
{
    /// <summary>
    /// Flags for SetupDiGetClassDevs, combined with OR; for example, DIGCF_PRESENT |
    /// DIGCF_DEVICEINTERFACE gives 0x12.
    /// </summary>
    internal struct DIGCF
    { 

        public const Int32 DIGCF_DEFAULT = 0x00000001;
        public const Int32 DIGCF_PRESENT = 0x00000002;
        public const Int32 DIGCF_ALLCLASSES = 0x00000004;
        public const Int32 DIGCF_PROFILE = 0x00000008;
        public const Int32 DIGCF_DEVICEINTERFACE = 0x00000010;
    }

    /// <summary>
    /// Arguments for CreateFile; INVALID_HANDLE_VALUE is the -1 handle that call returns on
    /// failure.
    /// </summary>
    internal struct CFF
    { 

        public const Int32 INVALID_HANDLE_VALUE = -1;
        public const UInt32 GENERIC_READ = 0x80000000;
        public const UInt32 GENERIC_WRITE = 0x40000000;
        public const UInt32 FILE_SHARE_READ = 0x00000001;
        public const UInt32 FILE_SHARE_WRITE = 0x00000002;
        public const UInt32 FILE_SHARE_DELETE = 0x00000004;
        public const UInt32 CREATE_NEW = 1;
        public const UInt32 CREATE_ALWAYS = 2;
        public const UInt32 OPEN_EXISTING = 3;
        public const UInt32 OPEN_ALWAYS = 4;
        public const UInt32 TRUNCATE_EXISTING = 5;
        public const UInt32 FILE_ATTRIBUTE_READONLY = 0x00000001;
        public const UInt32 FILE_ATTRIBUTE_HIDDEN = 0x00000002;
        public const UInt32 FILE_ATTRIBUTE_SYSTEM = 0x00000004;
        public const UInt32 FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
        public const UInt32 FILE_ATTRIBUTE_NORMAL = 0x00000080;
        public const UInt32 FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
        public const UInt32 FILE_ATTRIBUTE_COMPRESSED = 0x00000800;
        public const UInt32 FILE_ATTRIBUTE_OFFLINE = 0x00001000;
        public const UInt32 FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000;
    }

    internal enum ReportType
    {
        Feature = 0,
        Input = 1,
        Output = 2,            
    }

    /// <summary>
    /// Win32 codes as returned by GetLastError; 122 means a buffer was too small for the requested
    /// data.
    /// </summary>
    internal struct WINERROR
    {
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_INSUFFICIENT_BUFFER = 122;
    }

    ///////////////////////////////
    //struct
    ///////////////////////////////
    [StructLayout(LayoutKind.Sequential)]
    internal struct SP_DEVICE_INTERFACE_DATA
    {
        /// <summary>
        /// cbSize must hold the struct's marshalled size before the struct is passed to SetupAPI,
        /// which checks that value.
        /// </summary>
        public int cbSize;
        public Guid InterfaceClassGuid;
        public Int32 Flags;
        public IntPtr Reserved;
    }


    [StructLayout(LayoutKind.Sequential)]
    internal struct HIDD_ATTRIBUTES
    {
        /// <summary>
        /// Size must hold the struct's marshalled size before HidD_GetAttributes fills VendorID,
        /// ProductID and VersionNumber.
        /// </summary>
        public Int32 Size;
        public UInt16 VendorID;
        public UInt16 ProductID;
        public UInt16 VersionNumber;        
    }

}
