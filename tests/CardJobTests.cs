/*
 * Runs each card dialog of the main form against a simulated card on the loopback address, then
 * checks what the dialog showed and which commands the card logged. The constructor gives the
 * shared Simulator a fresh Card with an empty log and aims the project's first screen at it. Job
 * registers a handler for the dialog and calls Form1's click handler on the UI thread. Go then
 * runs the scripted steps asynchronously while the dialog is modal and closes it afterwards.
 * Failures inside the steps are parked in static fields and rethrown by Job, and CardCommands
 * reads the log afterwards to compare the command sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CardSimulator;
using LEDCommon;
using LEDEntity;
using pellania;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The card jobs as a user runs them: a Form1 handler opens its dialog (ProgramFixture), the
    /// dialog's own buttons run the job, and the card stand-in on 127.0.0.1 answers. The stand-in is
    /// the one CardLinkTests starts on the app-setting ports (one per process); the screen of the
    /// default project is pointed at its UDP port in fixed-IP mode.
    /// </summary>
    public class CardJobTests
    {
        /// <summary>
        /// Both ports are given to every new Card; the screen is aimed at UdpPort, and the
        /// PC-server test listens on ServerPort.
        /// </summary>
        const int UdpPort = 46120, ServerPort = 46122;
        /// <summary>
        /// Reads the private static Sim of CardLinkTests by reflection so that both classes share
        /// one simulator; if that field is renamed, GetField returns null and this initializer
        /// throws.
        /// </summary>
        static readonly Simulator Sim = (Simulator)typeof(CardLinkTests).GetField("Sim", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        /// <summary>
        /// Static because Go is a static async void method whose exceptions cannot reach Job; Job
        /// reads and clears it after the dialog closes.
        /// </summary>
        static Exception scriptError;
        /// <summary>
        /// Set by Go when the dialog appears; it stays false when the handler never shows the
        /// dialog, for example after a refused password.
        /// </summary>
        static bool scriptRan;
        /// <summary>
        /// xunit creates a new instance for each test, so each test has its own log and
        /// CardCommands sees only the commands sent during it.
        /// </summary>
        readonly StringWriter cardLog = new StringWriter();
        readonly LEDScreen screen;

        public CardJobTests()
        {
            // A fresh Card drops the config, faults, power state and transfers left by earlier
            // tests; the synchronized writer lets the log be written and read from different
            // threads.
            Sim.Card = new Card(1, UdpPort, ServerPort) { Log = TextWriter.Synchronized(cardLog) };
            // The program's texts as Form1 sets them at start (other test classes replace this static).
            LEDTools.Tools.GetMsgFunc = MultiLanguage.GetString;
            // Run executes on the UI thread and returns the lambda's value, here the screen that
            // later tests reconfigure.
            screen = ProgramFixture.Run(f =>
            {
                TreeView tree = ProgramFixture.Get<TreeView>("treeView1");
                if (tree.Nodes.Count == 0)
                {
                    // An earlier test may have left no project; the default one is loaded as at the first start.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Project.GetDefaultProjectName()), Project.GetDefaultProjectPath(), true);
                    // Recording the path lets LoadLastProject open the copied default project as
                    // it does at start-up.
                    Project.SaveProjectPath(Project.GetDefaultProjectPath());
                    ProgramFixture.Call("LoadLastProject");
                }
                tree.SelectedNode = tree.Nodes[0];
                var s = (LEDScreen)tree.Nodes[0].Tag;
                s.ScreenCommunicationMode = CommunicationModeEnum.Ethernet;
                s.ScreenCommunicationEthernetMode = CommunicationEthernetModeEnum.FixedIP;
                s.ScreenEthernetParameter.IP = "127.0.0.1";
                s.ScreenEthernetParameter.Port = UdpPort;
                return s;
            });
        }

        /// <summary>Commands the card took, in order, e.g. "0x07".</summary>
        List<string> CardCommands()
        {
            // Keeps only the lines that start with "in cmd=" and takes the four characters after
            // that prefix, so "in cmd=0x04 fj=65535" gives "0x04".
            return cardLog.ToString().Split('\n').Where(l => l.StartsWith("in cmd=")).Select(l => l.Substring(7, 4)).ToList();
        }

        /// <summary>
        /// Opens a dialog through Form1's handler (after the password, if any) and runs the steps on
        /// it while the UI thread keeps running, then closes it; returns what the message boxes said.
        /// </summary>
        static List<string> Job<TForm>(string handler, Func<TForm, Task> steps, string password = null) where TForm : Form
        {
            // The password handler is registered before the call so that it answers the password
            // window that comes before the dialog.
            if (password != null) Password(password);
            scriptRan = false;
            // The handler only starts Go and returns DialogResult.None, which leaves the dialog
            // open for the steps; Go closes it.
            ProgramFixture.OnDialog<TForm>(d => { Go(d, () => steps(d)); return DialogResult.None; });
            // The assertions after this call rely on it returning only after the dialog has
            // closed.
            ProgramFixture.Run(f => ProgramFixture.Call(handler, null, EventArgs.Empty));
            Exception error = scriptError;
            scriptError = null;
            // The error is cleared before it is rethrown, so one failed dialog does not fail the
            // next Job; the original stays as the inner exception.
            if (error != null) throw new Exception("dialog steps failed", error);
            // Without this check, a dialog that never opened would pass silently, because none of
            // its steps ran.
            Assert.True(scriptRan, typeof(TForm).Name + " did not open");
            return ProgramFixture.LastMessages;
        }

        /// <summary>
        /// Being async void, Go returns to the dialog handler at its first await, so the steps
        /// never block the fixture's callback.
        /// </summary>
        static async void Go(Form d, Func<Task> steps)
        {
            // Set before the first await so that Job sees the dialog opened even if the steps fail
            // at once.
            scriptRan = true;
            // Nothing runs inside the fixture's timer tick, which must stay free to close the
            // message boxes the steps bring up.
            await Task.Yield();
            // The exception is stored instead of thrown, because nothing awaits an async void
            // method and a throw here would escape on the UI thread.
            try { await steps(); }
            catch (Exception ex) { scriptError = ex; }
            // A dialog refuses to close while its job runs; it is asked again until it does.
            for (int i = 0; i < 600 && !d.IsDisposed && d.Visible; i++)
            {
                // Setting DialogResult asks a modal form to close; at 100 ms per try, the loop
                // gives up after 60 seconds.
                d.DialogResult = DialogResult.OK;
                await Task.Delay(100);
            }
        }

        /// <summary>
        /// Polls every 50 ms and throws TimeoutException after 20 seconds; awaiting the delay
        /// instead of sleeping keeps the UI thread free to process the job's progress.
        /// </summary>
        static async Task Until(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > 20000) throw new TimeoutException("the job did not finish");
                await Task.Delay(50);
            }
        }

        /// <summary>Clicks OK in the next password dialog with this password; a wrong one leaves it open for then.</summary>
        static void Password(string value, Func<FormPassword, DialogResult> then = null)
        {
            // The password dialog is one shared window (Form1.passwordForm); the fixture hands a
            // window on only once, so the ones no longer shown are forgotten first.
            var handled = typeof(ProgramFixture).GetField("handled", BindingFlags.NonPublic | BindingFlags.Static);
            // Runs on the UI thread because the fixture uses the set there, and is skipped when
            // the fixture has no such field.
            if (handled != null) ProgramFixture.Run(f => ((HashSet<Form>)handled.GetValue(null)).RemoveWhere(x => !x.Visible));
            ProgramFixture.OnDialog<FormPassword>(d =>
            {
                Ctl<TextBox>(d, "textBoxPassword").Text = value;
                Click(d, "OKClick");
                // When given, the callback's return value ends the window, as Cancel does after
                // the refused password below.
                return then == null ? DialogResult.None : then(d);
            });
        }

        /// <summary>Answers the next file dialog (Mono's own) with this path, as if typed and confirmed.</summary>
        static void FileDialogAnswer(string path)
        {
            // Any form is accepted here because the window shown is Mono's file dialog form, whose
            // owner field holds the dialog object with the file name box and the button.
            ProgramFixture.OnDialog<Form>(f =>
            {
                object dialog = ProgramFixture.GetOf<object>(f, "owner");
                ProgramFixture.GetOf<ComboBox>(dialog, "fileNameComboBox").Text = path;
                ProgramFixture.GetOf<Button>(dialog, "openSaveButton").PerformClick();
                return DialogResult.None;
            });
        }

        static T Ctl<T>(Control parent, string name) where T : Control
        {
            // Searches nested containers too; Single throws when the name matches no control or
            // several, so names must be unique within the form.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static void Click(object form, string handler)
        {
            // Invokes the named event handler directly with a null sender instead of simulating a
            // click.
            ProgramFixture.CallOn(form, handler, null, EventArgs.Empty);
        }

        static string Cell(Form d, int column)
        {
            // Column 4 of the first row holds the result text the job dialogs show, which the
            // tests poll for Ok or TimeOut.
            return Convert.ToString(Ctl<DataGridView>(d, "dataGridView1").Rows[0].Cells[column].Value);
        }

        static string Msg(string key)
        {
            // Uses the same function the program uses, so the expected texts match whatever
            // language is loaded.
            return LEDTools.Tools.GetMsgFunc(key);
        }

        [Fact]
        public void ScreenConfigurationIsReadChangedWrittenAndReadAgainAndKeptInAFile()
        {
            // The width is read from config bytes 2 and 3, low byte first: 128 + 0×256 = 128.
            // After the write, 256 is stored as 0 and 1.
            Sim.Card.Config[2] = 128;
            Sim.Card.Config[3] = 0;
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var messages = Job<FormConfiguration>("ConfigClick", async d =>
            {
                var width = Ctl<NumericUpDown>(d, "numericUpDownScreenWidth");
                // Ethernet in fixed-IP mode sends the read to the screen's configured address
                // instead of broadcasting it.
                Ctl<RadioButton>(d, "radioButtonEthernet").Checked = true;
                Ctl<RadioButton>(d, "radioButtonFixedIP").Checked = true;
                Click(d, "CommuncationReadClick");
                // The dialog disables itself while a job runs, so Enabled turning true again marks
                // the end of the job.
                await Until(() => d.Enabled);
                Assert.Equal(128, width.Value);

                // Saving 256, changing the value to 64 and loading again proves that the value
                // came back from the file.
                width.Value = 256;
                FileDialogAnswer(file);
                Click(d, "SaveConfigClick");
                width.Value = 64;
                FileDialogAnswer(file);
                Click(d, "LoadConfigClick");
                Assert.Equal(256, width.Value);

                Click(d, "CommuncationConfigClick");
                await Until(() => d.Enabled);
                // The write reached the card's own configuration, not only the dialog.
                Assert.Equal(256, Card.Int(Sim.Card.Config, 2));
                Click(d, "CommuncationReadClick");
                await Until(() => d.Enabled);
            }, "168");
            File.Delete(file);
            // Each job starts with 0x00 (CheckCard) and 0x0D; the reads add 0x04 and 0x15, and the
            // write adds 0x06 (WriteConfig) and 0x13 (WriteDisplayConfig).
            Assert.Equal(new[] { "0x00", "0x0D", "0x04", "0x15", "0x00", "0x0D", "0x06", "0x13", "0x00", "0x0D", "0x04", "0x15" }, CardCommands());
            Assert.Contains(messages, m => m.Contains(Msg("WriteConfig") + "," + Msg("Ok")));
            // The written width is also copied into the project's screen.
            Assert.Equal(256, screen.ScreenBasicConfig.ScreenWidth);
        }

        [Fact]
        public void BroadcastConfigurationAddsAScreenAndAWrongPasswordOpensNothing()
        {
            Job<FormConfiguration>("ConfigClick", async d =>
            {
                Ctl<RadioButton>(d, "radioButtonBroadcast").Checked = true;
                Click(d, "CommuncationReadClick");
                await Until(() => d.Enabled);
                Click(d, "AddScreenClick");
            }, "888");
            // The broadcast read reaches the card with fj=65535 in its log line.
            Assert.Contains("in cmd=0x04 fj=65535", cardLog.ToString());
            TreeView tree = ProgramFixture.Get<TreeView>("treeView1");
            try
            {
                // The added screen appears in Form1's tree; Run is needed because the tree belongs
                // to the UI thread.
                Assert.Equal(2, ProgramFixture.Run(f => tree.Nodes.Count));
                var added = (LEDScreen)tree.Nodes[1].Tag;
                // The new screen takes the next address, 2, is marked as broadcast and gets one
                // child node.
                Assert.Equal(new object[] { 2, true, 1 }, new object[] { added.ScreenBasicConfig.ScreenAddress, added.CommIsBroadcast, tree.Nodes[1].Nodes.Count });
            }
            finally
            {
                // The loop ends only because disposing a screen removes its tree node; only the
                // default screen is left for the other tests.
                ProgramFixture.Run(f => { while (tree.Nodes.Count > 1) ((LEDScreen)tree.Nodes[1].Tag).Dispose(); });
            }

            string tip = null;
            // On a wrong password the callback reads the tip and cancels the window, so the IP
            // dialog never opens; Job is not used because it requires the dialog to open.
            Password("999", d => { tip = Ctl<Label>(d, "labelTip").Text; return DialogResult.Cancel; });
            ProgramFixture.Run(f => ProgramFixture.Call("IPClick", null, EventArgs.Empty));
            Assert.Equal(Msg("PasswordError"), tip);
            // The refused password brought up exactly one message box.
            Assert.Single(ProgramFixture.LastMessages);
        }

        [Fact]
        public void DeletingAScreenInTheConfigurationRemovesTheSelectedOne()
        {
            Job<FormConfiguration>("ConfigClick", async d =>
            {
                Click(d, "AddScreenClick");
                Click(d, "AddScreenClick");
                TreeView list = Ctl<TreeView>(d, "treeView1");
                // After adding the screens with addresses 2 and 3, the second node holds address
                // 2, so deleting it leaves addresses 1 and 3.
                list.SelectedNode = list.Nodes[1];
                Click(d, "DelScreenClick");
                // Gives the steps an await; the delete itself needs no waiting.
                await Task.Yield();
            }, "168");
            TreeView tree = ProgramFixture.Get<TreeView>("treeView1");
            try
            {
                Assert.Equal(new[] { 1, 3 }, ProgramFixture.Run(f => tree.Nodes.Cast<TreeNode>().Select(n => ((LEDScreen)n.Tag).ScreenBasicConfig.ScreenAddress).ToArray()));
            }
            finally
            {
                ProgramFixture.Run(f => { while (tree.Nodes.Count > 1) ((LEDScreen)tree.Nodes[1].Tag).Dispose(); });
            }
        }

        [Fact]
        public void IpConfigurationIsReadAndWritten()
        {
            Job<FormIPSetting>("IPClick", async d =>
            {
                Click(d, "ReadClick");
                // The write button is enabled again once the read has finished.
                await Until(() => Ctl<Button>(d, "buttonWrite").Enabled);
                // The simulated card starts with this description.
                Assert.Equal("WLPNET_0000_0001", Ctl<TextBox>(d, "textBoxDescription").Text);
                Ctl<TextBox>(d, "textBoxDescription").Text = "TESTNET_00000002";
                Ctl<NumericUpDown>(d, "numericUpDownPort").Value = 5005;
                Click(d, "WriteClick");
                await Until(() => Ctl<Button>(d, "buttonWrite").Enabled);
            }, "168");
            // ReadEthernet (0x31) and then SetEthernet (0x30), matching the enum values checked in
            // BaseTests.
            Assert.Equal(new[] { "0x31", "0x30" }, CardCommands());
            // The new description appears as ASCII text in the card's Ethernet block.
            Assert.Contains("TESTNET_00000002", System.Text.Encoding.ASCII.GetString(Sim.Card.Ethernet));
        }

        [Fact]
        public void OpenAndCloseScreenReachTheCardAndTheLogShowsTheirFrames()
        {
            // The communication log window is opened with password 666.
            Password("666");
            ProgramFixture.Run(f => ProgramFixture.Call("ShowCommDataClick", null, EventArgs.Empty));
            // Get reads Form1's CommDataForm field, which is the log window just opened.
            var log = ProgramFixture.Get<FormShowCommData>("CommDataForm");
            try
            {
                // Starting with the screen off makes the later assertion prove that the open
                // command arrived.
                Sim.Card.ScreenOn = false;
                Job<FormOpenScreen>("OpenScreenClick", d => Until(() => Cell(d, 4) == Msg("Ok")));
                Assert.True(Sim.Card.ScreenOn);
                Job<FormCloseScreen>("CloseScreenClick", d =>
                {
                    // The close dialog uses the CloseScreen text as its title and as the caption
                    // of its send button.
                    Assert.Equal(new[] { Msg("CloseScreen"), Msg("CloseScreen") }, new[] { d.Text, Ctl<Button>(d, "buttonXSend").Text });
                    return Until(() => Cell(d, 4) == Msg("Ok"));
                });
                Assert.False(Sim.Card.ScreenOn);
                string text = ProgramFixture.Run(f => log.Box.Text);
                Assert.Contains("SendTo 127.0.0.1:" + UdpPort, text);
                // Frames are matched as substrings of the log's BytesToHex text, one frame for
                // each command the card took.
                Assert.Contains("AA 99 55 00 00 01 00 07 00 00", text);
                Assert.Contains("AA 99 55 00 00 01 00 08 01 00 68", text);
            }
            finally
            {
                ProgramFixture.Run(f => log.Visible = false);
            }
        }

        [Fact]
        public void VerifyTimeSetsTheCardClock()
        {
            // A fixed time far from now shows that the picker's value was sent, not the PC clock.
            var time = new DateTime(2030, 5, 6, 7, 8, 9);
            Job<FormVerifyTime>("VerifyTimeClick", async d =>
            {
                // When this box is unchecked, the dialog sends the picker's time instead of the
                // system time.
                Ctl<CheckBox>(d, "checkBoxSystemTime").Checked = false;
                Ctl<DateTimePicker>(d, "dateTimePicker1").Value = time;
                Click(d, "buttonXSend_Click");
                await Until(() => Cell(d, 4) == Msg("Ok"));
            });
            // The card keeps its clock as an offset from the PC's; now plus the offset, minus the
            // sent time, must fall within 5 seconds of elapsed time.
            Assert.InRange((DateTime.Now + Sim.Card.ClockOffset - time).TotalSeconds, 0, 5);
        }

        [Fact]
        public void BrightnessGoesToTheScreensSelected()
        {
            var messages = Job<FormAdjustBrightness>("AdjustBrightnessClick", async d =>
            {
                // Level index 10 becomes brightness 10 on the card, as asserted below.
                Ctl<ComboBox>(d, "comboBox1").SelectedIndex = 10;
                // The first send, with no screen selected, only shows NoScreenSelected and sends
                // nothing; only the second send reaches the card.
                Ctl<CheckBox>(d, "checkBoxXSelectall").Checked = false;
                Click(d, "buttonXSend_Click");
                Ctl<CheckBox>(d, "checkBoxXSelectall").Checked = true;
                Click(d, "buttonXSend_Click");
                await Until(() => Cell(d, 4) == Msg("Ok"));
            });
            Assert.Contains(Msg("NoScreenSelected"), messages);
            Assert.Equal(new[] { "0x09" }, CardCommands());
            Assert.Equal(10, Sim.Card.Brightness);
        }

        [Fact]
        public void NoCardAnsweringEndsInTheTimeoutMessage()
        {
            // A silent card never replies, so the open job ends with the TimeOut text in its
            // result column.
            Sim.Card.Fault = "silent";
            Job<FormOpenScreen>("OpenScreenClick", d => Until(() => Cell(d, 4) == Msg("TimeOut")));
        }

        [Fact]
        public void PowerPeriodsAreWrittenAndReadBack()
        {
            Job<FormPowerPeriod>("PeriodPowerClick", async d =>
            {
                Ctl<CheckBox>(d, "checkBox1").Checked = true;
                // Period 1 runs from 08:00 to 20:00 today.
                Ctl<DateTimePicker>(d, "dateTimePickerPowerOn1").Value = DateTime.Today.AddHours(8);
                Ctl<DateTimePicker>(d, "dateTimePickerPowerOff1").Value = DateTime.Today.AddHours(20);
                Click(d, "WriteClick");
                await Until(() => Ctl<Button>(d, "buttonXConfigCard").Enabled);
                // Clearing the box means only the read from the card can check it again.
                Ctl<CheckBox>(d, "checkBox1").Checked = false;
                Click(d, "ReadClick");
                await Until(() => Ctl<Button>(d, "buttonXConfigCard").Enabled);
                Assert.True(Ctl<CheckBox>(d, "checkBox1").Checked);
                Assert.Equal(DateTime.Today.AddHours(20), Ctl<DateTimePicker>(d, "dateTimePickerPowerOff1").Value);
            });
            // SetPowerPeriod (0x0F) and then ReadPowerPeriod (0x1A).
            Assert.Equal(new[] { "0x0F", "0x1A" }, CardCommands());
            Assert.Equal(1, Sim.Card.PowerPeriods[0]);
        }

        [Fact]
        public void BrightnessPeriodsAreWrittenAndReadBack()
        {
            Job<FormPeriodBrightness>("PeriodBrightnessClick", async d =>
            {
                Assert.NotEqual(string.Concat(Ctl<ComboBox>(d, "comboBoxExSeg2BrightnessLv").Items.Cast<object>()), Ctl<Label>(d, "labelX2").Text);
                Ctl<CheckBox>(d, "checkBoxEnable2").Checked = true;
                Ctl<DateTimePicker>(d, "dateTimePickerBrightBegin2").Value = DateTime.Today.AddHours(18);
                Ctl<ComboBox>(d, "comboBoxExSeg2BrightnessLv").SelectedIndex = 9;
                Click(d, "WriteClick");
                await Until(() => Ctl<Button>(d, "buttonXConfigCard").Enabled);
                // Resetting the level to 0 before the read shows that the later 9 came from the
                // card.
                Ctl<ComboBox>(d, "comboBoxExSeg2BrightnessLv").SelectedIndex = 0;
                Click(d, "ReadClick");
                await Until(() => Ctl<Button>(d, "buttonXConfigCard").Enabled);
                Assert.Equal(9, Ctl<ComboBox>(d, "comboBoxExSeg2BrightnessLv").SelectedIndex);
            });
            Assert.Equal(new[] { "0x10", "0x1B" }, CardCommands());
        }

        [Fact]
        public void InquiryProductShowsTheCardInfoAndProductEditNeedsItsPassword()
        {
            Job<FormInquiryProduct>("CheckHardwareInfoClick", async d =>
            {
                // The dialog reads the card as it opens; the read button is enabled again once
                // that read is done.
                await Until(() => Ctl<Button>(d, "buttonRead").Enabled);
                // These are the values the simulated card reports.
                Assert.Equal(new[] { "01", "SIM00001", "V1.0", "00001" }, new[] { "textBoxAgentNo", "textBoxCardNo", "textBoxVersion", "textBoxSerialNo" }.Select(n => Ctl<TextBox>(d, n).Text));
            });
            Assert.Equal(new[] { "0x0D" }, CardCommands());

            // Password 685 opens the card info editor; the empty steps only let Go close it.
            Job<FormCardInfoEdit>("ProductClick", async d => { }, "685");
            // Password 168, which other dialogs accept, opens nothing here and leaves one message.
            Password("168");
            ProgramFixture.Run(f => ProgramFixture.Call("ProductClick", null, EventArgs.Empty));
            Assert.Single(ProgramFixture.LastMessages);
        }

        [Fact]
        public void FirmwareReachesTheCardPackageByPackage()
        {
            string bin = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bin");
            // Seed 3 makes the bytes the same on every run.
            var firmware = new byte[3000];
            new Random(3).NextBytes(firmware);
            File.WriteAllBytes(bin, firmware);
            Job<FormFirmwareUpdate>("UpdateCardClick", async d =>
            {
                FileDialogAnswer(bin);
                Click(d, "buttonXOpen_Click");
                // 3000 bytes go out in 12 packages of 256 bytes; 12 × 256 = 3072, so the last
                // package carries 72 padding bytes.
                Assert.Equal("FileSize:3KB,TotalBags:12", Ctl<TextBox>(d, "textBoxInfo").Text);
                Click(d, "buttonXUpdate_Click");
                await Until(() => Ctl<Button>(d, "buttonXUpdate").Enabled);
            });
            File.Delete(bin);
            // CheckCard, then SendUpdateTotalBags, then one SendUpdate per package.
            Assert.Equal(new[] { "0x00", "0x22" }.Concat(Enumerable.Repeat("0x23", 12)), CardCommands());
            // The card received the file followed by 72 bytes of 0xFF padding.
            Assert.Equal(firmware.Concat(Enumerable.Repeat((byte)0xFF, 72)), Sim.Card.LastTransfer);
        }

        [Fact]
        public void SendPutsTheProgramsOnTheCardAndAMismatchedScreenIsRefused()
        {
            var messages = Job<FormSend>("SendClick", d => Until(() => Ctl<Button>(d, "buttonXSend").Enabled));
            Assert.Contains(Msg("SendFinished") + " : " + Msg("Success"), messages);
            // The card must hold exactly the bytes the screen generates.
            byte[] program = ProgramFixture.Run(f => screen.GenerateData());
            Assert.Equal(program, Sim.Card.LastTransfer);

            // A fresh card whose configured width is 128 no longer matches the project screen, so
            // the send is refused before any transfer.
            Sim.Card = new Card(1, UdpPort, ServerPort) { Log = TextWriter.Synchronized(cardLog) };
            Sim.Card.Config[2] = 128;
            Sim.Card.Config[3] = 0;
            messages = Job<FormSend>("SendClick", d => Until(() => Ctl<Button>(d, "buttonXSend").Enabled));
            Assert.Contains(Msg("SendFinished") + " : " + Msg("Fail"), messages);
            Assert.Null(Sim.Card.LastTransfer);
        }

        [Fact]
        public void UdiskAndUplaySendWriteThePlayFile()
        {
            // A temporary folder is used as the drive to save to.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                Job<FormSavetoUdisk>("SaveToUDiskClick", async d =>
                {
                    Ctl<ComboBox>(d, "comboBoxDrives").Text = dir;
                    Click(d, "SaveClick");
                });
                string file = Path.Combine(dir, "U6PLAY.VILP", "U6PLAY.DAT");
                var data = new List<byte>(File.ReadAllBytes(file));
                File.Delete(file);
                var frames = new List<int>();
                // TakeFrame removes each frame from the front of the list; byte 7 of a frame is
                // its command code, as in the hex frames of the log test.
                for (byte[] frame; frames.Count < 6 && (frame = Card.TakeFrame(data)) != null; ) frames.Add(frame[7]);
                // Six setting frames come first, ending with 0x01 (SendProgramTotalBags).
                Assert.Equal(new[] { 0x03, 0x06, 0x13, 0x0F, 0x10, 0x01 }, frames);
                // What remains after the six frames is exactly as long as the generated program
                // data.
                Assert.Equal(ProgramFixture.Run(f => screen.GenerateData()).Length, data.Count);

                Job<FormU6PlaySend>("UplaySendClick", async d =>
                {
                    Ctl<TextBox>(d, "textBoxPath").Text = dir;
                    Click(d, "SendClick");
                });
                // The file was deleted above, so finding it proves that the second dialog wrote
                // it.
                Assert.True(File.Exists(file));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WifiCardSsidAndPasswordAreSetOverItsTcpLink()
        {
            // In Wi-Fi mode the jobs go to the card over its TCP link instead of UDP.
            ProgramFixture.Run(f => screen.ScreenCommunicationMode = CommunicationModeEnum.Wifi);
            Job<FormWifiManage>("WifiManageClick", async d =>
            {
                // Each job first waits in the connecting window, which closes itself once connected.
                ProgramFixture.OnDialog<FormConnectTcpServer>(w => DialogResult.None);
                Ctl<TextBox>(d, "textBoxNewSSID").Text = "XYZ";
                Click(d, "ChangeWifiName");
                await Until(() => d.Enabled);
                ProgramFixture.OnDialog<FormConnectTcpServer>(w => DialogResult.None);
                Ctl<TextBox>(d, "textBoxNewUserPassword").Text = "87654321";
                Click(d, "ChangeWifiUserPsw");
                await Until(() => d.Enabled);
                ProgramFixture.OnDialog<FormConnectTcpServer>(w => DialogResult.None);
                // Clearing the box lets the read-back show that the password came from the card.
                Ctl<TextBox>(d, "textBoxCurrentUserPassword").Text = "";
                Click(d, "FindUsrPsw");
                await Until(() => d.Enabled);
                Assert.Equal("87654321", Ctl<TextBox>(d, "textBoxCurrentUserPassword").Text);
            });
            // Each of the three jobs sends one command, in the order of the buttons clicked.
            Assert.Equal(new[] { "0x1C", "0x1E", "0x1F" }, CardCommands());
            // The card stores the name with the LED- prefix added.
            Assert.Equal("LED-XYZ", System.Text.Encoding.ASCII.GetString(Sim.Card.WifiSSID));

            // A '+' in the name reaches the card as typed.
            Job<FormWifiManage>("WifiManageClick", async d =>
            {
                ProgramFixture.OnDialog<FormConnectTcpServer>(w => DialogResult.None);
                Ctl<TextBox>(d, "textBoxNewSSID").Text = "X+Z";
                Click(d, "ChangeWifiName");
                await Until(() => d.Enabled);
            });
            Assert.Equal("LED-X+Z", System.Text.Encoding.ASCII.GetString(Sim.Card.WifiSSID));
        }

        [Fact]
        public void ThePcServerTakesTheCardAndAJobRunsOverIt()
        {
            // A second Simulator shares the card's state and joins the PC server as a TCP client;
            // using shuts it down afterwards.
            using (var card = new Simulator(Sim.Card))
            {
                Job<FormStartServer>("StartServerClick", async d =>
                {
                    Click(d, "ServerClick");
                    // The card connects after the server has started, and the dialog lists it once
                    // it has joined.
                    card.ConnectTcp(ServerPort);
                    await Until(() => Ctl<ListBox>(d, "listBoxClients").Items.Count == 1);
                });
                try
                {
                    // The status bar shows the server's local endpoint.
                    Assert.Contains("127.0.0.1:" + ServerPort, ProgramFixture.Run(f => ProgramFixture.Get<ToolStripStatusLabel>("toolStripStatusLabelLocal").Text));
                    ProgramFixture.Run(f =>
                    {
                        // In server mode the job goes through the PC server to the connected card.
                        screen.ScreenCommunicationEthernetMode = CommunicationEthernetModeEnum.Server;
                        screen.ScreenEthernetParameter.ServerIP = "127.0.0.1";
                        screen.ScreenEthernetParameter.ServerPort = ServerPort;
                    });
                    Job<FormInquiryProduct>("CheckHardwareInfoClick", d => Until(() => Ctl<TextBox>(d, "textBoxCardNo").Text == "SIM00001"));
                }
                finally
                {
                    // Clicking again stops the server, even when an assertion above failed.
                    Job<FormStartServer>("StartServerClick", async d => Click(d, "ServerClick"));
                }
            }
            // Only the inquiry's command reached the card, over the server link.
            Assert.Equal(new[] { "0x0D" }, CardCommands());
        }

        /// <summary>
        /// The program takes its Wi-Fi adapters from the NativeWifi stand-in's file when it starts
        /// (start.sh names it); xunit reads this attribute before any test starts the program.
        /// </summary>
        class WifiFactAttribute : FactAttribute
        {
            public WifiFactAttribute()
            {
                // A value that is already set is kept; otherwise the variable points at the
                // adapter file three folders above the test output.
                if (Environment.GetEnvironmentVariable("NATIVEWIFI_DATA") == null)
                    Environment.SetEnvironmentVariable("NATIVEWIFI_DATA", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/NativeWifi/adapters.txt")));
            }
        }

        [WifiFact]
        public void ThePcJoinsTheCardAccessPointAndTheStatusBarSaysSo()
        {
            var status = ProgramFixture.Get<ToolStripStatusLabel>("toolStripStatusLabelWifi");
            Job<FormConnectWifi>("ConnectWifiClick", async d =>
            {
                var list = Ctl<ListView>(d, "listViewWifi");
                // The network list fills asynchronously, so the steps wait for the first entry.
                await Until(() => list.Items.Count > 0);
                // The card's access point takes the default password the dialog offers.
                foreach (ListViewItem item in list.Items)
                {
                    item.Selected = true;
                    Click(d, "ConnectClick");
                    // A Connecting label means the dialog accepted this network; otherwise the
                    // entry is deselected and the next one is tried.
                    if (Ctl<Label>(d, "labelResult").Text.StartsWith(Msg("Connecting"))) break;
                    item.Selected = false;
                }
                // The Wi-Fi status label turns lime green once the connection is made.
                await Until(() => status.BackColor == System.Drawing.Color.LimeGreen);
                Assert.StartsWith("LED-", list.SelectedItems[0].Text);
                Assert.Contains(list.SelectedItems[0].Text, status.Text);
                // The screen page's host line names the network and adapter too.
                screen.ScreenCommunicationMode = CommunicationModeEnum.Wifi;
                // Calling the tree's select handler refreshes the screen page for Wi-Fi mode.
                ProgramFixture.Call("TreeViewAfterSelect", null, null);
                // The host label ends with the network name and the adapter name, separated by a
                // comma.
                Assert.EndsWith(list.SelectedItems[0].Text + "," + list.SelectedItems[0].SubItems[1].Text, Ctl<Label>(ProgramFixture.Form, "labelXHost").Text);
                Click(d, "DisconnectClick");
                await Until(() => status.BackColor == System.Drawing.Color.Red);
            });
            Assert.Equal(Msg("WifiStatusDisconnect"), ProgramFixture.Run(f => status.Text));
        }
    }
}
