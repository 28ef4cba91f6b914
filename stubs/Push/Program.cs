// Starts the push stand-ins (PushServer: JPush, JSMS, WeChat over HTTP; SmtpServer) on loopback and
// prints what they receive. `dotnet run --project stubs/Push -- [httpPort] [smtpPort]` (defaults:
// env PUSH_STANDIN_PORT or 18097, env SMTP_STANDIN_PORT or 18025). In-process: new PushServer(port).Start(),
// new SmtpServer(port).Start().
using System;
using System.Threading;

namespace PushStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int http = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PUSH_STANDIN_PORT") ?? "18097");
            int smtp = int.Parse(args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SMTP_STANDIN_PORT") ?? "18025");
            using (var push = new PushServer(http).Start())
            using (var mail = new SmtpServer(smtp).Start())
            {
                push.Received += r => Console.WriteLine($"{r.Service} {r.Id}: {r.Body}");
                mail.Received += m => Console.WriteLine($"mail {m.From} -> {string.Join(",", m.To)}: {m.Subject}");
                Console.WriteLine($"Push stand-in on http://127.0.0.1:{http}, SMTP stand-in on 127.0.0.1:{smtp}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
