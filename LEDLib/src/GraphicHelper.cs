/*
 * Draws text as LED page bitmaps filled with a solid colour or a multi-colour linear gradient.
 * CreateGradientText measures each character, breaks the text into lines and picks the bitmap
 * layout from the effect. DrawLines then paints a range of those lines, each centred, with a brush
 * from CreateBrush that covers either the whole block or a single character. Lines are kept as
 * lists of one-character strings next to their measured widths, so drawing advances by exactly the
 * widths used when wrapping.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using LEDCommon;

namespace LEDLib
{
    /// <summary>
    /// 绘制彩色(渐变)文字
    /// </summary>
    public static class GraphicHelper
    {
        /// <summary>
        /// 生成渐变色文字图像。连续左移/右移时为一张单行长图，连续上移时为一张长图，其它特效按显示区大小分页。
        /// </summary>
        /// <param name="text">文字，换行符分行</param>
        /// <param name="fontName">字体</param>
        /// <param name="fontSize">字号</param>
        /// <param name="displaySize">显示区大小</param>
        /// <param name="effect">特效</param>
        /// <param name="lineSpace">行间距(点)</param>
        /// <param name="colors">渐变色，一个颜色时为单色</param>
        /// <param name="rectBlend">true:整块文字一个渐变；false:每个字各自渐变</param>
        /// <param name="angle">渐变角度</param>
        /// <returns>图像列表</returns>
        public static IEnumerable<Bitmap> CreateGradientText(string text, string fontName, int fontSize, Size displaySize, Effect effect, int lineSpace, Color[] colors, bool rectBlend, int angle)
        {
            List<Bitmap> result = new List<Bitmap>();
            // A zero or negative display area gives an empty list, not an exception.
            if (displaySize.Width <= 0 || displaySize.Height <= 0)
            {
                return result;
            }
            bool singleLine = effect == Effect.ContinuousLeft || effect == Effect.ContinuousRight;
            // Font size is at least 1; the 1x1 bitmap only supplies a Graphics for measuring.
            using (Font font = new Font(fontName, fontSize <= 0 ? 1 : fontSize))
            using (Bitmap measureBmp = new Bitmap(1, 1))
            using (Graphics mg = Graphics.FromImage(measureBmp))
            using (StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                // Typographic format has no padding; trailing spaces are measured so a space has
                // width, and nothing wraps, so each character measures alone.
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                // Rounded up, e.g. a height of 12.3 becomes 13.
                int lineHeight = (int)System.Math.Ceiling(font.GetHeight(mg));
                // Null text counts as empty; carriage returns are dropped so CRLF and LF both
                // split once.
                string all = (text ?? "").Replace("\r", "");
                if (singleLine)
                {
                    // Scrolling sideways puts everything on one line, so newlines become spaces.
                    all = all.Replace("\n", " ");
                }

                // Break into lines at newlines and, except for a single line, wherever the next
                // character would pass the display width.
                List<List<string>> lines = new List<List<string>>();
                List<List<int>> widths = new List<List<int>>();
                // An empty paragraph still adds an empty line, so blank lines take up height;
                // empty text gives one empty line.
                foreach (string para in all.Split('\n'))
                {
                    List<string> line = new List<string>();
                    List<int> lineWidths = new List<int>();
                    int lineWidth = 0;
                    foreach (char c in para)
                    {
                        int w = (int)System.Math.Ceiling(mg.MeasureString(c.ToString(), font, PointF.Empty, sf).Width);
                        // A line always keeps at least one character, so a character wider than
                        // the display sits alone; e.g. display 20 and characters 8 wide give 8,
                        // 16, then 24 > 20 starts a new line.
                        if (!singleLine && line.Count > 0 && lineWidth + w > displaySize.Width)
                        {
                            lines.Add(line);
                            widths.Add(lineWidths);
                            line = new List<string>();
                            lineWidths = new List<int>();
                            lineWidth = 0;
                        }
                        line.Add(c.ToString());
                        lineWidths.Add(w);
                        lineWidth += w;
                    }
                    lines.Add(line);
                    widths.Add(lineWidths);
                }

                if (singleLine)
                {
                    int total = 0;
                    // Newlines were replaced, so only the first line exists; the bitmap is as wide
                    // as the text and at least 1.
                    foreach (int w in widths[0]) total += w;
                    Bitmap bmp = BITools.NewBmp(System.Math.Max(total, 1), displaySize.Height);
                    // Centred vertically: display 16 and line height 12 give top 2; a line taller
                    // than the display gets a negative top.
                    DrawLines(bmp, lines, widths, 0, lines.Count, (displaySize.Height - lineHeight) / 2, lineHeight, lineSpace, font, sf, colors, rectBlend, angle);
                    result.Add(bmp);
                }
                else if (effect == Effect.ContinuousUp)
                {
                    // Lines are stacked with spacing between them but not after the last, and the
                    // bitmap is at least the display height; 3 lines of 12 with spacing 2 give 40.
                    int height = System.Math.Max(lines.Count * (lineHeight + lineSpace) - lineSpace, displaySize.Height);
                    Bitmap bmp = BITools.NewBmp(displaySize.Width, height);
                    DrawLines(bmp, lines, widths, 0, lines.Count, 0, lineHeight, lineSpace, font, sf, colors, rectBlend, angle);
                    result.Add(bmp);
                }
                else
                {
                    // As many lines as fit go on each page, at least one; the page's lines are
                    // centred vertically.
                    int perPage = System.Math.Max(1, (displaySize.Height + lineSpace) / (lineHeight + lineSpace));
                    for (int first = 0; first < lines.Count; first += perPage)
                    {
                        int count = System.Math.Min(perPage, lines.Count - first);
                        // The last page may hold fewer lines; one line of 12 on a display of 32
                        // gets top (32-12)/2 = 10.
                        int blockHeight = count * (lineHeight + lineSpace) - lineSpace;
                        Bitmap bmp = BITools.NewBmp(displaySize.Width, displaySize.Height);
                        DrawLines(bmp, lines, widths, first, count, (displaySize.Height - blockHeight) / 2, lineHeight, lineSpace, font, sf, colors, rectBlend, angle);
                        result.Add(bmp);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Draws lines [first, first + count) on a black bitmap, each centred horizontally,
        /// starting at top.
        /// </summary>
        static void DrawLines(Bitmap bmp, List<List<string>> lines, List<List<int>> widths, int first, int count, int top,
            int lineHeight, int lineSpace, Font font, StringFormat sf, Color[] colors, bool rectBlend, int angle)
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The bitmap is drawn on in place and starts black.
                g.Clear(Color.Black);
                // Single-bit rendering without anti-aliasing, so every pixel is either text or
                // background.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                // The block spans the full width and the drawn lines' height, at least 1 pixel; it
                // is the area one gradient covers when rectBlend is true.
                Rectangle block = new Rectangle(0, top, bmp.Width, System.Math.Max(1, count * (lineHeight + lineSpace) - lineSpace));
                using (Brush blockBrush = CreateBrush(block, colors, angle))
                {
                    for (int i = 0; i < count; i++)
                    {
                        List<string> line = lines[first + i];
                        List<int> lineWidths = widths[first + i];
                        int lineWidth = 0;
                        foreach (int w in lineWidths) lineWidth += w;
                        // Each line is centred by the sum of its character widths; x goes negative
                        // when the line is wider than the bitmap, as with a lone over-wide
                        // character.
                        int x = (bmp.Width - lineWidth) / 2;
                        int y = top + i * (lineHeight + lineSpace);
                        for (int k = 0; k < line.Count; k++)
                        {
                            if (rectBlend)
                            {
                                g.DrawString(line[k], font, blockBrush, x, y, sf);
                            }
                            else
                            {
                                // Each character gets its own gradient over its measured cell, and
                                // the brush is disposed right after the draw.
                                using (Brush charBrush = CreateBrush(new Rectangle(x, y, System.Math.Max(1, lineWidths[k]), lineHeight), colors, angle))
                                {
                                    g.DrawString(line[k], font, charBrush, x, y, sf);
                                }
                            }
                            // Advancing by the measured width keeps drawing aligned with the
                            // wrapping in CreateGradientText.
                            x += lineWidths[k];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A gradient over rect through the colours at the angle; one colour gives a solid brush,
        /// none gives white.
        /// </summary>
        static Brush CreateBrush(Rectangle rect, Color[] colors, int angle)
        {
            // The caller owns and disposes the returned brush.
            if (colors == null || colors.Length == 0)
            {
                return new SolidBrush(Color.White);
            }
            if (colors.Length == 1)
            {
                return new SolidBrush(colors[0]);
            }
            // The two end colours are replaced by the blend below, whose positions are spread
            // evenly, e.g. three colours at 0, 0.5 and 1.
            LinearGradientBrush brush = new LinearGradientBrush(rect, colors[0], colors[colors.Length - 1], angle);
            ColorBlend blend = new ColorBlend(colors.Length);
            for (int i = 0; i < colors.Length; i++)
            {
                blend.Colors[i] = colors[i];
                blend.Positions[i] = (float)i / (colors.Length - 1);
            }
            brush.InterpolationColors = blend;
            return brush;
        }
    }
}
