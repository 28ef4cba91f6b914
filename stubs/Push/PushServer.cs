// Stand-in for the outside push services the TPM jobs call (none can be had here), on one loopback
// HTTP port. Each accepted request is recorded (Sent) with the service, the caller's app key or app id
// and the JSON body; each reply follows the request:
//   POST /v3/push (JPush): Basic appkey:secret required (401), JSON with platform, audience.registration_id
//     (non-empty) and notification (400 otherwise) -> {"sendno","msg_id"}
//   POST /v1/messages (JSMS template message): Basic auth (401), mobile of 11 digits and temp_id > 0
//     (400 otherwise) -> {"msg_id"}
//   GET /cgi-bin/token?grant_type=client_credential&appid&secret (WeChat) -> {"access_token","expires_in":7200}
//     issuing a new token, or {"errcode":40013} without appid/secret
//   POST /cgi-bin/message/template/send?access_token (WeChat) -> errcode 40001 for a token not issued here,
//     47001 for a body that is not JSON, 40003/40037 without touser/template_id, else {"errcode":0,"msgid"}
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace PushStandIn
{
    public class PushRecord
    {
        public string Service { get; set; }
        public string AppKey { get; set; }
        public string Id { get; set; }
        public JsonNode Body { get; set; }
    }

    public class PushServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _tokens = new ConcurrentDictionary<string, string>();
        private long _nextId = 18100000000L;

        public ConcurrentQueue<PushRecord> Sent { get; } = new ConcurrentQueue<PushRecord>();
        public event Action<PushRecord> Received;

        public PushServer(int port)
        {
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public PushServer Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return this;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            string reply;
            try
            {
                var req = ctx.Request;
                string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                string path = req.Url.AbsolutePath.TrimEnd('/');
                if (req.HttpMethod == "POST" && path == "/v3/push") reply = JPush(req, body, out status);
                else if (req.HttpMethod == "POST" && path == "/v1/messages") reply = Jsms(req, body, out status);
                else if (req.HttpMethod == "GET" && path == "/cgi-bin/token") reply = Token(req);
                else if (req.HttpMethod == "POST" && path == "/cgi-bin/message/template/send") reply = Template(req, body);
                else { status = 404; reply = "{\"error\":{\"code\":404,\"message\":\"not found\"}}"; }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = new JsonObject { ["error"] = new JsonObject { ["code"] = 500, ["message"] = ex.Message } }.ToJsonString();
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static string Error(int code, string message) =>
            new JsonObject { ["error"] = new JsonObject { ["code"] = code, ["message"] = message } }.ToJsonString();

        /// <summary>The app key of a Basic header whose key and secret are both given, else null.</summary>
        private static string BasicKey(HttpListenerRequest req)
        {
            var header = req.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            try
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':', 2);
                // Any non-empty key and secret pair is accepted. JPush and JSMS check the pair
                // against the account and answer 401 for a wrong one.
                return pair.Length == 2 && pair[0].Length > 0 && pair[1].Length > 0 ? pair[0] : null;
            }
            catch (FormatException) { return null; }
        }

        private static JsonNode Parse(string body)
        {
            try { return JsonNode.Parse(body); } catch (Exception) { return null; }
        }

        private string Record(string service, string key, JsonNode body)
        {
            var record = new PushRecord { Service = service, AppKey = key, Id = Interlocked.Increment(ref _nextId).ToString(), Body = body };
            Sent.Enqueue(record);
            Received?.Invoke(record);
            return record.Id;
        }

        private string JPush(HttpListenerRequest req, string body, out int status)
        {
            status = 401;
            var key = BasicKey(req);
            if (key == null) return Error(1004, "Authen failed");
            status = 400;
            var json = Parse(body) as JsonObject;
            if (json == null) return Error(1003, "Cannot parse message body");
            if (json["platform"] == null || json["audience"] == null || json["notification"] == null)
                return Error(1003, "platform, audience and notification are required");
            var ids = json["audience"] is JsonObject audience ? audience["registration_id"] as JsonArray : null;
            if (ids == null || ids.Count == 0 || ids.Any(i => string.IsNullOrWhiteSpace(i?.ToString())))
                return Error(1011, "cannot find user by this audience");
            status = 200;
            var id = Record("jpush", key, json);
            return new JsonObject { ["sendno"] = json["options"]?["sendno"]?.ToString() ?? "0", ["msg_id"] = id }.ToJsonString();
        }

        private string Jsms(HttpListenerRequest req, string body, out int status)
        {
            status = 401;
            var key = BasicKey(req);
            if (key == null) return Error(50001, "auth failed");
            status = 400;
            var json = Parse(body) as JsonObject;
            if (json == null) return Error(50000, "invalid body");
            var mobile = json["mobile"]?.ToString() ?? "";
            if (mobile.Length != 11 || !mobile.All(char.IsDigit)) return Error(50006, "invalid mobile");
            // temp_id is checked only as a positive integer. JSMS also requires the template to
            // exist for the account.
            if (!int.TryParse(json["temp_id"]?.ToString(), out var temp) || temp <= 0) return Error(50009, "invalid temp_id");
            status = 200;
            return new JsonObject { ["msg_id"] = Record("jsms", key, json) }.ToJsonString();
        }

        private string Token(HttpListenerRequest req)
        {
            var appid = req.QueryString["appid"];
            // Any non-empty appid and secret get a token. WeChat checks the secret against the
            // app.
            if (req.QueryString["grant_type"] != "client_credential" || string.IsNullOrEmpty(appid) || string.IsNullOrEmpty(req.QueryString["secret"]))
                return "{\"errcode\":40013,\"errmsg\":\"invalid appid\"}";
            var token = Guid.NewGuid().ToString("N");
            _tokens[token] = appid;
            // Tokens stay valid here for the life of the server. The expires_in of 7200 seconds is
            // not enforced, unlike WeChat, where a token stops working after that time.
            return new JsonObject { ["access_token"] = token, ["expires_in"] = 7200 }.ToJsonString();
        }

        private string Template(HttpListenerRequest req, string body)
        {
            var token = req.QueryString["access_token"] ?? "";
            if (!_tokens.TryGetValue(token, out var appid)) return "{\"errcode\":40001,\"errmsg\":\"invalid credential, access_token is invalid\"}";
            var json = Parse(body) as JsonObject;
            if (json == null) return "{\"errcode\":47001,\"errmsg\":\"data format error\"}";
            if (string.IsNullOrEmpty(json["touser"]?.ToString())) return "{\"errcode\":40003,\"errmsg\":\"invalid openid\"}";
            if (string.IsNullOrEmpty(json["template_id"]?.ToString())) return "{\"errcode\":40037,\"errmsg\":\"invalid template_id\"}";
            var id = Record("wechat", appid, json);
            return new JsonObject { ["errcode"] = 0, ["errmsg"] = "ok", ["msgid"] = long.Parse(id) }.ToJsonString();
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }
    }
}
