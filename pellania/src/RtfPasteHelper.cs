using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 粘贴文字的处理:单行(水平排列)时去掉剪贴板中的换行;粘贴后把粘贴文字的颜色恢复为插入处的文字颜色。
    /// </summary>
    public static class RtfPasteHelper
    {
        /// <summary>
        /// Rewrites the clipboard without line breaks: the RTF loses its \par and \line control
        /// words (not \pard), the plain text its CR and LF, so a paste stays on one line.
        /// </summary>
        public static void ClearClipboardRtfNewLines()
        {
            try
            {
                DataObject data = new DataObject();
                if (Clipboard.ContainsText(TextDataFormat.Rtf))
                {
                    string rtf = Clipboard.GetText(TextDataFormat.Rtf);
                    data.SetData(DataFormats.Rtf, Regex.Replace(rtf, @"(?<!\\)\\(?:par|line)(?![A-Za-z])\s?", ""));
                }
                if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
                {
                    string text = Clipboard.GetText(TextDataFormat.UnicodeText);
                    data.SetData(DataFormats.UnicodeText, text.Replace("\r", "").Replace("\n", ""));
                }
                if (data.GetFormats().Length > 0)
                {
                    Clipboard.SetDataObject(data, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("ClearClipboardRtfNewLines Exception:{0}", ex.Message));
            }
        }

        /// <summary>
        /// selectStart is the caret before the paste and rest the length of the text that followed
        /// the selection then; the pasted text ends where that text begins now (under Mono the
        /// caret after Paste is one short of it). That range takes the colour of the character
        /// before it, or after it when pasted at the start, or the box's ForeColor when the box
        /// held nothing else. The caret is left at its end.
        /// </summary>
        public static void ResetPastedTextColor(int selectStart, int rest, RichTextBox rtb)
        {
            int end = rtb.TextLength - rest;
            if (end <= selectStart)
            {
                return;
            }
            Color color = rtb.ForeColor;
            if (selectStart > 0)
            {
                rtb.Select(selectStart - 1, 1);
                color = rtb.SelectionColor;
            }
            else if (end < rtb.TextLength)
            {
                rtb.Select(end, 1);
                color = rtb.SelectionColor;
            }
            rtb.Select(selectStart, end - selectStart);
            rtb.SelectionColor = color;
            rtb.Select(end, 0);
        }
    }
}
