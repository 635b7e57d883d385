/*
 * Renders up to three text items (tg, nl, jq) into a new bitmap the size of a given rectangle, on
 * one, two or three lines, and reports where each item was drawn. GetLunarBmp copies its arguments
 * into static fields under a lock, and PaintHelper picks a layout method by line mode. Each layout
 * method measures text with TextRenderer, draws it through ShowItem, and records each item's
 * top-left corner in TgPoint, NlPoint and JqPoint. After painting, those points are shifted by the
 * rectangle's origin. The points are public statics, so the next call overwrites them.
 */
using System;
using System.Drawing;
using System.Threading;
using LEDCommon;
using System.Windows.Forms;

namespace LEDPlayData
{
    public static class LunarPlayDataHelper
    {
        /// <summary>
        /// Guards the static layout fields below, which the paint methods read instead of taking
        /// parameters; only one GetLunarBmp call can use them at a time.
        /// </summary>
        private static System.Object SyncLock = new System.Object();
        static LineMode lineMode;
        static AlignMode alignMode;
        static string tg;
        static string nl;
        static string jq;
        static Font ft;
        static bool showTg;
        static bool showNl;
        static bool showJq;
        static Rectangle rect;
        static Color tgColor;
        static Color nlColor;
        static Color jqColor;
        /// <summary>
        /// Each point is an item's top-left corner in the caller's coordinates once GetLunarBmp
        /// returns. A hidden item in the single- or double-line layouts is stored as (0,0), which
        /// the shift then turns into the rectangle's origin.
        /// </summary>
        public static Point TgPoint;
        public static Point NlPoint;
        public static Point JqPoint;
        /// <summary>
        /// The caller owns the returned bitmap; only the Graphics created for it is disposed here.
        /// </summary>
        public static Bitmap GetLunarBmp(Rectangle rect, LineMode lineMode, AlignMode align, string tg, string nl, string jq, Font ft, bool showTg, bool showNl, bool showJq,Color tgColor,Color nlColor,Color jqColor)
        {
            // Enter with try/finally releases the lock even when painting throws.
            Monitor.Enter(SyncLock);
            try
            {
                LunarPlayDataHelper.rect = rect;
                LunarPlayDataHelper.lineMode = lineMode;
                alignMode = align;
                LunarPlayDataHelper.tg = tg;
                LunarPlayDataHelper.nl = nl;
                LunarPlayDataHelper.jq = jq;
                LunarPlayDataHelper.ft = ft;
                LunarPlayDataHelper.showTg = showTg;
                LunarPlayDataHelper.showNl = showNl;
                LunarPlayDataHelper.showJq = showJq;
                LunarPlayDataHelper.tgColor = tgColor;
                LunarPlayDataHelper.nlColor = nlColor;
                LunarPlayDataHelper.jqColor = jqColor;
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    PaintHelper(g);
                }
                // Layout methods store positions relative to the bitmap, and adding the
                // rectangle's origin converts them: an item at (5,2) in a rectangle at (100,40)
                // reports (105,42).
                TgPoint.X += rect.X;
                TgPoint.Y += rect.Y;
                NlPoint.X += rect.X;
                NlPoint.Y += rect.Y;
                JqPoint.X += rect.X;
                JqPoint.Y += rect.Y;
                return bmp;
            }
            finally 
            {
                Monitor.Exit(SyncLock);
            }
        }
        static void PaintHelper(Graphics g)
        {
            // If lineMode matches none of these cases, nothing is drawn and the points keep their
            // earlier values, which are then shifted again.
            switch (lineMode)
            {
                case LineMode.SingleLine:
                    SingleLinePaint(g);
                    break;
                case LineMode.DoubleLine:
                    DoubleLinePaint(g);
                    break;
                case LineMode.TrebleLine:
                    TrebleLinePaint(g);
                    break;
            }
        }
        /// <summary>
        /// Places the shown items left to right on one line, vertically centered, with equal gaps
        /// around them.
        /// </summary>
        static void SingleLinePaint(Graphics g)
        {
            // The line height is measured from tg alone, even when tg is hidden, and is used for
            // every item.
            int height=TextRenderer.MeasureText(g,tg,ft,new Size(0,0),TextFormatFlags.NoPadding).Height;
            int wSum = 0;
            int count=0;
            if (showTg)
            {
                wSum += TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                count++;
            }
            if (showNl)
            {
                // The lunar date's width is estimated as the width of its first character times
                // its length (0 for an empty string). This assumes the characters all have equal
                // width. ShowItem advances x with the same estimate, so the two stay consistent.
                wSum += TextRenderer.MeasureText(g,nl.Substring(0,Math.Min(1, nl.Length)), ft, new Size(0, 0), TextFormatFlags.NoPadding).Width * nl.Length;
                count++;
            }
            if (showJq)
            {
                wSum += TextRenderer.MeasureText(g, jq, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                count++;
            }
            // The free width is split into count+1 equal gaps: one before, one between each pair
            // and one after. For example, width 128 and items of 30, 40 and 20 pixels give wSpace
            // = (128-90)/4 = 9, so the items start at 9, 48 and 97 if each ShowItem advance equals
            // the width counted here. With nothing shown, count is 0 and the whole width is one
            // gap.
            int wSpace = (rect.Width - wSum) / (count + 1);
            int x = wSpace;
            // Vertically centers the line: a height of 32 and a text height of 12 give y = 10.
            int y = (rect.Height - height) / 2;
            if (showTg)
            {
                TgPoint.X = x;
                TgPoint.Y = y;
                ShowItem(tg, ref x, y, g, tgColor);
                x += wSpace;
            }
            else
            {
                // A hidden item still gets a point, so callers always read a defined value.
                TgPoint.X = 0;
                TgPoint.Y = 0;
            }
            if (showNl)
            {
                NlPoint.X = x;
                NlPoint.Y = y;
                ShowItem(nl, ref x, y, g,nlColor);
                x += wSpace;
            }
            else
            {
                NlPoint.X = 0;
                NlPoint.Y = 0;
            }
            if (showJq)
            {
                JqPoint.X = x;
                JqPoint.Y = y;
                ShowItem(jq, ref x, y, g, jqColor);
            }
            else
            {
                JqPoint.X = 0;
                JqPoint.Y = 0;
            }
        }
        /// <summary>
        /// Uses two lines: with all three items, tg and nl share the top line and jq sits alone on
        /// the bottom line.
        /// </summary>
        static void DoubleLinePaint(Graphics g)
        {
            int height = TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Height;
            int count = 0;
            if (showTg)
            {
                count++;
            }
            if (showNl)
            {
                count++;
            }
            if (showJq)
            {
                count++;
            }
            int wSum;
            int wSpace;
            int hSpace;
            int x;
            int y;
            if (count == 3)
            {
                wSum = TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width
                    + TextRenderer.MeasureText(g, nl, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                int wSum2 = TextRenderer.MeasureText(g, jq, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                // The top line has three gaps around tg and nl, while jq is centered with equal
                // margins; width 128 and a 50-pixel jq give x = 39.
                wSpace = (rect.Width - wSum) / 3;
                int wSpace2 = (rect.Width - wSum2) / 2;
                // The two lines split the leftover height into three equal gaps: a height of 32
                // and a text height of 10 give hSpace = 4, so the lines start at y = 4 and y = 18.
                hSpace = (rect.Height - height * 2) / 3;
                x = wSpace;
                y = hSpace;
                TgPoint.X = x;
                TgPoint.Y = y;
                ShowItem(tg, ref x, y, g, tgColor);
                x += wSpace;
                NlPoint.X = x;
                NlPoint.Y = y;
                ShowItem(nl, ref x, y, g, nlColor);
                x = wSpace2;
                y += height + hSpace;
                JqPoint.X = x;
                JqPoint.Y = y;
                ShowItem(jq, ref x, y, g, jqColor);
            }
            else
            {
                // With fewer than three items, each shown item is centered on its own line. top
                // records whether tg took the first line, and nl moves to the second line only in
                // that case. jq always goes on the second line, so a lone jq leaves the top line
                // empty.
                bool top = false;
                int w = 0;
                hSpace = (rect.Height - height * 2) / 3;
                if (showTg)
                {
                    w = TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = (rect.Width - w) / 2;
                    y = hSpace;
                    TgPoint.X = x;
                    TgPoint.Y = y;
                    ShowItem(tg, ref x, y, g, tgColor);
                    top = true;
                }
                else
                {
                    TgPoint.X = 0;
                    TgPoint.Y = 0;
                }
                if (showNl)
                {
                    w = TextRenderer.MeasureText(g, nl, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = (rect.Width - w) / 2;
                    if (top)
                        y = hSpace * 2 + height;
                    else
                        y = hSpace;
                    NlPoint.X = x;
                    NlPoint.Y = y;
                    ShowItem(nl, ref x, y, g, nlColor);
                }
                else
                {
                    NlPoint.X = 0;
                    NlPoint.Y = 0;
                }
                if (showJq)
                {
                    w = TextRenderer.MeasureText(g, jq, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = (rect.Width - w) / 2;
                    y = hSpace * 2 + height;
                    JqPoint.X = x;
                    JqPoint.Y = y;
                    ShowItem(jq, ref x, y, g, jqColor);
                }
                else
                {
                    JqPoint.X = 0;
                    JqPoint.Y = 0;
                }
            }
        }
        /// <summary>
        /// Draws all three items on three lines using alignMode; the show flags are not checked
        /// here, so every item is drawn.
        /// </summary>
        static void TrebleLinePaint(Graphics g)
        {
            int height = TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Height;
            // Three lines share four equal gaps: a height of 48 and a text height of 12 give space
            // = 3, so the lines start at y = 3, 18 and 33.
            int space = (rect.Height - height * 3) / 4;
            int w;
            int x;
            int y = space;
            // If alignMode matches none of these cases, nothing is drawn and the points keep their
            // earlier values.
            switch (alignMode)
            {
                case AlignMode.LeftAlign:
                    x = 0;
                    TgPoint.X = x;
                    TgPoint.Y = y;
                    ShowItem(tg, ref x, y, g, tgColor);
                    y += space + height;
                    x = 0;
                    NlPoint.X = x;
                    NlPoint.Y = y;
                    ShowItem(nl, ref x, y, g, nlColor);
                    y += space + height;
                    x = 0;
                    JqPoint.X = x;
                    JqPoint.Y = y;
                    ShowItem(jq, ref x, y, g, jqColor);
                    break;
                case AlignMode.CenterAlign:
                    w = TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    // Integer division centers each item: width 64 and a 21-pixel text give x =
                    // 21.
                    x = (rect.Width - w) / 2;
                    TgPoint.X = x;
                    TgPoint.Y = y;
                    ShowItem(tg, ref x, y, g, tgColor);
                    y += space + height;
                    w = TextRenderer.MeasureText(g, nl, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = (rect.Width - w) / 2;
                    NlPoint.X = x;
                    NlPoint.Y = y;
                    ShowItem(nl, ref x, y, g, nlColor);
                    y += space + height;
                    w = TextRenderer.MeasureText(g, jq, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = (rect.Width - w) / 2;
                    JqPoint.X = x;
                    JqPoint.Y = y;
                    ShowItem(jq, ref x, y, g, jqColor);
                    break;
                case AlignMode.RightAlign:
                    w = TextRenderer.MeasureText(g, tg, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    // Each item's measured width ends at the right edge; a text wider than the
                    // rectangle gets a negative x.
                    x = rect.Width - w;
                    TgPoint.X = x;
                    TgPoint.Y = y;
                    ShowItem(tg, ref x, y, g, tgColor);
                    y += space + height;
                    w = TextRenderer.MeasureText(g, nl, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = rect.Width - w;
                    NlPoint.X = x;
                    NlPoint.Y = y;
                    ShowItem(nl, ref x, y, g, nlColor);
                    y += space + height;
                    w = TextRenderer.MeasureText(g, jq, ft, new Size(0, 0), TextFormatFlags.NoPadding).Width;
                    x = rect.Width - w;
                    JqPoint.X = x;
                    JqPoint.Y = y;
                    ShowItem(jq, ref x, y, g, jqColor);
                    break;
            }
        }
        /// <summary>
        /// Draws one item and moves x past it. The width is again estimated as the first
        /// character's width times the length, so an empty string moves x by 0.
        /// </summary>
        static void ShowItem(string text, ref int x, int y, Graphics g,Color clr)
        {
            // Drawing uses TextFormatFlags.Default, while every measurement in this class uses
            // NoPadding.
            TextRenderer.DrawText(g, text, ft, new Point(x, y), clr,TextFormatFlags.Default);
            // x is passed by ref, so the caller's cursor ends just past this item; the single-line
            // and three-item double-line layouts add their gap to it for the next item, and the
            // other layouts set x again.
            x = x + TextRenderer.MeasureText(g, text.Substring(0, Math.Min(1, text.Length)), ft, new Size(0, 0), TextFormatFlags.NoPadding).Width * text.Length;
        }
    }
}
