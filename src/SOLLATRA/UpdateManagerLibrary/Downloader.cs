using System;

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
}
