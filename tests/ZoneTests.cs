/*
 * Builds each partition kind inside a 64x32 single-colour program the way the editor does. Two
 * values of its main input must then give different play data and different canvas pixels. The
 * zone must also survive a pack and unpack round trip, with byte-identical play data and a lit
 * canvas. Zones are placed by Create and Add, driven by SetInput and read back through ZoneData
 * and the bitmap helpers. A separate test checks how RtfText lays out three lines for paged,
 * left-scrolling and up-scrolling effects.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
using LEDTypes;
using Xunit;

namespace Tests
{
    public class ZoneTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own 1000x1000 panel
        /// for AddProgram and AfterDeserialize.
        /// </summary>
        readonly Panel panel = new Panel { Width = 1000, Height = 1000 };

        public ZoneTests()
        {
            // An identity message function leaves node names as raw keys, such as "Watch-1".
            Tools.GetMsgFunc = s => s;
            // The temp directory must exist before the gif, tree and project files are written
            // there.
            Directory.CreateDirectory(Tools.GetTempDir());
        }

        LEDProgram NewProgram(TreeView tree, out LEDScreen screen)
        {
            // The screen node lives in the tree so that serializing tree.Nodes[0] later carries
            // the screen, program and zone chain.
            TreeNode screenNode = tree.Nodes.Add("");
            screen = new LEDScreen(screenNode);
            screenNode.Tag = screen;
            screen.ScreenBasicConfig.ScreenWidth = 64;
            screen.ScreenBasicConfig.ScreenHeight = 32;
            screen.ScreenBasicConfig.ScreenColor = ScreenColorType.SingleColor;
            // AddProgram returns a node whose Tag is the program.
            return (LEDProgram)screen.AddProgram(panel).Tag;
        }

        // Form1.AddPartition, then program.AddPartition and ChangeName as every Add*Click does
        static T Add<T>(LEDProgram program, T zone) where T : Partition
        {
            TreeNode node = program.Node.Nodes.Add("");
            zone.Node = node;
            node.Tag = zone;
            Size s = program.SizeWidthoutBorder;
            // The kind's default size is clipped to the program's size inside its border.
            zone.Width = Math.Min(s.Width, zone.DefaultSize.Width);
            zone.Height = Math.Min(s.Height, zone.DefaultSize.Height);
            // The canvas control is the dot size times ZoomMultiple; at a zoom of 4, a 32-dot
            // width becomes 128 pixels.
            zone.DisplayCtrl.Width = zone.Width * program.ZoomMultiple;
            zone.DisplayCtrl.Height = zone.Height * program.ZoomMultiple;
            // X and Y both use BorderHeight, placing the zone just inside the border on both axes.
            zone.X = program.BorderHeight;
            zone.Y = program.BorderHeight;
            zone.DisplayCtrl.Left = program.BorderHeight * program.ZoomMultiple;
            zone.DisplayCtrl.Top = program.BorderHeight * program.ZoomMultiple;
            // ChangeName runs after AddPartition, and the test expects the first zone of a kind to
            // be numbered 1.
            program.AddPartition(zone);
            zone.ChangeName(Tools.GetMsgFunc);
            return zone;
        }

        // Each kind as Form1.Partitions/Form1.Project Add*Click creates it (no swf resources: GetTextSwf/GetBgSwf give null)
        static Partition Create(string kind, LEDProgram program)
        {
            // The order of steps differs by kind. SubTitle and Animation relocate before Add.
            // Background sets DragLimit separately, since its constructor gets null, and relocates
            // after Add.
            switch (kind)
            {
                case "SubTitle":
                    var sub = new Zone_SubTitle(program.DragLimitInfo, null, null, 1);
                    // The lambda answers null for every name asked.
                    sub.Relocate(n => null);
                    Add(program, sub);
                    // Copied after Add, because Add sets the zone's Width and Height.
                    sub.RtfObj.DisplaySize = sub.DisplaySize;
                    return sub;
                case "Animation":
                    var ani = new Zone_Animation(program.DragLimitInfo, null, null);
                    ani.Relocate(n => null);
                    return Add(program, ani);
                case "Background":
                    var bg = new Zone_Background(null, null, null);
                    bg.DragLimit = program.DragLimitInfo;
                    Add(program, bg);
                    bg.Relocate(n => null);
                    return bg;
                case "Watch": return Add(program, new Zone_Watch(program.DragLimitInfo, null));
                case "Lunar": return Add(program, new Zone_Lunar(program.DragLimitInfo, null));
                case "Count": return Add(program, new Zone_Count(program.DragLimitInfo, null));
                case "Weather":
                    var w = Add(program, new Zone_Weather(program.DragLimitInfo, null, null));
                    w.RtfObj.DisplaySize = w.DisplaySize;
                    return w;
                // Any other kind string, including "Industry", builds a Zone_Industry.
                default: return Add(program, new Zone_Industry(program.DragLimitInfo, null));
            }
        }

        // The main property of each kind, set as its property page sets it; v is 0 or 1
        static void SetInput(string kind, Partition zone, int v)
        {
            // Each branch changes something that must alter both the play bytes and the drawn
            // pixels.
            switch (kind)
            {
                case "SubTitle":
                    ((Zone_SubTitle)zone).SetInitText(v == 0 ? "HI" : "HELLO WORLD, HELLO LED");
                    break;
                case "Animation":
                    // A 16x8 gif with a red bar 4 pixels wide for v=0 and 12 for v=1.
                    string gif = Tools.GetTempFileFullPath(Tools.GenerateNewFileName() + ".gif");
                    using (var bmp = new Bitmap(16, 8))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                            g.FillRectangle(Brushes.Red, 0, 0, 4 + v * 8, 8);
                        bmp.Save(gif, ImageFormat.Gif);
                    }
                    ((Zone_Animation)zone).AnimationType = BgType.LocalFile;
                    ((Zone_Animation)zone).LoadFile(gif);
                    break;
                case "Background":
                    var bg = (Zone_Background)zone;
                    bg.BgArgs.BgType = BgType.Gif;
                    // Two cells for v=0, four for v=1.
                    bg.BgArgs.CellCount = 2 + v * 2;
                    bg.GenerateAnimation();
                    break;
                case "Watch":
                    ((Zone_Watch)zone).JetLag = (byte)Tools.GetJetLag(JetLag.Positive, v * 6);
                    break;
                case "Lunar":
                    ((Zone_Lunar)zone).ShowJq = v == 1;
                    break;
                case "Count":
                    ((Zone_Count)zone).GoalDateTime = v == 0 ? new DateTime(2030, 1, 1) : new DateTime(2048, 5, 3, 14, 30, 0);
                    break;
                case "Weather":
                    var w = (Zone_Weather)zone;
                    // City is set on both the zone and its WeatherData, and the shown text is
                    // built from the data.
                    w.City = w.WeatherData.City = v == 0 ? "Rome" : "Beijing";
                    w.WeatherData.Weather = "Sunny";
                    w.SetInitText(w.WeatherData.City + Environment.NewLine + w.WeatherData.Weather);
                    break;
                default:
                    var ind = (Zone_Industry)zone;
                    // SensorNumber is 1 or 7, IntBit 2 or 4, and FloatBit stays 1.
                    ind.SensorNumber = 1 + v * 6;
                    ind.IntBit = 2 + v * 2;
                    ind.FloatBit = 1;
                    break;
            }
            // Redraw is needed so the canvas reflects the new input before Drawn reads it.
            zone.Redraw();
        }

        // The partition's bytes in its program's play data (the program holds only this zone)
        static byte[] ZoneData(LEDScreen screen, LEDProgram program)
        {
            var display = new DisplayConfiguration();
            // The full data repeats this head, then one byte that must be 1 for this single-zone
            // program, then 4 more bytes before the zone's own bytes. With a 40-byte head, the
            // zone data starts at index 45.
            byte[] head = program.GetPlayData().GenerateHeadData(screen.ScreenBasicConfig, display, 100, 100, 100);
            byte[] all = program.GetPlayData().GenerateData(screen.ScreenBasicConfig, display, 0, 100, 100, 100);
            Assert.Equal(1, all[head.Length]);
            return all.Skip(head.Length + 1 + 4).ToArray();
        }

        // What the zone shows on the canvas
        static Bitmap Drawn(Partition zone)
        {
            // Sized in canvas pixels (dots times zoom), not in dots.
            var bmp = new Bitmap(zone.DisplayCtrl.Width, zone.DisplayCtrl.Height);
            zone.DisplayCtrl.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
            return bmp;
        }

        static int[] Pixels(Bitmap bmp)
        {
            // Row-major: pixel (3,2) of a 128-wide bitmap is at index 2*128+3 = 259.
            var rst = new int[bmp.Width * bmp.Height];
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    rst[y * bmp.Width + x] = bmp.GetPixel(x, y).ToArgb();
            return rst;
        }

        static bool Lit(Bitmap bmp)
        {
            // Masking drops alpha, so black and transparent black both count as unlit.
            return Pixels(bmp).Any(p => (p & 0xffffff) != 0);
        }

        [Theory]
        [InlineData("SubTitle")]
        [InlineData("Animation")]
        [InlineData("Background")]
        [InlineData("Watch")]
        [InlineData("Lunar")]
        [InlineData("Count")]
        [InlineData("Weather")]
        [InlineData("Industry")]
        public void EachKind_PlaysAndDrawsItsInput_AndSurvivesSaveAndOpen(string kind)
        {
            var tree = new TreeView();
            LEDScreen screen;
            LEDProgram program = NewProgram(tree, out screen);
            Partition zone = Create(kind, program);
            // Animation and Background zones take other names than their kind.
            Assert.Equal(kind == "Animation" ? "Magic-1" : kind == "Background" ? "BackG-1" : kind + "-1", zone.Node.Text);

            SetInput(kind, zone, 0);
            byte[] data0 = ZoneData(screen, program);
            int[] drawn0 = Pixels(Drawn(zone));
            SetInput(kind, zone, 1);
            byte[] data1 = ZoneData(screen, program);
            Bitmap drawn1 = Drawn(zone);
            // Both the bytes and the pixels must react to the input.
            Assert.NotEqual(data0, data1);
            Assert.NotEqual(drawn0, Pixels(drawn1));
            // Guards against the second input drawing nothing at all.
            Assert.True(Lit(drawn1));

            // Form1.PackProject, then UnpackProject, LoadProject and AfterDeserialize
            string file = Tools.GetTempFileFullPath(Tools.GenerateNewFileName() + ".pj");
            // The tree file is packed first and the zone's own resources after it; unpacking reads
            // them back in the same order.
            using (var fs = new FileStream(file, FileMode.Create))
            {
                string treeFile = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
                // Updating the rect before serializing keeps the saved BorderRect current, which
                // is compared after reopening.
                zone.UpdateRect();
                using (var ts = new FileStream(treeFile, FileMode.Create))
                    new BinaryFormatter().Serialize(ts, tree.Nodes[0]);
                new PackFileHelper { Path = treeFile }.PackFile(fs);
                ((IPackFile)zone).PackFile(fs);
            }
            var tree2 = new TreeView();
            using (var fs = new FileStream(file, FileMode.Open))
            {
                // After UnPackFile, Path names the extracted tree file.
                var helper = new PackFileHelper();
                helper.UnPackFile(fs);
                using (var ts = new FileStream(helper.Path, FileMode.Open))
                    tree2.Nodes.Add((TreeNode)new BinaryFormatter().Deserialize(ts));
                ((IPackFile)tree2.Nodes[0].Nodes[0].Nodes[0].Tag).UnPackFile(fs);
            }
            // The deserialized screen is given its node back before its program is re-attached.
            var screen2 = (LEDScreen)tree2.Nodes[0].Tag;
            screen2.Node = tree2.Nodes[0];
            var program2 = (LEDProgram)tree2.Nodes[0].Nodes[0].Tag;
            // 64 and 32 repeat the screen size set in NewProgram.
            program2.AfterDeserialize(tree2.Nodes[0].Nodes[0], panel, 64, 32);
            screen2.AddDeserializeProgram(program2);
            TreeNode node2 = program2.Node.Nodes[0];
            var zone2 = (Partition)node2.Tag;
            ((IPartitionAfterDeserialize)zone2).AfterDeserialize(node2, program2.DragLimitInfo, new UpdatePartitionPosAndSizeToTextBoxDelegate[10], null, null);
            program2.BuildRelation(zone2);
            // what PartitionBackgroundWorker does for the zones AfterDeserialize queues
            zone2.Parse();
            zone2.Redraw();

            Assert.Equal(zone.GetType(), zone2.GetType());
            Assert.Equal(zone.Node.Text, node2.Text);
            Assert.Equal(zone.BorderRect, zone2.BorderRect);
            // The reopened zone must produce exactly the bytes it produced before packing.
            Assert.Equal(data1, ZoneData(screen2, program2));
            Assert.True(Lit(Drawn(zone2)));
        }

        [Fact]
        public void RtfText_LaysTextOutByEffect()
        {
            // A 64x16 zone, so one 9pt line fills one page.
            var rtf = new RtfText { DisplaySize = new Size(64, 16) };
            rtf.SetInitText("ONE" + Environment.NewLine + "TWO" + Environment.NewLine + "SIX");

            // paged effects: one line of 9pt text per 16-dot page
            rtf.UpdateBmpList(Effect.ImmediatelyShow);
            // Three lines give three pages.
            Assert.Equal(3, rtf.GetFrameCount());
            Assert.All(rtf.BmpList, b => Assert.Equal(new Size(64, 16), b.Size));
            rtf.ShowLastFrame();
            // ShowLastFrame goes to the last index, 2, and ShowNextFrame does not move past it.
            Assert.Equal(2, rtf.BmpFrameIndex);
            rtf.ShowNextFrame();
            Assert.Equal(2, rtf.BmpFrameIndex);

            // scrolling left: the lines joined into one bitmap wider than the zone
            rtf.UpdateBmpList(Effect.ContinuousLeft);
            // Left scrolling yields a single frame holding all the text in one row.
            Assert.Equal(1, rtf.GetFrameCount());
            Assert.True(rtf.CurrentPage.Width > 64);
            Assert.Equal(16, rtf.CurrentPage.Height);

            // scrolling up: the lines stacked into one bitmap taller than the zone
            rtf.LineSpace = 2;
            // LineSpace is set before rebuilding, so the stacked height includes the gaps.
            rtf.UpdateBmpList(Effect.ContinuousUp);
            Assert.Equal(64, rtf.CurrentPage.Width);
            // Three stacked lines with gaps exceed twice the 16-dot zone height.
            Assert.True(rtf.CurrentPage.Height > 32);
        }
    }
}
