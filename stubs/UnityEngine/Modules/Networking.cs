// Plain stand-in for Unity's UnityEngine.Networking (UnityWebRequest and download handlers), written
// from the game's callers. Local files only: a file:// URL is read from disk when the request is sent;
// any other scheme fails with a connection error. Nothing here touches the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";

        bool m_Sent, m_Disposed;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) : this(url) { this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        public ulong downloadedBytes { get; private set; }

        public static UnityWebRequest GetAssetBundle(string uri) { return GetAssetBundle(uri, 0u); }
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null); }

        /// <summary>Performs the request at once (a local file read) and returns an operation that is done.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Disposed) throw new ObjectDisposedException("UnityWebRequest");
            if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin request");
            m_Sent = true;
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            // Unity runs the request in the background and sets isDone on a later frame; here
            // result, error, responseCode and downloadedBytes are already final when
            // SendWebRequest returns.
            Perform();
            op.Complete();
            return op;
        }

        void Perform()
        {
            string path = LocalPathOf(url);
            if (path == null)
            {
                Finish(Result.ConnectionError, "Cannot connect to destination host (only file:// URLs are served here: " + url + ")", 0);
                return;
            }
            if (!File.Exists(path))
            {
                Finish(Result.ConnectionError, "Cannot connect to destination host (no such file: " + path + ")", 0);
                return;
            }
            if (method == kHttpVerbHEAD || downloadHandler == null)
            {
                downloadedBytes = (ulong)new FileInfo(path).Length;
                Finish(Result.Success, null, 200);
                return;
            }
            byte[] bytes;
            try { bytes = File.ReadAllBytes(path); }
            catch (Exception e) { Finish(Result.ConnectionError, "Cannot read file: " + e.Message, 0); return; }
            downloadedBytes = (ulong)bytes.Length;
            string handlerError = downloadHandler.Receive(bytes, path);
            if (handlerError != null) Finish(Result.DataProcessingError, handlerError, 200);
            else Finish(Result.Success, null, 200);
        }

        void Finish(Result r, string err, long code)
        {
            result = r;
            error = err;
            responseCode = code;
            isDone = true;
            if (downloadHandler != null) downloadHandler.m_Done = true;
        }

        // file:///C:/x, file:///abs/x and file://abs/x (Unity's lenient form) all give a local path.
        static string LocalPathOf(string url)
        {
            if (string.IsNullOrEmpty(url) || !url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return null;
            if (Uri.TryCreate(url, UriKind.Absolute, out var u) && u.IsFile && !string.IsNullOrEmpty(u.LocalPath) && (u.Host.Length == 0 || File.Exists(u.LocalPath)))
                return u.LocalPath;
            string rest = url.Substring(5).Replace('\\', '/');
            while (rest.StartsWith("//")) rest = rest.Substring(1);
            return Uri.UnescapeDataString(rest);
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
            if (disposeUploadHandlerOnDispose && uploadHandler != null) uploadHandler.Dispose();
        }
    }

    public class DownloadHandler : IDisposable
    {
        internal bool m_Done;
        protected byte[] m_Data;

        /// <summary>Takes the downloaded bytes (path: the local file they came from). Returns an error or null.</summary>
        internal virtual string Receive(byte[] bytes, string path) { m_Data = bytes; return null; }

        public virtual void Dispose() { m_Data = null; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string m_Url;
        AssetBundle m_Bundle;

        /// <summary>
        /// The crc is ignored here, so any crc value gives the same outcome; Unity checks the
        /// loaded bundle against a nonzero crc and fails the request when it differs.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { m_Url = url; }

        public AssetBundle assetBundle { get { return m_Bundle; } }
        public bool autoLoadAssetBundle { get; set; } = true;

        internal override string Receive(byte[] bytes, string path)
        {
            m_Data = bytes;
            if (!autoLoadAssetBundle) return null;
            m_Bundle = AssetBundle.LoadFromFile(path);
            return m_Bundle == null ? "The AssetBundle '" + m_Url + "' could not be loaded" : null;
        }

        public static AssetBundle GetContent(UnityWebRequest www)
        {
            if (www == null) throw new ArgumentNullException("www");
            var h = www.downloadHandler as DownloadHandlerAssetBundle;
            if (h == null) throw new InvalidOperationException("Can't get asset bundle content from a UnityWebRequest without a DownloadHandlerAssetBundle");
            return h.assetBundle;
        }
    }

    public class UploadHandler : IDisposable
    {
        public virtual void Dispose() { }
    }
}
