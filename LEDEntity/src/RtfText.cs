using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;

namespace LEDEntity
{
    /// <summary>
    /// 富文本对象：保存在 Path 文件里的一段RTF，按显示区大小排成位图页。
    /// Continuous left/right and marquee effects lay the text out on one line (one wide bitmap), continuous up
    /// lays it out as one tall bitmap, every other effect cuts it into pages of DisplaySize.
    /// The file is kept on disk (the property pages save their RichTextBox into it) and packed
    /// into the project file by the zone that owns it.
    /// </summary>
    [Serializable]
    public class RtfText
    {
        /// <summary>
        /// RichTextBox and GDI+ text calls are serialised, since pages are rebuilt both on the UI
        /// thread and on the partition background worker.
        /// </summary>
        static readonly object renderLock = new object();

        private string path;
        private Size displaySize;
        private Color bgColor = Color.Black;
        /// <summary>
        /// Starts at 1, the least the line-space boxes of the subtitle page and the RTF editor take.
        /// </summary>
        private int lineSpace = 1;
        private int wordSpace;
        private int bmpFrameIndex;
        private Effect lastEffect = Effect.ImmediatelyShow;
        [NonSerialized]
        private List<Bitmap> bmpList = new List<Bitmap>();

        /// <summary>
        /// 新建一个富文本对象，文件放在临时目录
        /// </summary>
        public RtfText()
            : this(Tools.GetTempFileFullPath(Tools.GenerateNewFileName()))
        {
        }

        /// <summary>
        /// 用已有的RTF文件建立富文本对象
        /// </summary>
        public RtfText(string path)
        {
            this.path = path;
        }

        #region 属性
        /// <summary>
        /// RTF文件路径
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// 显示区大小(不含边框)
        /// </summary>
        public Size DisplaySize
        {
            get { return displaySize; }
            set { displaySize = value; }
        }

        /// <summary>
        /// 整页背景色
        /// </summary>
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// 行间距(点)
        /// </summary>
        public int LineSpace
        {
            get { return lineSpace; }
            set { lineSpace = value; }
        }

        /// <summary>
        /// 字间距(点)
        /// </summary>
        public int WordSpace
        {
            get { return wordSpace; }
            set { wordSpace = value; }
        }

        /// <summary>
        /// 当前显示的页
        /// </summary>
        public int BmpFrameIndex
        {
            get { return bmpFrameIndex; }
            set
            {
                int count = BmpList.Count;
                bmpFrameIndex = count == 0 ? 0 : Math.Max(0, Math.Min(value, count - 1));
            }
        }

        /// <summary>
        /// 排好的位图页，UpdateBmpList 之前为空
        /// </summary>
        public List<Bitmap> BmpList
        {
            get { return bmpList ?? (bmpList = new List<Bitmap>()); }
        }

