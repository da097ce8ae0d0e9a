// Stand-in for the Unity engine (UnityEngine.dll): WWW downloads (real HTTP to loopback via System.Net.Http, file:// reads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // 요청은 만들 때 비동기로 시작한다 (System.Net.Http). 결과는 프레임 루프가 다음 프레임 처음에 기다렸다가 내보인다:
    // 그래서 프레임 k 에 만든 WWW 는 프레임 k+1 부터 isDone 이다 (실제 시간과 상관없이 같은 실행은 같은 결과).
    // 루프백(localhost, 127.x, ::1) 밖의 호스트는 바로 오류다 (인터넷 없음).
    public class WWW : IDisposable, IAsyncWait
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<WWW> pending = new List<WWW>();
        const int WaitMilliseconds = 30000;

        readonly Task<Result> task;
        readonly int startFrame;
        Result result;
        bool disposed;

        sealed class Result
        {
            public byte[] bytes = new byte[0];
            public string error;
        }

        public WWW(string url) : this(url, null, (IEnumerable<KeyValuePair<string, string>>)null)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, (IEnumerable<KeyValuePair<string, string>>)null)
        {
        }

        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToPairs(headers))
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, (IEnumerable<KeyValuePair<string, string>>)headers)
        {
        }

        WWW(string url, byte[] postData, IEnumerable<KeyValuePair<string, string>> headers)
        {
            this.url = url;
            startFrame = Time.frameCount;
            task = Fetch(url, postData, headers);
            pending.Add(this);
        }

        static IEnumerable<KeyValuePair<string, string>> ToPairs(Hashtable headers)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            if (headers != null)
            {
                foreach (DictionaryEntry e in headers)
                    list.Add(new KeyValuePair<string, string>(Convert.ToString(e.Key), Convert.ToString(e.Value)));
            }
            return list;
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return result != null; }
        }

        bool IAsyncWait.IsDone
        {
            get { return result != null; }
        }

        public float progress
        {
            // In this stub progress is only ever 0 before the result is set and 1 after, whereas
            // Unity's WWW reports fractional progress while a download runs.
            get { return result != null ? 1f : 0f; }
        }

        public string error
        {
            get { return result == null ? null : result.error; }
        }

        public byte[] bytes
        {
            get { return result == null ? new byte[0] : result.bytes; }
        }

        public string text
        {
            get { return result == null ? "" : DecodeText(result.bytes); }
        }

        // 번들은 담긴 것을 읽지 않는 빈 AssetBundle 이다 (Placeholders 의 AssetBundle)
        public AssetBundle assetBundle
        {
            get { return result == null || result.error != null ? null : new AssetBundle(); }
        }

        public void Dispose()
        {
            disposed = true;
            pending.Remove(this);
        }

        internal static string DecodeText(byte[] data)
        {
            if (data == null)
                return "";
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }

        // 프레임 처음: 앞 프레임까지 시작한 요청을 기다려 결과를 내보인다
        internal static void CompletePending()
        {
            foreach (WWW w in pending.ToArray())
            {
                if (w.disposed || w.startFrame >= Time.frameCount)
                    continue;
                // This stub blocks the frame loop for up to 30 seconds on each request it waits
                // for, and a request still unfinished then gets the error "Request timeout";
                // Unity's WWW never blocks the frame while downloading.
                if (!w.task.Wait(WaitMilliseconds))
                {
                    w.result = new Result { error = "Request timeout" };
                }
                else
                {
                    w.result = w.task.Result;
                }
                pending.Remove(w);
            }
        }

        internal static void Reset()
        {
            pending.Clear();
        }

        static async Task<Result> Fetch(string url, byte[] postData, IEnumerable<KeyValuePair<string, string>> headers)
        {
            Result r = new Result();
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                r.error = "Malformed URL: " + url;
                return r;
            }
            if (uri.IsFile)
            {
                try
                {
                    r.bytes = await File.ReadAllBytesAsync(uri.LocalPath).ConfigureAwait(false);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    r.error = "Couldn't open file " + uri.LocalPath;
                }
                return r;
            }
            if (uri.Scheme != "http" && uri.Scheme != "https")
            {
                r.error = "Unsupported protocol: " + url;
                return r;
            }
            if (!uri.IsLoopback)
            {
                r.error = "Cannot resolve destination host (" + uri.Host + "): only loopback is reachable";
                return r;
            }
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                string contentType = "application/x-www-form-urlencoded";
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                            contentType = h.Value;
                        else if (!string.Equals(h.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                            request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    r.bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        r.error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is WebException)
            {
                r.error = e.Message;
            }
            return r;
        }
    }
}
