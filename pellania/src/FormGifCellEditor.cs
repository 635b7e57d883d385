/*
 * A modal editor for the cell background animation. LoadBgEffect copies a BackgroundArgs into the
 * combos, the count box and the colour list, builds preview frames and starts the timer. Every
 * later edit rebuilds the frames through UpdatePreview, and PreviewTick steps through them on each
 * timer tick. Combo indexes double as enum values throughout, and only OKClick writes the edited
 * values back into the stored args.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDLib;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 细胞动画编辑：细胞形状、个数、颜色(多色时依次播放)和特效，带预览。
    /// OK writes the settings into the BackgroundArgs given to LoadBgEffect; closing any other
    /// way leaves them as they were.
    /// </summary>
    public partial class FormGifCellEditor : Form, ILanguage
    {
        /// <summary>
        /// Null until LoadBgEffect runs; OKClick then skips writing back.
        /// </summary>
        BackgroundArgs args;
        /// <summary>
        /// Owned by this form: UpdatePreview disposes them before replacing. Starting with an empty
        /// array lets the dispose loop and PreviewTick run without null checks.
        /// </summary>
        Bitmap[] previewFrames = new Bitmap[0];
        /// <summary>
        /// Position in previewFrames, reset to 0 whenever the frames are rebuilt.
        /// </summary>
        int previewIndex;

        public FormGifCellEditor()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            // Combos are filled before RegEvents hooks SelectedIndexChanged, so filling them here
            // triggers no preview rebuild.
            ApplyResource();
            RegEvents();
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
            FillEnumCombos();
        }

        public void ChangeLanguage()
        {
            ApplyResource();
        }

        /// <summary>
        /// The items are listed in enum order, so SelectedIndex is the enum value.
        /// </summary>
        void FillEnumCombos()
        {
            // SelectedIndex is -1 on the first fill, hence the clamp to 0. The index is saved
            // because Items.Clear drops the selection; after a language change, effect 3 stays
            // selected.
            int type = Math.Max(0, comboBoxCellType.SelectedIndex);
            comboBoxCellType.Items.Clear();
            foreach (string name in Enum.GetNames(typeof(ImageCellType)))
            {
                comboBoxCellType.Items.Add(Tools.GetMsgFunc(name));
            }
            comboBoxCellType.SelectedIndex = Math.Min(type, comboBoxCellType.Items.Count - 1);

            int effect = Math.Max(0, comboBoxEffect.SelectedIndex);
            comboBoxEffect.Items.Clear();
            foreach (string name in Enum.GetNames(typeof(ImageCellEffect)))
            {
                comboBoxEffect.Items.Add(Tools.GetMsgFunc(name));
            }
            comboBoxEffect.SelectedIndex = Math.Min(effect, comboBoxEffect.Items.Count - 1);
        }

        void RegEvents()
        {
            buttonAdd.Click += AddColorClick;
            buttonDel.Click += DelColorClick;
            buttonOK.Click += OKClick;
            comboBoxCellType.SelectedIndexChanged += SettingChanged;
            comboBoxEffect.SelectedIndexChanged += SettingChanged;
            numericUpDownCount.ValueChanged += SettingChanged;
            timerPreview.Tick += PreviewTick;
            // Stops the ticks so nothing shows frames after the form has closed.
            FormClosed += delegate { timerPreview.Stop(); };
        }

        /// <summary>
        /// Shows the settings of args; the colour list offers the screen's colours without black,
        /// which would draw nothing.
        /// </summary>
        public void LoadBgEffect(BackgroundArgs args, ScreenColorType color)
        {
            this.args = args;
            colorComboBox1.SetMode(color, false);
            comboBoxCellType.SelectedIndex = Math.Min((int)args.CellType, comboBoxCellType.Items.Count - 1);
            comboBoxEffect.SelectedIndex = Math.Min((int)args.CellEffect, comboBoxEffect.Items.Count - 1);
            // Keeps the count inside the box's 1..64 range: a CellCount of 100 shows 64, and 0
            // shows 1.
            numericUpDownCount.Value = Math.Max(numericUpDownCount.Minimum, Math.Min(numericUpDownCount.Maximum, args.CellCount));
            listBoxColors.Items.Clear();
            if (args.CellColors != null)
            {
                foreach (Color c in args.CellColors)
                {
                    listBoxColors.Items.Add(c);
                }
            }
            // Needed even though the setters above raise SettingChanged, because those rebuilds
            // ran before the colour list was refilled.
            UpdatePreview();
            timerPreview.Start();
        }

        void AddColorClick(object sender, EventArgs e)
        {
            listBoxColors.Items.Add(colorComboBox1.SelectedColor);
            // Selects the new colour so Delete acts on it next.
            listBoxColors.SelectedIndex = listBoxColors.Items.Count - 1;
            UpdatePreview();
        }

        /// <summary>
        /// The last colour stays, since the animation needs at least one.
        /// </summary>
        void DelColorClick(object sender, EventArgs e)
        {
            int index = listBoxColors.SelectedIndex;
            // Does nothing without a selection or when only one colour is left.
            if (index >= 0 && listBoxColors.Items.Count > 1)
            {
                listBoxColors.Items.RemoveAt(index);
                // Selects the item that moved into the removed slot, or the new last one: removing
                // index 2 of 3 selects index 1.
                listBoxColors.SelectedIndex = Math.Min(index, listBoxColors.Items.Count - 1);
                UpdatePreview();
            }
        }

        void SettingChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        Color[] GetColors()
        {
            List<Color> colors = new List<Color>();
            foreach (object item in listBoxColors.Items)
            {
                colors.Add((Color)item);
            }
            return colors.ToArray();
        }

        void OKClick(object sender, EventArgs e)
        {
            if (args != null)
            {
                // The index-to-enum casts rely on FillEnumCombos listing names in enum order.
                args.CellType = (ImageCellType)comboBoxCellType.SelectedIndex;
                args.CellEffect = (ImageCellEffect)comboBoxEffect.SelectedIndex;
                args.CellCount = (int)numericUpDownCount.Value;
                args.CellColors = GetColors();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The frames are made the way the zone makes them, at the preview box's size.
        /// </summary>
        void UpdatePreview()
        {
            foreach (Bitmap bmp in previewFrames)
            {
                bmp.Dispose();
            }
            previewFrames = new Bitmap[0];
            previewIndex = 0;
            // Frames are built only with a selection in both combos and at least one colour;
            // otherwise the preview is cleared.
            if (comboBoxCellType.SelectedIndex >= 0 && comboBoxEffect.SelectedIndex >= 0 && listBoxColors.Items.Count > 0)
            {
                previewFrames = ImageCellAnimationHelper.CreateBgAnimation((ImageCellType)comboBoxCellType.SelectedIndex,
                    (int)numericUpDownCount.Value, GetColors(), (ImageCellEffect)comboBoxEffect.SelectedIndex, pictureBoxPreview.ClientSize);
            }
            // Shows frame 0 at once rather than waiting for the next timer tick.
            pictureBoxPreview.Image = previewFrames.Length > 0 ? previewFrames[0] : null;
        }

        void PreviewTick(object sender, EventArgs e)
        {
            if (previewFrames.Length > 0)
            {
                // Wraps around: with 4 frames the index runs 1, 2, 3, 0.
                previewIndex = (previewIndex + 1) % previewFrames.Length;
                pictureBoxPreview.Image = previewFrames[previewIndex];
            }
        }

        void listBoxColors_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color c = (Color)listBoxColors.Items[e.Index];
                // A 2-pixel inset leaves the selection background visible; at ItemHeight 16 the
                // swatch is 12 pixels high.
                Rectangle r = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
                using (SolidBrush brush = new SolidBrush(c))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            }
            e.DrawFocusRectangle();
        }
    }
}
