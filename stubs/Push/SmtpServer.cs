// Stand-in for an SMTP mail server (the address comes from the project's mail configuration in the
// database; no real server can be had here). Listens on a loopback port and speaks enough SMTP for
// System.Net.Mail.SmtpClient: EHLO/HELO, AUTH LOGIN/PLAIN (user and password both required), MAIL FROM,
// RCPT TO, DATA, RSET, NOOP, QUIT; commands out of order get 503. Each mail taken is recorded (Mails)
// with the login, envelope, subject and text (base64 or quoted-printable bodies decoded).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PushStandIn
{
    public class SmtpRecord
    {
        public string User { get; set; }
        public string Password { get; set; }
        public string From { get; set; }
        public List<string> To { get; } = new List<string>();
        public string Subject { get; set; }
        public string Text { get; set; }
        public string Raw { get; set; }
    }

    public class SmtpServer : IDisposable
    {
        private readonly TcpListener _listener;

        public ConcurrentQueue<SmtpRecord> Mails { get; } = new ConcurrentQueue<SmtpRecord>();
        public event Action<SmtpRecord> Received;

        public SmtpServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public SmtpServer Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = _listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    new Thread(() => Session(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return this;
        }

        private void Session(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 localhost SMTP stand-in");
                string user = null, password = null;
                SmtpRecord mail = null;
                bool greeted = false;
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var verb = line.Split(' ')[0].ToUpperInvariant();
                        var arg = line.Length > verb.Length ? line.Substring(verb.Length).Trim() : "";
                        switch (verb)
                        {
                            case "EHLO":
                                greeted = true;
                                writer.WriteLine("250-localhost");
                                writer.WriteLine("250-AUTH LOGIN PLAIN");
                                // No STARTTLS is offered. An SmtpClient with EnableSsl set fails
                                // against this server, whereas a real server offering STARTTLS
                                // would take it.
                                writer.WriteLine("250 8BITMIME");
                                break;
                            case "HELO":
                                greeted = true;
                                writer.WriteLine("250 localhost");
                                break;
                            case "AUTH":
                                var parts = arg.Split(' ');
                                if (!greeted) { writer.WriteLine("503 EHLO first"); break; }
                                if (parts[0].Equals("PLAIN", StringComparison.OrdinalIgnoreCase))
                                {
                                    var plain = parts.Length > 1 ? parts[1] : Ask(reader, writer, "");
                                    var fields = Decode(plain).Split('\0');
                                    if (fields.Length == 3) { user = fields[1]; password = fields[2]; }
                                }
                                else if (parts[0].Equals("LOGIN", StringComparison.OrdinalIgnoreCase))
                                {
                                    user = Decode(parts.Length > 1 ? parts[1] : Ask(reader, writer, "VXNlcm5hbWU6"));
                                    password = Decode(Ask(reader, writer, "UGFzc3dvcmQ6"));
                                }
                                else { writer.WriteLine("504 unrecognized authentication type"); break; }
                                // Any non-empty user and password are accepted. A real mail server
                                // checks them against its accounts and answers 535 for wrong ones.
                                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) { user = password = null; writer.WriteLine("535 authentication failed"); }
                                else writer.WriteLine("235 authentication successful");
                                break;
                            case "MAIL":
                                if (!greeted) { writer.WriteLine("503 EHLO first"); break; }
                                // MAIL is taken without a prior AUTH, even though AUTH is
                                // advertised. Servers that require login reject a sender who has
                                // not authenticated.
                                mail = new SmtpRecord { User = user, Password = password, From = Address(arg) };
                                writer.WriteLine("250 OK");
                                break;
                            case "RCPT":
                                if (mail == null) { writer.WriteLine("503 MAIL first"); break; }
                                // Every recipient is accepted as written, with no check that the
                                // mailbox exists.
                                mail.To.Add(Address(arg));
                                writer.WriteLine("250 OK");
                                break;
                            case "DATA":
                                if (mail == null || mail.To.Count == 0) { writer.WriteLine("503 RCPT first"); break; }
                                writer.WriteLine("354 end data with <CR><LF>.<CR><LF>");
                                var raw = new StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".")
                                {
                                    raw.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                                }
                                mail.Raw = raw.ToString();
                                // Multipart messages are not split into their parts. Their Text
                                // stays the undecoded body after the top-level headers.
                                Fill(mail);
                                Mails.Enqueue(mail);
                                Received?.Invoke(mail);
                                mail = null;
                                writer.WriteLine("250 OK queued");
                                break;
                            case "RSET":
                                mail = null;
                                writer.WriteLine("250 OK");
                                break;
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 bye");
                                return;
                            default:
                                writer.WriteLine("500 command not recognized");
                                break;
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        private static string Ask(StreamReader reader, StreamWriter writer, string prompt)
        {
            writer.WriteLine("334 " + prompt);
            return reader.ReadLine() ?? "";
        }

        private static string Decode(string base64)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(base64.Trim())); }
            catch (FormatException) { return ""; }
        }

        private static string Address(string arg)
        {
            var m = Regex.Match(arg, "<([^>]*)>");
            return m.Success ? m.Groups[1].Value : arg.Substring(arg.IndexOf(':') + 1).Trim();
        }

        /// <summary>Subject and text of a single-part message: headers unfolded, encoded words and body decoded.</summary>
        private static void Fill(SmtpRecord mail)
        {
            var split = mail.Raw.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            var head = Regex.Replace(split < 0 ? mail.Raw : mail.Raw.Substring(0, split), "\r\n[ \t]+", " ");
            var body = split < 0 ? "" : mail.Raw.Substring(split + 4);
            string Header(string name) => Regex.Match(head, "^" + name + ":\\s*(.*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            mail.Subject = Regex.Replace(Header("Subject"), @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=\s*", m =>
            {
                var enc = Encoding.GetEncoding(m.Groups[1].Value);
                return m.Groups[2].Value.ToUpperInvariant() == "B"
                    ? enc.GetString(Convert.FromBase64String(m.Groups[3].Value))
                    : QuotedPrintable(m.Groups[3].Value.Replace('_', ' '), enc);
            });
            var charset = Regex.Match(Header("Content-Type"), "charset=\"?([^\";]+)", RegexOptions.IgnoreCase);
            var encoding = charset.Success ? Encoding.GetEncoding(charset.Groups[1].Value) : Encoding.UTF8;
            var transfer = Header("Content-Transfer-Encoding").ToLowerInvariant();
            mail.Text = transfer == "base64" ? encoding.GetString(Convert.FromBase64String(Regex.Replace(body, "\\s", "")))
                : transfer == "quoted-printable" ? QuotedPrintable(body, encoding) : body;
        }

        private static string QuotedPrintable(string text, Encoding encoding)
        {
            text = text.Replace("=\r\n", "");
            var bytes = new List<byte>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                {
                    bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else bytes.AddRange(encoding.GetBytes(text[i].ToString()));
            }
            return encoding.GetString(bytes.ToArray());
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
