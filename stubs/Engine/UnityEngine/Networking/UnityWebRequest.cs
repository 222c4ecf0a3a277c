// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: the request really goes out through HttpClient;
// its outcome is handed to the main thread through EngineLoop.Post, where the operation completes.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3,
            DataProcessingError = 4,
        }

        private static readonly HttpClient _client = new HttpClient();
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        private readonly string _url;
        private readonly string _method;

        public UnityWebRequest(string url, string method)
        {
            _url = url;
            _method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
            : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);

        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isHttpError => result == Result.ProtocolError;
        public bool isNetworkError => result == Result.ConnectionError;

        public void SetRequestHeader(string name, string value) => _headers[name] = value;

        // Unity frees the request with its handlers; here the handlers are all it holds.
        public void Dispose()
        {
            downloadHandler = null;
            uploadHandler = null;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            var message = BuildMessage();
            Task.Run(async () =>
            {
                long code = 0;
                byte[] body = null;
                string err = null;
                var res = Result.Success;
                try
                {
                    using var response = await _client.SendAsync(message);
                    code = (long)response.StatusCode;
                    body = await response.Content.ReadAsByteArrayAsync();
                    if (code >= 400)
                    {
                        res = Result.ProtocolError;
                        err = $"HTTP/1.1 {code} {response.ReasonPhrase}";
                    }
                }
                catch (Exception e)
                {
                    res = Result.ConnectionError;
                    err = "Cannot connect to destination host: " + e.Message;
                }
                finally
                {
                    message.Dispose();
                }
                EngineLoop.Post(() =>
                {
                    responseCode = code;
                    result = res;
                    error = err;
                    downloadHandler?.Receive(body);
                    op.SetDone();
                });
            });
            return op;
        }

        // Content headers (Content-Type ...) go on the body, the others on the request.
        private HttpRequestMessage BuildMessage()
        {
            var message = new HttpRequestMessage(new HttpMethod(_method), _url);
            if (uploadHandler?.data != null) message.Content = new ByteArrayContent(uploadHandler.data);
            foreach (var h in _headers)
            {
                if (message.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
                message.Content ??= new ByteArrayContent(Array.Empty<byte>());
                message.Content.Headers.Remove(h.Key);
                message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            return message;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { }
    }

    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);

        internal void Receive(byte[] bytes) => data = bytes;
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) => this.data = data;
    }
}
