/*
 * Drives project and editing jobs of the running program that ProgramFixture starts, the way a
 * user would: each test clicks menu items, tool strip buttons or page controls inside Run on the
 * UI thread, and fills or answers modal windows with OnDialog handlers queued before that Run. It
 * then checks the tree, the partition objects, the canvas bitmaps, the recorded messages and the
 * files written by Save As and read back by Open. xUnit builds a new instance for each test, so
 * the constructor resets to File > New and Dispose reloads the default project. All tests share
 * the one main window, and most reach private controls and fields by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
using pellania;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Project and editing jobs, driven through what their menu item, button or page control runs
    /// in the program as Program.Main starts it; each starts from File > New and leaves the
    /// project the program started with.
    /// </summary>
    public class ProjectJobTests : IDisposable
    {
        /// <summary>
        /// Holds the projects and input files the tests write. Each project gets a new GUID name,
        /// so tests never overwrite each other's files.
        /// </summary>
        static readonly string dir = Path.Combine(Path.GetTempPath(), "pjtests");
        /// <summary>
        /// The ten partition kinds. Each kind names three controls: its tool strip button (built by
        /// Button), kind + "ToolStripMenuItem" in the menu, and kind + "ToolStripMenuItemProgram"
        /// in the program's context menu.
        /// </summary>
        static readonly string[] kinds = { "subtitle", "richtext", "magic", "backG", "dateTime", "watch", "lunar", "count", "weather", "industry" };

        /// <summary>
        /// Runs before every test, because xUnit constructs the class once per test method.
        /// </summary>
        public ProjectJobTests()
        {
            Directory.CreateDirectory(dir);
            // With no screen in the tree there would be nothing for New to empty, so the default
            // project is loaded first.
            if (Tree.Nodes.Count == 0) Dispose();
            // New asks whether to keep the current project. Answer is queued before the Run that
            // clicks New, so that question is closed with No; if no window appears, the handler is
            // dropped when the Run ends.
            Answer(DialogResult.No);
            Run(f => Click("newToolStripMenuItem"));
        }

        /// <summary>Loads the default project again, as the program does at its first start.</summary>
        public void Dispose()
        {
            // Runs after every test. It disposes each screen, copies the default project from the
            // output folder over the config copy, points path.xml at it and calls LoadLastProject,
            // which rebuilds the tree as the program's start does.
            Run(f =>
            {
                // The node list is copied to an array first, so the loop does not walk Tree.Nodes
                // while the screens are disposed.
                foreach (TreeNode n in Tree.Nodes.Cast<TreeNode>().ToArray()) ((LEDScreen)n.Tag).Dispose();
                // The last argument allows overwriting, because the config copy already exists
                // from the program's start.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Project.GetDefaultProjectName()), Project.GetDefaultProjectPath(), true);
                Project.SaveProjectPath(Project.GetDefaultProjectPath());
                ProgramFixture.Call("LoadLastProject");
            });
        }

        static void Run(Action<Form1> a) { ProgramFixture.Run(a); }
        static T Get<T>(string name) { return ProgramFixture.Get<T>(name); }
        static T Of<T>(object owner, string name) { return ProgramFixture.GetOf<T>(owner, name); }
        /// <summary>
        /// Property pages are Form1 fields named "page_" + the page name, for example
        /// page_SubTitle; this reads one of that page's controls by its field name.
        /// </summary>
        static T OnPage<T>(string page, string name) { return Of<T>(Get<Control>("page_" + page), name); }
        static TreeView Tree { get { return Get<TreeView>("treeView1"); } }
        static TreeNode Sel { get { return Tree.SelectedNode; } }
        /// <summary>
        /// The first program of the first screen. Partitions are its children, at tree level 2.
        /// </summary>
        static TreeNode ProgramNode { get { return Tree.Nodes[0].Nodes[0]; } }
        static LEDProgram Program { get { return (LEDProgram)ProgramNode.Tag; } }
        /// <summary>
        /// PerformClick runs the item's handler at once on the calling thread, so it is only called
        /// inside a Run.
        /// </summary>
        static void Click(string item) { Get<ToolStripItem>(item).PerformClick(); }
        /// <summary>
        /// OnDialog&lt;Form&gt; matches every window type, so the next modal window of any kind in
        /// the next Run is closed with r. When several handlers are queued, the first matching one
        /// in queue order is used.
        /// </summary>
        static void Answer(DialogResult r) { ProgramFixture.OnDialog<Form>(d => r); }
        static string NewPath() { return Path.Combine(dir, Guid.NewGuid().ToString("N") + ".pj"); }
        /// <summary>
        /// Only the first letter is raised: "backG" gives "toolStripButtonBackG" and "dateTime"
        /// gives "toolStripButtonDateTime".
        /// </summary>
        static string Button(string k) { return "toolStripButton" + char.ToUpper(k[0]) + k.Substring(1); }

        /// <summary>Selects the first program and adds a partition with the tool strip button.</summary>
        static T Add<T>(string kind) where T : Partition
        {
            // Selecting the program first makes the new partition go into it. After the click the
            // program selects the new partition's node, whose Tag is the partition.
            Tree.SelectedNode = ProgramNode;
            Click(Button(kind));
            return (T)Sel.Tag;
        }

        /// <summary>Types the path into the next file dialog and presses its Open/Save button.</summary>
        static void ChooseFile(string path)
        {
            // The window the fixture hands over is the common file dialog's form. That form keeps
            // the dialog object in its "owner" field, and the name box and the Open/Save button
            // are fields of that object.
            ProgramFixture.OnDialog<Form>(d =>
            {
                object dlg = Of<object>(d, "owner");
                Of<ComboBox>(dlg, "fileNameComboBox").Text = path;
                Of<Button>(dlg, "openSaveButton").PerformClick();
                // None leaves closing to the dialog's own button; a result set here would close it
                // as a cancel.
                return DialogResult.None;
            });
        }

        /// <summary>
        /// Handlers are taken in the order they were queued. The first modal window (the question
        /// about the current project) gets No, and the next one, the file dialog, gets the path.
        /// </summary>
        static void Open(string path)
        {
            Answer(DialogResult.No);
            ChooseFile(path);
            Run(f => Click("openToolStripMenuItem"));
        }

        /// <summary>
        /// Save As on a project without a path opens the save dialog, which gets the new path; the
        /// caller reads the file back with Open.
        /// </summary>
        static string SaveAs()
        {
            string path = NewPath();
            ChooseFile(path);
            Run(f => Click("saveAsToolStripMenuItem"));
            return path;
        }

        static string TextOf(string rtf)
        {
            // The RichTextBox reads the saved RTF file; line breaks are removed so a one-line text
            // compares equal whatever paragraph mark the RTF ends in.
            using (var box = new RichTextBox()) { box.LoadFile(rtf); return box.Text.Replace("\n", ""); }
        }

        static IEnumerable<int> Pixels(Partition p)
        {
            // bmpShow is the partition's drawn canvas picture, read through GetOf on the UI
            // thread.
            Bitmap bmp = Of<Bitmap>(p, "bmpShow");
            // Pixels are read row by row: index i gives x = i % width and y = i / width, so with
            // width 64 index 130 is (2, 2). ToList reads them all while the lock is held; a lazy
            // sequence would read only after the lock is released.
            lock (bmp) return Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width).ToArgb()).ToList();
        }

        /// <summary>
        /// An order-sensitive sum, starting at 17 and taking h * 31 + c for each pixel, so the same
        /// colours moved to other places give another value. It is only used to see that a picture
        /// changed.
        /// </summary>
        static int Hash(Partition p) { return Pixels(p).Aggregate(17, (h, c) => h * 31 + c); }

        /// <summary>Runs the change and waits until the partitions it queued are parsed and redrawn.</summary>
        static void Parsed(Action<Form1> change)
        {
            // The handler is added before the change runs, so a parse that completes during the
            // Run is not missed.
            var done = new ManualResetEventSlim();
            Action set = done.Set;
            PartitionBackgroundWorker.ParseComplete += set;
            try
            {
                // The same delegate object is added and removed, so later tests are not signalled.
                Run(change);
                // The first completion must come within 20 seconds.
                Assert.True(done.Wait(20000));
                // Then it keeps waiting until half a second passes with no further completion, so
                // every queued partition has finished, not just the first.
                do done.Reset(); while (done.Wait(500));
            }
            finally { PartitionBackgroundWorker.ParseComplete -= set; }
            // An empty Run goes once more through the UI thread's message queue, so redraws posted
            // there before it are done before the test reads the bitmaps.
            Run(f => { });
        }

        /// <summary>
        /// Covers Save As, Save, New, Open, a failed Save As and the refusal of files that are not
        /// valid projects.
        /// </summary>
        [Fact]
        public void SaveAsThenSaveGoToTheNewPathNewEmptiesAndOpenBringsBackEveryKind()
        {
            // Adds one partition of each of the ten kinds to the first program and keeps their
            // type names in tree order.
            Run(f => { foreach (string kind in kinds) Add<Partition>(kind); });
            string[] types = ProgramNode.Nodes.Cast<TreeNode>().Select(n => n.Tag.GetType().Name).ToArray();
            Assert.Equal(10, types.Length);
            string path = SaveAs();
            // The window title ends with the path of the project being edited.
            Assert.EndsWith(path, ProgramFixture.Form.Text);

            // The next Save writes the same file without asking.
            File.Delete(path);
            // The file was deleted just before, so its presence shows that Save wrote to the
            // remembered path without asking. The success MessageBox is closed by the fixture and
            // recorded.
            Run(f => Click("toolStripButtonSave"));
            Assert.True(File.Exists(path));
            Assert.Contains(Tools.GetMsgFunc("SaveProjectSuccess"), ProgramFixture.LastMessages);

            // New leaves the first screen with one empty program and no path.
            Answer(DialogResult.No);
            // Adding a program first changes the project, so New asks about the current project
            // and gets the queued No.
            Run(f => { Click("programToolStripMenuItem"); Click("toolStripButtonNew"); });
            // Exactly one screen, holding exactly one program with no partitions.
            Assert.Empty(Assert.Single(Assert.Single(Tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>()).Nodes);
            // With no path, the title ends in seven spaces instead of a path.
            Assert.EndsWith("       ", ProgramFixture.Form.Text);
            Open(path);
            Assert.Equal(types, ProgramNode.Nodes.Cast<TreeNode>().Select(n => n.Tag.GetType().Name));
            Assert.EndsWith(path, ProgramFixture.Form.Text);
            // After Open the last partition of the program is selected.
            Assert.Same(ProgramNode.LastNode, Sel);

            // Save As into a missing folder says so and keeps the path it had.
            string lost = Path.Combine(dir, "missing", "lost.pj");
            // The folder "missing" is never created under dir, so the save cannot be written.
            ChooseFile(lost);
            Run(f => Click("saveAsToolStripMenuItem"));
            Assert.Contains(ProgramFixture.LastMessages, m => m.StartsWith(Tools.GetMsgFunc("SaveProjError")));
            Assert.EndsWith(path, ProgramFixture.Form.Text);
            // The error leaves the config's last save path on the earlier file.
            Assert.True(LEDCfg.LoadCfg() && LEDCfg.LastSavePath == path);

            // A file that isn't a project, or holds a type from outside the program, is refused with
            // a message and builds none of its objects.
            string bad = NewPath();
            // A file of a few arbitrary bytes that is not a project.
            File.WriteAllBytes(bad, new byte[] { 4, 46, 116, 109, 112, 3, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3 });
            // The second file holds a real project followed by an object of a type from the test
            // assembly.
            string foreign = NewPath(), tmp = foreign + ".tmp";
            using (var fs = new FileStream(tmp, FileMode.Create))
            {
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                Project.Serialize(fs, bf);
                bf.Serialize(fs, new Foreign());
            }
            // The bytes are wrapped as BinaryWriter writes them: the string ".tmp" with its length
            // prefix, the data's length as an 8-byte integer, then the data itself.
            using (var w = new BinaryWriter(File.Create(foreign))) { w.Write(".tmp"); w.Write(new FileInfo(tmp).Length); w.Write(File.ReadAllBytes(tmp)); }
            foreach (string file in new[] { bad, foreign })
            {
                Open(file);
                Assert.Contains(ProgramFixture.LastMessages, m => m.StartsWith(Tools.GetMsgFunc("OpenFailed")));
            }
            // Built is set only if the formatter rebuilds a Foreign object, so false shows the
            // program refused the type before building it.
            Assert.False(Foreign.Built);
        }

        /// <summary>
        /// A type known only to the tests. Its OnDeserialized callback records any deserialization
        /// of it in Built.
        /// </summary>
        [Serializable]
        class Foreign
        {
            public static bool Built;
            [System.Runtime.Serialization.OnDeserialized]
            void Done(System.Runtime.Serialization.StreamingContext c) { Built = true; }
        }

        /// <summary>
        /// Covers Open data folder, both answers to the quit question, and the start loading the
        /// last saved project.
        /// </summary>
        [Fact]
        public void OpenDataFolderThenExitSavesAndTheLastProjectOpensAtStart()
        {
            string path = NewPath();
            // The data folder opens without a message and without a modal window.
            Run(f => { Add<Zone_Lunar>("lunar"); Click("openDirtoolStripMenuItem"); });
            Assert.Empty(ProgramFixture.LastMessages);
            // The quit question offers Cancel, which keeps the program and saves nothing.
            int buttons = 0;
            // The handler counts the buttons of the quit question and answers Cancel.
            ProgramFixture.OnDialog<Form>(d => { buttons = d.Controls.OfType<Button>().Count(); return DialogResult.Cancel; });
            Run(f => Click("exitAppToolStripMenuItem"));
            // Two buttons on the quit question; the Cancel answer leaves the project unsaved.
            Assert.Equal(2, buttons);
            Assert.False(File.Exists(path));
            // The program keeps running: a later closing handler cancels once Exit has saved.
            FormClosingEventHandler keep = (s, e) => e.Cancel = true;
            // OK to the quit question comes first. The project has no path yet, so the save dialog
            // comes next and gets the path.
            Answer(DialogResult.OK);
            ChooseFile(path);
            Run(f =>
            {
                // This handler is added after the program's own ones, so Exit saves first and then
                // the close is cancelled, and later tests keep a running program. It is removed in
                // the same Run so later closes are not blocked.
                f.FormClosing += keep;
                Click("exitAppToolStripMenuItem");
                f.FormClosing -= keep;
            });
            Assert.True(File.Exists(path) && LEDCfg.LoadCfg());
            Assert.Equal(path, LEDCfg.LastSavePath);

            // At start the program loads the project path.xml names.
            Run(f =>
            {
                ((LEDScreen)Tree.Nodes[0].Tag).Dispose();
                // The screen is disposed so LoadLastProject rebuilds the tree from the project
                // path.xml names, as it does at start.
                ProgramFixture.Call("LoadLastProject");
            });
            // The reloaded project holds the lunar partition, and it is selected.
            Assert.IsType<Zone_Lunar>(ProgramNode.Nodes[0].Tag);
            Assert.Same(ProgramNode.Nodes[0], Sel);
        }

        /// <summary>
        /// Adds a program three ways: from the menu, the tool strip and the screen's context menu.
        /// </summary>
        [Fact]
        public void AddProgramFromMenuToolStripAndScreenMenu()
        {
            Run(f =>
            {
                // With the screen selected the first tab, the screen's page, is shown.
                Tree.SelectedNode = Tree.Nodes[0];
                Assert.Equal(0, Get<TabControl>("tabControl1").SelectedIndex);
                foreach (string item in new[] { "programToolStripMenuItem", "toolStripButtonProgram", "programToolStripMenuItemScreen" })
                {
                    // The screen's context menu item is clicked with the screen selected; the
                    // other two are clicked with the last program selected. Each adds the program
                    // after the last one, selects it and shows tab 1, the program page.
                    Tree.SelectedNode = item.EndsWith("Screen") ? Tree.Nodes[0] : Tree.Nodes[0].LastNode;
                    Click(item);
                    Assert.Same(Tree.Nodes[0].LastNode, Sel);
                    Assert.Equal(1, Get<TabControl>("tabControl1").SelectedIndex);
                }
            });
            // The program from New plus the three added, numbered 1 to 4 after the last dash of
            // their names.
            Assert.Equal(new[] { "1", "2", "3", "4" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text.Split('-').Last()));
            // With several programs none plays endlessly.
            Assert.All(Tree.Nodes[0].Nodes.Cast<TreeNode>(), n => Assert.Equal(PlayCountMode.PlayByCount, ((LEDProgram)n.Tag).PlayCountMode));
        }

        /// <summary>
        /// Clicks all three controls of every kind, giving 30 clicks.
        /// </summary>
        [Fact]
        public void EachPartitionKindIsAddedFromMenuToolStripAndContextMenuAndShowsItsPage()
        {
            var added = new List<TreeNode>();
            Run(f =>
            {
                foreach (string kind in kinds)
                {
                    foreach (string item in new[] { kind + "ToolStripMenuItem", Button(kind), kind + "ToolStripMenuItemProgram" })
                    {
                        Tree.SelectedNode = ProgramNode;
                        Click(item);
                        // A click that adds a partition selects a new level-2 node. A refused
                        // click adds nothing, so only new partition nodes are counted.
                        if (Sel.Level == 2 && !added.Contains(Sel)) added.Add(Sel);
                        // Each partition's own page index decides the tab shown after it is added.
                        Assert.Equal(((IGetPropertyPageIndex)Sel.Tag).GetPropertyPageIndex(), Get<TabControl>("tabControl1").SelectedIndex);
                    }
                }
            });
            // Three of each kind but one background: the second and third are refused.
            Assert.Equal(28, added.Count);
            // Ten kinds × 3 = 30 clicks, less the two refused backgrounds = 28. The only messages
            // are those two refusals, in that order.
            Assert.Equal(new[] { Tools.GetMsgFunc("BackgroundExist"), Tools.GetMsgFunc("BackgroundExist") }, ProgramFixture.LastMessages);
            Assert.All(added, n => Assert.True(n.Parent == ProgramNode && n.Text != ""));
        }

        /// <summary>
        /// Covers the subtitle page: text, colours, font, effect and border reach the canvas and
        /// survive Save As and Open, and a locked text file does not stop the window.
        /// </summary>
        [Fact]
        public void SubtitlePageChangesShowOnTheCanvasAndInTheSavedProject()
        {
            Zone_SubTitle zone = null;
            // The page's controls exist before any subtitle is added, so the box is fetched once
            // and used for every subtitle selected later.
            RichTextBox rtb = OnPage<RichTextBox>("SubTitle", "richTextBox1");
            Parsed(f =>
            {
                zone = Add<Zone_SubTitle>("subtitle");
                // Typing into the page's box writes the partition's RTF file and queues a parse,
                // which Parsed waits for.
                rtb.Text = "WWW";
            });
            Assert.Equal("WWW", TextOf(zone.RtfObj.Path));
            // Typed in the box's red, with no background of another colour behind the letters.
            Assert.Contains(Color.Red.ToArgb(), Pixels(zone));
            // The page's window colour would show if a box-coloured background were drawn behind
            // the letters.
            Assert.DoesNotContain(SystemColors.Control.ToArgb(), Pixels(zone));
            var fonts = OnPage<ComboBox>("SubTitle", "comboBoxExFont");
            Color picked = Color.Empty;
            Parsed(f =>
            {
                // The background is picked from its button's palette: a click on the first swatch.
                var bg = OnPage<ColorButton>("SubTitle", "colorButtonBg");
                // The colour button opens its drop-down palette; a left click at (10, 10) on the
                // control hosted in the first item picks the first swatch, which is then read from
                // Colors[0].
                bg.PerformClick();
                ProgramFixture.CallOn(((ToolStripControlHost)Of<ToolStripDropDown>(bg, "dropDown").Items[0]).Control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                picked = bg.Colors[0];
                rtb.SelectAll();
                OnPage<ColorButton>("SubTitle", "colorButtonText").Color = Color.Lime;
                // The last font in the list and the second effect, so both differ from the ones
                // the new subtitle starts with.
                fonts.SelectedIndex = fonts.Items.Count - 1;
                OnPage<ComboBox>("SubTitle", "comboBoxExEffect").SelectedIndex = 1;
                OnPage<CheckBox>("SubTitle", "chkBoxXEnabled").Checked = true;
            });
            Assert.Contains(Color.Lime.ToArgb(), Pixels(zone));
            byte effect = zone.Effect.effect;
            // The default effect is continuous left, so a different stored effect shows the combo
            // box choice reached the partition.
            Assert.NotEqual((byte)Effect.ContinuousLeft, effect);
            Assert.Equal(fonts.Text, rtb.SelectionFont.Name);

            Open(SaveAs());
            var opened = (Zone_SubTitle)ProgramNode.Nodes[0].Tag;
            Assert.Equal("WWW", TextOf(opened.RtfObj.Path));
            Assert.Equal(effect, opened.Effect.effect);
            Assert.True(opened.BorderEnableFlag);
            Assert.Contains(Color.Lime.ToArgb(), Pixels(opened));
            // After Open the page shows the reopened subtitle, and its text still carries the
            // chosen font.
            Assert.Equal(fonts.Text, rtb.SelectionFont.Name);
            Assert.Equal(picked.ToArgb(), opened.BgColor.ToArgb());

            // A text file locked by another program skips the save, and the window keeps answering.
            Run(f => Tree.SelectedNode = opened.Node);
            // The RTF file is opened with no sharing, so the program cannot write it while this
            // stream is held.
            using (new FileStream(opened.RtfObj.Path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.True(System.Threading.Tasks.Task.Run(() => Run(f => rtb.Text = "VVV")).Wait(5000));
        }

        /// <summary>
        /// Covers Select All, Cut and two Pastes from the text editor's context menu, and typing in
        /// text smaller than the size box's least size.
        /// </summary>
        [Fact]
        public void SelectAllCutPastePasteFromTheRichTextMenuPastesAtTheCaret()
        {
            Zone_Richview zone = null;
            ProgramFixture.OnDialog<FormRtfEdit>(d =>
            {
                var box = Of<RichTextBox>(d, "richTextBox1");
                // Typed over the item's text.
                box.SelectAll();
                // The item's text is replaced by "XYZ".
                box.SelectedText = "XYZ";
                // A right click on the box opens the menu with the box as its source.
                ProgramFixture.CallOn(box, "WndProc", Message.Create(box.Handle, 0x7B, box.Handle, (IntPtr)(-1)));
                // Select All then Cut leaves the box empty with "XYZ" on the clipboard, and the
                // two Pastes give "XYZXYZ".
                foreach (string item in new[] { "SelectAll", "Cut", "Paste", "Paste" }) Click("Rtf" + item + "ToolStripMenuItem");
                // Text below the size box's least size (8): the caret goes into it and what is typed there is saved.
                box.SelectAll();
                box.SelectionFont = new Font(box.Font.FontFamily, 6);
                // The caret after the first letter: typing "Q" gives "XQYZXYZ", the text checked
                // in the saved item file.
                box.Select(1, 0);
                box.SelectedText = "Q";
                // OK closes the editor as accepted, so the program saves the edited text into the
                // item's file.
                return DialogResult.OK;
            });
            Run(f =>
            {
                zone = Add<Zone_Richview>("richtext");
                OnPage<ToolStripItem>("Richview", "toolStripButtonEdit").PerformClick();
            });
            Assert.Equal("XQYZXYZ", TextOf(zone.GetItemPath(0)));
        }

        /// <summary>
        /// Covers a colourful word: its text shows at the end of the item list.
        /// </summary>
        [Fact]
        public void AnEditedColourfulWordShowsItsTextInTheList()
        {
            ProgramFixture.OnDialog<FormColorfulWordEditor>(d =>
            {
                Of<TextBox>(d, "textBoxContent").Text = "HELLO";
                Of<Button>(d, "buttonOK").PerformClick();
                // The editor's OK button closes it itself, so the handler returns None.
                return DialogResult.None;
            });
            Run(f =>
            {
                Add<Zone_Richview>("richtext");
                OnPage<ToolStripItem>("Richview", "toolStripButton1").PerformClick();
            });
            Assert.EndsWith("HELLO", OnPage<ListBox>("Richview", "listBox1").Items.Cast<string>().Last());
        }

        /// <summary>
        /// Covers a local GIF chosen in the editor: the page shows its frame count.
        /// </summary>
        [Fact]
        public void ALocalGifShowsItsFrameCount()
        {
            string gif = Path.Combine(dir, "two-frames.gif");
            // A small two-frame GIF, written from the embedded bytes.
            File.WriteAllBytes(gif, Convert.FromBase64String("R0lGODlhBAACAPAAAP8AAP///yH5BAAUAAAAIf8LTkVUU0NBUEUyLjADAQAAACH/C0ltYWdlTWFnaWNrDWdhbW1hPTAuNDU0NTUALAAAAAAEAAIAAAIDhG8FACH5BAAUAAAAIf8LSW1hZ2VNYWdpY2sNZ2FtbWE9MC40NTQ1NQAsAAAAAAQAAgCAAP8A////AgOEbwUAOw=="));
            ProgramFixture.OnDialog<FormLocalGifEditor>(d =>
            {
                Of<TextBox>(d, "textBoxPath").Text = gif;
                Of<Button>(d, "buttonOK").PerformClick();
                return DialogResult.None;
            });
            Run(f =>
            {
                Add<Zone_Animation>("magic");
                // Choosing the first radio button first makes the open button open the local GIF
                // editor.
                OnPage<RadioButton>("Movie", "radioButton1").PerformClick();
                OnPage<Button>("Movie", "buttonXOpenFile").PerformClick();
            });
            Assert.Equal("2", OnPage<Control>("Movie", "textBoxXTotalFrameCount").Text);
        }

        /// <summary>
        /// Covers flash text on two animation zones: editing one leaves the other unchanged, and
        /// both texts survive Save As and Open.
        /// </summary>
        [Fact]
        public void EachAnimationZoneKeepsItsOwnFlashText()
        {
            Zone_Animation[] zones = null;
            Run(f => zones = new[] { Add<Zone_Animation>("magic"), Add<Zone_Animation>("magic") });
            ProgramFixture.OnDialog<FormSwfTextEdit>(d => { Of<TextBox>(d, "textBoxText").Text = "AAA"; Of<Button>(d, "buttonOK").PerformClick(); return DialogResult.None; });
            // Only the first zone is selected when its page's button opens the flash text editor.
            Run(f => { Tree.SelectedNode = zones[0].Node; OnPage<Button>("Movie", "button1").PerformClick(); });
            // Reads the value of the flash property named "Text" of a zone's movie.
            Func<Zone_Animation, object> text = z => z.Movie.BgProperties.Single(p => p.Name == "Text").Value;
            Assert.NotEqual("AAA", text(zones[1]));

            Open(SaveAs());
            var opened = ProgramNode.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<Zone_Animation>().ToArray();
            // The reopened zones are in tree order: the first holds the edited text, the second
            // the text it had before.
            Assert.Equal(new[] { "AAA", text(zones[1]) }, opened.Select(text));
        }

        /// <summary>
        /// Covers date format, count target date, weather city and industry sensor: each changes
        /// the canvas and survives Save As and Open.
        /// </summary>
        [Fact]
        public void FormatCountTargetCityAndSensorShowOnTheCanvasAndInTheSavedProject()
        {
            Partition[] zones = null;
            int[] before = null;
            // Three days ahead, so the count shows a whole number of days.
            DateTime goal = DateTime.Today.AddDays(3);
            Run(f =>
            {
                zones = new[] { "dateTime", "count", "weather", "industry" }.Select(Add<Partition>).ToArray();
                // The date alone and the days alone, so the time of day does not change the canvas.
                Tree.SelectedNode = zones[0].Node;
                OnPage<CheckBox>("DateTime", "checkBoxXDate").Checked = true;
                OnPage<CheckBox>("DateTime", "checkBoxXTime").Checked = false;
                Tree.SelectedNode = zones[1].Node;
                // The count hides hours, minutes and seconds and so shows only days.
                foreach (string unit in new[] { "Hour", "Minute", "Second" }) OnPage<CheckBox>("Count", "checkBoxXShow" + unit).Checked = false;
                // Hashes of the four pictures before the changes, compared after Parsed.
                before = zones.Select(Hash).ToArray();
            });
            Parsed(f =>
            {
                Tree.SelectedNode = zones[0].Node;
                OnPage<ComboBox>("DateTime", "comboBoxExDate").SelectedIndex = 3;
                Tree.SelectedNode = zones[1].Node;
                OnPage<DateTimePicker>("Count", "dateTimePickerDate").Value = goal;
                Tree.SelectedNode = zones[2].Node;
                // the lists as the start reads them from a weather.xml the weather service gave
                WeatherFormatHelper.doc.LoadXml("<Root><Provinces><Province>广东</Province><Citys><City>广州</City><City>深圳</City></Citys></Provinces></Root>");
                WeatherBackgroundWorker.InitProvinceComboBox(OnPage<ComboBox>("Weather", "comboBoxProvince"));
                // Clearing the selection first makes the next line a change, even if the province
                // was already selected.
                OnPage<ComboBox>("Weather", "comboBoxProvince").SelectedIndex = -1;
                OnPage<ComboBox>("Weather", "comboBoxProvince").SelectedItem = "广东";
                // The second city of the list, checked after Open.
                OnPage<ComboBox>("Weather", "comboBoxCity").SelectedItem = "深圳";
                OnPage<ColorButton>("Weather", "colorButtonText").Color = Color.Lime;
                OnPage<TextBox>("Weather", "textBoxCity").Text = "Shenzhen";
                Tree.SelectedNode = zones[3].Node;
                OnPage<ComboBox>("Industry", "comboBoxExSensorNo").SelectedIndex = 7;
                // The NumericUpDown's inner TextBox. Typing "4" and then "0" as two keystrokes
                // over the selected text gives "40", the Alarm value checked after Open.
                TextBox threshold = OnPage<Control>("Industry", "numericUpDownThreshold").Controls.OfType<TextBox>().First();
                threshold.SelectAll();
                threshold.SelectedText = "4";
                threshold.SelectedText = "0";
                // The sensor's value is known only on the card; the canvas shows the unit.
                OnPage<TextBox>("Industry", "textBoxUnit").Text = "C";
            });
            // The partition's type name is the assertion message, so a failure names the partition
            // that did not change.
            for (int i = 0; i < zones.Length; i++) Assert.True(before[i] != Hash(zones[i]), zones[i].GetType().Name);
            string format = ((Zone_DateTime)zones[0]).DateFormat2.Format;

            Open(SaveAs());
            var opened = ProgramNode.Nodes.Cast<TreeNode>().Select(n => n.Tag).ToArray();
            Assert.Equal(format, ((Zone_DateTime)opened[0]).DateFormat2.Format);
            Assert.Equal(goal, ((Zone_Count)opened[1]).GoalDateTime.Date);
            // The count page shows the reopened target date in yyyy-MM-dd form.
            Assert.Equal(goal.ToString("yyyy-MM-dd"), OnPage<DateTimePicker>("Count", "dateTimePickerDate").Text);
            Assert.Equal("深圳", ((Zone_Weather)opened[2]).City);
            Assert.StartsWith("Shenzhen", TextOf(((Zone_Weather)opened[2]).RtfObj.Path));
            Assert.Contains(Color.Lime.ToArgb(), Pixels((Zone_Weather)opened[2]));
            Assert.Equal(7, ((Zone_Industry)opened[3]).SensorNumber);
            Assert.Equal(40, ((Zone_Industry)opened[3]).Alarm);

            // Another weather zone keeps its own text when its font style changes.
            Run(f =>
            {
                // A new weather zone is selected after it is added, so Bold applies to it and not
                // to the saved zone.
                var other = Add<Zone_Weather>("weather");
                string text = TextOf(other.RtfObj.Path);
                OnPage<ToolStripItem>("Weather", "toolStripButtonBold").PerformClick();
                Assert.Equal(text, TextOf(other.RtfObj.Path));
            });
        }

        /// <summary>
        /// Covers typed font sizes, the clock's time difference and the program's play dates, shown
        /// on the pages and kept by Save As and Open.
        /// </summary>
        [Fact]
        public void PlayDatesTypedFontSizesAndClockJetLagShowAndAreSaved()
        {
            // Begin two days ahead and end nine days ahead.
            DateTime begin = DateTime.Today.AddDays(2), end = DateTime.Today.AddDays(9);
            string[] pages = { "DateTime", "Watch", "Lunar", "Count", "Industry" };
            Partition[] zones = null;
            Run(f =>
            {
                zones = new[] { "dateTime", "watch", "lunar", "count", "industry" }.Select(Add<Partition>).ToArray();
                for (int i = 0; i < zones.Length; i++)
                {
                    // typed as Mono's box takes keys: Value read in TextChanged lags a keystroke
                    Tree.SelectedNode = zones[i].Node;
                    // The count page's control is spelled "numericUpDownFontsize"; the other four
                    // pages use "numericUpDownFontSize".
                    TextBox box = OnPage<Control>(pages[i], i == 3 ? "numericUpDownFontsize" : "numericUpDownFontSize").Controls.OfType<TextBox>().First();
                    box.SelectAll();
                    box.SelectedText = "1";
                    // Typing "1" and then "4" gives 14, the size checked on every partition.
                    box.SelectedText = "4";
                }
                // the clock's time difference: the hours alone
                Tree.SelectedNode = zones[1].Node;
                // Only the hours are typed, so the stored time difference must give 5 hours.
                OnPage<TextBox>("Watch", "textBoxXJetLagValue").Text = "5";
                Tree.SelectedNode = ProgramNode;
                OnPage<CheckBox>("Program", "checkBoxXPlayByDate").Checked = true;
                OnPage<DateTimePicker>("Program", "dateTimePickerBeginDate").Value = begin;
                OnPage<DateTimePicker>("Program", "dateTimePickerEndDate").Value = end;
            });
            // Reads the font size through the partition's "Ft" property by reflection, since the
            // five kinds do not share a type for it here.
            Func<object, float> size = z => ((Font)z.GetType().GetProperty("Ft").GetValue(z)).Size;
            Assert.All(zones, z => Assert.Equal(14f, size(z)));

            Open(SaveAs());
            Run(f => Tree.SelectedNode = ProgramNode);
            Assert.All(ProgramNode.Nodes.Cast<TreeNode>(), n => Assert.Equal(14f, size(n.Tag)));
            JetLag lag; int hours;
            // FromJetLag splits the stored value into its JetLag part and its hours.
            BITools.FromJetLag(((Zone_Watch)ProgramNode.Nodes[1].Tag).JetLag, out lag, out hours);
            Assert.Equal(5, hours);
            Assert.Equal(new[] { begin, end }, new[] { Program.BeginDate.Date, Program.EndDate.Date });
            // The program page shows both reopened dates in yyyy-MM-dd form.
            Assert.Equal(new[] { begin, end }.Select(d => d.ToString("yyyy-MM-dd")), new[] { "Begin", "End" }.Select(n => OnPage<DateTimePicker>("Program", "dateTimePicker" + n + "Date").Text));

            // Another date-time zone keeps its own time difference and double-line style when its page is changed.
            Run(f =>
            {
                // The first partition is the date-time zone; its time difference and double-line
                // style are changed before another one is added.
                Tree.SelectedNode = ProgramNode.Nodes[0];
                OnPage<TextBox>("DateTime", "textBoxXJetLagValue").Text = "3";
                OnPage<ComboBox>("DateTime", "comboBoxExDoubleLineStyle").SelectedIndex = 2;
                var other = Add<Zone_DateTime>("dateTime");
                // A change on the page while the new zone is selected must not carry over the
                // values set on the first zone.
                OnPage<CheckBox>("DateTime", "checkBoxXWeek").Checked ^= true;
                BITools.FromJetLag(other.JetLag, out lag, out hours);
                // The new zone keeps 0 hours and the first double-line style.
                Assert.Equal(new object[] { 0, DoubleLineStyle.Style1 }, new object[] { hours, other.DblLineStyle });
            });
        }

        /// <summary>
        /// Covers background cells from the GIF cell editor on the canvas, and the one background a
        /// program may hold.
        /// </summary>
        [Fact]
        public void BackgroundCellsShowOnTheCanvasAndAProgramHoldsOneBackground()
        {
            ProgramFixture.OnDialog<FormGifCellEditor>(d =>
            {
                // 6 cells in 3 colours
                Of<NumericUpDown>(d, "numericUpDownCount").Value = 6;
                // Each Add adds one more colour.
                Of<Button>(d, "buttonAdd").PerformClick();
                Of<Button>(d, "buttonAdd").PerformClick();
                Of<Button>(d, "buttonOK").PerformClick();
                return DialogResult.None;
            });
            Run(f =>
            {
                var zone = Add<Zone_Background>("backG");
                int hash = Hash(zone);
                // The new background is 64 wide and its first combo box lists two entries.
                Assert.Equal("64", OnPage<Control>("Background", "numericUpDownWidth").Text);
                Assert.Equal(2, OnPage<ComboBox>("Background", "comboBox1").Items.Count);
                OnPage<RadioButton>("Background", "radioButtonGif").PerformClick();
                // With the GIF choice selected, button3 opens the cell editor.
                OnPage<Button>("Background", "button3").PerformClick();
                Assert.NotEqual(hash, Hash(zone));
                Assert.Contains(Color.Red.ToArgb(), Pixels(zone));
                // The delete question is answered Yes, so the background is removed and the
                // program holds no background.
                Answer(DialogResult.Yes);
                Click("deleteToolStripMenuItem");

                // A subtitle's flash background is the program's one background.
                Add<Zone_SubTitle>("subtitle");
                // OnClick is called directly on the flash background check box, so its click
                // handler runs for the subtitle.
                ProgramFixture.CallOn(OnPage<CheckBox>("SubTitle", "checkBox1"), "OnClick", EventArgs.Empty);
                // The subtitle's flash background counts as the program's background, so adding
                // one is refused.
                Click("toolStripButtonBackG");
            });
            Assert.Equal(Tools.GetMsgFunc("BackgroundExist"), ProgramFixture.LastMessages.Last());
            // The refused click adds nothing, so the subtitle is the program's only partition.
            Assert.IsType<Zone_SubTitle>(Assert.Single(ProgramNode.Nodes.Cast<TreeNode>()).Tag);
        }

        /// <summary>
        /// Covers deleting a partition by key and by menu, deleting a program, and copying and
        /// pasting a partition and a program.
        /// </summary>
        [Fact]
        public void DeleteThenCopyAndPasteAProgramAndAPartition()
        {
            Run(f =>
            {
                // Adds a second program, deleted later, so deleting it leaves one program.
                Click("programToolStripMenuItem");
                Partition a = Add<Zone_Count>("count"), b = Add<Zone_Lunar>("lunar");
                Answer(DialogResult.Yes);
                // The Delete key on the lunar's canvas control deletes it once the question is
                // answered Yes.
                ProgramFixture.CallOn(b.DisplayCtrl, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Its canvas control is removed from the program's canvas.
                Assert.DoesNotContain(b.DisplayCtrl, Program.DisplayCtrl.Controls.Cast<Control>());
                Tree.SelectedNode = a.Node;
                Answer(DialogResult.Yes);
                Click("deleteToolStripMenuItem");
                Assert.Empty(ProgramNode.Nodes);
                Tree.SelectedNode = Tree.Nodes[0].LastNode;
                Answer(DialogResult.Yes);
                // The last program, the one added at the start, is deleted with the tool strip
                // button.
                Click("toolStripButtonDelete");
            });
            Assert.Single(Tree.Nodes[0].Nodes);
            // Each of the three delete questions is recorded, answered ones too.
            Assert.Equal(3, ProgramFixture.LastMessages.Count);

            Run(f =>
            {
                var count = Add<Zone_Count>("count");
                Click("copyToolStripMenuItemPartition");
                Tree.SelectedNode = ProgramNode;
                // Pasting with the program selected adds the copy as its last partition.
                Click("pasteToolStripMenuItemProgram");
                var copy = (Zone_Count)ProgramNode.LastNode.Tag;
                // The copy keeps the original's rectangle and sits on the same program canvas.
                Assert.Equal(count.BorderRect, copy.BorderRect);
                Assert.Same(Program.DisplayCtrl, copy.DisplayCtrl.Parent);
                Tree.SelectedNode = ProgramNode;
                Click("copyToolStripMenuItem");
                // The pasted program is added after the first one, so its name ends in "-2" and it
                // holds both counts.
                Click("pasteToolStripMenuItem");
            });
            TreeNode pasted = Tree.Nodes[0].LastNode;
            Assert.EndsWith("-2", pasted.Text);
            Assert.Equal(new[] { typeof(Zone_Count), typeof(Zone_Count) }, pasted.Nodes.Cast<TreeNode>().Select(n => n.Tag.GetType()));
        }

        /// <summary>Presses the left button at (x, y) on the box, moves by (dx, dy) and lets go.</summary>
        static void Drag(Control box, int x, int y, int dx, int dy)
        {
            // Sends a mouse event named by ev to the box at the point moved k steps of (dx, dy)
            // from (x, y): k = 0 is the start and k = 1 the end.
            Action<string, MouseButtons, int> m = (ev, b, k) => ProgramFixture.CallOn(box, ev, new MouseEventArgs(b, 1, x + dx * k, y + dy * k, 0));
            // A move with no button first places the pointer at the start before the press.
            m("OnMouseMove", MouseButtons.None, 0);
            m("OnMouseDown", MouseButtons.Left, 0);
            m("OnMouseMove", MouseButtons.Left, 1);
            m("OnMouseUp", MouseButtons.Left, 1);
        }

        /// <summary>
        /// Covers moving and resizing a partition with the mouse, and typing its position and size.
        /// </summary>
        [Fact]
        public void DragAndResizeOnTheCanvasAndTypeXYWidthHeight()
        {
            Run(f =>
            {
                var zone = Add<Zone_Count>("count");
                Control box = zone.DisplayCtrl;
                // cell is the number of screen pixels per LED at the current zoom, so canvas
                // offsets are multiples of it.
                int cell = Program.ZoomMultiple, w = zone.Width;
                // The middle moves the box two cells right and one down; the right edge resizes it.
                Drag(box, box.Width / 2, box.Height / 2, 2 * cell, cell);
                Assert.Equal(new Point(2, 1), zone.BorderRect.Location);
                Assert.Equal("2", OnPage<Control>("Count", "numericUpDownX").Text);
                // A press on the last pixel column takes the right edge; moving it one cell left
                // makes the width one LED less.
                Drag(box, box.Width - 1, box.Height / 2, -cell, 0);
                Assert.Equal(w - 1, zone.Width);
                Assert.Equal((w - 1).ToString(), OnPage<Control>("Count", "numericUpDownWidth").Text);

                foreach (var v in new[] { "X=0", "Y=3", "Width=20", "Height=10" })
                    OnPage<Control>("Count", "numericUpDown" + v.Split('=')[0]).Text = v.Split('=')[1];
                Assert.Equal(new Rectangle(0, 3, 20, 10), zone.BorderRect);
                // On the canvas each LED is cell pixels wide: with cell 2 the box is (0, 6, 40,
                // 20).
                Assert.Equal(new Rectangle(0, 3 * cell, 20 * cell, 10 * cell), box.Bounds);
            });
        }

        /// <summary>
        /// Covers moving in steps, stretching and pressing, the align and size buttons, and
        /// stopping at a neighbour, all inside the program border.
        /// </summary>
        [Fact]
        public void AlignStretchAndFineMovesInsideTheProgramBorder()
        {
            Run(f =>
            {
                Tree.SelectedNode = ProgramNode;
                // Enabling the program border gives a border width b, which the aligns keep clear.
                OnPage<CheckBox>("Program", "chkBoxXEnabled").Checked = true;
                Click("toolStripButtonZoomIn");
                Click("toolStripButtonZoomIn");
                // w and h are the program's size in LEDs, from its canvas size divided by the
                // pixels per LED.
                int cell = Program.ZoomMultiple, b = Program.BorderHeight, w = Program.DisplayCtrl.Width / cell, h = Program.DisplayCtrl.Height / cell;
                Assert.True(cell > 1 && b > 0);
                var zone = Add<Zone_Richview>("richtext");
                // Up, Up, Down leaves a -1 offset; Stretch then Press twice leaves a -1 stretch.
                foreach (string m in new[] { "Up", "Up", "Down", "Stretch", "Press", "Press" }) Click("toolStripButton" + m);
                Assert.Equal(new[] { -1, -1 }, new[] { zone.BmpYOffset, zone.BmpHeightStretch });
                // The two labels show the offset and the stretch, read together as "-1-1".
                Assert.Equal("-1-1", Get<ToolStripItem>("toolStripLabelUpDown").Text + Get<ToolStripItem>("toolStripLabelStretch").Text);
                // An 8 × 8 zone set away from every edge, at LED (12, 12).
                zone.DisplayCtrl.Bounds = new Rectangle(12 * cell, 12 * cell, 8 * cell, 8 * cell);
                Click("toolStripButtonLeft");
                Click("toolStripButtonTop");
                Assert.Equal(new Point(b, b), zone.BorderRect.Location);
                Click("toolStripButtonRight");
                Click("toolStripButtonBottom");
                // Right and bottom keep the border clear: with w = 64 and b = 1 the zone ends at x
                // = 64 - 1 - 8 = 55.
                Assert.Equal(new Point(w - b - 8, h - b - 8), zone.BorderRect.Location);
                Click("toolStripButtonWidth");
                Click("toolStripButtonHeight");
                // Width and height fill the space inside the border.
                Assert.Equal(new Rectangle(b, b, w - 2 * b, h - 2 * b), zone.BorderRect);

                // A neighbour on the left stops the align and the full stretch.
                zone.DisplayCtrl.Bounds = new Rectangle(20 * cell, b * cell, 8 * cell, 8 * cell);
                // An 8 × 8 count at the program's inner top-left corner, in the same rows as the
                // zone.
                Add<Zone_Count>("count").DisplayCtrl.Bounds = new Rectangle(b * cell, b * cell, 8 * cell, 8 * cell);
                Tree.SelectedNode = zone.Node;
                Click("toolStripButtonLeft");
                // Aligning left stops at the count's right edge, b + 8.
                Assert.Equal(b + 8, zone.X);
                // Touching it, the zone stays.
                Click("toolStripButtonLeft");
                Assert.Equal(b + 8, zone.X);
                // One LED off the neighbour again, so Full has room to move the zone.
                zone.DisplayCtrl.Left += cell;
                Click("toolStripButtonFull");
                // Full fills from the neighbour's right edge to the inner right edge, over the
                // full inner height.
                Assert.Equal(new Rectangle(b + 8, b, w - 2 * b - 8, h - 2 * b), zone.BorderRect);
            });
        }

        /// <summary>
        /// Covers the program border: it moves a partition inside it, and its play type reaches the
        /// play data.
        /// </summary>
        [Fact]
        public void ProgramBorderShowsAroundThePartitionsAndReachesThePlayData()
        {
            Run(f =>
            {
                var zone = Add<Zone_Count>("count");
                Tree.SelectedNode = ProgramNode;
                OnPage<CheckBox>("Program", "chkBoxXEnabled").Checked = true;
                OnPage<ComboBox>("Program", "comboBoxExBorderPlayType").SelectedIndex = 1;
                // The count added at (0, 0) is moved to (b, b) when the border is enabled.
                Assert.Equal(new Point(Program.BorderHeight, Program.BorderHeight), zone.BorderRect.Location);
                var data = (LEDPlayData.BorderPlayData)Program.BorderObj.GetPlayData();
                // The border's play data read after the second play type is chosen.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { data.Effect, data.Period, data.Step });
            });
        }

        /// <summary>
        /// Covers the page navigator and the full preview of an image text with several pages.
        /// </summary>
        [Fact]
        public void PageNavigatorAndFullPreviewOfAMultiPageImageText()
        {
            Zone_Richview zone = null;
            ProgramFixture.OnDialog<FormRtfEdit>(d =>
            {
                Of<RichTextBox>(d, "richTextBox1").Text = string.Join("\n", Enumerable.Range(1, 12).Select(i => "LINE " + i));
                return DialogResult.OK;
            });
            Parsed(f =>
            {
                zone = Add<Zone_Richview>("richtext");
                OnPage<ToolStripItem>("Richview", "toolStripButtonEdit").PerformClick();
            });
            var nav = Get<Control>("navigator1");
            Func<string, string> text = n => Of<Control>(nav, n).Text;
            Action<string> press = n => Run(f => Of<Button>(nav, n).PerformClick());
            int pages = zone.GetFrameCount(), hash = Hash(zone);
            Assert.True(pages > 1);
            // The label shows the number of pages after a slash, for example "/3".
            Assert.Equal("/" + pages, text("labelX1"));
            press("buttonXNextPage");
            // The frame index counts from 0, while the box shows pages from 1.
            Assert.Equal(new object[] { 1, "2" }, new object[] { zone.BmpFrameIndex, text("textBoxXCurrentPage") });
            Assert.NotEqual(hash, Hash(zone));
            press("buttonXLastPage");
            Assert.Equal(pages.ToString(), text("textBoxXCurrentPage"));
            press("buttonXFirstPage");
            Assert.Equal(0, zone.BmpFrameIndex);
            Run(f => Of<Control>(nav, "textBoxXCurrentPage").Text = "99");
            // A page past the last, 99, shows the last page, index pages - 1.
            Assert.Equal(pages - 1, zone.BmpFrameIndex);
            Assert.NotEqual(hash, Hash(zone));

            // The Page button lays out every page.
            int pictures = 0;
            ProgramFixture.OnDialog<FormFullPreview>(d =>
            {
                // Counts the picture boxes on all tabs of the preview, one picture per page.
                pictures = Of<TabControl>(d, "tabControl1").TabPages.Cast<Control>().SelectMany(p => p.Controls.OfType<PictureBox>()).Count();
                return DialogResult.OK;
            });
            Run(f => Click("toolStripButtonPage"));
            Assert.Equal(pages, pictures);
        }

        /// <summary>
        /// Covers two flash text items: each keeps its own text, and the editor lists the item's
        /// parameters.
        /// </summary>
        [Fact]
        public void FlashTextItemsKeepTheirOwnTextAndTheEditorListsItsParameters()
        {
            Zone_Richview zone = null;
            foreach (string text in new[] { "AAA", "BBB" })
            {
                ProgramFixture.OnDialog<FormSwfTextEdit>(d => { Of<TextBox>(d, "textBoxText").Text = text; Of<Button>(d, "buttonOK").PerformClick(); return DialogResult.None; });
                // The richtext zone is added only on the first pass; the second pass adds its
                // flash item to the same zone.
                Run(f => { zone = zone ?? Add<Zone_Richview>("richtext"); OnPage<ToolStripItem>("Richview", "toolStripButton2").PerformClick(); });
            }
            string shown = null, rows = null;
            ProgramFixture.OnDialog<FormSwfTextEdit>(d =>
            {
                shown = Of<TextBox>(d, "textBoxText").Text;
                // Every property of the object shown in the editor's grid, as name=value pairs
                // joined by commas.
                rows = string.Join(",", TypeDescriptor.GetProperties(Of<PropertyGrid>(d, "propertyGrid1").SelectedObject).Cast<PropertyDescriptor>().Select(p => p.Name + "=" + p.GetValue(null)));
                Of<Button>(d, "buttonOK").PerformClick();
                return DialogResult.None;
            });
            // Item 0 of the list is the zone's starting item, so index 1 is the first flash item,
            // "AAA".
            Run(f => { OnPage<ListBox>("Richview", "listBox1").SelectedIndex = 1; OnPage<ToolStripItem>("Richview", "toolStripButtonEdit").PerformClick(); });
            Assert.Equal(new[] { "AAA", "Text=AAA" }, new[] { shown, rows });

            Open(SaveAs());
            zone = (Zone_Richview)ProgramNode.LastNode.Tag;
            // After Open, items 1 and 2 are the two flash items in the order they were added.
            Assert.Equal(new object[] { "AAA", "BBB" }, new[] { 1, 2 }.Select(i => zone.GetIteMovie(i).BgProperties.Single(p => p.Name == "Text").Value));
        }

        /// <summary>
        /// Covers zooming in and out to the limits, and scrolling to the canvas's right edge.
        /// </summary>
        [Fact]
        public void ZoomInAndOutAndScroll()
        {
            Run(f =>
            {
                var zone = Add<Zone_Count>("count");
                int width = ((LEDScreen)Tree.Nodes[0].Tag).ScreenBasicConfig.ScreenWidth;
                while (Get<ToolStripItem>("toolStripButtonZoomIn").Enabled) Click("toolStripButtonZoomIn");
                // At the largest zoom of 5 the program and the partition are five pixels per LED.
                Assert.Equal(new[] { 5, width * 5, zone.Width * 5 }, new[] { Program.ZoomNum, Program.DisplayCtrl.Width, zone.DisplayCtrl.Width });
                var bar = Get<HScrollBar>("hScrollBarAdv1");
                Assert.True(bar.Visible);
                // The thumb's last position shows the canvas's right edge.
                bar.Value = bar.Maximum - bar.LargeChange + 1;
                ProgramFixture.CallOn(bar, "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value));
                // The canvas's left is then the frame's width less the canvas's width, so their
                // right edges meet.
                Assert.Equal(Get<Control>("panelExFrame").Width - Program.DisplayCtrl.Width, Program.DisplayCtrl.Left);
                while (Get<ToolStripItem>("toolStripButtonZoomOut").Enabled) Click("toolStripButtonZoomOut");
                // At zoom 1 each LED is one pixel again.
                Assert.Equal(new[] { 1, width, zone.Width }, new[] { Program.ZoomNum, Program.DisplayCtrl.Width, zone.DisplayCtrl.Width });
            });
        }

        /// <summary>
        /// Covers starting and stopping the preview, and the refusal to start with overlapping
        /// partitions.
        /// </summary>
        [Fact]
        public void StartAndStopThePreviewAndOverlapIsShown()
        {
            Partition zone = null;
            // The default effect, continuous left, brings the text in from the right: a step shows
            // it in the zone's right quarter with the left half still dark.
            bool fromRight = false;
            // lit is true if any pixel in columns x0 to x1 - 1 of the zone's rows has a red value
            // above 100.
            Func<Bitmap, int, int, bool> lit = (bmp, x0, x1) => Enumerable.Range(x0, x1 - x0).Any(x => Enumerable.Range(0, zone.Height).Any(y => bmp.GetPixel(x, y).R > 100));
            // Called for each preview frame; it holds the bitmap's lock while reading it, and
            // records a frame lit in columns 48 to 63 while columns 0 to 31 are dark.
            Action<Bitmap> look = bmp => { lock (bmp) fromRight |= lit(bmp, 48, 64) && !lit(bmp, 0, 32); };
            Run(f =>
            {
                zone = Add<Zone_SubTitle>("subtitle");
                // The handler is added before Start, so the first frames are seen too.
                Of<LEDPreview.PreviewMgr>(Program, "previewMgr").Previewing += look;
                Click("toolStripButtonStart");
                // During the preview the tree and the menu are disabled and the partition's own
                // control is hidden.
                Assert.False(Tree.Enabled || Get<Control>("menuStrip1").Enabled || zone.DisplayCtrl.Visible);
            });
            // The sleep is outside Run, so the UI thread is free to play the preview.
            Thread.Sleep(1500);
            Run(f =>
            {
                Of<LEDPreview.PreviewMgr>(Program, "previewMgr").Previewing -= look;
                Assert.True(fromRight);
                Assert.NotNull(Program.DisplayCtrl.Image);
                Click("toolStripButtonStop");
                Assert.True(Tree.Enabled && Get<Control>("menuStrip1").Enabled && zone.DisplayCtrl.Visible);
                // Stop gives the controls back and clears the program canvas's preview image.
                Assert.Null(Program.DisplayCtrl.Image);

                // Two partitions on one another: the overlap is shown and nothing starts.
                Add<Zone_Lunar>("lunar");
                // The new lunar lies over the subtitle, so Start is refused and leaves the
                // controls enabled.
                Click("toolStripButtonStart");
                Assert.True(Get<ToolStripItem>("toolStripButtonStart").Enabled && Tree.Enabled);
            });
            // The only message is the overlap message, with more text after its start.
            Assert.StartsWith(Tools.GetMsgFunc("PartitionOverlapped"), Assert.Single(ProgramFixture.LastMessages));
        }

        /// <summary>
        /// Covers Cut, Paste, Select All, Copy and right-to-left from the subtitle box's context
        /// menu, and the saved text after them.
        /// </summary>
        [Fact]
        public void RichTextContextMenu()
        {
            Zone_SubTitle zone = null;
            RichTextBox rtb = OnPage<RichTextBox>("SubTitle", "richTextBox1");
            // Mono's RTF of a copied piece ends in a paragraph mark unless the box is one line.
            Func<string> text = () => rtb.Text.Replace("\n", "");
            Parsed(f =>
            {
                zone = Add<Zone_SubTitle>("subtitle");
                rtb.Text = "ABC";
                // A right-click in the box (WM_CONTEXTMENU) opens the menu on it.
                ProgramFixture.CallOn(rtb, "WndProc", Message.Create(rtb.Handle, 0x7B, rtb.Handle, new IntPtr(-1)));
                rtb.Select(1, 1);
                // Selecting one letter from index 1 and cutting it takes "B" out of "ABC".
                Click("RtfCutToolStripMenuItem");
                Assert.Equal("AC", text());
                rtb.Select(2, 0);
                // The caret at the end of "AC" pastes "B" back at the end.
                Click("RtfPasteToolStripMenuItem");
                Assert.Equal("ACB", text());
                Click("RtfSelectAllToolStripMenuItem");
                Assert.Equal(rtb.TextLength, rtb.SelectionLength);
                Click("RtfCopyToolStripMenuItem");
                rtb.Select(rtb.TextLength, 0);
                // Pasting the copied "ACB" at the end gives "ACBACB".
                Click("RtfPasteToolStripMenuItem");
                Click("RtfRightToLeftToolStripMenuItem");
                Assert.Equal(RightToLeft.Yes, rtb.RightToLeft);
                Assert.True(Get<ToolStripMenuItem>("RtfRightToLeftToolStripMenuItem").Checked);
                // The menu is closed in the same Run, so it is not left open for later tests.
                Get<ContextMenuStrip>("contextMenuStripCopy").Close();
            });
            Assert.Equal("ACBACB", text());
            // The partition's saved RTF file holds the same text as the box.
            Assert.Equal("ACBACB", TextOf(zone.RtfObj.Path));
        }
    }
}
