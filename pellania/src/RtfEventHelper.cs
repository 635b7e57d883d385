using System;
using System.Drawing;
using System.Windows.Forms;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 把字体名、字号、字形、颜色、竖排字体应用到RichTextBox的选中文字(无选中时应用到光标处)。
    /// A selection may hold several fonts (SelectionFont is then null); each character keeps its
    /// other attributes and only the one asked for changes.
    /// </summary>
    public static class RtfEventHelper
    {
        public static void ChangeFontColor(Color color, RichTextBox rtb)
        {
            rtb.SelectionColor = color;
        }

        /// <summary>
        /// A plain (not vertical) font of that name.
        /// </summary>
        public static void ChangeFontName(string fontName, RichTextBox rtb)
        {
            ChangeSelectionFont(rtb, f => new Font(fontName, f.Size, f.Style, f.Unit, f.GdiCharSet, false));
        }

        public static void ChangeFontSize(float size, RichTextBox rtb)
        {
            ChangeSelectionFont(rtb, f => new Font(Tools.GetOrginFontName(f), size, f.Style, f.Unit, f.GdiCharSet, f.GdiVerticalFont));
        }

        public static void ChangeFontStyle(FontStyle style, RichTextBox rtb)
        {
            ChangeSelectionFont(rtb, f => new Font(Tools.GetOrginFontName(f), f.Size, style, f.Unit, f.GdiCharSet, f.GdiVerticalFont));
        }

        /// <summary>
        /// fontName may carry the "@" of a vertical font; Font strips it from the family name and
        /// useVFont sets the vertical form.
        /// </summary>
        public static void ChangeVFont(string fontName, bool useVFont, RichTextBox rtb)
        {
            ChangeSelectionFont(rtb, f => new Font(fontName, f.Size, f.Style, f.Unit, f.GdiCharSet, useVFont));
        }

        /// <summary>
        /// One font for the caret or a single-font selection; otherwise character by character,
        /// then the selection is restored. A font the family cannot build (e.g. a style it lacks)
        /// leaves that text unchanged.
        /// </summary>
        static void ChangeSelectionFont(RichTextBox rtb, Func<Font, Font> change)
        {
            if (rtb.SelectionLength == 0 || rtb.SelectionFont != null)
            {
                SetFont(rtb, change);
                return;
            }
            int start = rtb.SelectionStart;
            int length = rtb.SelectionLength;
            for (int i = start; i < start + length; i++)
            {
                rtb.Select(i, 1);
                SetFont(rtb, change);
            }
            rtb.Select(start, length);
        }

        static void SetFont(RichTextBox rtb, Func<Font, Font> change)
        {
            Font font = rtb.SelectionFont ?? rtb.Font;
            try
            {
                rtb.SelectionFont = change(font);
            }
            catch (ArgumentException)
            {
            }
        }
    }
}
