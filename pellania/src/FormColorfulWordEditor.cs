/*
 * Edits one colourful word in a dialog. LoadColorfulWord copies the word into the controls. After
 * that, each change to the text, font, size, angle, line space, blend, colour list or effect
 * redraws a preview: GetUIWord reads the controls and GraphicHelper.CreateGradientText draws them.
 * The loading flag stops control events raised during loading from drawing partial previews, so
 * exactly one preview is drawn when loading ends. Only OKClick replaces the stored word, and the
 * result properties read that stored word.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDLib;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 彩色文字编辑：文字、字体、渐变色与角度、行距，以及特技、速度、停留和清屏方式。
    /// The caller reads every result property after ShowDialog whatever way the dialog closed, so
    /// they give the edited word after OK and the word given to LoadColorfulWord otherwise. Speed
    /// is kept the way the image-text page keeps it: the speed list's index + 1.
    /// </summary>
    public partial class FormColorfulWordEditor : Form, ILanguage
    {
        /// <summary>
        /// Set by LoadColorfulWord and replaced only in OKClick; GetUIWord starts from it, so
        /// fields with no control keep their loaded values.
        /// </summary>
        ColorfulWord word;
        /// <summary>
        /// Size the preview pictures are drawn for.
        /// </summary>
        Size displaySize;
        int[] supportedEffects;
        /// <summary>
        /// True while LoadColorfulWord fills the controls; PreviewChanged ignores events while it
        /// is set.
        /// </summary>
        bool loading;

        public FormColorfulWordEditor()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            // The font and stay lists are filled here and the speed list in ApplyResource, all
            // before LoadColorfulWord selects entries in them; events are registered last so this
            // setup draws no preview.
            Tools.InitFontComboBox(comboBoxFont);
            MainTools.InitStayCboBox(comboBoxStay);
            ApplyResource();
            RegEvents();
        }

        #region 结果
        public string Content { get { return word.text; } }
        public string FontName { get { return word.font; } }
        public int FontSize { get { return word.fontSize; } }
        public Color[] Colors { get { return word.colors; } }
        public int Angle { get { return word.angle; } }
        public Effect Effect { get { return word.effect; } }
        public int Exit { get { return word.exit; } }
        public int LineSpace { get { return word.lineSpace; } }
        public bool RectBlend { get { return word.rectBlend; } }
        public int Speed { get { return word.speed; } }
        public int Stay { get { return word.stay; } }
        #endregion

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
            colorButton1.ApplyResource();
            SpeedHelper.LoadSpeed("EffectSpeed", comboBoxSpeed);
        }

        public void ChangeLanguage()
        {
            ApplyResource();
        }

        void RegEvents()
        {
            buttonAdd.Click += AddColorClick;
            buttonDel.Click += DelColorClick;
            buttonOK.Click += OKClick;
            comboBoxEffect.SelectedIndexChanged += EffectChanged;
            textBoxContent.TextChanged += PreviewChanged;
            comboBoxFont.SelectedIndexChanged += PreviewChanged;
            numericUpDownFontSize.ValueChanged += PreviewChanged;
            numericUpDownAngle.ValueChanged += PreviewChanged;
            numericUpDownLineSpace.ValueChanged += PreviewChanged;
            checkBoxRectBlend.CheckedChanged += PreviewChanged;
        }

        /// <summary>
        /// A font not in the list keeps the list's current choice, and a null colour list leaves
        /// the colour list empty, which keeps the preview blank until a colour is added.
        /// </summary>
        public void LoadColorfulWord(ScreenColorType color, int[] supportedEffects, ColorfulWord word, Size displaySize)
        {
            loading = true;
            this.word = word;
            this.displaySize = displaySize;
            this.supportedEffects = supportedEffects;
            // Black would draw nothing on the screen, so it is not offered.
            MainTools.SetColorMode(colorButton1, color, false, false);
            if (colorButton1.Colors.Length > 0)
            {
                colorButton1.Color = colorButton1.Colors[0];
            }

            textBoxContent.Text = word.text;
            if (!string.IsNullOrEmpty(word.font) && comboBoxFont.Items.Contains(word.font))
            {
                comboBoxFont.SelectedItem = word.font;
            }
            numericUpDownFontSize.Value = Clamp(numericUpDownFontSize, word.fontSize);
            numericUpDownAngle.Value = Clamp(numericUpDownAngle, word.angle);
            numericUpDownLineSpace.Value = Clamp(numericUpDownLineSpace, word.lineSpace);
            checkBoxRectBlend.Checked = word.rectBlend;
            listBoxColors.Items.Clear();
            if (word.colors != null)
            {
                foreach (Color c in word.colors)
                {
                    listBoxColors.Items.Add(c);
                }
            }
            EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(comboBoxEffect, supportedEffects, (byte)word.effect, comboBoxClearType, (byte)word.exit);
            if (comboBoxSpeed.Items.Count > 0)
            {
                // Speed is stored as list index + 1, so speed 3 selects index 2; speed 0 is
                // treated like 1, and speed 9 with 5 entries selects the last index, 4.
                comboBoxSpeed.SelectedIndex = Math.Min(word.speed == 0 ? 0 : word.speed - 1, comboBoxSpeed.Items.Count - 1);
            }
            // A negative stay selects the first entry, and one past the end selects the last.
            comboBoxStay.SelectedIndex = Math.Max(0, Math.Min(word.stay, comboBoxStay.Items.Count - 1));
            // Cleared before the one preview drawn from the fully loaded controls, so that later
            // edits redraw it.
            loading = false;
            UpdatePreview();
        }

        /// <summary>
        /// Setting NumericUpDown.Value outside Minimum..Maximum throws, so stored values are forced
        /// into range first; with limits 1 to 100, 0 becomes 1 and 250 becomes 100.
        /// </summary>
        static decimal Clamp(NumericUpDown box, int value)
        {
            return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        void EffectChanged(object sender, EventArgs e)
        {
            // Runs even while loading so the clear-type list follows the effect; only the preview
            // part is skipped then.
            EffectEventHelper.EffectCboIndexChanged(comboBoxEffect, comboBoxClearType);
            PreviewChanged(sender, e);
        }

        void AddColorClick(object sender, EventArgs e)
        {
            listBoxColors.Items.Add(colorButton1.Color);
            listBoxColors.SelectedIndex = listBoxColors.Items.Count - 1;
            UpdatePreview();
        }

        /// <summary>
        /// One colour always stays; with one colour the word is plain.
        /// </summary>
        void DelColorClick(object sender, EventArgs e)
        {
            int index = listBoxColors.SelectedIndex;
            if (index >= 0 && listBoxColors.Items.Count > 1)
            {
                listBoxColors.Items.RemoveAt(index);
                // Selects the item that moved into the removed slot, or the new last one; removing
                // index 2 of 3 selects index 1.
                listBoxColors.SelectedIndex = Math.Min(index, listBoxColors.Items.Count - 1);
                UpdatePreview();
            }
        }

        void PreviewChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                UpdatePreview();
            }
        }

        /// <summary>
        /// With no speed selected the speed is 0, and with no clear-type or stay selected those
        /// values are 0.
        /// </summary>
        ColorfulWord GetUIWord()
        {
            ColorfulWord rst = word;
            rst.text = textBoxContent.Text;
            rst.font = comboBoxFont.Text;
            rst.fontSize = (int)numericUpDownFontSize.Value;
            rst.colors = listBoxColors.Items.Cast<Color>().ToArray();
            rst.angle = (int)numericUpDownAngle.Value;
            rst.lineSpace = (int)numericUpDownLineSpace.Value;
            rst.rectBlend = checkBoxRectBlend.Checked;
            // The effect code is looked up by the displayed text of the effect entry.
            rst.effect = (Effect)EffectEventHelper.GetEffectCboCodeByText(comboBoxEffect.Text);
            rst.exit = Math.Max(0, comboBoxClearType.SelectedIndex);
            rst.speed = comboBoxSpeed.SelectedIndex + 1;
            rst.stay = Math.Max(0, comboBoxStay.SelectedIndex);
            return rst;
        }

        /// <summary>
        /// Shows the first picture the zone will make from the word.
        /// </summary>
        void UpdatePreview()
        {
            // The old picture is detached before it is disposed so the box never holds a disposed
            // image; the box stays empty if nothing new is drawn.
            Image old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = null;
            if (old != null)
            {
                old.Dispose();
            }
            ColorfulWord w = GetUIWord();
            if (w.colors.Length == 0 || string.IsNullOrEmpty(w.font))
            {
                return;
            }
            try
            {
                List<Bitmap> bmps = GraphicHelper.CreateGradientText(w.text, w.font, w.fontSize, displaySize, w.effect, w.lineSpace, w.colors, w.rectBlend, w.angle).ToList();
                // Only the first frame is shown; the others are disposed at once, and the shown
                // one is disposed on the next update.
                for (int i = 1; i < bmps.Count; i++)
                {
                    bmps[i].Dispose();
                }
                pictureBoxPreview.Image = bmps.FirstOrDefault();
            }
            catch (ArgumentException ex)
            {
                // A font family that is not installed.
                Logger.Log(string.Format("ColorfulWord preview:{0}", ex.Message));
            }
        }

        void OKClick(object sender, EventArgs e)
        {
            // Closing any other way leaves the loaded word in the result properties.
            word = GetUIWord();
            DialogResult = DialogResult.OK;
            Close();
        }

        void listBoxColors_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color c = (Color)listBoxColors.Items[e.Index];
                // Each colour is drawn as a swatch inset 2 pixels from every edge of its row; with
                // Index -1 only the background and focus are drawn.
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
