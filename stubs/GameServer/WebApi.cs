// Stand-in for the game's web API: the two paths the views call (CommunityView's QR code and
// FeedbackComplaintView's feedback), answered over HttpListener on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading.Tasks;

namespace GameServerStandIn
{
    public class WebApi
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };
        private HttpListener _listener;
        private readonly ServerConfig _config;
        private int _port;

        /// <summary> Feedback bodies received (FeedBackJsonData as posted), oldest first. </summary>
        public readonly List<string> Feedback = new List<string>();

        public WebApi(ServerConfig config)
        {
            _config = config;
        }

        public void Start(int port)
        {
            _port = port;
            _listener = new HttpListener();    // a new one each start, so that a stopped server can start again
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
        }

        private async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"[web] {ctx.Request.Url?.AbsolutePath} failed: {e.Message}");
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string method = ctx.Request.HttpMethod;
            object body;
            if (method == "GET" && path == "/api/game/getWechatGroupQrcode")
            {
                string url = string.IsNullOrEmpty(_config.QrcodeUrl) ? $"http://127.0.0.1:{_port}/api/game/qrcode.png" : _config.QrcodeUrl;
                body = new Dictionary<string, object> { ["code"] = 200, ["msg"] = "ok", ["data"] = new Dictionary<string, object> { ["qrcode"] = url } };
            }
            else if (method == "POST" && path == "/api/game/feedback")
            {
                string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                using JsonDocument doc = JsonDocument.Parse(text);
                bool hasText = doc.RootElement.TryGetProperty("content", out JsonElement content) && !string.IsNullOrWhiteSpace(content.GetString());
                lock (Feedback)
                {
                    if (hasText)
                    {
                        Feedback.Add(text);
                    }
                }
                body = hasText
                    ? new Dictionary<string, object> { ["code"] = 200, ["msg"] = "感谢您的反馈" }
                    : new Dictionary<string, object> { ["code"] = 400, ["msg"] = "反馈内容为空" };
            }
            else if (method == "GET" && path == "/api/game/qrcode.png")
            {
                Send(ctx, 200, "image/png", QrPng);
                Console.WriteLine($"[web] {method} {path} -> 200");
                return;
            }
            else
            {
                Send(ctx, 404, "application/json", Encoding.UTF8.GetBytes("{\"code\":404,\"msg\":\"not found\"}"));
                Console.WriteLine($"[web] {method} {path} -> 404");
                return;
            }
            Send(ctx, 200, "application/json", JsonSerializer.SerializeToUtf8Bytes(body, Json));
            Console.WriteLine($"[web] {method} {path} -> {JsonSerializer.Serialize(body, Json)}");
        }

        private static void Send(HttpListenerContext ctx, int status, string type, byte[] bytes)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary> The QR image: placeholder art, a blank 1x1 PNG (white, 8-bit grey). </summary>
        private static readonly byte[] QrPng =
        {
            137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 1, 0, 0, 0, 1, 8, 0, 0, 0, 0, 58, 126, 155, 85,
            0, 0, 0, 10, 73, 68, 65, 84, 120, 218, 99, 248, 15, 0, 1, 1, 1, 0, 28, 176, 140, 153, 0, 0, 0, 0, 73, 69, 78, 68, 174, 66, 96, 130,
        };
    }
}
