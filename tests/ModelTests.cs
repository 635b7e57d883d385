/*
 * Exercises the LED editing model without the main window. NewProgram builds a 64x32 single-colour
 * screen holding one program inside a TreeView, and Add attaches each partition to that program,
 * so every fact starts from the same model. The facts then check packing and reopening a project,
 * overlap detection, and how moves, zoom and screen resizes convert between pixels and screen
 * cells. The constructor makes message lookup return its key unchanged and creates the temp
 * directory before any file is written. All programs draw on the one shared panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
using LEDTypes;
using Xunit;

namespace Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Host panel handed to AddProgram and AfterDeserialize for every program this class
        /// builds.
        /// </summary>
        readonly Panel panel = new Panel { Width = 1000, Height = 1000 };

        public ModelTests()
        {
            // Identity lookup, so any name built from a message key, such as the ones ChangeName
            // sets, equals that key.
            Tools.GetMsgFunc = s => s;
            // Packing and the rich text items write their files here, so it has to exist before
            // the first fact runs.
            Directory.CreateDirectory(Tools.GetTempDir());
        }

        // A screen with one program, as Form1.OnlineConfig builds it
        LEDProgram NewProgram(TreeView tree, out LEDScreen screen)
        {
            // The node goes into the tree and carries the screen in Tag, so after serialization
            // the screen can be found again through tree.Nodes[0].Tag.
            TreeNode screenNode = tree.Nodes.Add("");
            screen = new LEDScreen(screenNode);
            screenNode.Tag = screen;
            // Size and colour are set before the program is added; later positions and sizes are
            // worked in these 64x32 cells.
            screen.ScreenBasicConfig.ScreenWidth = 64;
            screen.ScreenBasicConfig.ScreenHeight = 32;
            screen.ScreenBasicConfig.ScreenColor = ScreenColorType.SingleColor;
            // AddProgram returns the program's tree node, and its Tag holds the program.
            return (LEDProgram)screen.AddProgram(panel).Tag;
        }

        // Form1.AddPartition followed by what every Add*Click does
        static T Add<T>(LEDProgram program, T zone) where T : Partition
        {
            // Node and zone point at each other, which is how later code walks from a tree node to
            // its partition.
            TreeNode node = program.Node.Nodes.Add("");
            zone.Node = node;
            node.Tag = zone;
            // Size is capped by the program's area without its border, so a default size larger
            // than the screen shrinks to fit.
            Size s = program.SizeWidthoutBorder;
            zone.Width = Math.Min(s.Width, zone.DefaultSize.Width);
            zone.Height = Math.Min(s.Height, zone.DefaultSize.Height);
            // The control is measured in pixels and the zone in cells; at ZoomMultiple 2 a width
            // of 20 cells becomes 40 pixels.
            zone.DisplayCtrl.Width = zone.Width * program.ZoomMultiple;
            zone.DisplayCtrl.Height = zone.Height * program.ZoomMultiple;
            // BorderHeight is used for both X and Y, which puts the zone one border thickness in
            // from the top-left corner.
            zone.X = program.BorderHeight;
            zone.Y = program.BorderHeight;
            zone.DisplayCtrl.Left = program.BorderHeight * program.ZoomMultiple;
            zone.DisplayCtrl.Top = program.BorderHeight * program.ZoomMultiple;
            // The zone is registered only once its size and position are final; ChangeName then
            // names it through the identity lookup.
            program.AddPartition(zone);
            zone.ChangeName(Tools.GetMsgFunc);
            return zone;
        }

        /// <summary>
        /// Takes values in cells and sets pixel bounds by multiplying each by cell; with cell 2, x
        /// 40 becomes a left of 80 pixels.
        /// </summary>
        static void MoveTo(Partition p, int x, int y, int w, int h, int cell)
        {
            p.DisplayCtrl.SetBounds(x * cell, y * cell, w * cell, h * cell);
            // This call reads the pixel bounds back into the zone's cell values and reports them,
            // as the callback in the zoom fact records.
            p.UpdatePosAndSizeToTextBox();
        }

        /// <summary>
        /// Counts the partitions in the program's play data. The count byte follows the program
        /// head directly, so the head's length is that byte's offset in the full data.
        /// </summary>
        static int PlayDataPartitionCount(LEDScreen screen, LEDProgram program)
        {
            var display = new DisplayConfiguration();
            // Head and full data are built with the same configuration and the same 100 arguments,
            // so the head is exactly the leading part of the full data.
            byte[] head = program.GetPlayData().GenerateHeadData(screen.ScreenBasicConfig, display, 100, 100, 100);
            byte[] all = program.GetPlayData().GenerateData(screen.ScreenBasicConfig, display, 0, 100, 100, 100);
            return all[head.Length];
        }

        [Fact]
        public void ProjectSavedAndOpened_KeepsTreeSizesPropertiesAndMedia()
        {
            // Build a program with a rich text zone and a clock, change play settings away from
            // their defaults, then check that all of it survives pack and unpack.
            var tree = new TreeView();
            LEDScreen screen;
            LEDProgram program = NewProgram(tree, out screen);
            var text = Add(program, new Zone_Richview(program.DragLimitInfo, null));
            // Gives the rich text zone one item, whose file is later compared byte for byte with
            // the reopened copy.
            text.AddRtf(null, Effect.ImmediatelyShow, 3, ExitType.Clear, 1);
            var clock = Add(program, new Zone_DateTime(program.DragLimitInfo, null));
            // The reopened clock's control is expected at these same numbers in pixels, which
            // holds only at one pixel per cell.
            MoveTo(clock, 2, 20, 40, 10, program.ZoomMultiple);
            program.PlayCountMode = PlayCountMode.Count;
            program.PlayCount = 3;
            program.PlayByWeek = true;
            program.Sunday = false;
            // The play data must already count two partitions before saving, so the equal count
            // after reopening means something.
            Assert.Equal(2, PlayDataPartitionCount(screen, program));

            // Form1.PackProject: the serialized tree, then each partition's media
            string file = Path.Combine(Tools.GetTempDir(), Tools.GenerateNewFileName() + ".pj");
            // Stream order is the tree file first, then each partition's media in node order; the
            // unpack loop reads in this same order, so the two loops must stay matched.
            using (var fs = new FileStream(file, FileMode.Create))
            {
                string treeFile = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
                using (var ts = new FileStream(treeFile, FileMode.Create))
                    new BinaryFormatter().Serialize(ts, tree.Nodes[0]);
                var helper = new PackFileHelper { Path = treeFile };
                helper.PackFile(fs);
                foreach (TreeNode n in program.Node.Nodes)
                    (n.Tag as IPackFile).PackFile(fs);
            }

            // Form1.UnpackProject, LoadProject and AfterDeserialize
            var tree2 = new TreeView();
            // UnPackFile restores the tree file and sets its Path, and the tree is then
            // deserialized from there.
            using (var fs = new FileStream(file, FileMode.Open))
            {
                var helper = new PackFileHelper();
                helper.UnPackFile(fs);
                using (var ts = new FileStream(helper.Path, FileMode.Open))
                    tree2.Nodes.Add((TreeNode)new BinaryFormatter().Deserialize(ts));
                // Partitions take their media from the stream in the order they packed it.
                foreach (TreeNode n in tree2.Nodes[0].Nodes[0].Nodes)
                    (n.Tag as IPackFile).UnPackFile(fs);
            }
            var screen2 = (LEDScreen)tree2.Nodes[0].Tag;
            // The screen's Node is set by hand to the node it was deserialized with.
            screen2.Node = tree2.Nodes[0];
            Assert.Single(tree2.Nodes[0].Nodes);
            var program2 = (LEDProgram)tree2.Nodes[0].Nodes[0].Tag;
            // The program rebuilds its controls on the shared panel for a 64x32 screen before any
            // of its partitions are restored.
            program2.AfterDeserialize(tree2.Nodes[0].Nodes[0], panel, 64, 32);
            screen2.AddDeserializeProgram(program2);
            // Twelve null entries; each partition's AfterDeserialize receives the array.
            var procs = new UpdatePartitionPosAndSizeToTextBoxDelegate[12];
            // the image-text zone is parsed again by the background worker, as in the program
            var parsed = new System.Threading.ManualResetEvent(false);
            // Subscribed before the worker starts and before any zone is restored, so a parse that
            // finishes quickly still sets the event.
            PartitionBackgroundWorker.ParseComplete += () => parsed.Set();
            PartitionBackgroundWorker.Run();
            // Each partition is restored from its node and then linked back to the program with
            // BuildRelation.
            foreach (TreeNode n in program2.Node.Nodes)
            {
                ((IPartitionAfterDeserialize)n.Tag).AfterDeserialize(n, program2.DragLimitInfo, procs, null, null);
                program2.BuildRelation((Partition)n.Tag);
            }

            // The reopened rich text zone is parsed in the background; without this wait its item
            // file might not yet be in place.
            Assert.True(parsed.WaitOne(20000));
            Assert.Equal(new[] { text.Node.Text, clock.Node.Text }, new[] { program2.Node.Nodes[0].Text, program2.Node.Nodes[1].Text });
            var text2 = Assert.IsType<Zone_Richview>(program2.Node.Nodes[0].Tag);
            var clock2 = Assert.IsType<Zone_DateTime>(program2.Node.Nodes[1].Tag);
            Assert.Equal(clock.BorderRect, clock2.BorderRect);
            // Cells (2, 20, 40, 10) are compared with the control's pixel bounds, so this also
            // confirms the reopened zoom.
            Assert.Equal(new Rectangle(2, 20, 40, 10), clock2.DisplayCtrl.Bounds);
            Assert.Equal(text.BorderRect, text2.BorderRect);
            Assert.Equal(clock.ShowTime, clock2.ShowTime);
            // The item file must exist at the reopened path and hold the same bytes as the one
            // that was saved.
            Assert.True(File.Exists(text2.GetItemPath(0)));
            Assert.Equal(File.ReadAllBytes(text.GetItemPath(0)), File.ReadAllBytes(text2.GetItemPath(0)));
            Assert.Equal(PlayCountMode.Count, program2.PlayCountMode);
            Assert.Equal(3, program2.PlayCount);
            Assert.True(program2.PlayByWeek);
            Assert.False(program2.Sunday);
            Assert.Equal(2, PlayDataPartitionCount(screen2, program2));
        }

        [Fact]
        public void OverlapCheck_FindsOverlapButLetsNeighboursPass()
        {
            LEDScreen screen;
            LEDProgram program = NewProgram(new TreeView(), out screen);
            var a = Add(program, new Zone_DateTime(program.DragLimitInfo, null));
            var b = Add(program, new Zone_DateTime(program.DragLimitInfo, null));
            // Both zones use cell 1: a covers columns 0 to 31 and b covers 32 to 63, so they touch
            // without sharing a column.
            MoveTo(a, 0, 0, 32, 16, 1);
            MoveTo(b, 32, 0, 32, 16, 1);
            Assert.False(program.IsPartitionOverlapped(s => s));

            // Now b starts at 31 and shares column 31 with a.
            MoveTo(b, 31, 0, 32, 16, 1);
            string shown = null;
            // the check reports through a message box; close it as soon as it is up
            var timer = new Timer { Interval = 50 };
            // IsPartitionOverlapped blocks in a modal message box. The timer keeps ticking in that
            // box's message loop, records the caption of the first form it may touch and closes it
            // so the call can return.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Forms owned by another thread cannot be touched from here and are passed
                    // over.
                    if (f.InvokeRequired) continue;
                    timer.Stop();
                    shown = f.Text;
                    f.Close();
                    break;
                }
            };
            timer.Start();
            // Only after the box has been closed does the call return true; a null caption would
            // mean no box ever came up.
            Assert.True(program.IsPartitionOverlapped(s => s));
            timer.Dispose();
            Assert.NotNull(shown);
        }

        [Fact]
        public void MoveResizeAndZoom_StayWithinProgram()
        {
            LEDScreen screen;
            LEDProgram program = NewProgram(new TreeView(), out screen);
            int[] reported = null;
            // The callback records the values the zone reports each time its pixel bounds are read
            // back into cells.
            var zone = Add(program, new Zone_DateTime(program.DragLimitInfo, (x, y, w, h) => reported = new[] { x, y, w, h }));
            Assert.Same(program.DisplayCtrl, zone.DisplayCtrl.Parent);

            // a drag moves the control in pixels; the zone and the text boxes get screen cells
            screen.ZoomNum = 2;
            // At ZoomNum 2 the 64x32 program becomes 128x64 pixels.
            Assert.Equal(new Size(128, 64), program.DisplayCtrl.Size);
            // Pixel bounds (80, 40, 40, 20) are reported as the cells (40, 20, 20, 10).
            MoveTo(zone, 40, 20, 20, 10, 2);
            Assert.Equal(new[] { 40, 20, 20, 10 }, reported);
            Assert.Equal(new Rectangle(40, 20, 20, 10), zone.BorderRect);

            // a smaller screen pulls the zone back inside the program
            program.ChangeSize(new Size(48, 24));
            Assert.Equal(new Size(96, 48), program.DisplayCtrl.Size);
            // The screen shrinks to 48x24 cells. The zone's right edge of 60 is over 48, so X
            // drops by 12 to 28; its bottom of 30 is over 24, so Y drops by 6 to 14. The size
            // stays 20x10, which at zoom 2 is 40x20 pixels at (56, 28).
            Assert.Equal(new Rectangle(28, 14, 20, 10), zone.BorderRect);
            Assert.Equal(new Rectangle(56, 28, 40, 20), zone.DisplayCtrl.Bounds);
        }
    }
}
