/*
 * Reads HID input reports on a background thread and hands each one to a callback. InterruptInCtrl
 * keeps the device path and report length. Start launches ReadThread with a copy of those
 * settings. The thread opens the device for reading through DeviceAccess.Open, allocates one
 * unmanaged buffer of reportLength bytes as a SafeGlobalMemoryPtr, and loops on blocking
 * DeviceAccess.ReadFile calls, copying each report into a fresh managed array for the callback.
 * The loop ends when a read fails or anything throws, after which the buffer and handle are
 * closed, and Stop aborts the thread and clears it so Start can be called again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using TeldaLor.PcLink.Connection;

namespace Hid_private
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        public char DevicePath;

        /// <summary>
        /// Fixed at 4 because cbSize is a 4-byte int laid out first.
        /// </summary>
        public static int OffsetOfDevicePath
        {
            get { return 4; }
        }

        /// <summary>
        /// Adds 2 in a 32-bit process and 4 in a 64-bit one, so the result is 6 or 8.
        /// </summary>
        public static int SizeOfThis
        {
            get { return OffsetOfDevicePath + ((IntPtr.Size == 4) ? 2 : 4); }
        }

    }

    class DeviceAccess
    {
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr CreateFile(
            [MarshalAs(UnmanagedType.LPTStr)] string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("kernel32.dll")]
        public static extern bool WriteFile(IntPtr fFile,
                                 byte[] lpBuffer,
                                 int nNumberOfBytesToWrite,
                                 out UInt32 lpNumberOfBytesWritten,
                                 IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(
            Microsoft.Win32.SafeHandles.SafeFileHandle hFile,
            SafeGlobalMemoryPtr lpBuffer,
            int nNumberOfBytesToRead,
            ref int lpNumberOfBytesRead,
            IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr hFile);

        /// <summary>
        /// Raw value of the most recent handle returned by Open, shared by all callers and
        /// overwritten on every call; the SafeFileHandle built from it owns the same handle, so
        /// once that is closed this value no longer refers to an open handle.
        /// </summary>
        public static IntPtr pHandle;


        public static Microsoft.Win32.SafeHandles.SafeFileHandle OpenQueryMode(string devicePath)
        {
            return Open(devicePath, 0);
        }

        /// <summary>
        /// Opens an existing device with read and write sharing and no overlapped flag, so reads on
        /// the handle are synchronous. A failed CreateFile yields the invalid-handle value, which
        /// the returned SafeFileHandle reports through IsInvalid, so callers must check it.
        /// </summary>
        public static Microsoft.Win32.SafeHandles.SafeFileHandle Open(string devicePath, uint accessMode)
        {
            IntPtr handle = CreateFile(devicePath, accessMode,
                                 0x03 /*file share read|write*/,
                                 IntPtr.Zero,
                                 3 /*open existing*/,
                                 0 /*normal*/,
                                 IntPtr.Zero);
            pHandle = handle;
            Microsoft.Win32.SafeHandles.SafeFileHandle hFile = new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, true);
            return hFile;
        }

        /// <summary>
        /// Passes a null overlapped pointer, so the call blocks until a report arrives or the read
        /// fails; the count argument receives the bytes read, and false means failure, with the
        /// error code kept for Marshal.GetLastWin32Error.
        /// </summary>
        public static bool ReadFile(Microsoft.Win32.SafeHandles.SafeFileHandle hFile, SafeGlobalMemoryPtr lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead)
        {
            bool IsNotInvalid = DeviceAccess.ReadFile(hFile, lpBuffer, nNumberOfBytesToRead, ref lpNumberOfBytesRead, IntPtr.Zero);
            return IsNotInvalid;
        }
    }

    /// <summary>
    /// A SafeHandle that wraps an unmanaged memory buffer 
    /// that was allocated with Marshal.AllocHGlobal, and 
    /// in the ReleaseHandle() it frees the buffer with Marshal.FreeHGlobal.
    /// </summary>
    internal class SafeGlobalMemoryPtr : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// If AllocHGlobal throws, the handle stays zero so IsInvalid is true instead of the
        /// exception reaching the caller; callers must check IsInvalid before use.
        /// </summary>
        public SafeGlobalMemoryPtr(int size) : base(true)
        {
            try
            {
                IntPtr nativeHandle = Marshal.AllocHGlobal(size);
                SetHandle(nativeHandle);
            }
            catch
            {
                SetHandle(IntPtr.Zero);
            }
        }

        override protected bool ReleaseHandle()
        {
            IntPtr nativeHandle = DangerousGetHandle();
            Marshal.FreeHGlobal(nativeHandle);
            return true;
        }
    }
    /// <summary>
    /// 中断传输 IN 动作类
    /// </summary>
    internal class InterruptInCtrl
    {
        /// <summary>线程用的参数</summary>
        private struct TThParam
        {
            public string devicePath;
            public int reportLength;
            /// <summary>
            /// Invoked on the reader thread for every report, not on the thread that called Start.
            /// </summary>
            public InterruptInCB userMethod;
        }

        /// <summary>线程用的参数</summary>
        TThParam thParam;
        /// <summary>线程用的对象</summary>
        Thread thObj;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="devicePath">HID 设备文件路径</param>
        /// <param name="reportLength">回传数据长度(设备)-固定值</param>
        public InterruptInCtrl(string devicePath, int reportLength)
        {
            thParam.devicePath = devicePath;
            thParam.reportLength = reportLength;
            thParam.userMethod = null;
            thObj = null;
        }

        /// <summary>
        /// 启动线程
        /// </summary>
        /// <param name="callbackMethod">回调方法</param>
        /// <returns>成功=true 线程已启动，失败=false</returns>
        public bool Start(InterruptInCB callbackMethod)
        {
            // A non-null thObj blocks a second start even after the reader has ended by itself;
            // Stop must be called first.
            if (thObj != null) return false;
            if (callbackMethod == null) return false;
            //---- 开启线程 ----
            thParam.userMethod = callbackMethod;

            // thParam is a struct, so Start boxes a copy and later changes to thParam do not reach
            // the running thread.
            thObj = new Thread(new ParameterizedThreadStart(ReadThread));
            thObj.IsBackground = true;
            thObj.Start(thParam);
            // The short pause lets the reader run its first steps, so a thread that has already
            // quit, for example because the device could not be opened, makes Start return false.
            Thread.Sleep(1);

            return thObj.IsAlive;
        }

        public void Stop()
        {
            // Abort raises ThreadAbortException in the reader; clearing thObj afterwards lets
            // Start run again.
            if (thObj != null) thObj.Abort();
            thObj = null;
        }

        /// <summary>
        /// 读线程过程
        /// </summary>
        /// <param name="oParam">传入参数（TThParam类型）</param>
        private static void ReadThread(object oParam)
        {

            TThParam tData = (TThParam)oParam;

            // 0x80000000 is GENERIC_READ, so the device is opened for reading only.
            Microsoft.Win32.SafeHandles.SafeFileHandle hFile = DeviceAccess.Open(tData.devicePath, 0x80000000);
            if (hFile.IsInvalid)
            {
                hFile.Close();
                return;
            }

            int length = tData.reportLength;
            // One unmanaged buffer of reportLength bytes is reused for every read.
            SafeGlobalMemoryPtr g_data = new SafeGlobalMemoryPtr(length);
            if (g_data.IsInvalid)
            {
                g_data.Close();
                hFile.Close();
                return;
            }

            int cnt = 0;
            byte[] data;
            // Any exception, including one thrown by the callback, ends the loop and is not passed
            // on.
            try{
                // length never changes inside the loop, so a positive length loops until a read
                // fails, and a length of zero or less skips reading.
                while (0 < length)
                {
                    data = null;
                    if (DeviceAccess.ReadFile(hFile, g_data, length, ref cnt))
                    {   // 读到数据
                        // A new array per report, sized to the bytes read, lets the callback keep
                        // it while the shared buffer is overwritten; a zero-byte read still calls
                        // back with an empty array.
                        data = new byte[cnt];
                        if (0 < cnt) Marshal.Copy(g_data.DangerousGetHandle(), data, 0, cnt);
                        tData.userMethod(data);
                    }
                    else break;
                }
            }
            catch { }
          
            g_data.Close();
            hFile.Close();
        } 
    }
}
