/*
 * Download states, with ERROR at -1, and a listener that receives status updates.
 */
namespace WebIO
{	
	public enum DownloadStatus
	{
		ERROR = -1,
		DOWNLOADING = 0,
		COMPLETED = 1,
		READY = 2,
	}
	
	public interface IDownloadListener
    {
        void OnDownloadStatus(DownloadStatus status, DownloadInfo download);
    }

}
