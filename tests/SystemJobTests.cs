/*
 * Drives the running program through ProgramFixture's static helpers. Run runs a callback given
 * the main form and returns its result. Get and GetOf fetch members by field name, Call invokes a
 * form method by name, and OnDialog registers how the next dialog of a type is answered, before
 * the menu click that opens it. LastMessages is checked after each Run for the messages that click
 * raised. Tests that change shipped files, static paths or settings put them back in finally,
 * because the program instance is shared with the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;
using LEDEntity;
using LEDTools;
using MailServer;
using pellania;
using WeatherService;
using Xunit;
using static Tests.ProgramFixture;

namespace Tests
{
    /// <summary>
    /// The system, language, help and network jobs, each through the menu item the user clicks in
    /// the program as Program.Main starts it (ProgramFixture), against the stand-ins on 127.0.0.1.
    /// </summary>
    public class SystemJobTests : IDisposable
    {
        /// <summary>
        /// Reaches the members read by reflection: Program.mutex, MultiLanguage's caption
        /// dictionary, the Resources properties and FormSuggestion.attachFilename.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder, removed with its
        /// contents in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "sys" + Guid.NewGuid().ToString("N"));

        public SystemJobTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void SystemConfigIsSavedAndReadBackAtTheNextStart()
        {
            string file = PathManager.SystemconfigPath + SystemConfigHelper.systemconfigFilename;
            // The shipped file is kept so finally can write it back, since the save below
            // overwrites it.
            string original = File.ReadAllText(file);
            // Loads the statics from the file so the dialog opens on the shipped values.
            SystemConfigHelper.Load(file);
            try
            {
                OnDialog<FormSystemConfig>(d =>
                {
                    // The caption must equal the translated Save text.
                    Assert.Equal(Tools.GetMsgFunc("Save"), GetOf<Button>(d, "buttonSave").Text);
                    // No turns the update notice off and High turns the safety level on, as the
                    // two asserts after the click read them from the file.
                    GetOf<RadioButton>(d, "radioButtonNo").Checked = true;
                    GetOf<RadioButton>(d, "radioButtonHigh").Checked = true;
                    GetOf<Button>(d, "buttonSave").PerformClick();
                    // OK closes the dialog once the save has run.
                    return DialogResult.OK;
                });
                Run(f => Click("systemConfigToolStripMenuItem"));
                Assert.Equal("False", Xml(file, "Root/SystemConfig/UpdateNotice"));
                Assert.Equal("True", Xml(file, "Root/SystemConfig/SafetyLevel"));

                // The next start reads the file again (InitControls), and the dialog shows it.
                SystemConfigHelper.UpdateNotice = true;
                SystemConfigHelper.SafetyLevel = false;
                // Both statics were just set opposite to the saved file, so the radio buttons can
                // only show No and High if Load read them back.
                SystemConfigHelper.Load(file);
                bool[] shown = null;
                OnDialog<FormSystemConfig>(d =>
                {
                    shown = new[] { GetOf<RadioButton>(d, "radioButtonNo").Checked, GetOf<RadioButton>(d, "radioButtonHigh").Checked };
                    // Cancel closes without saving, leaving the file as written above.
                    return DialogResult.Cancel;
                });
                Run(f => Click("systemConfigToolStripMenuItem"));
                Assert.Equal(new[] { true, true }, shown);
            }
            finally
            {
                // Writing the original back and reloading it leaves the statics as shipped for
                // later tests.
                File.WriteAllText(file, original);
                SystemConfigHelper.Load(file);
            }
        }

        [Fact]
        public void EachLanguageEntrySavesItsChoiceAndRestartsThroughTheMutexIntoThatLanguagesFile()
        {
            // In the test domain Application.Restart refuses (no entry assembly) instead of starting
            // another test host; the refusal shows the handler got as far as the restart.
            Assert.Null(Assembly.GetEntryAssembly());
            // language.txt holds the chosen language; that text, lower-cased with .xml appended,
            // also names the file to load.
            string txt = PathManager.LanguagePath + "language.txt";
            string original = File.ReadAllText(txt);
            // The program's static mutex, read by reflection. The handler closes it before
            // Application.Restart, which the asserts detect through SafeWaitHandle.IsClosed.
            Mutex mutex = (Mutex)typeof(Form1).Assembly.GetType("pellania.Program").GetField("mutex", All).GetValue(null);
            try
            {
                // Lower-case english: the English entry, which saves English with a capital, must
                // still treat it as the language in use.
                File.WriteAllText(txt, "english");
                // The language in use: nothing to apply, no restart.
                Run(f => Click("englishToolStripMenuItem"));
                Assert.Empty(LastMessages);
                // An open mutex shows the handler stopped before the restart step.
                Assert.False(mutex.SafeWaitHandle.IsClosed);

                // Each pair is a menu item's field name and the exact text it writes to
                // language.txt; the auto entry writes the OS language's name.
                var entries = new[]
                {
                    new[] { "simleChineseToolStripMenuItem", "chinese" }, new[] { "englishToolStripMenuItem", "English" },
                    new[] { "traditionalChineseToolStripMenuItem", "big5" }, new[] { "russianToolStripMenuItem", "Russian" },
                    new[] { "koreanToolStripMenuItem", "Korean" }, new[] { "japaneseToolStripMenuItem", "Japanese" },
                    new[] { "germanToolStripMenuItem", "German" }, new[] { "autoToolStripMenuItem", Tools.GetOsLanguage().ToString() },
                };
                foreach (string[] entry in entries)
                {
                    string restart = Tools.GetMsgFunc("RestartSoftwareToApply");
                    // Restart throws NotSupportedException here; Record.Exception catches it out
                    // of Run, so the loop goes on to the next entry.
                    Assert.IsType<NotSupportedException>(Record.Exception(() => Run(f => Click(entry[0]))));
                    // The restart prompt is the click's only message.
                    Assert.Equal(new[] { restart }, LastMessages);
                    Assert.Equal(entry[1], File.ReadAllText(txt));
                    Assert.True(mutex.SafeWaitHandle.IsClosed);
                    // For example, big5 gives big5.xml and English gives english.xml.
                    string file = PathManager.LanguagePath + entry[1].ToLower() + ".xml";
                    if (File.Exists(file))
                    {
                        // Languages without a file are skipped; for the rest, the next start's
                        // Advance and Help captions must equal that file's entries, in that order.
                        Assert.Equal(new[] { Xml(file, "Root/Language/Advance"), Xml(file, "Root/Language/Help") }, NextStart());
                    }
                }
            }
            finally
            {
                File.WriteAllText(txt, original);
                // Calling NextStart after restoring reloads the shipped language, so the running
                // program's captions are as before.
                NextStart();
            }
        }

        /// <summary>
        /// A language with no file (here the one the Korean entry saves) starts the program in the
        /// default chinese.xml, saved as the choice: the real program, in a copy of its files.
        /// </summary>
        [Fact]
        public void ALanguageWithNoFileStartsInTheDefaultLanguage()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // Copies what the program needs to start, keeping the layout: everything under res,
            // the assemblies, the executable and .pj projects. The paths use forward slashes, as
            // on Mono.
            foreach (string f in Directory.GetFiles(baseDir, "*", SearchOption.AllDirectories).Where(f => f.Contains("/res/") || f.Contains(".dll") || f.Contains("pellania.exe") || f.EndsWith(".pj")))
            {
                // Keeps the part below the base folder, leading separator included: base /a/bin/
                // and file /a/bin/res/x.xml give dir + /res/x.xml.
                string to = dir + f.Substring(baseDir.TrimEnd('/').Length);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            string txt = Path.Combine(dir, "res", "language", "language.txt");
            // This is the copy's own language.txt, so the one beside the tests is untouched.
            File.WriteAllText(txt, "Korean");
            ProcessStartInfo info = new ProcessStartInfo("mono", "pellania.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            // MONO_IOMAP=all lets Mono match file paths regardless of case and backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            StringBuilder errors = new StringBuilder();
            using (Process program = Process.Start(info))
            {
                // The handler is attached before BeginErrorReadLine so no early stderr line is
                // lost; the text becomes the failure message.
                program.ErrorDataReceived += (s, e) => errors.AppendLine(e.Data);
                program.BeginErrorReadLine();
                try
                {
                    // Form1_Shown logs the start of the update check once the window is up.
                    string log = Path.Combine(dir, "log", "pellania.log");
                    // Ends when the program has died or the log line has appeared, whichever comes
                    // first, within WaitFor's 60 s.
                    WaitFor(() => program.HasExited || (File.Exists(log) && File.ReadAllText(log).Contains("AutoCheckUpdate")));
                    // The pause lets a crash right after the window appears show up in HasExited.
                    Thread.Sleep(500);
                    Assert.False(program.HasExited, errors.ToString());
                }
                finally
                {
                    // Only a process still running is killed; WaitForExit then waits for it to end
                    // before Dispose deletes the folder.
                    if (!program.HasExited) program.Kill();
                    program.WaitForExit();
                }
            }
            // The program replaced the Korean choice with chinese, the language it started in.
            Assert.Equal("chinese", File.ReadAllText(txt));
        }

        [Fact]
        public void UpdateIsOfferedAtStartAndFromTheMenu_DownloadFetchesHelpThatManualOpens()
        {
            // The folder served over HTTP holds an installer, a manual, and download.xml listing
            // the manual for the Download dialog.
            string served = Directory.CreateDirectory(Path.Combine(dir, "served")).FullName;
            File.WriteAllText(Path.Combine(served, "setup.exe"), "installer");
            File.WriteAllText(Path.Combine(served, "help.chm"), "manual");
            File.WriteAllText(Path.Combine(served, "download.xml"), "<Root><Download><Filename>help.chm</Filename></Download></Root>");
            ToolStripStatusLabel update = Get<ToolStripStatusLabel>("toolStripStatusLabelUpdate");
            // The three static paths are saved so finally can restore them for other tests.
            string[] paths = { PathManager.DownloadLinkPath, PathManager.DownloadTargetPath, PathManager.downloadXmlFile };
            int port;
            using (Process http = ServeFolder(served, out port))
            {
                try
                {
                    // Paths end in a slash because file names are appended to them directly, as
                    // led-ecs.txt and setup.exe are below.
                    PathManager.DownloadLinkPath = Directory.CreateDirectory(dir + "/link").FullName + "/";
                    PathManager.DownloadTargetPath = Directory.CreateDirectory(dir + "/download").FullName + "/";
                    PathManager.downloadXmlFile = dir + "/download.xml";
                    // led-ecs.txt holds the URL of the update description on the served port.
                    File.WriteAllText(PathManager.DownloadLinkPath + "led-ecs.txt", string.Format("http://127.0.0.1:{0}/VILPUPDATE.xml", port));

                    // The check Form1_Shown starts: a newer version is offered in the status bar,
                    // and with notices on (as shipped) in a message.
                    SystemConfigHelper.UpdateNotice = true;
                    // Served as a version above this build's, so the check finds a new one.
                    WriteDescription(served, "99.0");
                    Run(f => Call("AutoCheckUpdate"));
                    Assert.Equal(Tools.GetMsgFunc("FindNewVersion"), update.Text);
                    Assert.Equal(Color.Green, update.BackColor);
                    Assert.Equal(new[] { Tools.GetMsgFunc("FindNewVersion") }, LastMessages);

                    // Help > Update offers it too and downloads the installer.
                    OnDialog<FormUpdate>(d => Later(d, u => GetOf<Label>(u, "labelState").Text == Tools.GetMsgFunc("FindNewVersion"),
                        u => GetOf<Button>(u, "buttonDownload").PerformClick()));
                    Run(f => Click("updateToolStripMenuItem"));
                    // The installer arrives in the download folder under its served name.
                    Assert.Equal("installer", File.ReadAllText(PathManager.DownloadTargetPath + "setup.exe"));

                    // This build's own version is reported as current.
                    WriteDescription(served, Resource("CurrentVersion"));
                    Run(f => Call("AutoCheckUpdate"));
                    Assert.Equal(Tools.GetMsgFunc("LatestVersion"), update.Text);
                    Assert.Empty(LastMessages);

                    // Help > Manual without the manual says so; Help > Download fetches it, and then
                    // Manual hands it to the system (no viewer here: only logged).
                    Run(f => Click("manualToolStripMenuItem"));
                    Assert.Equal(new[] { Tools.GetMsgFunc("HelpFileNotFound") }, LastMessages);
                    // Waits until the list has filled from download.xml, then ticks its only
                    // entry, help.chm, and downloads it.
                    OnDialog<FormDownload>(d => Later(d, w => GetOf<ListView>(w, "listViewFiles").Items.Count > 0, w =>
                    {
                        GetOf<ListView>(w, "listViewFiles").Items[0].Checked = true;
                        GetOf<Button>(w, "buttonDownload").PerformClick();
                    }));
                    Run(f => Click("downloadtoolStripMenuItem"));
                    Assert.Equal("manual", File.ReadAllText(PathManager.DownloadTargetPath + "help.chm"));
                    Run(f => Click("manualToolStripMenuItem"));
                    Assert.Empty(LastMessages);

                    // A check the server answers with 404 fails, whatever an earlier check left.
                    File.Delete(Path.Combine(served, "VILPUPDATE.xml"));
                    string failed = Tools.GetMsgFunc("CheckUpdateFailed"), state = null;
                    // state is set only if the label reaches the failed text within 60 s;
                    // otherwise it stays null and the assert below fails.
                    OnDialog<FormUpdate>(d => Later(d, u => GetOf<Label>(u, "labelState").Text == failed, u => state = GetOf<Label>(u, "labelState").Text));
                    Run(f => Click("updateToolStripMenuItem"));
                    Assert.Equal(failed, state);
                }
                finally
                {
                    // The server is stopped and the paths are restored even when an assert failed.
                    http.Kill();
                    PathManager.DownloadLinkPath = paths[0];
                    PathManager.DownloadTargetPath = paths[1];
                    PathManager.downloadXmlFile = paths[2];
                }
            }
        }

        [Fact]
        public void SuggestionMailReachesTheMailServerWithSubjectBodyAndAttachments()
        {
            // The attachment the suggestion will carry besides the project.
            string picked = Path.Combine(dir, "picked.bin");
            File.WriteAllText(picked, "picked");
            // MailSink keeps each received mail as a folder under mails, holding subject.txt,
            // body.txt and an attachments folder.
            using (MailSink sink = new MailSink(Path.Combine(dir, "mails")))
            {
                // MailPort comes from the app settings, so the sink listens where the
                // configuration points.
                sink.Start(int.Parse(ConfigurationManager.AppSettings["MailPort"]));
                OnDialog<FormSuggestion>(d =>
                {
                    GetOf<TextBox>(d, "textBoxTips").Text = "tips";
                    // What Attach's file dialog leaves.
                    typeof(FormSuggestion).GetField("attachFilename", All).SetValue(d, picked);
                    // Mono posts async completions to the thread that first used WinForms in the
                    // process (maybe a test thread); with no context the form's Invoke brings it.
                    SynchronizationContext context = SynchronizationContext.Current;
                    SynchronizationContext.SetSynchronizationContext(null);
                    GetOf<Button>(d, "buttonSend").PerformClick();
                    // The dialog thread's context is put back right after the click.
                    SynchronizationContext.SetSynchronizationContext(context);
                    // The result turns the controls back on and shows its message.
                    return Later(d, g => GetOf<Button>(g, "buttonSend").Enabled, g => { });
                });
                Run(f => Click("suggestionToolStripMenuItem"));
                Assert.Equal(Tools.GetMsgFunc("Success"), LastMessages.Last());

                string mail = Assert.Single(sink.Mails);
                Assert.Equal(Resource("SoftName") + " " + Resource("CurrentVersion") + " Suggestion", File.ReadAllText(Path.Combine(mail, "subject.txt")));
                // The body joins the last saved project path, the host name and the tips with
                // commas, e.g. /p/a.pj,host,tips.
                Assert.Equal(Project.LastSavePath + "," + Dns.GetHostName() + ",tips", File.ReadAllText(Path.Combine(mail, "body.txt")));
                // The last saved project is attached under its own file name, byte for byte.
                Assert.Equal(File.ReadAllBytes(Project.LastSavePath), File.ReadAllBytes(Path.Combine(mail, "attachments", Path.GetFileName(Project.LastSavePath))));
                Assert.Equal("picked", File.ReadAllText(Path.Combine(mail, "attachments", "picked.bin")));
            }
        }

        [Fact]
        public void AboutShowsNameVersionAndTheMachinesDetails()
        {
            string[] shown = null;
            // Later waits until textBoxComputer has text before reading the three values, rather
            // than reading them as the dialog opens.
            OnDialog<FormAbout>(d => Later(d, a => GetOf<TextBox>(a, "textBoxComputer").Text.Length > 0,
                a => shown = new[] { GetOf<Label>(a, "labelSoftname").Text, GetOf<Label>(a, "labelVersion").Text, GetOf<TextBox>(a, "textBoxComputer").Text }));
            Run(f => Click("aboutToolStripMenuItem"));
            Assert.Equal(Resource("SoftName"), shown[0]);
            Assert.Equal(Resource("CurrentVersion"), shown[1]);
            Assert.Contains(Tools.GetMsgFunc("ComputerName") + ":" + Environment.MachineName, shown[2]);
            Assert.Contains(Tools.GetMsgFunc("ProcessorCount") + ":" + Environment.ProcessorCount, shown[2]);
        }

        /// <summary>
        /// A weather partition: provinces, cities and areas as the start lists them with no weather.xml
        /// shipped (made from the weather stand-in), the weather from the stand-in; the screen shows
        /// busy while the weather is fetched and the partition parsed, and not once done.
        /// </summary>
        [Fact]
        public void WeatherPartitionGetsAreasAndWeatherFromTheWeatherServiceWithTheBusyState()
        {
            // Two rows for one city: the city's own row with an empty area, and the Tianhe row.
            string data = Path.Combine(dir, "weather.tsv");
            File.WriteAllLines(data, new[]
            {
                "广东\t广州\t\tSunny\t20~28\tS\tLevel 3\t60%",
                "广东\t广州\tTianhe\tCloudy\t21~27\tSE\tLevel 2\t65%",
            }, Encoding.UTF8);
            TreeView tree = Get<TreeView>("treeView1");
            // This is the weather.xml the start would read; finally deletes it so each start finds
            // none.
            string xml = PathManager.WeatherPath + WeatherFormatHelper.weathername;
            List<Color> busy = new List<Color>();
            // Records the root node's colour each time a worker raises ObjectParsing, so the busy
            // state can be checked afterwards.
            Action started = () => busy.Add(tree.Nodes[0].ForeColor);
            WeatherBackgroundWorker.ObjectParsing += started;
            // Both workers' static events feed the same list, and both count toward the two events
            // awaited below.
            PartitionBackgroundWorker.ObjectParsing += started;
            using (WeatherServer server = new WeatherServer(data))
            {
                try
                {
                    server.Start(new Uri(ConfigurationManager.AppSettings["WeatherServiceUrl"]).Port);
                    // page_Weather is a field of the main form holding the weather page; its combo
                    // boxes are read from it.
                    object page = Get<object>("page_Weather");
                    ComboBox province = GetOf<ComboBox>(page, "comboBoxProvince");
                    ComboBox city = GetOf<ComboBox>(page, "comboBoxCity");
                    ComboBox area = GetOf<ComboBox>(page, "comboBoxArea");
                    Zone_Weather zone = Run(f =>
                    {
                        // the start's weather steps (Form1 and the page's InitCtrols)
                        WeatherFormatHelper.doc = new XmlDocument();
                        WeatherFormatHelper.Load();
                        WeatherBackgroundWorker.Load(xml);
                        WeatherBackgroundWorker.InitProvinceComboBox(province);
                        // With the first child of the first screen selected, the weather menu item
                        // adds a weather zone and leaves its node selected, whose Tag is returned.
                        tree.SelectedNode = tree.Nodes[0].Nodes[0];
                        Click("weatherToolStripMenuItem");
                        return (Zone_Weather)tree.SelectedNode.Tag;
                    });
                    Assert.Equal("广东", Run(f => province.Text));
                    // The city list holds only the one city in the data.
                    Assert.Equal(new object[] { "广州" }, Run(f => city.Items.Cast<object>().ToArray()));
                    Assert.Equal("Tianhe", Run(f => area.Text));

                    // Cleared so only the refresh's events are counted.
                    busy.Clear();
                    Run(f => GetOf<Button>(page, "buttonRefreshWeather").PerformClick());
                    // Done only when the weather has arrived, both events have fired and the root
                    // node's colour is back to Color.Empty.
                    WaitFor(() => zone.WeatherData.Weather == "Cloudy" && busy.Count >= 2 && Run(f => tree.Nodes[0].ForeColor) == Color.Empty);
                    Assert.Equal(new[] { "Tianhe", "Cloudy", "21~27", "SE", "Level 2", "65%" }, new[]
                    {
                        zone.WeatherData.City, zone.WeatherData.Weather, zone.WeatherData.Temperature,
                        zone.WeatherData.Wind, zone.WeatherData.Report, zone.WeatherData.Index,
                    });
                    // The zone's rich-text file is rewritten with the new weather.
                    Assert.Contains("Cloudy", File.ReadAllText(zone.RtfObj.Path));
                    Assert.Equal(Tools.GetMsgFunc("Success"), GetOf<Label>(page, "labelState").Text);
                    // Every colour recorded while parsing was GrayText, the busy state.
                    Assert.All(busy, c => Assert.Equal(SystemColors.GrayText, c));
                }
                finally
                {
                    WeatherBackgroundWorker.ObjectParsing -= started;
                    PartitionBackgroundWorker.ObjectParsing -= started;
                    File.Delete(xml);
                    Run(f =>
                    {
                        // Disposes every screen and reloads the default project, so later tests
                        // start from the program's default.
                        foreach (TreeNode n in tree.Nodes.Cast<TreeNode>().ToArray()) ((LEDScreen)n.Tag).Dispose();
                        Project.SaveProjectPath(Project.GetDefaultProjectPath());
                        Call("LoadLastProject");
                    });
                }
            }
        }

        /// <summary>
        /// Looks up the item by field name and clicks it; it is called inside Run callbacks.
        /// </summary>
        static void Click(string item) { Get<ToolStripItem>(item).PerformClick(); }

        /// <summary>
        /// A fresh load on each call reads the file as it is on disk; a path that matches no node
        /// makes InnerText throw NullReferenceException.
        /// </summary>
        static string Xml(string file, string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectSingleNode(path).InnerText;
        }

        /// <summary>
        /// Reads a property of the program's generated Resources class by name, using All because
        /// those properties are not public.
        /// </summary>
        static string Resource(string name) { return (string)typeof(Form1).Assembly.GetType("pellania.Properties.Resources").GetProperty(name, All).GetValue(null); }

        /// <summary>
        /// The language part of the next start: the chosen file is loaded and the menu captions are
        /// looked up by their designer keys, as ApplyResource does in a new process.
        /// </summary>
        static string[] NextStart()
        {
            // The caption dictionary is a non-public static field, hence the reflection.
            var captions = (Dictionary<string, string>)typeof(MultiLanguage).GetField("controlsDictionary", All).GetValue(null);
            // A copy of the entries, taken before Load.
            var keys = captions.ToArray();
            return Run(f =>
            {
                MultiLanguage.Load();
                // Puts the earlier entries back after Load, so the lookup uses the keys this
                // process recorded at its start.
                foreach (var key in keys) captions[key.Key] = key.Value;
                // Captions come back in Advance, Help order, matching the expected array in the
                // language test.
                return new[] { "advanceToolStripMenuItem", "helpToolStripMenuItem" }.Select(n => MultiLanguage.GetUIString(f, Get<ToolStripItem>(n))).ToArray();
            });
        }

        static void WriteDescription(string served, string version)
        {
            // The update description names setup.exe at the given version, the installer that the
            // download step fetches.
            File.WriteAllText(Path.Combine(served, "VILPUPDATE.xml"), string.Format(
                "<Root><Update><Filename>setup.exe</Filename><Version>{0}</Version><Publishtime>2024-01-01</Publishtime>" +
                "<MD5>0</MD5><Description>new</Description></Update></Root>", version));
        }

        /// <summary>The update stand-in: python3 -m http.server on a free port of 127.0.0.1.</summary>
        static Process ServeFolder(string folder, out int port)
        {
            // Port 0 lets the system pick a free port; the listener is stopped so python can bind
            // it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Process process = Process.Start(new ProcessStartInfo("python3", string.Format("-m http.server {0} --bind 127.0.0.1 --directory \"{1}\"", port, folder))
                { UseShellExecute = false, RedirectStandardError = true });
            // Stderr is redirected and read in the background; http.server logs each request
            // there.
            process.BeginErrorReadLine();
            // An out parameter cannot be used inside a lambda, hence the local copy.
            int p = port;
            // Polls until a TCP connect succeeds, so the server is listening when ServeFolder
            // returns.
            WaitFor(() => { try { using (new TcpClient("127.0.0.1", p)) return true; } catch (SocketException) { return false; } });
            return process;
        }

        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 20 ms; after 60 s the Assert throws, ending the wait with a failed test.
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 60000, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Leaves the dialog open (the fixture goes on closing message boxes) and from another thread
        /// waits until ready, then runs act on the UI thread and closes the dialog (in 60 s at most).
        /// </summary>
        static DialogResult Later<T>(T d, Func<T, bool> ready, Action<T> act) where T : Form
        {
            // A background thread, so it never keeps the process alive and never blocks the UI
            // thread the dialog runs on.
            new Thread(() =>
            {
                try
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    while (watch.ElapsedMilliseconds < 60000 && !(bool)d.Invoke((Func<bool>)(() => ready(d)))) Thread.Sleep(50);
                    // Setting DialogResult closes the modal dialog, and the finally does so even
                    // if act throws.
                    d.Invoke((Action)(() => { try { act(d); } finally { d.DialogResult = DialogResult.Cancel; } }));
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return DialogResult.None;
        }
    }
}
