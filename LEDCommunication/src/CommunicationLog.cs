/*
 * Writes sent and received byte blocks into a RichTextBox as hex dumps, marshalling each append
 * onto the box's UI thread with Invoke; nothing is written while the box is hidden.
 */
using System;
using System.Windows.Forms;

namespace LEDCommunication
{
    public class CommunicationLog
    {
        private RichTextBox box;
        public CommunicationLog(RichTextBox box)
        {
            this.box = box;
        }
        /// <summary>
        /// Invoke is synchronous, so the calling I/O thread waits until the UI thread has appended
        /// the text.
        /// </summary>
        public void WriteLine(object dest, byte[] data)
        {
            if (box.Visible)
            {
                this.box.Invoke(new Action<string>(AppendText), new object[] { string.Format("SendTo {0},length:{1}\r\n{2}\r\n", dest.ToString(), data.Length.ToString(), GetDataStr(data)) });
            }
        }
        public void WriteLine(byte[] data)
        {
            if (box.Visible)
            {
                this.box.Invoke(new Action<string>(AppendText), new object[] { string.Format("Receive,Length:{0}\r\n{1}\r\n", data.Length.ToString(), GetDataStr(data)) });
            }
        }
        private void AppendText(string text)
        {
            this.box.AppendText(text);
            this.box.AppendText("\r\n");
        }
        /// <summary>
        /// Each byte becomes two uppercase hex digits and a space, so {0x0A, 0xFF} gives "0A FF ".
        /// </summary>
        private string GetDataStr(byte[] data)
        {
            if (data == null) return null;
            string temp = "";
            foreach (byte _byte in data)
            {
                temp += _byte.ToString("X2") + " ";
            }
            return temp;
        }
    }
}
