/*
 * Edits an RTF file in place. The constructor loads the file at path into the rich text box, sets
 * up the color buttons and spacing values, and registers the handlers last. Each formatting
 * handler applies its change to the current selection through the helper classes, writes the whole
 * document back to the same path and then raises RtfChanged. Line space, word space and background
 * color changes write nothing to the file; they only raise RtfChanged, and listeners read the
 * values through the LineSpace, WordSpace and BgColor properties. Every handler except KeyDown
 * first checks eventSwitchex, so code that updates the toolbar can turn the handlers off while it
 * does so.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using System.Threading;
using System.IO;
using LEDTools;
using Tools=LEDTools.Tools;
using System.Linq;


namespace pellania
{
    public partial class FormRtfEdit : Form
    {   
        /// <summary>
        /// Raised after each successful save, and after line space, word space or background color
        /// changes, which are not saved to the file.
        /// </summary>
        public event Action RtfChanged;
        /// <summary>
        /// SelectionChanged turns this off while it pushes the selection's formatting into the
        /// toolbar. Without that, those control updates would re-apply formatting to the text and
        /// save again.
        /// </summary>
        EventSwitchEx eventSwitchex = new EventSwitchEx();

        string path;
        int pastStart;  //保存复制的起始位置
        /// <summary>
        /// Together with pastStart this bounds the pasted text. The paste begins at pastStart and
        /// is followed by pastRest characters that the paste leaves unchanged.
        /// </summary>
        int pastRest;   // length of the text after the selection, taken with pastStart
        /// <summary>
        /// Captured in the constructor on the UI thread, so Post later queues Pasted onto that
        /// thread's message loop.
        /// </summary>
        private SynchronizationContext uiSyncContext;
        /// <summary>
        /// Set only from the bg argument and from colorButtonBg; this class never applies it to the
        /// text box itself.
        /// </summary>
        Color bgColor;

        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        public int LineSpace
        {
            get { return (int)myNumericUpDownLineSpace.Value ;}
        }

        public int WordSpace
        {
            get { return (int)myNumericUpDownWordSpace.Value; }
        }

        public bool EnterPressed
        {
            get;
            private set;
        }

        /// <summary>
        /// Order matters here. RegisterEvents runs last so that setting the colors, loading the
        /// file and setting the spacing values fire no handlers that would save the file or raise
        /// RtfChanged.
        /// </summary>
        public FormRtfEdit(string path, ScreenColorType clrType, int grayLevel, int lineSpace, int wordSpace, Color bg, int rtfInputWidth)
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            InitFontComboBox();
            InitFontSize();
            MainTools.SetColorMode(colorButtonText, clrType, LEDCommon.BITools.HasGrayLevel(grayLevel), false);
            MainTools.SetColorMode(colorButtonTextBg, clrType, LEDCommon.BITools.HasGrayLevel(grayLevel), true);
            MainTools.SetColorMode(colorButtonBg, clrType, LEDCommon.BITools.HasGrayLevel(grayLevel), true);
            colorButtonText.Color = Color.Red;
            colorButtonTextBg.Color = Color.Black;
            colorButtonBg.Color = Color.Black;


            uiSyncContext =  SynchronizationContext.Current;
            

            this.path = path;
            EnterPressed = false;
            richTextBox1.LoadFile(path);


            richTextBox1.ContextMenuStrip = Form1.RtfMenu;
            int msgWidth = 4;   //一个rtf框架左右的宽度
            // A RightMargin of 0 wraps at the control's edge. For example, with MaximumSize.Width
            // 500, an input width above 492 (500 minus 4 on each side) falls back to 0; otherwise
            // the text wraps at rtfInputWidth.
            richTextBox1.RightMargin = rtfInputWidth > MaximumSize.Width - msgWidth * 2 ? 0 : rtfInputWidth;
              

            // A value outside a control's Minimum and Maximum makes this assignment throw
            // ArgumentOutOfRangeException.
            myNumericUpDownLineSpace.Value = lineSpace;
            myNumericUpDownWordSpace.Value = wordSpace;


            // The chained assignment sets both the button and the field to bg. The button's
            // Changed handler is not registered yet, so this raises no RtfChanged.
            BgColor = colorButtonBg.Color = bg;
            RegisterEvents();
        }

        private void ApplyResource()
        {
            
            Logger.Log(string.Format("multilanguage:{0}", Name));
            
            MultiLanguage.HandleAllControls(this);
                          
            foreach (var x in toolStrip2.Items)
            {
                var item=x as ToolStripItem;
                item.Text = MultiLanguage.GetUIString(this, item);
            }
            InitToolTip();

            colorButtonText.ApplyResource();
            colorButtonTextBg.ApplyResource();
            colorButtonBg.ApplyResource();
        }

        private void OnRtfChanged()
        {
            // Copying the delegate to a local means a handler that unsubscribes after the null
            // check cannot cause a NullReferenceException.
            var tmp=RtfChanged;
            if (tmp != null)
            {
                tmp();
            }
        }

        private void InitFontComboBox()
        {
            List<string> fonts = GdiStruct.GetFonts();
            // Clearing first keeps repeated calls from listing fonts twice.
            comboBoxExFont.Items.Clear();
            foreach (string item in fonts)
            {
                comboBoxExFont.Items.Add(item);
            }
         
        }

        private void InitFontSize()
        {
            // Sizes stay in 8–200. SelectionChanged clamps reported sizes into this range, and the
            // size handler ignores typed values below 8.
            numericUpDownFontSize.Maximum = 200;
            numericUpDownFontSize.Minimum = 8;
        }

        private void InitToolTip()
        {
             toolTip1.SetToolTip(comboBoxExFont, Tools.GetMsgFunc("Font"));
             toolTip1.SetToolTip(numericUpDownFontSize, Tools.GetMsgFunc("FontSize"));
             
             toolTip1.SetToolTip(colorButtonText, Tools.GetMsgFunc("TextColor"));
             toolTip1.SetToolTip(colorButtonTextBg, Tools.GetMsgFunc("TextBGColor"));
             toolTip1.SetToolTip(colorButtonBg, Tools.GetMsgFunc("AllTextBGColor"));
             toolTip1.SetToolTip(myNumericUpDownLineSpace, Tools.GetMsgFunc("LineSpace"));
             toolTip1.SetToolTip(myNumericUpDownWordSpace, Tools.GetMsgFunc("WordSpace"));
        }

        /// <summary>
        /// An IOException skips this save and RtfChanged; a later change saves again.
        /// </summary>
        private void SaveRtf()
        {
            // The loop body runs once: success breaks out, and an IOException returns. Any other
            // exception propagates to the caller.
            while(true)
            {
                try
                {
                    richTextBox1.SaveFile(path, RichTextBoxStreamType.RichText);
                }
                catch (IOException)
                {
                    return;
                }
                break;
            }
            OnRtfChanged();
        }

        private void RegisterEvents()
        {
            myNumericUpDownWordSpace.TextChanged += WordSpaceChange;
            myNumericUpDownLineSpace.TextChanged += LineSpaceChange;
            toolStripButtonBold.Click += FontStyleChanged;
            toolStripButtonItalic.Click += FontStyleChanged;
            toolStripButtonUnderline.Click += FontStyleChanged;
            toolStripButtonVFont.Click += toolStripButtonVFont_Click;
            toolStripButtonLeft.Click += AlignButtonClick;
            toolStripButtonCenter.Click += AlignButtonClick;
            toolStripButtonRight.Click += AlignButtonClick;
            comboBoxExFont.SelectedIndexChanged += comboBoxExFont_SelectedIndexChanged;
            numericUpDownFontSize.TextChanged += numericUpDownFontSize_TextChanged;
            
            colorButtonText.Changed += colorPickerTextColor_SelectedColorChanged;
            richTextBox1.SelectionChanged += richTextBox1_SelectionChanged;
            
            richTextBox1.KeyDown += richTextBox1_KeyDown;
            richTextBox1.TextChanged += richTextBox1_TextChanged;
            colorButtonBg.Changed += BgColorChanged;
            colorButtonTextBg.Changed += TextBgColorChanged;
        }

        void TextBgColorChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                // With no selection the color applies to all the text, and the whole text stays
                // selected afterwards.
                if (richTextBox1.SelectionLength == 0)
                {
                    richTextBox1.SelectAll();
                }
                richTextBox1.SelectionBackColor = colorButtonTextBg.Color;
                SaveRtf();
            }
        }

        /// <summary>
        /// Nothing is saved here; listeners read the new value through LineSpace.
        /// </summary>
        void LineSpaceChange(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                OnRtfChanged();
            }
        }

        void WordSpaceChange(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                OnRtfChanged();
            }
        }
               
        void BgColorChanged(object sender, EventArgs e)
        {
            if(eventSwitchex.Enabled)
            {
                BgColor = colorButtonBg.Color ;
                OnRtfChanged();
            }            
        }

        /// <summary>
        /// Every edit, down to each typed character, rewrites the whole file.
        /// </summary>
        void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                SaveRtf();
                
            }
            
        }

        void FontStyleChanged(object sender,EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                // The style is rebuilt from all three buttons, not only the one clicked.
                // CheckOnClick has already toggled the clicked button, so with Bold and Underline
                // checked the result is Bold|Underline.
                FontStyle style = FontStyle.Regular;
                if (toolStripButtonBold.Checked)
                {
                    style |= FontStyle.Bold;
                }

                if (toolStripButtonItalic.Checked)
                {
                    style |= FontStyle.Italic;
                }

                if (toolStripButtonUnderline.Checked)
                {
                    style |= FontStyle.Underline;
                }

                RtfEventHelper.ChangeFontStyle(style, richTextBox1);
                SaveRtf();
            }
        }

        void toolStripButtonVFont_Click(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                // For example, if the button is checked, "Arial" becomes "@Arial". If it is
                // unchecked, "@Arial" becomes "Arial", and Replace removes every "@" in the name.
                string name = comboBoxExFont.Text;
                if (string.IsNullOrEmpty(name))
                {
                    name = "SimSun";    //当前字体为空，则默认为宋体
                }

                bool useVFont = (sender as ToolStripButton).Checked;
                if (useVFont)
                {
                    if (!name.StartsWith("@"))
                    {
                        name = "@" + name;
                    }
                }
                else
                {
                    name = name.Replace("@", "");
                }
                
                RtfEventHelper.ChangeVFont(name, useVFont, richTextBox1);
                SaveRtf();
            }
        }

        void AlignButtonClick(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                AlignHelper.LineMode(sender, toolStripButtonLeft, toolStripButtonCenter, toolStripButtonRight, richTextBox1);
                SaveRtf();
            }
        }

        void comboBoxExFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                // Names starting with "@" go through ChangeVFont instead of ChangeFontName. The
                // vertical button's checked state is not updated here.
                if (comboBoxExFont.Text.StartsWith("@"))
                {
                    RtfEventHelper.ChangeVFont(comboBoxExFont.Text, true, richTextBox1);
                }
                else
                {
                    RtfEventHelper.ChangeFontName(comboBoxExFont.Text, richTextBox1);
                }
                SaveRtf();
            }
        }

        void numericUpDownFontSize_TextChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                int size;
                try
                {
                	// The text can be partial or empty while the user types. A non-numeric value
                	// makes Convert throw, and the catch simply skips this change.
                	size=Convert.ToInt32(numericUpDownFontSize.Text);
                }
                catch {
                	return;
                }
            
	        	// For example, typing "1" on the way to "12" is skipped because it is below 8.
	        	// Values above 200 are not rejected here.
	        	if(size<numericUpDownFontSize.Minimum) return;
	            RtfEventHelper.ChangeFontSize(size, richTextBox1);
	               
	            SaveRtf();
            }
        }
        
        void colorPickerTextColor_SelectedColorChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                RtfEventHelper.ChangeFontColor(colorButtonText.Color, richTextBox1);
                SaveRtf();
            }
        }

        void richTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                // SelectionFont is null when the selection mixes fonts; the toolbar is then left
                // as it was.
                if (richTextBox1.SelectionFont != null)
                {
                    // The switch is re-enabled below only if this call was the one that disabled
                    // it.
                    bool eventSwitchEx = eventSwitchex.TryDisable();                                            //禁止事件
                    comboBoxExFont.Text = Tools.GetOrginFontName(richTextBox1.SelectionFont);            //字体名
                    // For example, a 250 pt selection shows 200 and a 6 pt selection shows 8.
                    numericUpDownFontSize.Value = Math.Max(numericUpDownFontSize.Minimum, Math.Min(numericUpDownFontSize.Maximum, (decimal)richTextBox1.SelectionFont.Size));      //字体大小
                    // Writing Text and moving the caret to its end keeps the displayed text in
                    // step with the clamped Value.
                    numericUpDownFontSize.Text=numericUpDownFontSize.Value.ToString();
                    numericUpDownFontSize.Select(numericUpDownFontSize.Text.Length,0);
                    colorButtonText.Color = richTextBox1.SelectionColor;                //字体颜色
                    toolStripButtonBold.Checked = (richTextBox1.SelectionFont.Style & FontStyle.Bold) == FontStyle.Bold;            //字体加粗
                    toolStripButtonItalic.Checked = (richTextBox1.SelectionFont.Style & FontStyle.Italic) == FontStyle.Italic;      //字体倾斜
                    toolStripButtonUnderline.Checked = (richTextBox1.SelectionFont.Style & FontStyle.Underline) == FontStyle.Underline;//字体下划线
                    if (eventSwitchEx)
                    {
                        eventSwitchex.Enable();                                                              //恢复事件   
                    }
                }                    
            }
        }

        void richTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)      //回车检测
            {
                // Once set, this stays true; this class resets it only in the constructor.
                EnterPressed = true;
            }
            else if (e.KeyCode == Keys.V && (ModifierKeys & Keys.Control) == Keys.Control)      //Ctrl+v检测
            {
                // The position is recorded before the paste replaces the selection.
                pastStart = richTextBox1.SelectionStart;
                pastRest = richTextBox1.TextLength - pastStart - richTextBox1.SelectionLength;
                // Posting defers Pasted until this key event has finished and the pasted text is
                // in the box.
                uiSyncContext.Post(Pasted, null);
            }
        }
        
        private void Pasted(object state)
        {
            RtfPasteHelper.ResetPastedTextColor(pastStart, pastRest, richTextBox1);
        }
    }
}
