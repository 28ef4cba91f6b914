// Stand-in for the uniform config centre that Evnerix.CommonUtil.UniformConfigExtend talks to (the
// real server is not in this code). It serves, on a loopback port, the two GET paths the client
// calls, from a JSON data file whose top-level keys are section names and whose values are section
// trees {"ProjectName","Items":[{"ItemKey","ItemValue"}],"Children":[...]}:
//   /UniformConfig/GetSectionProjectAndItemTree?projectName=S&groupId=G -> {"Result":1,"Msg":"","Data":tree of S}
//     (Result 0 when S is absent)
//   /UniformConfig/GetValueByKey?projectName=S&key=K&groupId=G -> the bare value of item K of S's root
//     (empty body when absent)
// groupId is accepted and not used: the data file holds one group. The file is read on every request.
// Start: `dotnet run --project stubs/ConfigCentre -- [port] [data file]` (defaults: env CONFIG_CENTRE_PORT
// or 18090; env CONFIG_CENTRE_DATA or config-centre.json beside the program), or in-process
// `new ConfigCentreServer(port, dataFile).Start()`.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace ConfigCentre
{
    public class ConfigCentreServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFile;

        public ConfigCentreServer(int port, string dataFile)
        {
            _dataFile = dataFile;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("CONFIG_CENTRE_PORT") ?? "18090");
            string data = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("CONFIG_CENTRE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "config-centre.json");
            using (var server = new ConfigCentreServer(port, data))
            {
                server.Start();
                Console.WriteLine($"Config centre stand-in on http://127.0.0.1:{port} serving {data}");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public ConfigCentreServer Start()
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
                try { Answer(ctx); }
                catch (Exception ex) { Write(ctx.Response, 500, ex.Message); }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod != "GET" || !path.StartsWith("/UniformConfig/"))
            {
                Write(ctx.Response, 404, "");
                return;
            }
            var sections = JsonNode.Parse(File.ReadAllText(_dataFile)).AsObject();
            JsonNode tree = sections[q["projectName"] ?? ""];
            if (path == "/UniformConfig/GetSectionProjectAndItemTree")
            {
                var body = new JsonObject
                {
                    ["Result"] = tree == null ? 0 : 1,
                    ["Msg"] = tree == null ? $"section {q["projectName"]} not found" : "",
                    ["Data"] = tree?.DeepClone()
                };
                Write(ctx.Response, 200, body.ToJsonString());
            }
            else if (path == "/UniformConfig/GetValueByKey")
            {
                var item = (tree?["Items"] as JsonArray)?.FirstOrDefault(i => string.Equals((string)i["ItemKey"], q["key"], StringComparison.OrdinalIgnoreCase));
                Write(ctx.Response, 200, item == null ? "" : (string)item["ItemValue"]);
            }
            else
            {
                Write(ctx.Response, 404, "");
            }
        }

        private static void Write(HttpListenerResponse resp, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            resp.StatusCode = status;
            resp.ContentType = "application/json; charset=utf-8";
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length);
            resp.Close();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }
    }
}
