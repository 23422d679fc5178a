/*
 * Starts a download and reports whether one is still in progress.
 */
namespace Renrebex.Social {
    public interface ISocialUserDownloader {
        void StartDownload();
        bool IsDownloadInProgress { get; }
    }
}