        /// <summary>
        /// 当前页；还没有页时是一张背景色的空白页
        /// </summary>
        public Bitmap CurrentPage
        {
            get
            {
                List<Bitmap> list = BmpList;
                if (list.Count > 0)
                {
                    return list[Math.Max(0, Math.Min(bmpFrameIndex, list.Count - 1))];
                }
                Bitmap blank = new Bitmap(Math.Max(1, displaySize.Width), Math.Max(1, displaySize.Height));
                using (Graphics g = Graphics.FromImage(blank))
                {
                    g.Clear(bgColor);
                }
                return blank;
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 用缺省字体(DftFontSize)、红色写入初始文字，覆盖原文件
        /// </summary>
        public void SetInitText(string text)
        {
            lock (renderLock)
            {
                using (RichTextBox rtb = new RichTextBox())
                {
                    rtb.Text = text ?? string.Empty;
                    rtb.SelectAll();
                    rtb.SelectionFont = new Font(Tools.GetDefaultFontname(), (float)int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
                    rtb.SelectionColor = Color.Red;
                    rtb.SaveFile(path, RichTextBoxStreamType.RichText);
                }
            }
            UpdateBmpList(lastEffect);
        }

        /// <summary>
        /// 把全部文字改为一种颜色(屏的颜色类型变低时用)，写回文件
        /// </summary>
        public void SetColor(Color color)
        {
            if (!File.Exists(path)) return;
            lock (renderLock)
            {
                using (RichTextBox rtb = new RichTextBox())
                {
                    rtb.LoadFile(path);
                    rtb.SelectAll();
                    rtb.SelectionColor = color;
                    rtb.SaveFile(path, RichTextBoxStreamType.RichText);
                }
            }
            UpdateBmpList(lastEffect);
        }

        /// <summary>
        /// 重新读入文件(属性页保存后)并按上次的特效重排
        /// </summary>
        public void LoadFile()
        {
            UpdateBmpList(lastEffect);
        }
        #endregion

        #region 导航
        public int GetFrameCount()
        {
            return BmpList.Count;
        }

        public void ShowPrevFrame()
        {
            BmpFrameIndex = bmpFrameIndex - 1;
        }

        public void ShowNextFrame()
        {
            BmpFrameIndex = bmpFrameIndex + 1;
        }

        public void ShowFirstFrame()
        {
            BmpFrameIndex = 0;
        }

        public void ShowLastFrame()
        {
            BmpFrameIndex = BmpList.Count - 1;
        }
        #endregion

        /// <summary>
        /// 反序列化后重建不保存的位图列表；页在下一次 UpdateBmpList 时生成
        /// </summary>
        public void AfterDeserialize()
        {
            bmpList = new List<Bitmap>();
            bmpFrameIndex = 0;
        }

        /// <summary>
        /// 按特效把文件内容排成位图页。显示区为空时没有页；文件不存在或没有文字时是一张空白页
        /// </summary>
        public void UpdateBmpList(Effect effect)
        {
            lastEffect = effect;
            List<Bitmap> pages = new List<Bitmap>();
            if (displaySize.Width > 0 && displaySize.Height > 0)
            {
                lock (renderLock)
                {
                    List<Glyph> glyphs = ReadGlyphs();
                    switch (effect)
                    {
                        case Effect.ContinuousLeft:
                        case Effect.ContinuousRight:
                        case Effect.Marquee:
                        case Effect.InitMarquee:
                            pages.Add(RenderSingleLine(glyphs));
                            break;
                        case Effect.ContinuousUp:
                            pages.Add(RenderContinuousUp(glyphs));
                            break;
                        default:
                            pages.AddRange(RenderPages(glyphs));
                            break;
                    }
                }
            }
            bmpList = pages;
            BmpFrameIndex = bmpFrameIndex;
        }

        #region 排版
        /// <summary>
        /// One character with the format it has in the RTF.
        /// </summary>
        struct Glyph
        {
            public char c;
            public Font font;
            public Color fore;
            public Color back;
            public HorizontalAlignment align;
        }

        /// <summary>
        /// A laid-out line: its characters, their advance widths, total width and height.
        /// </summary>
        class Line
        {
            public List<Glyph> glyphs = new List<Glyph>();
            public List<int> widths = new List<int>();
            public int width;
            public int height;
            public HorizontalAlignment align;
        }

        static StringFormat MeasureFormat
        {
            get
            {
                StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                return sf;
            }
        }

        /// <summary>
        /// Reads the file through a RichTextBox and returns every character with its font, colours
        /// and paragraph alignment.
        /// </summary>
        List<Glyph> ReadGlyphs()
        {
            List<Glyph> rst = new List<Glyph>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return rst;
            }
            using (RichTextBox rtb = new RichTextBox())
            {
                // Text with no colour of its own is red, as the editors' boxes show it (Mono writes
                // no colour for text in the box's ForeColor).
                rtb.ForeColor = Color.Red;
                // What the box reports for text with no background of its own (its BackColor, or
                // a system colour under Mono); such text is drawn on the page background.
                Color noBack = Color.Empty;
                try
                {
                    noBack = rtb.SelectionBackColor;
                }
                catch (NotImplementedException)
                {
                }
                rtb.LoadFile(path);
                string text = rtb.Text;
                Font prevFont = null;
                for (int i = 0; i < text.Length; i++)
                {
                    rtb.Select(i, 1);
                    Glyph gl;
                    gl.c = text[i];
                    Font f = rtb.SelectionFont ?? rtb.Font;
                    // Equal fonts share one instance, so a long text does not hold a font per
                    // character.
                    if (prevFont != null && prevFont.Equals(f))
                    {
                        f = prevFont;
                    }
                    prevFont = f;
                    gl.font = f;
                    gl.fore = rtb.SelectionColor;
                    try
                    {
                        gl.back = rtb.SelectionBackColor;
                        if (gl.back.ToArgb() == noBack.ToArgb()) gl.back = Color.Empty;
                    }
                    catch (NotImplementedException)
                    {
                        gl.back = Color.Empty;
                    }
                    gl.align = rtb.SelectionAlignment;
                    rst.Add(gl);
                }
            }
            return rst;
        }

        /// <summary>
        /// Breaks the characters into lines at newlines and, when wrapWidth is above 0, wherever the
        /// next character would pass wrapWidth. With singleLine the newlines are dropped.
        /// </summary>
        List<Line> LayoutLines(Graphics g, List<Glyph> glyphs, int wrapWidth, bool singleLine)
        {
            List<Line> lines = new List<Line>();
            Line line = new Line();
            Font lastFont = SystemFonts.DefaultFont;
            using (StringFormat sf = MeasureFormat)
            {
                foreach (Glyph gl in glyphs)
                {
                    lastFont = gl.font;
                    int h = (int)Math.Ceiling(gl.font.GetHeight(g));
                    if (gl.c == '\r')
                    {
                        continue;
                    }
                    if (gl.c == '\n')
                    {
                        if (singleLine)
                        {
                            continue;
                        }
                        line.height = Math.Max(line.height, h);
                        lines.Add(line);
                        line = new Line();
                        continue;
                    }
                    int w = (int)Math.Ceiling(g.MeasureString(gl.c.ToString(), gl.font, PointF.Empty, sf).Width);
                    if (wrapWidth > 0 && line.glyphs.Count > 0 && line.width + w > wrapWidth)
                    {
                        // Breaks after the last space when the line has one, so words stay whole;
                        // text without spaces (e.g. Chinese) breaks at the character.
                        int cut = line.glyphs.FindLastIndex(x => x.c == ' ') + 1;
                        Line next = new Line();
                        if (cut > 0 && cut < line.glyphs.Count && gl.c != ' ')
                        {
                            for (int i = cut; i < line.glyphs.Count; i++)
                            {
                                next.glyphs.Add(line.glyphs[i]);
                                next.widths.Add(line.widths[i]);
                                next.width += line.widths[i] + wordSpace;
                                next.height = Math.Max(next.height, (int)Math.Ceiling(line.glyphs[i].font.GetHeight(g)));
                                line.width -= line.widths[i] + wordSpace;
                            }
                            next.align = line.align;
                            line.glyphs.RemoveRange(cut, line.glyphs.Count - cut);
                            line.widths.RemoveRange(cut, line.widths.Count - cut);
                        }
                        lines.Add(line);
                        line = next;
                    }
                    if (line.glyphs.Count == 0)
                    {
                        line.align = gl.align;
                    }
                    line.glyphs.Add(gl);
                    line.widths.Add(w);
                    line.width += w + wordSpace;
                    line.height = Math.Max(line.height, h);
                }
            }
            if (line.glyphs.Count > 0 || lines.Count == 0)
            {
                if (line.height == 0)
                {
                    line.height = (int)Math.Ceiling(lastFont.GetHeight(g));
                }
                lines.Add(line);
            }
            foreach (Line l in lines)
            {
                // The word space follows every character but the last.
                if (l.glyphs.Count > 0)
                {
                    l.width -= wordSpace;
                }
            }
            return lines;
        }

        /// <summary>
        /// Draws one line with its top at y, placed by its paragraph alignment inside areaWidth.
        /// Characters of different sizes share the line's bottom.
        /// </summary>
        void DrawLine(Graphics g, Line line, int y, int areaWidth)
        {
            int x = 0;
            switch (line.align)
            {
                case HorizontalAlignment.Center:
                    x = (areaWidth - line.width) / 2;
                    break;
                case HorizontalAlignment.Right:
                    x = areaWidth - line.width;
                    break;
            }
            using (StringFormat sf = MeasureFormat)
            {
                for (int i = 0; i < line.glyphs.Count; i++)
                {
                    Glyph gl = line.glyphs[i];
                    int h = (int)Math.Ceiling(gl.font.GetHeight(g));
                    int top = y + line.height - h;
                    if (gl.back.A != 0 && gl.back.ToArgb() != bgColor.ToArgb())
                    {
                        using (SolidBrush bb = new SolidBrush(gl.back))
                        {
                            g.FillRectangle(bb, x, top, line.widths[i] + (i < line.glyphs.Count - 1 ? wordSpace : 0), h);
                        }
                    }
                    using (SolidBrush fb = new SolidBrush(gl.fore))
                    {
                        g.DrawString(gl.c.ToString(), gl.font, fb, x, top, sf);
                    }
                    x += line.widths[i] + wordSpace;
                }
            }
        }

        static Graphics PrepareGraphics(Bitmap bmp)
        {
            Graphics g = Graphics.FromImage(bmp);
            // LED pixels are either lit or not, so text is drawn without anti-aliasing.
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            return g;
        }

        /// <summary>
        /// Total height of lines stacked with the line space between them.
        /// </summary>
        int StackHeight(List<Line> lines, int from, int count)
        {
            int h = 0;
            for (int i = from; i < from + count; i++)
            {
                h += lines[i].height;
            }
            return h + Math.Max(0, count - 1) * lineSpace;
        }

        IEnumerable<Bitmap> RenderPages(List<Glyph> glyphs)
        {
            List<Bitmap> pages = new List<Bitmap>();
            List<Line> lines;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics pg = PrepareGraphics(probe))
            {
                lines = LayoutLines(pg, glyphs, displaySize.Width, false);
            }

            int index = 0;
            while (index < lines.Count)
            {
                // A page takes as many whole lines as fit its height, and at least one.
                int count = 1;
                while (index + count < lines.Count && StackHeight(lines, index, count + 1) <= displaySize.Height)
                {
                    count++;
                }
                Bitmap page = new Bitmap(displaySize.Width, displaySize.Height);
                using (Graphics g = PrepareGraphics(page))
                {
                    g.Clear(bgColor);
                    // The block of lines is centred vertically on the page.
                    int y = (displaySize.Height - StackHeight(lines, index, count)) / 2;
                    for (int i = index; i < index + count; i++)
                    {
                        DrawLine(g, lines[i], y, displaySize.Width);
                        y += lines[i].height + lineSpace;
                    }
                }
                pages.Add(page);
                index += count;
            }
            return pages;
        }

        Bitmap RenderSingleLine(List<Glyph> glyphs)
        {
            Line line;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics pg = PrepareGraphics(probe))
            {
                line = LayoutLines(pg, glyphs, 0, true)[0];
            }
            // A text narrower than the zone is drawn from the left of a zone-wide bitmap.
            line.align = HorizontalAlignment.Left;
            Bitmap bmp = new Bitmap(Math.Max(displaySize.Width, line.width), displaySize.Height);
            using (Graphics g = PrepareGraphics(bmp))
            {
                g.Clear(bgColor);
                DrawLine(g, line, (displaySize.Height - line.height) / 2, bmp.Width);
            }
            return bmp;
        }

        Bitmap RenderContinuousUp(List<Glyph> glyphs)
        {
            List<Line> lines;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics pg = PrepareGraphics(probe))
            {
                lines = LayoutLines(pg, glyphs, displaySize.Width, false);
            }
            int height = StackHeight(lines, 0, lines.Count);
            Bitmap bmp = new Bitmap(displaySize.Width, Math.Max(displaySize.Height, height));
            using (Graphics g = PrepareGraphics(bmp))
            {
                g.Clear(bgColor);
                int y = 0;
                foreach (Line l in lines)
                {
                    DrawLine(g, l, y, displaySize.Width);
                    y += l.height + lineSpace;
                }
            }
            return bmp;
        }
        #endregion
    }
}
