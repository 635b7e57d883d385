using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using MailServer;
using pellania;
using WeatherService;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's clients of the outside services, each against its stand-in on 127.0.0.1:
    /// the suggestion mail (MailHelper, mail stand-in), the weather partition's look-ups
    /// (WeatherBackgroundWorker/WeatherHelper, weather stand-in), and the update check and resource
    /// download (FormUpdate, FormDownload, served by python3 -m http.server).
    /// </summary>
    public class ServiceTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "svc" + Guid.NewGuid().ToString("N"));
        readonly string oldLinkPath = PathManager.DownloadLinkPath;
        readonly string oldTargetPath = PathManager.DownloadTargetPath;
        readonly string oldXmlFile = PathManager.downloadXmlFile;

        public ServiceTests()
        {
            Directory.CreateDirectory(dir);
            Tools.GetMsgFunc = s => s;
        }

        public void Dispose()
        {
            PathManager.DownloadLinkPath = oldLinkPath;
            PathManager.DownloadTargetPath = oldTargetPath;
            PathManager.downloadXmlFile = oldXmlFile;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SuggestionMailReachesTheServerWithSubjectBodyAndAttachments_AndANoServerSendEndsFailed()
        {
            string project = Path.Combine(dir, "last.pj");
            string picked = Path.Combine(dir, "picked.bin");
            File.WriteAllText(project, "project");
            File.WriteAllBytes(picked, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            AsyncCompletedEventArgs result = null;
            AutoResetEvent done = new AutoResetEvent(false);
            AsyncCompletedEventHandler handler = (s, e) => { result = e; done.Set(); };
            MailHelper.SendComplete += handler;
            try
            {
                using (MailSink sink = new MailSink(Path.Combine(dir, "mails")))
                {
                    sink.Start(int.Parse(ConfigurationManager.AppSettings["MailPort"]));
                    MailHelper.SendMail("LED 6.2 Suggestion", project + ",HOST,tips", new[] { project, picked });
                    Assert.True(done.WaitOne(20000));
                    Assert.Null(result.Error);
                    string mail = Assert.Single(sink.Mails);
                    Assert.Equal("LED 6.2 Suggestion", File.ReadAllText(Path.Combine(mail, "subject.txt")));
                    Assert.Equal(project + ",HOST,tips", File.ReadAllText(Path.Combine(mail, "body.txt")));
                    Assert.Equal(ConfigurationManager.AppSettings["MailTo"], File.ReadAllText(Path.Combine(mail, "to.txt")));
                    Assert.Equal("project", File.ReadAllText(Path.Combine(mail, "attachments", "last.pj")));
                    Assert.Equal(File.ReadAllBytes(picked), File.ReadAllBytes(Path.Combine(mail, "attachments", "picked.bin")));
                }
                // With no server listening the form must still get its controls back, with an error.
                MailHelper.SendMail("s", "b", new string[0]);
                Assert.True(done.WaitOne(20000));
                Assert.NotNull(result.Error);
            }
            finally
            {
                MailHelper.SendComplete -= handler;
            }
        }

        [Fact]
        public void WeatherPartitionListsAndWeatherComeFromTheWeatherService()
        {
            string data = Path.Combine(dir, "weather.tsv");
            File.WriteAllLines(data, new[]
            {
                "广东\t广州\t\t晴\t20℃/28℃\t南风\t3级\t60%",
                "广东\t广州\t天河\t多云\t21℃/27℃\t东南风\t2级\t65%",
                "北京\t北京\t\t雨\t10℃\t北风\t4级\t80%",
            }, Encoding.UTF8);
            using (WeatherServer server = new WeatherServer(data))
            {
                server.Start(new Uri(ConfigurationManager.AppSettings["WeatherServiceUrl"]).Port);
                // No weather.xml: provinces and cities come from the service as well.
                WeatherFormatHelper.doc = new System.Xml.XmlDocument();
                WeatherBackgroundWorker.Load(Path.Combine(dir, "weather.xml"));
                ComboBox province = new ComboBox(), city = new ComboBox(), area = new ComboBox();
                WeatherBackgroundWorker.InitProvinceComboBox(province);
                WeatherBackgroundWorker.InitCityComboBox(city, province.Text);
                WeatherBackgroundWorker.InitAreaComboBox(area, province.Text, city.Text);
                Assert.Equal(new object[] { "广东", "北京" }, province.Items.Cast<object>());
                Assert.Equal("广州", city.Text);
                Assert.Equal("天河", area.Text);

                Assert.Equal(new[] { "天河", "多云", "21℃/27℃", "东南风", "2级", "65%" },
                    WeatherBackgroundWorker.GetWeather(province.Text, city.Text, area.Text));
                Assert.Equal(new[] { "北京", "雨", "10℃", "北风", "4级", "80%" },
                    WeatherBackgroundWorker.GetWeather("北京", "北京", ""));
                Assert.Null(WeatherBackgroundWorker.GetWeather("广东", "深圳", ""));
            }
        }

        [Fact]
        public void UpdateCheckOffersAndDownloadsANewerVersion_AndReportsThisVersionAsLatest()
        {
            string served = Directory.CreateDirectory(Path.Combine(dir, "served")).FullName;
            byte[] installer = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(served, "setup.exe"), installer);
            int port;
            using (Process http = ServeFolder(served, out port))
            {
                try
                {
                    PointAtServer(port);
                    WriteDescription(served, "99.0");
                    using (FormUpdate form = new FormUpdate())
                    {
                        form.Show();
                        WaitFor(() => Control(form, "labelState").Text == "FindNewVersion");
                        Button download = (Button)Control(form, "buttonDownload");
                        Assert.True(download.Enabled);
                        download.PerformClick();
                        Assert.Equal(installer, File.ReadAllBytes(PathManager.DownloadTargetPath + "setup.exe"));
                        Assert.StartsWith("DownloadComplete", Control(form, "labelState").Text);
                    }

                    string current = (string)typeof(FormUpdate).Assembly.GetType("pellania.Properties.Resources")
                        .GetProperty("CurrentVersion", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
                    WriteDescription(served, current);
                    using (FormUpdate form = new FormUpdate())
                    {
                        form.Show();
                        WaitFor(() => Control(form, "labelState").Text == "LatestVersion");
                        Assert.False(Control(form, "buttonDownload").Enabled);
                    }
                }
                finally
                {
                    http.Kill();
                }
            }
        }

        [Fact]
        public void DownloadListsTheServersFilesAndFetchesTheCheckedOnes()
        {
            string served = Directory.CreateDirectory(Path.Combine(dir, "served")).FullName;
            File.WriteAllText(Path.Combine(served, "help.chm"), "manual");
            File.WriteAllText(Path.Combine(served, "download.xml"),
                "<Root><Download><Filename>help.chm</Filename><Description>Manual</Description></Download>" +
                "<Download><Filename>../out.txt</Filename></Download></Root>");
            int port;
            using (Process http = ServeFolder(served, out port))
            {
                try
                {
                    PointAtServer(port);
                    WriteDescription(served, "99.0");
                    using (FormDownload form = new FormDownload())
                    {
                        form.Show();
                        ListView list = (ListView)Control(form, "listViewFiles");
                        WaitFor(() => list.Items.Count > 0);
                        // A name that would leave the download folder is not offered.
                        ListViewItem item = Assert.Single(list.Items.Cast<ListViewItem>());
                        Assert.Equal("help.chm", item.Text);
                        item.Checked = true;
                        ((Button)Control(form, "buttonDownload")).PerformClick();
                        Assert.Equal("Success", item.SubItems[2].Text);
                        Assert.Equal("manual", File.ReadAllText(PathManager.DownloadTargetPath + "help.chm"));
                    }
                }
                finally
                {
                    http.Kill();
                }
            }
        }

        /// <summary>res\download\led-ecs.txt names the description file on the served folder.</summary>
        void PointAtServer(int port)
        {
            PathManager.DownloadLinkPath = Directory.CreateDirectory(Path.Combine(dir, "link")).FullName + Path.DirectorySeparatorChar;
            PathManager.DownloadTargetPath = Directory.CreateDirectory(Path.Combine(dir, "download")).FullName + Path.DirectorySeparatorChar;
            PathManager.downloadXmlFile = Path.Combine(dir, "download.xml");
            File.WriteAllText(PathManager.DownloadLinkPath + "led-ecs.txt", string.Format("http://127.0.0.1:{0}/VILPUPDATE.xml", port));
        }

        static void WriteDescription(string served, string version)
        {
            File.WriteAllText(Path.Combine(served, "VILPUPDATE.xml"), string.Format(
                "<Root><Update><Filename>setup.exe</Filename><Version>{0}</Version><Publishtime>2024-01-01</Publishtime>" +
                "<MD5>0</MD5><Description>new</Description></Update></Root>", version));
        }

        /// <summary>The update stand-in: Debian's python3 serving the folder on 127.0.0.1.</summary>
        static Process ServeFolder(string folder, out int port)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo info = new ProcessStartInfo("python3",
                string.Format("-m http.server {0} --bind 127.0.0.1 --directory \"{1}\"", port, folder));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            Process process = Process.Start(info);
            process.BeginErrorReadLine();
            int p = port;
            WaitFor(() =>
            {
                try
                {
                    using (new TcpClient("127.0.0.1", p))
                    {
                        return true;
                    }
                }
                catch (SocketException)
                {
                    return false;
                }
            });
            return process;
        }

        static Control Control(Form form, string name)
        {
            return (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Keeps the UI thread's messages flowing (Shown, Invoke from workers) until done.</summary>
        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
