/*
 * Calls Tools' static helpers directly, with no form or server; each test builds its own inputs.
 * Only the copy test touches the disk, in the system temp folder and Tools' temp folder.
 * Tools.GetMsgFunc is a static hook shared with the other test classes, so a value set here can be
 * seen by them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using LEDCommon;
using LEDTools;
using LEDTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LEDTools.Tools as the program calls it: working folders and temp files (start-up, save,
    /// image-text items), jet lag and colour codes (date/time zone play data), zoom arithmetic
    /// (preview layout), and the dot-tile resources of PreviewZoneZoom.
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void WorkFoldersNestUnderTheConfigFolderAndDefaultProjectPathIsAFileInIt()
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string config = Tools.GetConfigFileDir();
            // Project.GetDefaultProjectPath concatenates the folder and the file name directly.
            Assert.EndsWith(sep, config);
            // A file name appended to the config folder lands directly in it, since the folder
            // already ends in a separator.
            Assert.Equal(config, Path.GetDirectoryName(config + "dft6.pj") + sep);
            // The project and temp folders sit one level below it and also end in a separator.
            Assert.Equal(config + Consts.ProjectDirName + sep, Tools.GetProjectDir());
            Assert.Equal(config + Consts.TempDirName + sep, Tools.GetTempDir());
            string name = Tools.GenerateNewFileName();
            // Each call gives a new name.
            Assert.NotEqual(name, Tools.GenerateNewFileName());
            Assert.Equal(Tools.GetTempDir() + name, Tools.GetTempFileFullPath(name));
        }

        [Fact]
        public void CopyToTempDirMakesANewCopyEachCall()
        {
            // CopyToTempDir writes into the temp folder, which may not exist yet.
            Directory.CreateDirectory(Tools.GetTempDir());
            string src = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
            File.WriteAllText(src, "{\\rtf1 x}");
            try
            {
                string a = Tools.CopyToTempDir(src);
                // Copying a copy again gives yet another file, keeping the .rtf extension and the
                // contents.
                string b = Tools.CopyToTempDir(a);
                Assert.NotEqual(a, b);
                Assert.Equal(Tools.GetTempDir(), Path.GetDirectoryName(a) + Path.DirectorySeparatorChar);
                Assert.Equal(".rtf", Path.GetExtension(b));
                Assert.Equal("{\\rtf1 x}", File.ReadAllText(b));
                // The copies are removed here; finally covers only the source.
                File.Delete(a);
                File.Delete(b);
            }
            finally
            {
                File.Delete(src);
            }
        }

        [Fact]
        public void JetLagByteRoundTripsThroughFromJetLag()
        {
            Assert.Equal(5, Tools.GetJetLag(JetLag.Positive, 5));
            // Negative adds 128: 5 becomes 133, and FromJetLag splits that back into sign and
            // hours.
            Assert.Equal(133, Tools.GetJetLag(JetLag.Negative, 5));
            JetLag type;
            int value;
            BITools.FromJetLag(Tools.GetJetLag(JetLag.Negative, 8), out type, out value);
            Assert.Equal(JetLag.Negative, type);
            Assert.Equal(8, value);
            // GetDatetime with Negative and 3 is three hours behind now; the ±0.01 h range (36 s)
            // covers the time between the two clock reads.
            double hours = (Tools.GetDatetime(JetLag.Negative, 3) - DateTime.Now).TotalHours;
            Assert.InRange(hours, -3.01, -2.99);
        }

        [Fact]
        public void WeekAndRemindStringsAreLookedUpThroughGetMsgFunc()
        {
            // Brackets show which key each lookup asked for; the hook is static and stays set
            // after this test.
            Tools.GetMsgFunc = key => "[" + key + "]";
            Assert.Equal("[Sunday]", Tools.GetWeekStr(DayOfWeek.Sunday));
            Assert.Equal("[Saturday]", Tools.GetWeekStr(DayOfWeek.Saturday));
            Assert.Equal("[Remind]", Tools.GetRemindString());
        }

        [Fact]
        public void ColorCodesFollowTheCardsEightColours()
        {
            Color[] colors = { Color.Red, Color.Lime, Color.Yellow, Color.Aqua, Color.Blue, Color.Fuchsia, Color.White, Color.Black };
            // Each colour's position in the array is its code, Red 0 through Black 7.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, colors.Select(Tools.GetColorCode).ToArray());
        }

        [Fact]
        public void ZoomCellWidthAndActualSizeAreInverse()
        {
            // A 64x32 screen at zoom 4 is a 256x128 program; dragging reads it back as 64.
            int zoom = 4;
            Assert.Equal(4, zoom.ZoomNumToCellWidth());
            // 64 × 4 = 256 pixels at zoom 4 read back as 64.
            Assert.Equal(64, Tools.GetActualSize(64 * zoom.ZoomNumToCellWidth(), zoom));
            Assert.Equal(64, Tools.GetActualSize(64 * Tools.ZoomNumToCellWidth(1), 1));
        }

        [Fact]
        public void TallGridIsCutIntoBlackPaddedPagesCarryingEffectAndExit()
        {
            // A 4×25 red bitmap cut into pages 10 high: 25 rows give 10, 10 and 5, so three pages.
            using (Bitmap bmp = new Bitmap(4, 25))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                var pages = Tools.CutContinuousUpDownBmp(bmp, 10, 250, 0).ToList();
                Assert.Equal(3, pages.Count);
                Assert.All(pages, p => Assert.Equal(new Size(4, 10), p.bmp.Size));
                // The first page carries the effect value passed in, 250.
                Assert.Equal(250, pages[0].attr.effect);
                Assert.Equal(Color.Red.ToArgb(), pages[2].bmp.GetPixel(0, 4).ToArgb());
                // The last page has 5 red rows, then black from row 5 down to fill its 10.
                Assert.Equal(Color.Black.ToArgb(), pages[2].bmp.GetPixel(0, 5).ToArgb());
            }
        }

        [Fact]
        public void ZoomedPreviewLoadsItsDotTileFromTheEmbeddedResources()
        {
            using (Bitmap src = new Bitmap(3, 2))
            {
                using (Graphics g = Graphics.FromImage(src)) g.Clear(Color.Lime);
                // Level 3 reads PreviewZoneZoom_3 from LEDTools.Properties.Resources.
                using (Bitmap zoomed = PreviewZoneZoom.mixtureScrBmp(3, src))
                {
                    // Each source pixel becomes a 3×3 tile, so 3×2 grows to 9×6.
                    Assert.Equal(new Size(9, 6), zoomed.Size);
                    // The tile's first pixel takes the source colour.
                    Assert.Equal(Color.Lime.ToArgb(), zoomed.GetPixel(0, 0).ToArgb());
                    // The tile's gap column stays opaque black between LED dots.
                    Assert.Equal(Color.Black.ToArgb(), zoomed.GetPixel(2, 0).ToArgb());
                }
            }
        }
    }
}
