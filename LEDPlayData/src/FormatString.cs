using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LEDPlayData
{
    /// <summary>
    /// 格式化字符串中一个可变项(年、月、日、时、分、秒、星期)的位置
    /// </summary>
    [Serializable]
    public class FormatStringPos
    {
        /// <summary>
        /// Start and Length index the formatted text, e.g. "2024-05-06" with (5,2) is the month.
        /// A negative length runs to the end of the text.
        /// </summary>
        public FormatStringPos(int start, int length)
        {
            this.Start = start;
            this.Length = length;
        }

        public int Start { get; private set; }

        public int Length { get; private set; }

        /// <summary>
        /// Where the item was drawn by the last ShowFormatString, relative to the drawing area.
        /// </summary>
        public Point Pt { get; set; }
    }

    /// <summary>
    /// 格式化后的文本及其可变项位置
    /// </summary>
    public class FormatString
    {
        public FormatString(string text, IEnumerable<FormatStringPos> posList)
        {
            this.Text = text ?? "";
            this.PosList = posList == null ? new List<FormatStringPos>() : posList.Where(p => p != null).OrderBy(p => p.Start).ToList();
        }

        public string Text { get; private set; }

        public List<FormatStringPos> PosList { get; private set; }
    }

    /// <summary>
    /// 绘制格式化字符串
    /// </summary>
    public static class FormatStringHelper
    {
        /// <summary>
        /// Draws the text from x on, item by item. Fixed text is always drawn; the variable items
        /// (the numbers the card draws itself from its library) only when paintNumbers is set.
        /// Each item's Pt is set to where it starts, and x ends after the whole text. With
        /// useLibCellSize an item takes the library cell width and is centred in it, the same way
        /// LedPlayDataHelper.GetLibrary draws the glyphs.
        /// </summary>
        public static void ShowFormatString(FormatString fs, ref int x, int y, Graphics g, Font font, Color color, bool paintNumbers, Size libCellSize, bool useLibCellSize)
        {
            var flags = TextFormatFlags.NoPadding;
            foreach (var seg in GetSegments(fs))
            {
                if (seg.Text.Length == 0 && seg.Pos == null)
                {
                    continue;
                }
                Size sz = TextRenderer.MeasureText(g, seg.Text, font, Size.Empty, flags);
                if (seg.Pos == null)
                {
                    TextRenderer.DrawText(g, seg.Text, font, new Point(x, y), color, flags);
                    x += sz.Width;
                    continue;
                }
                seg.Pos.Pt = new Point(x, y);
                int width = useLibCellSize ? libCellSize.Width : sz.Width;
                if (paintNumbers)
                {
                    int dx = useLibCellSize ? (width - sz.Width) / 2 : 0;
                    TextRenderer.DrawText(g, seg.Text, font, new Point(x + dx, y), color, flags);
                }
                x += width;
            }
        }

        /// <summary>
        /// Width and height ShowFormatString takes for the text.
        /// </summary>
        internal static Size MeasureFormatString(FormatString fs, Font font, Size libCellSize, bool useLibCellSize)
        {
            int width = 0, height = 0;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                foreach (var seg in GetSegments(fs))
                {
                    if (seg.Text.Length == 0 && seg.Pos == null)
                    {
                        continue;
                    }
                    Size sz = TextRenderer.MeasureText(g, seg.Text, font, Size.Empty, TextFormatFlags.NoPadding);
                    bool cell = seg.Pos != null && useLibCellSize;
                    width += cell ? libCellSize.Width : sz.Width;
                    height = Math.Max(height, cell ? Math.Max(sz.Height, libCellSize.Height) : sz.Height);
                }
            }
            return new Size(width, height);
        }

        private class Segment
        {
            public string Text;
            public FormatStringPos Pos;
        }

        /// <summary>
        /// Cuts the text into fixed parts and item parts in order. Positions past the end of the
        /// text are cut to the text; an item that overlaps the previous one starts after it.
        /// </summary>
        private static IEnumerable<Segment> GetSegments(FormatString fs)
        {
            string text = fs.Text;
            int index = 0;
            foreach (var pos in fs.PosList)
            {
                int start = Math.Min(Math.Max(pos.Start, index), text.Length);
                int end = pos.Length < 0 ? text.Length : Math.Min(pos.Start + pos.Length, text.Length);
                end = Math.Max(end, start);
                yield return new Segment { Text = text.Substring(index, start - index) };
                yield return new Segment { Text = text.Substring(start, end - start), Pos = pos };
                index = end;
            }
            yield return new Segment { Text = text.Substring(index) };
        }
    }
}
