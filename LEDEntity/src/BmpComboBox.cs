/*
 * A combo box that paints each item itself; every item must be a Bitmap, drawn on a light blue
 * background with its pixel height as a label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



namespace LEDEntity
{
    public class BmpComboBox : ComboBox
    {
        public BmpComboBox()
        {
            // With OwnerDrawFixed, WinForms raises DrawItem for each item, so items are painted by
            // the handler below and not as text.
            this.DrawMode = DrawMode.OwnerDrawFixed;

            this.DrawItem += this_DrawItem;
        }

        private void this_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (this.Items.Count == 0) return;
            // Index is -1 when no item is being painted.
            if (e.Index >= 0)
            {
                Rectangle rectangle = e.Bounds;
                Bitmap bitmap;
                bitmap = (Bitmap)Items[e.Index];
                lock (bitmap)
                {
                    Rectangle srcrect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    string text = bitmap.Height.ToString();
                    Size textsize = TextRenderer.MeasureText(text, Font);
                    int verticalPos = (rectangle.Height - textsize.Height) / 2 + rectangle.Top;
                    // The image fills four fifths of the width, starts a fifth of the way down,
                    // and is stretched to twice its height: an 8 px bitmap becomes 16 px.
                    Rectangle destrect = new Rectangle(e.Bounds.X, e.Bounds.Top + e.Bounds.Height / 5, e.Bounds.Width * 4 / 5, bitmap.Height * 2);
                    e.Graphics.FillRectangle(new SolidBrush(Color.LightBlue), rectangle);
                    e.Graphics.DrawImage(bitmap, destrect, srcrect, GraphicsUnit.Pixel);
                    // The label sits 3 px right of the image, centred vertically in the item.
                    TextRenderer.DrawText(e.Graphics, text, Font, new Point(destrect.Left + destrect.Width + 3, verticalPos), Color.Black, TextFormatFlags.NoPadding);
                    e.DrawFocusRectangle();
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

    }





}
