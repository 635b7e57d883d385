/*
 * Restricts property-grid color editing to a fixed palette of seven colors, offered both as a
 * drop-down list and as standard values. EditValue gets the editor service from the provider and
 * reuses one MyColorUI for every edit. It calls Start to load the current value, opens the list as
 * a drop-down, takes the picked color unless it is empty, then calls End to clear state.
 * MyColorConvertor builds one shared standard-values collection from the same palette.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace pellania
{
    class ColorHelper
    {
        public static Color[] ColorList
        {
            get
            {
                // A new array is built on every call, so no caller can change another's copy; the
                // order here sets the list order and the standard-values order.
                return new Color[] { Color.Red, Color.Lime, Color.Yellow, Color.Aqua, Color.Blue, Color.Fuchsia, Color.White };
            }
        }
    }

    /// <summary>
    /// 属性窗体的颜色项目编辑
    /// </summary>
    public class MyColorEditor : ColorEditor
    {

        /// <summary>
        /// Created on the first edit and kept for later ones; End resets its per-edit state.
        /// </summary>
        private MyColorUI colorUI2;

        /// <summary>
        /// 编辑数据
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
            {
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
                    provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    if (colorUI2 == null)
                    {
                        colorUI2 = new MyColorUI(this);
                    }

                    // Start must come before DropDownControl because it hands over the service
                    // that OnListClick uses to close the drop-down.
                    colorUI2.Start(edSvc, value);
                    edSvc.DropDownControl(colorUI2);
                    // Value begins as the incoming value, so closing without a pick returns it
                    // unchanged; an empty color is never taken.
                    if (colorUI2.Value != null && (Color)colorUI2.Value != Color.Empty)
                    {
                        value = colorUI2.Value;
                    }
                    // Clears the service and value so the reused control holds nothing from this
                    // edit.
                    colorUI2.End();

                }

            }

            return value;
        }

        private class MyColorUI : Control
        {

            private ColorEditor editor;               // for editor services
            private ListBox lbSystem;                 // listbox w/ custom colors
            private IWindowsFormsEditorService edSvc; // pop-up service
            private object value;                     // current color value

            public MyColorUI()
            {
                InitializeComponent();
            }

            public MyColorUI(ColorEditor editor)
            {
                this.editor = editor;
                InitializeComponent();
            }

            public void Start(IWindowsFormsEditorService edSvcArg, object valueArg)
            {
                edSvc = edSvcArg;
                value = valueArg;

                // Selection changes only when the value matches a listed color; otherwise the list
                // keeps whatever selection it had from an earlier edit.
                if (value != null)
                {
                    foreach (object color in lbSystem.Items)
                    {
                        if (color.Equals(value))
                        {
                            lbSystem.SelectedItem = value;
                            break;
                        }
                    }
                }
            }

            public void End()
            {
                edSvc = null;
                value = null;
            }

            public object Value
            {
                get
                {
                    return value;
                }
            }

            private void InitializeComponent()
            {
                Size = new Size(150, 150);

                lbSystem = new ColorEditorListBox();
                lbSystem.DrawMode = DrawMode.OwnerDrawFixed;
                lbSystem.BorderStyle = BorderStyle.FixedSingle;
                lbSystem.IntegralHeight = false;
                lbSystem.Sorted = false;
                lbSystem.Dock = DockStyle.Fill;
                lbSystem.Click += OnListClick;
                lbSystem.DrawItem += OnListDrawItem;
                lbSystem.KeyDown += OnListKeyDown;

                lbSystem.Items.Clear();
                foreach (Color c in ColorHelper.ColorList)
                {
                    lbSystem.Items.Add(c);
                }

                Controls.Add(lbSystem);

            }

            private void OnListKeyDown(object sender, KeyEventArgs ke)
            {
                // Enter acts like a click; ColorEditorListBox makes Return an input key so it
                // reaches this handler.
                if (ke.KeyCode == Keys.Return)
                {
                    OnListClick(sender, EventArgs.Empty);
                }
            }

            private void OnListClick(object sender, EventArgs e)
            {
                ListBox lb = (ListBox)sender;

                // With nothing selected, the value from Start stays, but the drop-down still
                // closes.
                if (lb.SelectedItem != null)
                {
                    value = ((Color)lb.SelectedItem);
                }

                edSvc.CloseDropDown();
            }

            private void OnListDrawItem(object sender, DrawItemEventArgs die)
            {
                ListBox lbox = (ListBox)sender;

                object item = lbox.Items[die.Index];



                Font sampleFont = Font;
                // Item height is reset to the list font height on every draw.
                lbox.ItemHeight = lbox.Font.Height;

                Graphics g = die.Graphics;
                die.DrawBackground();

                // Draw the sample in the appropriate location
                editor.PaintValue(item, g,
                    new Rectangle(die.Bounds.X + 2, die.Bounds.Y + 2, 22, die.Bounds.Height - 4));
                // Draw a rectangle around the sample
                g.DrawRectangle(SystemPens.WindowText,
                    new Rectangle(die.Bounds.X + 2, die.Bounds.Y + 2, 21, die.Bounds.Height - 4 - 1));

                // Draw the text label next to the sample
                Brush brush = new SolidBrush(die.ForeColor);
                // The label starts at X + 26, right of the swatch, which spans X + 2 to X + 24.
                g.DrawString(((Color)item).Name, sampleFont, brush, die.Bounds.X + 2 + 24, die.Bounds.Y);
                brush.Dispose();
            }

        }//end UI

        private class ColorEditorListBox : ListBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                // Without this, Return would be handled as a dialog key and never raise KeyDown.
                if (keyData == Keys.Return)
                    return true;
                return base.IsInputKey(keyData);
            }
        }

    }

    public class MyColorConvertor : System.Drawing.ColorConverter
    {
        private static readonly object LockOfColors = new object();
        /// <summary>
        /// Built once and shared by all instances of the converter.
        /// </summary>
        private static System.ComponentModel.TypeConverter.StandardValuesCollection colors;

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Double-checked: the outer test skips the lock once the collection exists, and the
            // inner test stops two threads from each building it.
            if (colors == null)
            {
                System.Threading.Monitor.Enter(LockOfColors);
                try
                {
                    if (colors == null)
                    {
                        colors = new System.ComponentModel.TypeConverter.StandardValuesCollection(ColorHelper.ColorList);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(LockOfColors);
                }
            }
            return colors;
        }

    }
}
