/*
 * Downloads an ordered list of update files from a base URL into a folder and reports progress and
 * a final Status through two events. downloadFile backs up MyLink_Update.exe into a backup
 * subfolder and then starts the first asynchronous download. Each completion removes the finished
 * entry from the front of the list, checks the CRC32 of zip files and extracts them, and then
 * starts the next download until the list is empty. On failure, the backup folder is copied back
 * over the target folder and a failure status is raised. While a download runs, a timer pings two
 * hosts and cancels the download as Disconnection when neither answers; the downloading flag it
 * shares with the completion handler is guarded by locking the timer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Timers;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace NewPCLink.UpDate
{
    public class UP_Internet
    {
        /// <summary>
        /// Win32 connectivity query, called only through checkInternet.
        /// </summary>
        [DllImport("wininet.dll")]
        static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// Receives the WebClient percentage, 0 to 100, for the file currently downloading.
        /// </summary>
        public delegate void DownloadProgressEvent(int iProgress);
        public delegate void DownloadCompletedEvent(Status _Status);

        public event DownloadProgressEvent DownloadProgress;
        public event DownloadCompletedEvent DownloadCompleted;

        private WebClient webclient;
        private string sURL = string.Empty;
        private string sFilePath = string.Empty;
        /// <summary>
        /// Appended straight onto sFilePath, so the leading backslash makes this a subfolder of the
        /// target; directoryCopy skips it by name.
        /// </summary>
        private string sBackupFile_name = "\\MyLink_backup";
        /// <summary>
        /// Each entry holds the file name relative to both sURL and sFilePath at [0], and for .zip
        /// files the expected CRC32 hex at [1]. The caller's list is stored by reference and
        /// emptied from the front as files finish.
        /// </summary>
        private List<string[]> download_list = new List<string[]>();
        /// <summary>
        /// Completed accepts a file only when this reached 100, so it is reset before every file.
        /// </summary>
        private int iProgress = 0;
        private int iLan_TimeOut = 30000;    //自動連網回復時間 = 30s
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, so Lan_Timer_Tick can run alongside
        /// the WebClient callbacks; this is why bDownloading is read and written under
        /// lock(Lan_Timer).
        /// </summary>
        private System.Timers.Timer Lan_Timer;
        /// <summary>
        /// Set by the timer before it cancels, so Completed does not raise a second
        /// Download_Failure after Disconnection was already reported.
        /// </summary>
        private bool bDisconnected = false;
        private bool bDownloading = false;

        public UP_Internet()
        {
            Lan_Timer = new System.Timers.Timer();
            Lan_Timer.Elapsed += new ElapsedEventHandler(Lan_Timer_Tick);
            Lan_Timer.Interval = iLan_TimeOut;
            // The timer stays idle until download starts a transfer.
            Lan_Timer.Stop();

            webclient = new WebClient();
            webclient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            webclient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
        }
        ~UP_Internet()
        {
            webclient.Dispose();
        }
        /// <summary>
        /// Cancelling leads to Completed with Cancelled set, which restores the backup and reports
        /// Download_Failure, since download cleared bDisconnected.
        /// </summary>
        public void Cancel()
        {
            webclient.CancelAsync();
        }
        /// <summary>
        /// 依序進行多個檔案的下載
        /// </summary>
        /// <param name="_sURL"></param>
        /// <param name="_download_list"></param>
        /// <param name="_sFilePath"></param>
        public void downloadFile(string _sURL, List<string[]> _download_list, string _sFilePath)
        {
            sURL = _sURL;
            sFilePath = _sFilePath;
            download_list = _download_list;

            // The backup must exist before anything in the folder is overwritten; if it fails,
            // nothing is downloaded.
            if (backup())
            {
                // Success here only means the first transfer started; the outcome arrives later
                // through Completed.
                if (download(sURL, sFilePath))
                {

                }
                else
                {
                    recovery();
                    if (DownloadCompleted != null) DownloadCompleted(Status.Download_Failure);
                }
            }
            else
            {
                if (DownloadCompleted != null) DownloadCompleted(Status.Backup_failed);
            }
        }
        /// <summary>
        /// 檔案下載
        /// </summary>
        /// <param name="sURL">網址</param>
        /// <param name="sFilepath">另存為的路徑</param>
        /// <returns></returns>
        private bool download(string sURL, string sFilepath)
        {
            iProgress = 0;

            try
            {
                // With an empty list no transfer starts and true is returned.
                if (download_list.Count > 0)
                {
                    string[] sTemp = download_list[0];
                    sURL = sURL + sTemp[0];
                    sFilepath = sFilepath + "\\" + sTemp[0];
                    if (File.Exists(sFilepath)) File.Delete(sFilepath);
                    bDisconnected = false;
                    webclient.DownloadFileAsync(new Uri(sURL), sFilepath);
                    // The timer starts only after the async call was accepted, so a throwing call
                    // never leaves it running.
                    lock (Lan_Timer)
                    {
                        bDownloading = true;
                        Lan_Timer.Interval = iLan_TimeOut;
                        Lan_Timer.Start();
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 資料夾備份
        /// </summary>
        /// <returns></returns>
        private bool backup()
        {
            try
            {
                if (Directory.Exists(sFilePath + sBackupFile_name)) Directory.Delete(sFilePath + sBackupFile_name, true);
                Directory.CreateDirectory(sFilePath + sBackupFile_name);

                // Only MyLink_Update.exe goes into the backup, so recovery restores that file and
                // leaves other downloaded files as they are.
                File.Copy(sFilePath + "\\MyLink_Update.exe", sFilePath + sBackupFile_name + "\\MyLink_Update.exe", true);
                return true;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("資料夾複製例外:" + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// 資料還原
        /// </summary>
        /// <returns></returns>
        private bool recovery()
        {
            try
            {
                // Copies the backup folder's contents back over sFilePath; directoryCopy skips the
                // backup folder itself.
                directoryCopy(sFilePath + sBackupFile_name, sFilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 進度填入值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            iProgress = e.ProgressPercentage;
            if (DownloadProgress != null) DownloadProgress(e.ProgressPercentage);
        }
        /// <summary>
        /// 下載完成後進行 zip檔解壓縮 & zip crc32檢查 & 檔案複製
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Stopping under the lock keeps a concurrent Tick from restarting the timer once the
            // transfer is over.
            lock (Lan_Timer)
            {
                bDownloading = false;
                Lan_Timer.Stop();
            }

            // A cancel raised by the timer arrives here too; bDisconnected suppresses the
            // duplicate status because Disconnection was already sent.
            if (e.Error != null || e.Cancelled)
            {
                //開始還原
                recovery();
                if (!bDisconnected && DownloadCompleted != null) DownloadCompleted(Status.Download_Failure);
            }
            else
            {
                if (iProgress >= 100)
                {
                    // The finished file is always download_list[0], because download only ever
                    // fetches the head of the list.
                    string[] sTemp = download_list[0];
                    download_list.RemoveAt(0);
                    string sDownload_File = sFilePath + "\\" + sTemp[0];

                    // GetExtension keeps the case, so only a lowercase ".zip" goes through the CRC
                    // and unzip path; other files stay as saved.
                    if (Path.GetExtension(sDownload_File) == ".zip")
                    {
                        if (CheckCRC32(sDownload_File, sTemp[1]))
                        {
                            // unZip deletes the zip whether or not extraction succeeds.
                            if (!unZip(sDownload_File))
                            {
                                recovery();
                                if (DownloadCompleted != null) DownloadCompleted(Status.Unzipfailed);
                            }
                            else
                            {
                                if (download_list.Count > 0)
                                {
                                    // Returning here skips the backup deletion below, so the
                                    // backup stays available if a later file fails.
                                    if (download(sURL, sFilePath)) return;
                                    recovery();
                                    if (DownloadCompleted != null) DownloadCompleted(Status.Download_Failure);
                                }
                                else
                                {
                                    if (DownloadCompleted != null) DownloadCompleted(Status.Success);
                                }
                            }
                        }
                        else
                        {
                            recovery();
                            if (DownloadCompleted != null) DownloadCompleted(Status.ZipCRC32_failed);
                        }
                    }
                    else
                    {
                        if (download_list.Count > 0)
                        {
                            if (download(sURL, sFilePath)) return;
                            recovery();
                            if (DownloadCompleted != null) DownloadCompleted(Status.Download_Failure);
                        }
                        else
                        {
                            if (DownloadCompleted != null) DownloadCompleted(Status.Success);
                        }
                    }
                }
                else
                {
                    recovery();
                    if (DownloadCompleted != null) DownloadCompleted(Status.Download_Failure);
                }
            }
            // Reached only once a final status has been raised, for success or failure, so the
            // backup is discarded at that point.
            if (Directory.Exists(sFilePath + sBackupFile_name)) Directory.Delete(sFilePath + sBackupFile_name, true);
        }
        /// <summary>
        /// 比較CRC32
        /// </summary>
        /// <param name="sDownLoadFile"></param>
        /// <param name="sCRC32"></param>
        /// <returns></returns>
        private bool CheckCRC32(string sDownLoadFile, string sCRC32)
        {
            // GetCRC32 returns uppercase hex, so the expected value is compared in any case:
            // "0a1b2c3d" matches "0A1B2C3D".
            if (GetCRC32(sDownLoadFile) == sCRC32.ToUpper().ToString())
                return true;
            else
                return false;
        }
        /// <summary>
        /// 取得CRC32
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetCRC32(string fileName)
        {
            string result = string.Empty;
            Crc32 crc32 = new Crc32();
           
            // FileMode.Open throws if the file is missing; the exception leaves Completed rather
            // than being turned into a status.
            using (FileStream fs = System.IO.File.Open(fileName, FileMode.Open))
            {
                foreach (byte b in crc32.ComputeHash(fs))
                {
                    // HashFinal returns big-endian bytes, so the hex string reads as the checksum
                    // value: 0x0000ABCD gives "0000abcd".
                    result += b.ToString("x2").ToLower();
                }
            }
            return result.ToUpper();
        }
        /// <summary>
        /// 壓縮檔解壓縮
        /// </summary>
        /// <param name="sZipFile"></param>
        private bool unZip(string sZipFile)
        {
            // A fresh scratch folder is used so ExtractToDirectory, which throws when a target
            // file already exists, starts from an empty directory.
            string sExtractPath = sFilePath + "\\zipTmp";

            try
            {
                if (Directory.Exists(sExtractPath)) Directory.Delete(sExtractPath, true);
                Directory.CreateDirectory(sExtractPath);
                ZipFile.ExtractToDirectory(sZipFile, sExtractPath);
                // Extracted files are copied over the target folder, overwriting files that share
                // a name.
                if (!directoryCopy(sExtractPath, sFilePath))
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                // Runs after both success and failure, so neither the scratch folder nor the zip
                // is left behind.
                if (Directory.Exists(sExtractPath)) Directory.Delete(sExtractPath, true);
                if (File.Exists(sZipFile)) File.Delete(sZipFile);
            }
            return true;
        }
        /// <summary>
        /// Recursively mirrors sourceDirectory into targetDirectory, creating missing subfolders
        /// and overwriting files. Returns false if an exception reaches this level.
        /// </summary>
        private bool directoryCopy(string sourceDirectory, string targetDirectory)
        {
            try
            {
                DirectoryInfo sourceDirectoryInfo = new DirectoryInfo(sourceDirectory);
                FileSystemInfo[] fileSystemInfos = sourceDirectoryInfo.GetFileSystemInfos();
                foreach (FileSystemInfo fileSystemInfo in fileSystemInfos)
                {
                    if (fileSystemInfo is DirectoryInfo)
                    {
                        // Backup folders are skipped at every depth, so restoring or copying never
                        // copies a backup into itself.
                        if (fileSystemInfo.Name == "MyLink_backup" || fileSystemInfo.Name == "MyLinkUpdate_backup")
                        {
                            continue;
                        }
                        if (!Directory.Exists(targetDirectory + "\\" + fileSystemInfo.Name))
                        {
                            Directory.CreateDirectory(targetDirectory + "\\" + fileSystemInfo.Name);
                        }
                        directoryCopy(fileSystemInfo.FullName, targetDirectory + @"\" + fileSystemInfo.Name);
                    }
                    else
                    {
                        File.Copy(fileSystemInfo.FullName, targetDirectory + @"\" + fileSystemInfo.Name, true);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Copy File Exception:" + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// 1.每次多啟動一次Timer提高穩定度
        /// 2.Timer啟動時顯示MessageBox會導致Timer計次發生異常，暫不允許
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lan_Timer_Tick(Object sender, EventArgs e)
        {
            // Stopped first so that slow pings cannot overlap with another Elapsed.
            Lan_Timer.Stop();

            bool is_google = ping("www.google.com");
            bool is_hinet = ping("www.hinet.net");

            // Either host answering counts as connected; the timer is re-armed only while
            // bDownloading is still true under the lock, so it stays stopped once Completed has
            // run.
            if (is_google | is_hinet )
            {
                lock (Lan_Timer)
                {
                    if (bDownloading)
                    {
                        Lan_Timer.Interval = iLan_TimeOut;
                        Lan_Timer.Start();
                    }
                }
            }
            else
            {
                // Set before CancelAsync so Completed sees it when the cancellation arrives.
                bDisconnected = true;
                if (DownloadCompleted != null) DownloadCompleted(UP_Internet.Status.Disconnection);
                webclient.CancelAsync();
            }
        }
        private bool checkInternet()
        {
            int Description;
            return InternetGetConnectedState(out Description, 0);
        }
        /// <summary>
        /// A DNS failure or a thrown PingException gives false, the same as a reply with a
        /// non-success status.
        /// </summary>
        private bool ping(string sURL)
        {
            Ping ping = new Ping();

            try
            {
                PingReply pingReply = ping.Send(sURL);
                if (pingReply.Status == IPStatus.Success)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Reflected CRC-32 as used by zip, with polynomial 0xEDB88320, seed 0xFFFFFFFF and a final
        /// inversion, exposed as a 32-bit HashAlgorithm.
        /// </summary>
        private sealed class Crc32 : System.Security.Cryptography.HashAlgorithm
        {
            public const UInt32 DefaultPolynomial = 0xedb88320;
            public const UInt32 DefaultSeed = 0xffffffff;

            /// <summary>
            /// A lazily built table shared by all instances that use the default polynomial.
            /// </summary>
            private static UInt32[] defaultTable;

            private readonly UInt32 seed;
            private readonly UInt32[] table;
            private UInt32 hash;

            public Crc32()
                : this(DefaultPolynomial, DefaultSeed)
            { }

            public Crc32(UInt32 polynomial, UInt32 seed)
            {
                // The constructor refuses big-endian hosts outright.
                if (!BitConverter.IsLittleEndian)
                    throw new PlatformNotSupportedException("Not supported on Big Endian processors");

                this.table = InitializeTable(polynomial);
                // hash carries the running remainder between HashCore calls; Initialize resets it
                // to the seed.
                this.seed = hash = seed;
            }

            public override void Initialize()
            {
                hash = seed;
            }

            protected override void HashCore(byte[] array, int ibStart, int cbSize)
            {
                hash = CalculateHash(table, hash, array, ibStart, cbSize);
            }

            protected override byte[] HashFinal()
            {
                // Inverting gives the final CRC value; its bytes are emitted most significant
                // first.
                byte[] hashBuffer = UInt32ToBigEndianBytes(~hash);
                this.HashValue = hashBuffer;
                return hashBuffer;
            }

            public override int HashSize
            {
                get { return 32; }
            }

            public static UInt32 Compute(byte[] buffer)
            {
                return Compute(DefaultSeed, buffer);
            }

            public static UInt32 Compute(UInt32 seed, byte[] buffer)
            {
                return Compute(DefaultPolynomial, seed, buffer);
            }

            public static UInt32 Compute(UInt32 polynomial, UInt32 seed, byte[] buffer)
            {
                // Static one-shot form that applies the same final inversion as HashFinal.
                return ~CalculateHash(InitializeTable(polynomial), seed, buffer, 0, buffer.Length);
            }

            private static UInt32[] InitializeTable(UInt32 polynomial)
            {
                if (polynomial == DefaultPolynomial && defaultTable != null)
                    return defaultTable;

                var createTable = new UInt32[256];
                for (var i = 0; i < 256; i++)
                {
                    // For each byte value, eight shift-and-XOR steps produce the remainder that
                    // this byte contributes to the running CRC.
                    var entry = (UInt32)i;
                    for (var j = 0; j < 8; j++)
                        if ((entry & 1) == 1)
                            entry = (entry >> 1) ^ polynomial;
                        else
                            entry = entry >> 1;
                    createTable[i] = entry;
                }

                if (polynomial == DefaultPolynomial)
                    defaultTable = createTable;

                return createTable;
            }

            private static UInt32 CalculateHash(UInt32[] table, UInt32 seed, IList<byte> buffer, int start, int size)
            {
                var hash = seed;
                for (var i = start; i < start + size; i++)
                    hash = (hash >> 8) ^ table[buffer[i] ^ hash & 0xff];
                return hash;
            }

            private static byte[] UInt32ToBigEndianBytes(UInt32 uint32)
            {
                // On little-endian hosts GetBytes yields the low byte first, so the array is
                // reversed to put the high byte first.
                var result = BitConverter.GetBytes(uint32);

                if (BitConverter.IsLittleEndian)
                    Array.Reverse(result);

                return result;
            }
        }
        /// <summary>
        /// Passed to DownloadCompleted; every path after a started download ends with exactly one
        /// of these unless an exception escapes Completed.
        /// </summary>
        public enum Status
        {
            Success = 0,
            Download_Failure = 1,
            Disconnection = 2,
            Unzipfailed = 3,
            Backup_failed = 4,
            ZipCRC32_failed = 5,
        }
    }
}
