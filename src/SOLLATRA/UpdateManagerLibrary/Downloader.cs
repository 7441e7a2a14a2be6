using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;

namespace SOLLATRA.UpdateManagerLibrary
{
    /// <summary>
    /// Idle is the zero value, so a status never set reads Idle. Listeners get the status together
    /// with the end flag, and end, not the status alone, marks that all downloading is over.
    /// </summary>
    public enum DownloaderStatus
    {
        Idle,
        Downloading,
        Finished,
        Canceled,
        Failed,
        HashError
    }

    /// <summary>
    /// Delegate of downloader status changed event.
    /// Event end = true means download has ended
    /// </summary>
    /// <param name="sender">Sender downloader</param>
    /// <param name="status">New status</param>
    /// <param name="failCount">count of errors happened</param>
    /// <param name="end">A flag indicates all downloading finished</param>
    public delegate void DownloaderStatusChangedEventHandler(Downloader sender, DownloaderStatus status, int failCount, bool end);

    /// <summary>
    /// Delegate of downloading in progress event
    /// </summary>
    /// <param name="sender">Sender downloader</param>
    /// <param name="curSize">Downloaded size</param>
    /// <param name="totalSize">File total size</param>
    public delegate void DownloaderInProgressEventHandler(Downloader sender, long curSize, long totalSize);

    /// <summary>
    /// Delegate of downloading error event
    /// </summary>
    /// <param name="sender">Sender downloader</param>
    /// <param name="failCount">count of failures happened</param>
    /// <param name="ex">Exception that occurred</param>
    public delegate void DownloaderErrorEventHandler(Downloader sender, int failCount, Exception ex);

    /// <summary>
    /// Downloads one file over HTTP on its own thread. Set URI and Path, optionally CorrectHash,
    /// then BeginDownload; DownloaderStatusChanged reports Downloading (end = false) and then one
    /// of Finished, Failed or HashError with end = true. CancelDownload stops the transfer and
    /// reports Canceled with end = false: the download did not run to its end, and the canceller
    /// learns that the thread is over from Join. Only a Finished download leaves a file at Path.
    /// </summary>
    public class Downloader
    {
        private const int BUFFER_SIZE = 64 * 1024;

        private Thread threadDownload = null;
        private volatile bool bCancel = false;
        private HttpWebRequest request = null;
        private readonly object requestLock = new object();
        private int failCount = 0;

        /// <summary>
        /// Raised on the download thread.
        /// </summary>
        public event DownloaderStatusChangedEventHandler DownloaderStatusChanged;

        /// <summary>
        /// Absolute URL of the file to download.
        /// </summary>
        public string URI { get; set; }

        /// <summary>
        /// File the download is written to; an existing file is overwritten.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// MD5 of the file as hexadecimal digits, either case. Empty or null skips the check.
        /// </summary>
        public string CorrectHash { get; set; }

        public void BeginDownload()
        {
            bCancel = false;
            failCount = 0;
            threadDownload = new Thread(new ThreadStart(DownloadThread));
            threadDownload.Start();
        }

        public void CancelDownload()
        {
            bCancel = true;
            lock (requestLock)
            {
                if (request != null)
                {
                    // Unblocks a pending GetResponse or Read on the download thread.
                    request.Abort();
                }
            }
        }

        public void Join()
        {
            if (threadDownload != null)
            {
                threadDownload.Join();
            }
        }

        private void DownloadThread()
        {
            OnStatusChanged(DownloaderStatus.Downloading, false);

            DownloaderStatus status = DownloaderStatus.Finished;
            try
            {
                Download();
                if (bCancel)
                {
                    status = DownloaderStatus.Canceled;
                }
                else if (!string.IsNullOrEmpty(CorrectHash) && !IsCorrectHash())
                {
                    status = DownloaderStatus.HashError;
                }
            }
            catch (Exception)
            {
                status = bCancel ? DownloaderStatus.Canceled : DownloaderStatus.Failed;
            }
            finally
            {
                lock (requestLock)
                {
                    request = null;
                }
            }

            if (status != DownloaderStatus.Finished)
            {
                if (status != DownloaderStatus.Canceled)
                {
                    failCount++;
                }
                DeleteFile();
            }

            OnStatusChanged(status, status != DownloaderStatus.Canceled);
        }

        private void Download()
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URI);
            req.Method = "GET";
            lock (requestLock)
            {
                if (bCancel)
                {
                    return;
                }
                request = req;
            }

            using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(Path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                byte[] buffer = new byte[BUFFER_SIZE];
                int read;
                while (!bCancel && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                }
            }
        }

        private bool IsCorrectHash()
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                hash = md5.ComputeHash(stream);
            }
            string strHash = BitConverter.ToString(hash).Replace("-", string.Empty);
            return string.Equals(strHash, CorrectHash.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private void DeleteFile()
        {
            try
            {
                if (File.Exists(Path))
                {
                    File.Delete(Path);
                }
            }
            catch (Exception)
            {
                // A file that cannot be removed is left; the status already tells the failure.
            }
        }

        private void OnStatusChanged(DownloaderStatus status, bool end)
        {
            DownloaderStatusChangedEventHandler handler = DownloaderStatusChanged;
            if (handler != null)
            {
                handler(this, status, failCount, end);
            }
        }
    }
}
