using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WebIO {
    /// <summary>
    /// Handed to the listener on every status call; www holds the request of the current attempt
    /// and is replaced on each retry.
    /// </summary>
    public class DownloadInfo
    {
        public string url = string.Empty;
        public WWW www;
    }

    public class HTTPDownloader : UnityBehaviour
    {
        private const float TIMEOUT = 10.0f;
        /// <summary>
        /// Compared against the attempt count, which starts at 1, so an item gets three attempts in
        /// total before ERROR is reported.
        /// </summary>
        private const float RETRY_LIMIT = 3.0f;

        bool _isDownloading = false;
        Queue<DownloadItem> _downloads = new Queue<DownloadItem>();

        #region download item
        class DownloadItem
        {
            public DownloadInfo info;
            public IDownloadListener listener;

            public DownloadItem(string _url, IDownloadListener _listener)
            {
                info = new DownloadInfo();
                info.url = _url;
                info.www = null;
                listener = _listener;
            }
        }
        #endregion

        /// <summary>
        /// 特定のURLからダウンロードリクエスト
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="listener">Listener.</param>
        public IEnumerator Download(string url, IDownloadListener listener)
        {
            _downloads.Enqueue(new DownloadItem(url, listener));
            // This yield ends when NextDownload ends. If a drain loop is already running, the new
            // NextDownload returns at once, and the queued item is handled by that loop instead.
            yield return StartCoroutine("NextDownload");
        }

        public void Stop()
        {
            if(_isDownloading)
            {
                // Both coroutines were started by name, which is what lets the string form of
                // StopCoroutine stop them.
                StopCoroutine("ProcessDownload");
                StopCoroutine("NextDownload");
                _isDownloading = false;
            }
            Clear();
        }

        /// <summary>
        /// Clear download stack
        /// </summary>
        public void Clear()
        {
            _downloads.Clear();
        }

        /// <summary>
        /// Download next item
        /// </summary>
        /// <returns>nothing</returns>
        IEnumerator NextDownload() 
        {
            if(_downloads.Count < 1)
                yield break;
            
            if(_isDownloading)
                yield break;
            
            while(_downloads.Count > 0) 
            {
                yield return StartCoroutine("ProcessDownload", _downloads.Dequeue());
            }
        }
        
        /// <summary>
        /// Process Download
        /// </summary>
        /// <returns>nothing</returns>   
        IEnumerator ProcessDownload(DownloadItem download) 
        {
            int tryCount = 1; // if it fails there is a retry
            _isDownloading = true;
            while(true)
            {
                float elapsedTime = 0f;
                bool result = false;
                download.info.www = new WWW(download.info.url);
                // An attempt ends when the request finishes, reports an error, or TIMEOUT seconds
                // of frame time pass; a timed-out request counts as a failed attempt.
                while(!download.info.www.isDone && null == download.info.www.error && elapsedTime < TIMEOUT) {
                    download.listener.OnDownloadStatus(DownloadStatus.DOWNLOADING, download.info);
                    elapsedTime += Time.deltaTime;
                    yield return null;
                }
                if(download.info.www.isDone && null == download.info.www.error) 
                {
                    result = true;
                }

                if(result)
                {
                    download.listener.OnDownloadStatus(DownloadStatus.COMPLETED, download.info);
                    break;
                }
                else if(tryCount < RETRY_LIMIT) // tries
                {
                    tryCount++;
                }
                else
                {
                    download.listener.OnDownloadStatus(DownloadStatus.ERROR, download.info);
                    break;
                }
            }
            _isDownloading = false;
        }
    }
}
