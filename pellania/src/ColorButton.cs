/*
 * A button that paints a colour swatch on its face and opens a picking panel each time it is
 * clicked. Every way of picking, whether the grid, the Automatic row or the system dialog, goes
 * through the Color setter. The setter is the single place that repaints and notifies. The nested
 * ColorPalette lays out and hit-tests the swatches, then hands a clicked colour back through
 * ColorPicked and PickedColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 颜色按钮：按钮上显示当前颜色，点击后弹出颜色面板。
    /// The panel lists Colors (MainTools.SetColorMode fills it for the screen's colour type), an
    /// "Automatic" row that picks the palette's first colour, and a "More Colors..." row that opens
    /// the system colour dialog; each row is left out while its text is empty. Setting Color to a
    /// different value raises Changed, so callers that set it from code switch their events off.
    /// </summary>
    public class ColorButton : Button
    {
        /// <summary>
        /// Language key of the "More Colors..." text.
        /// </summary>
        public const string DefaultMoreColors = "MoreColors";
        /// <summary>
        /// Default text of the Automatic row, and also its language key in ApplyResource.
        /// </summary>
        const string DefaultAutomatic = "Automatic";

        Color color = Color.Transparent;
        Color[] colors = new Color[0];
        string automatic = DefaultAutomatic;
        /// <summary>
        /// Empty by default, so the More Colors row is off until some text is set.
        /// </summary>
        string moreColors = string.Empty;
        /// <summary>
        /// The open drop-down, kept so the next click or Dispose can close and free it.
        /// </summary>
        ToolStripDropDown dropDown;

        public event EventHandler Changed;

        [DefaultValue(typeof(Color), "Transparent")]
        public Color Color
        {
            get { return color; }
            set
            {
                // Equal values return early, so assigning the same colour neither repaints nor
                // raises Changed.
                if (color == value)
                {
                    return;
                }
                color = value;
                Invalidate();
                // Copying the delegate first keeps the null check and the call on the same handler
                // list.
                var tmp = Changed;
                if (tmp != null)
                {
                    tmp(this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color[] Colors
        {
            get { return colors; }
            // null becomes an empty array, so reads of colors.Length never meet null.
            set { colors = value ?? new Color[0]; }
        }

        public string Automatic
        {
            get { return automatic; }
            set { automatic = value; }
        }

        public string MoreColors
        {
            get { return moreColors; }
            set { moreColors = value; }
        }

        /// <summary>
        /// Translates the two row texts; a row switched off (empty text) stays off.
        /// </summary>
        public void ApplyResource()
        {
            if (!string.IsNullOrEmpty(automatic))
            {
                // Each text is replaced by the lookup of its fixed key, not of its current text.
                automatic = Tools.GetMsgFunc(DefaultAutomatic);
            }
            if (!string.IsNullOrEmpty(moreColors))
            {
                moreColors = Tools.GetMsgFunc(DefaultMoreColors);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowPalette();
        }

        void ShowPalette()
        {
            // Only one drop-down exists at a time; the old one is closed and disposed before a new
            // one is built.
            if (dropDown != null)
            {
                dropDown.Close();
                dropDown.Dispose();
            }
            // The palette gets the array and colour as they are now, so later changes show only on
            // the next click.
            var palette = new ColorPalette(colors, color);
            palette.ColorPicked += delegate (object s, EventArgs a)
            {
                // Closes the panel before the Color setter raises Changed; dropDown is by then the
                // instance assigned below.
                dropDown.Close();
                Color = palette.PickedColor;
            };

            dropDown = new ToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            var host = new ToolStripControlHost(palette);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            // With AutoSize off, the host takes the palette's exact size.
            host.AutoSize = false;
            host.Size = palette.Size;
            dropDown.Items.Add(host);

            // The Automatic row needs at least one colour because it picks colors[0].
            if (!string.IsNullOrEmpty(automatic) && colors.Length > 0)
            {
                var item = new ToolStripMenuItem(automatic);
                item.Click += delegate { Color = colors[0]; };
                dropDown.Items.Add(item);
            }
            if (!string.IsNullOrEmpty(moreColors))
            {
                var item = new ToolStripMenuItem(moreColors);
                item.Click += delegate { ShowColorDialog(); };
                dropDown.Items.Add(item);
            }
            // Opens just below the button's lower edge.
            dropDown.Show(this, new Point(0, Height));
        }

        void ShowColorDialog()
        {
            using (var dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                dlg.Color = color;
                // Owned by the button's form; Color changes only on OK, so Cancel raises no
                // Changed.
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Color = dlg.Color;
                }
            }
        }

        /// <summary>
        /// The colour fills the face inside a small margin, over the caption; a transparent or
        /// empty colour is shown as a crossed box.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Example: a 75x23 button gives a 66x14 rectangle at (4,4); DrawRectangle's outline
            // ends at x 70 and y 18, leaving 4 pixels on every side.
            var rect = new Rectangle(4, 4, Width - 9, Height - 9);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            var g = pevent.Graphics;
            // Alpha 0 also covers Color.Transparent, the default.
            if (color.IsEmpty || color.A == 0)
            {
                g.FillRectangle(SystemBrushes.Control, rect);
                g.DrawLine(SystemPens.ControlDark, rect.Left, rect.Bottom, rect.Right, rect.Top);
            }
            else
            {
                // A disabled button shows a lightened swatch.
                using (var brush = new SolidBrush(Enabled ? color : ControlPaint.Light(color)))
                {
                    g.FillRectangle(brush, rect);
                }
            }
            g.DrawRectangle(SystemPens.ControlDarkDark, rect);
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the drop-down this button created.
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
                dropDown = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The swatch grid of the drop-down, eight to a row.
        /// </summary>
        class ColorPalette : Control
        {
            const int Columns = 8;
            /// <summary>
            /// Cells are 18 px square inside a 2 px border, so the control is Columns*Cell+4 = 148
            /// px wide.
            /// </summary>
            const int Cell = 18;
            readonly Color[] colors;
            readonly Color current;
            int hot = -1;

            public event EventHandler ColorPicked;

            public Color PickedColor { get; private set; }

            public ColorPalette(Color[] colors, Color current)
            {
                this.colors = colors;
                this.current = current;
                DoubleBuffered = true;
                // Rows are rounded up, with at least one so an empty palette still has a size: 20
                // colours give 3 rows and a 148x58 control.
                int rows = Math.Max(1, (colors.Length + Columns - 1) / Columns);
                Size = new Size(Columns * Cell + 4, rows * Cell + 4);
            }

            Rectangle CellRect(int index)
            {
                // Example: index 10 is column 2, row 1, so its cell starts at (38, 20).
                return new Rectangle(2 + index % Columns * Cell, 2 + index / Columns * Cell, Cell, Cell);
            }

            /// <summary>
            /// Returns -1 when the point lies on no swatch.
            /// </summary>
            int HitTest(Point p)
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    if (CellRect(i).Contains(p))
                    {
                        return i;
                    }
                }
                return -1;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                for (int i = 0; i < colors.Length; i++)
                {
                    var r = CellRect(i);
                    // Swatches are drawn 2 px inside their cell, leaving a gap between neighbours.
                    r.Inflate(-2, -2);
                    using (var brush = new SolidBrush(colors[i]))
                    {
                        e.Graphics.FillRectangle(brush, r);
                    }
                    // Blue outlines the swatch under the mouse and every swatch equal to the
                    // colour that was current when the palette opened.
                    var pen = i == hot || colors[i] == current ? Pens.Blue : SystemPens.ControlDark;
                    e.Graphics.DrawRectangle(pen, r);
                }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                int i = HitTest(e.Location);
                // Repaints only when the hovered swatch changes.
                if (i != hot)
                {
                    hot = i;
                    Invalidate();
                }
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                int i = HitTest(e.Location);
                // Clicks between or beyond the swatches are ignored.
                if (i >= 0)
                {
                    PickedColor = colors[i];
                    var tmp = ColorPicked;
                    if (tmp != null)
                    {
                        tmp(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
