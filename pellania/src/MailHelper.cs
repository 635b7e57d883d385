using System;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Text;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 发送建议邮件。
    /// The server, sender, receiver and (optional) login are app settings: MailServer, MailPort,
    /// MailFrom, MailTo, MailUser, MailPassword.
    /// </summary>
    public static class MailHelper
    {
        /// <summary>
        /// 邮件发送结束（成功、失败或取消）
        /// </summary>
        public static event AsyncCompletedEventHandler SendComplete;

        /// <summary>
        /// 异步发送邮件，结果由SendComplete通知
        /// </summary>
        /// <param name="subject">主题</param>
        /// <param name="body">正文</param>
        /// <param name="attachments">附件文件</param>
        public static void SendMail(string subject, string body, string[] attachments)
        {
            MailMessage message = null;
            SmtpClient client = null;
            try
            {
                var settings = ConfigurationManager.AppSettings;
                message = new MailMessage(settings["MailFrom"], settings["MailTo"], subject, body);
                message.SubjectEncoding = Encoding.UTF8;
                message.BodyEncoding = Encoding.UTF8;
                foreach (string file in attachments)
                {
                    message.Attachments.Add(new Attachment(file));
                }

                client = new SmtpClient(settings["MailServer"], int.Parse(settings["MailPort"]));
                if (!string.IsNullOrEmpty(settings["MailUser"]))
                {
                    client.Credentials = new NetworkCredential(settings["MailUser"], settings["MailPassword"]);
                }
                client.SendCompleted += (sender, e) =>
                {
                    Logger.Log(string.Format("SendMail Complete:{0}", e.Error != null ? e.Error.Message : e.Cancelled ? "Canceled" : "Success"));
                    // The attachments hold their files open until the message is disposed.
                    message.Dispose();
                    ((SmtpClient)sender).Dispose();
                    OnSendComplete(sender, e);
                };
                client.SendAsync(message, null);
            }
            catch (Exception ex)
            {
                // A mail that could not even be started (missing setting, unreadable attachment)
                // ends like a failed send, so the form gets its controls back.
                Logger.Log(string.Format("SendMail Exception:{0}", ex.Message));
                if (message != null)
                {
                    message.Dispose();
                }
                if (client != null)
                {
                    client.Dispose();
                }
                OnSendComplete(null, new AsyncCompletedEventArgs(ex, false, null));
            }
        }

        private static void OnSendComplete(object sender, AsyncCompletedEventArgs e)
        {
            AsyncCompletedEventHandler handler = SendComplete;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
