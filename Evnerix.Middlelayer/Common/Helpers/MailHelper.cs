/*
 * Builds one mail message from the arguments, with UTF-8 encoding throughout, and sends it over
 * SMTP using network delivery and the given credentials. The message and the client are both
 * disposed when Send returns or throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 邮件发送
    /// </summary>
    public static class MailHelper
    {
        /// <summary>
        /// 经SMTP服务器(server 可写成 host:port，缺省端口25)以 userName/password 登录发送邮件；附件为文件路径
        /// </summary>
        public static void SendMail(string server, bool isBodyHtml, string userName, string password, string displayName,
            string from, string to, string subject, string body, List<string> attachments)
        {
            // "host:587" gives port 587 and a bare host gives 25; a non-numeric port makes
            // int.Parse throw before anything is sent.
            var hostPort = server.Split(':');
            using (var message = new MailMessage())
            using (var client = new SmtpClient(hostPort[0], hostPort.Length > 1 ? int.Parse(hostPort[1]) : 25))
            {
                message.From = new MailAddress(from, displayName, Encoding.UTF8);
                // Recipients may be separated by commas or semicolons; empty pieces from doubled
                // separators are dropped, so "a;;b" gives two recipients.
                foreach (var address in to.Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    message.To.Add(address.Trim());
                }
                message.Subject = subject;
                message.SubjectEncoding = Encoding.UTF8;
                message.Body = body;
                message.BodyEncoding = Encoding.UTF8;
                message.IsBodyHtml = isBodyHtml;
                foreach (var file in attachments ?? new List<string>())
                {
                    // Paths that do not exist are skipped silently, so a missing attachment still
                    // lets the mail go out.
                    if (File.Exists(file)) message.Attachments.Add(new Attachment(file));
                }
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Credentials = new NetworkCredential(userName, password);
                // Send is synchronous and its SMTP exceptions are not caught here, so they reach
                // the caller.
                client.Send(message);
            }
        }
    }
}
