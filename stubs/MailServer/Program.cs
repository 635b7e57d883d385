// Stands in for the mail server that the suggestion mail is sent to (Help > Suggestion,
// pellania.MailHelper over System.Net.Mail; app settings MailServer/MailPort): an SMTP server on
// 127.0.0.1 that accepts every mail and, instead of delivering it, stores it in a folder:
//
//   OUTDIR/<n>/message.eml         the mail as received
//   OUTDIR/<n>/subject.txt, from.txt, to.txt, body.txt
//   OUTDIR/<n>/attachments/<name>  each attachment, decoded
//
//   mono MailServer.exe PORT OUTDIR
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace MailServer
{
    /// <summary>
    /// The SMTP dialogue (HELO/EHLO, AUTH LOGIN/PLAIN accepting any user, MAIL, RCPT, DATA, RSET,
    /// NOOP, QUIT) and the store. Binds to 127.0.0.1 only.
    /// </summary>
    public class MailSink : IDisposable
    {
        private readonly string outDir;
        private TcpListener listener;
        private int count;

        public MailSink(string outDir)
        {
            this.outDir = outDir;
            Directory.CreateDirectory(outDir);
        }

        /// <summary>Folders of the mails stored so far, in arrival order.</summary>
        public string[] Mails
        {
            get
            {
                string[] dirs = Directory.GetDirectories(outDir);
                Array.Sort(dirs, (a, b) => int.Parse(Path.GetFileName(a)).CompareTo(int.Parse(Path.GetFileName(b))));
                return dirs;
            }
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port) and returns the port bound.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch
                    {
                        return;
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("ISO-8859-1"));
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                string from = null;
                List<string> to = new List<string>();
                writer.WriteLine("220 127.0.0.1 MailServer ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                    switch (verb)
                    {
                        case "HELO":
                            writer.WriteLine("250 127.0.0.1");
                            break;
                        case "EHLO":
                            writer.WriteLine("250-127.0.0.1");
                            writer.WriteLine("250-8BITMIME");
                            writer.WriteLine("250 AUTH LOGIN PLAIN");
                            break;
                        case "AUTH":
                            // Any user and password are taken; only the exchange is played out.
                            if (arg.StartsWith("LOGIN", StringComparison.OrdinalIgnoreCase))
                            {
                                if (arg.Trim().Length == 5)
                                {
                                    writer.WriteLine("334 VXNlcm5hbWU6");
                                    reader.ReadLine();
                                }
                                writer.WriteLine("334 UGFzc3dvcmQ6");
                                reader.ReadLine();
                            }
                            else if (arg.Trim().Length == 5)
                            {
                                writer.WriteLine("334 ");
                                reader.ReadLine();
                            }
                            // 235 is sent whatever the AUTH argument is, so a mechanism that EHLO
                            // does not offer, such as CRAM-MD5, also succeeds. An SMTP server
                            // following RFC 4954 answers 504 to an unsupported mechanism.
                            writer.WriteLine("235 Authentication successful");
                            break;
                        case "MAIL":
                            from = Address(arg);
                            to.Clear();
                            writer.WriteLine("250 OK");
                            break;
                        case "RCPT":
                            if (from == null)
                            {
                                writer.WriteLine("503 MAIL first");
                                break;
                            }
                            to.Add(Address(arg));
                            writer.WriteLine("250 OK");
                            break;
                        case "DATA":
                            if (to.Count == 0)
                            {
                                writer.WriteLine("503 RCPT first");
                                break;
                            }
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            StringBuilder data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                            {
                                data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                            }
                            int n = Store(from, to, data.ToString());
                            writer.WriteLine("250 OK queued as " + n);
                            from = null;
                            to.Clear();
                            break;
                        case "RSET":
                            from = null;
                            to.Clear();
                            writer.WriteLine("250 OK");
                            break;
                        case "NOOP":
                            writer.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Bye");
                            return;
                        default:
                            writer.WriteLine("502 Command not implemented");
                            break;
                    }
                }
            }
        }

        private static string Address(string arg)
        {
            int colon = arg.IndexOf(':');
            return arg.Substring(colon + 1).Trim().Trim('<', '>');
        }

        /// <summary>Writes the mail and its parts under the next number and returns that number.</summary>
        private int Store(string from, List<string> to, string message)
        {
            int n = Interlocked.Increment(ref count);
            string dir = Path.Combine(outDir, n.ToString());
            string tmp = dir + ".part";
            Directory.CreateDirectory(Path.Combine(tmp, "attachments"));
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            File.WriteAllText(Path.Combine(tmp, "message.eml"), message, latin1);
            File.WriteAllText(Path.Combine(tmp, "from.txt"), from);
            File.WriteAllText(Path.Combine(tmp, "to.txt"), string.Join("\n", to));

            string body;
            Dictionary<string, string> headers = Split(message, out body);
            string subject;
            headers.TryGetValue("subject", out subject);
            File.WriteAllText(Path.Combine(tmp, "subject.txt"), DecodeWords(subject ?? ""), new UTF8Encoding(false));
            StringBuilder text = new StringBuilder();
            Part(headers, body, tmp, text);
            File.WriteAllText(Path.Combine(tmp, "body.txt"), text.ToString(), new UTF8Encoding(false));
            // The folder appears under its number only when complete.
            Directory.Move(tmp, dir);
            return n;
        }

        /// <summary>Header names (lower case, folded lines joined) and the body after the blank line.</summary>
        private static Dictionary<string, string> Split(string entity, out string body)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            int end = entity.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string head = end < 0 ? entity : entity.Substring(0, end);
            body = end < 0 ? "" : entity.Substring(end + 4);
            string last = null;
            foreach (string line in head.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && last != null)
                {
                    headers[last] += " " + line.Trim();
                }
                else if (line.IndexOf(':') > 0)
                {
                    last = line.Substring(0, line.IndexOf(':')).Trim().ToLowerInvariant();
                    headers[last] = line.Substring(line.IndexOf(':') + 1).Trim();
                }
            }
            return headers;
        }

        /// <summary>
        /// Walks a MIME entity: multipart bodies part by part, parts with a file name into
        /// attachments/, text parts onto the body text.
        /// </summary>
        private static void Part(Dictionary<string, string> headers, string body, string dir, StringBuilder text)
        {
            string type, disposition, encoding;
            headers.TryGetValue("content-type", out type);
            headers.TryGetValue("content-disposition", out disposition);
            headers.TryGetValue("content-transfer-encoding", out encoding);
            type = type ?? "text/plain";
            if (type.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                string boundary = Param(type, "boundary");
                string[] parts = body.Split(new[] { "--" + boundary }, StringSplitOptions.None);
                // parts[0] is the preamble and the last one follows the closing delimiter.
                for (int i = 1; i < parts.Length - 1; i++)
                {
                    string partBody;
                    Dictionary<string, string> partHeaders = Split(parts[i].Substring(parts[i].IndexOf("\r\n", StringComparison.Ordinal) + 2), out partBody);
                    Part(partHeaders, partBody.EndsWith("\r\n") ? partBody.Substring(0, partBody.Length - 2) : partBody, dir, text);
                }
                return;
            }
            byte[] bytes = Decode(body, encoding);
            string name = Param(disposition ?? "", "filename") ?? Param(type, "name");
            if (name != null)
            {
                File.WriteAllBytes(Path.Combine(dir, "attachments", Path.GetFileName(DecodeWords(name))), bytes);
            }
            else if (type.StartsWith("text/", StringComparison.OrdinalIgnoreCase))
            {
                string charset = Param(type, "charset") ?? "us-ascii";
                text.Append(Encoding.GetEncoding(charset).GetString(bytes));
            }
        }

        private static string Param(string header, string name)
        {
            Match m = Regex.Match(header, @"(?:^|;)\s*" + name + @"\s*=\s*(""([^""]*)""|[^;\s]+)", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                return null;
            }
            return m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value;
        }

        private static byte[] Decode(string body, string encoding)
        {
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            switch ((encoding ?? "").Trim().ToLowerInvariant())
            {
                case "base64":
                    return Convert.FromBase64String(Regex.Replace(body, @"\s", ""));
                case "quoted-printable":
                    string soft = Regex.Replace(body, "=\r\n", "");
                    List<byte> bytes = new List<byte>();
                    for (int i = 0; i < soft.Length; i++)
                    {
                        if (soft[i] == '=' && i + 2 < soft.Length && Uri.IsHexDigit(soft[i + 1]) && Uri.IsHexDigit(soft[i + 2]))
                        {
                            bytes.Add(Convert.ToByte(soft.Substring(i + 1, 2), 16));
                            i += 2;
                        }
                        else
                        {
                            bytes.Add((byte)soft[i]);
                        }
                    }
                    return bytes.ToArray();
                default:
                    return latin1.GetBytes(body);
            }
        }

        /// <summary>Decodes RFC 2047 encoded words (=?charset?B|Q?text?=).</summary>
        private static string DecodeWords(string value)
        {
            string joined = Regex.Replace(value, @"\?=\s+=\?", "?==?");
            return Regex.Replace(joined, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m =>
            {
                Encoding charset = Encoding.GetEncoding(m.Groups[1].Value);
                byte[] bytes = m.Groups[2].Value.ToUpperInvariant() == "B"
                    ? Convert.FromBase64String(m.Groups[3].Value)
                    : Decode(m.Groups[3].Value.Replace('_', ' '), "quoted-printable");
                return charset.GetString(bytes);
            });
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: MailServer.exe PORT OUTDIR");
                return 2;
            }
            MailSink sink = new MailSink(args[1]);
            Console.WriteLine("SMTP on 127.0.0.1:{0}, mails to {1}", sink.Start(port), Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
