/*
 * Ties a settings panel to one Zone_Animation: ReceiveObj stores the zone and copies its values
 * into the controls, and the user's edits are written back into the zone. InitCtrols must run once
 * before use; it creates the two editor dialogs, widens the up-down ranges, fills the border lists
 * and registers every handler. Most handlers check the shared EventSwitchEx first, so values set
 * from code while it is disabled do not flow back into the zone. Border, size and position changes
 * then call ClientChange or UpdateRect on the zone.
 */
using System;
using LEDEntity;
using System.Windows.Forms;
using LEDLib;
using LEDCommon;
using System.Drawing;
using LEDPlayData;

namespace pellania
{
    public partial class Page_Movie : UserControl, IReceiveObj,ILanguage
    {
        /// <summary>
        /// Null until ReceiveObj receives a Zone_Animation; every path that touches it checks for
        /// null first, either itself or in the method that calls it.
        /// </summary>
        private Zone_Animation animation;
        /// <summary>
        /// Created once in InitCtrols, the same method that registers the Edit button handler that
        /// shows it, so the form exists whenever that handler can run.
        /// </summary>
        private FormSwfTextEdit fmSwfTextEdit;  //用于编辑Swf动画的文本
        /// <summary>
        /// Created in InitCtrols next to fmSwfTextEdit and reused for every Open click.
        /// </summary>
        private FormLocalGifEditor fmLocalGifEditor; //用于编辑Gif动画的文本
        /// <summary>
        /// Passed into the GIF editor on each Open click and replaced by the path the editor
        /// returns. ReceiveObj never resets it, so the last path carries over when a different zone
        /// is shown.
        /// </summary>
        private string animationGifPath;        // 主要用于保存 初次选择的动画图片的物理路径
    
        /// <summary>
        /// The three border bitmap lists, the border play type list and the border speed list are
        /// exposed so other code can reach them without the designer fields.
        /// </summary>
        public BmpComboBox CboSingleColor
        {
            get { return this.bmpComboBoxSingleColor; }
        }

        public BmpComboBox CboDoubleColor
        {
            get { return this.bmpComboBoxDoubleColor; }
        }

        public BmpComboBox CboFullColor
        {
            get { return this.bmpComboBoxFullColor; }
        }

        public ComboBox CboBorderPlayType
        {
            get { return this.comboBoxExBorderPlayType; }
        }

        public ComboBox CboBorderPlaySpeed
        {
            get { return this.comboBoxExBorderSpeed; }
        }

        /// <summary>
        /// Shared switch that mutes handlers during changes made from code. Callers re-enable it
        /// only when their own TryDisable returned true, so an outer suppression stays in force
        /// until its caller ends it.
        /// </summary>
        private EventSwitchEx es = new EventSwitchEx();

        public Page_Movie()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relabels the controls for the current language, then reloads the border play type,
        /// border speed and GIF speed lists with handlers muted, so refilling the lists does not
        /// write selections into the zone. comboBoxExPlaySpeed gets its items only here, so this
        /// must run before a zone is shown, because setting SelectedIndex to 0 or more on an empty
        /// list throws.
        /// </summary>
        public void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
          bool enableEvent = es.TryDisable();
         ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
         SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
         SpeedHelper.LoadSpeed("GifSpeed", this.comboBoxExPlaySpeed);
         if (enableEvent) es.Enable();
        }



        #region IReceiveObj			成员

        /// <summary>
        /// Setting Text on the up-down boxes raises the TextChanged handlers from RegisterEvents;
        /// unless the caller has disabled es, those handlers resize or move the zone again from
        /// these values.
        /// </summary>
        public void UpdateAnimationPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            this.numericUpDownX.Text = x.ToString();
            this.numericUpDownY.Text = y.ToString();
            this.numericUpDownWidth.Text = width.ToString();
            this.numericUpDownHeight.Text = height.ToString();
        }

        /// <summary>
        /// If obj is not a Zone_Animation, animation becomes null, UpdateObjParamToControls does
        /// nothing and the controls keep showing the previous zone.
        /// </summary>
        public void ReceiveObj(object obj)
        {
            this.animation = obj as Zone_Animation;
            bool enableEvent = es.TryDisable();
            ChangeColor();
            UpdateObjParamToControls();
            if (enableEvent) es.Enable();
        }

        public void ChangeColor()
        {

        }

        /// <summary>
        /// Every control is filled from the zone, and the caller is expected to have muted es. The
        /// slider values must lie in 0..255 and Speed must be a valid index, or -1, in
        /// comboBoxExPlaySpeed; otherwise WinForms throws ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateObjParamToControls()
        {
            if (this.animation != null )
            {
                animation.UpdatePosAndSizeToTextBox();
                BorderEventHelper.UpdateUI(GetBorderCtrls(), animation.BorderEnableFlag,animation.CurrentColor,animation.BorderColor,animation.BorderIndex,animation.BorderBmp,animation.BorderEffect,animation.BorderSpeed);
                this.textBoxXPath.Text = animation.Path;
                this.comboBoxExPlaySpeed.SelectedIndex = animation.Speed;
                this.sliderRed.Value = animation.RThreshold;
                this.sliderGreen.Value = animation.GThreshold;
                this.sliderBlue.Value = animation.BThreshold;
                this.textBoxXTotalFrameCount.Text = animation.FrameCount.ToString();
                this.radioButton2.Checked = animation.AnimationType == BgType.Swf;
                this.radioButton1.Checked = animation.AnimationType == BgType.LocalFile;
                // The period comes from the SwfPeriodFlash app setting, not from the zone.
                // int.Parse throws if the key is missing or not an integer, and NumericUpDown
                // throws if the number is outside 42..200.
                this.numericUpDown1.Value = int.Parse(System.Configuration.ConfigurationManager.AppSettings["SwfPeriodFlash"]);
                // Runs after the radio buttons are set because button availability is derived from
                // them.
                EnableBtns();
            }
        }

        /// <summary>
        /// 初始化控件并注册事件
        /// </summary>
        public void InitCtrols()
        {
            // Calling this a second time would register every handler twice.
            this.fmSwfTextEdit = new FormSwfTextEdit();
            this.fmLocalGifEditor = new FormLocalGifEditor();
            // NumericUpDown defaults to a maximum of 100, which would clamp a position such as X =
            // 640 down to 100. The minimum stays at the default of 0.
            numericUpDownX.Maximum = int.MaxValue;
            numericUpDownY.Maximum = int.MaxValue;
            numericUpDownWidth.Maximum = int.MaxValue;
            numericUpDownHeight.Maximum = int.MaxValue;
            ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.bmpComboBoxFullColor);
            RegisterEvents();
        }

        /// <summary>
        /// 根据是否选择本地gif图片决定是否显示 选择文件功能
        /// </summary>
        private void EnableLocalGifUI()
        {
            // Both controls take the same value, so the path box and the Open button are usable
            // only while LocalFiles is checked.
            this.textBoxXPath.Enabled =  this.buttonXOpenFile.Enabled = this.radioButton1.Checked;
        }

        /// <summary>
        /// 注册组件的事件
        /// </summary>
        private void RegisterEvents()
        {
            // The animation type radios use Click rather than CheckedChanged. Setting Checked from
            // UpdateObjParamToControls does not raise Click, so only user clicks change the zone's
            // type, and those handlers do not check es.
            this.button2.Click += CapturePeriodInfoClick;
            // 单选事件
            this.radioButton2.Click += SwFTextClick;        //swf动画 点击后能用的按钮要地换掉   
            this.radioButton1.Click += LocalGifClick;        //本地动画 点击后能用的按钮要地换掉
            this.numericUpDown1.ValueChanged += CapturePeriodChanged;
            this.numericUpDownX.TextChanged += XTextChanged;
            this.numericUpDownY.TextChanged += YTextChanged;
            this.numericUpDownWidth.TextChanged += WidthTextChanged;
            this.numericUpDownHeight.TextChanged += HeightTextChanged;
            this.chkBoxXEnabled.CheckedChanged += new System.EventHandler(this.chkBoxXEnabled_CheckedChanged);
            this.bmpComboBoxSingleColor.SelectedIndexChanged += BorderBmpChanged;
            this.bmpComboBoxDoubleColor.SelectedIndexChanged += BorderBmpChanged;
            this.bmpComboBoxFullColor.SelectedIndexChanged += BorderBmpChanged;
            // A RadioButton raises CheckedChanged both when it is unchecked and when it is
            // checked, so switching color runs BorderColorChanged twice.
            this.checkBoxXSingleColor.CheckedChanged += BorderColorChanged;
            this.checkBoxXDoubleColor.CheckedChanged += BorderColorChanged;
            this.checkBoxXFullColor.CheckedChanged += BorderColorChanged;
            this.comboBoxExBorderPlayType.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
            this.comboBoxExBorderSpeed.SelectedIndexChanged += BorderPlayTypeOrSpeedChanged;
            this.buttonXOpenFile.Click += new System.EventHandler(this.OpenClick);
            this.comboBoxExPlaySpeed.SelectedIndexChanged += new System.EventHandler(this.AnimationSpeedChanged);
            this.sliderRed.ValueChanged += RgbThresholdValueChanged;
            this.sliderGreen.ValueChanged += RgbThresholdValueChanged;
            this.sliderBlue.ValueChanged += RgbThresholdValueChanged;
            this.button1.Click += new System.EventHandler(this.EditSwfText);      
        }

        private void CapturePeriodInfoClick(object sender, EventArgs e)
        {
            MessageBox.Show(Form1.GetXmlString("CapturePeriodInfo"));
        }

        private void CapturePeriodChanged(object sender, EventArgs e)
        {
            if (es.Enabled)
            {
                // Only user edits are saved, because ReceiveObj mutes es while it loads the value.
                // The spin steps by 10 from 42 (42, 52, … 192); one more step from 192 gives 202,
                // which is clamped to 200.
                AppConfigHelper.SetItem("SwfPeriodFlash", ((int)numericUpDown1.Value).ToString());
            }
        }

        /// <summary>
        /// 根据选择的动画类型 决定各按钮的可用性
        /// </summary>
        private void EnableBtns()
        {
            // The Info button, the period box and the Edit button follow TextAnimation, and the
            // Open button follows LocalFiles; textBoxXPath is set only in EnableLocalGifUI.
            this.button2.Enabled = this.numericUpDown1.Enabled = this.button1.Enabled = this.radioButton2.Checked;
            buttonXOpenFile.Enabled = this.radioButton1.Checked;
        }

        /// <summary>
        /// Call order here differs from LocalGifClick, but the three calls set the same values in
        /// either order.
        /// </summary>
        private void SwFTextClick(object sender, EventArgs e)
        {
            EnableLocalGifUI();
            ChangeAnimationType();
            EnableBtns();
        }

        /// <summary>
        /// 根据选择的动画类型修改 动画信息对象内部的属性值
        /// </summary>
        private void ChangeAnimationType()
        {if (animation != null)
            {
                // Anything other than TextAnimation being checked is stored as LocalFile.
                if (radioButton2.Checked)
                {
                    animation.AnimationType = BgType.Swf;
                }
                else
                {
                    animation.AnimationType = BgType.LocalFile;
                }
            }
        }

        /// <summary>
        /// 用于输入文本类型下编辑动画的文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditSwfText(object sender, EventArgs e)
        {
            // Opens modally, sized to the zone without its border. After ShowDialog returns, the
            // form's Movie is copied back and saved without looking at the dialog result, and es
            // is not checked.
            if (animation != null)
            {
                this.fmSwfTextEdit.LoadMovie(animation.RectWithoutBorder.Size, animation.Movie, animation.CurrentColor);
                this.fmSwfTextEdit.ShowDialog();
                animation.Movie = this.fmSwfTextEdit.Movie;
                animation.SaveSwfXml();
            }
        }

        private void LocalGifClick(object sender, EventArgs e)
        {
            EnableBtns();
            EnableLocalGifUI();
            ChangeAnimationType();
        }

        /// <summary>
        /// Has no null check of its own; OpenClick, its only caller here, checks animation first.
        /// After loading, the path and frame count boxes are refreshed from the zone.
        /// </summary>
        private void LoadLocalGif(String path)
        {
              this.animation.LoadFile(path);
              this.textBoxXPath.Text = path;
              this.textBoxXTotalFrameCount.Text = animation.FrameCount.ToString();
        }

        private void RgbThresholdValueChanged(object sender, System.EventArgs e)
        {
            if (es.Enabled)
            {
                if (animation != null)
                {
                    // All three slider values are sent together whichever slider moved, each in
                    // 0..255 because of the designer's Maximum.
                    animation.UpdateRgbThresholdValue(sliderRed.Value, sliderGreen.Value, sliderBlue.Value);
                }
            }
        }

        //用户手动改变时
        private void AnimationSpeedChanged(object sender, System.EventArgs e)
        {
            if (es.Enabled)
            {
                PlaySpeedChanged();
            }
        }

        /// <summary>
        /// Unlike the other click handlers, this one also requires es.Enabled. If the editor
        /// returns null or an empty path, the zone is left alone, but animationGifPath still takes
        /// that empty value, so the next opening starts with no path.
        /// </summary>
        private void OpenClick(object sender, System.EventArgs e)
        {
            if (animation != null&&es.Enabled)
            {

                this.fmLocalGifEditor.LoadGif(animation.RectWithoutBorder.Size,this.animationGifPath);


                this.fmLocalGifEditor.ShowDialog();
                this.animationGifPath = this.fmLocalGifEditor.AnimationGifPath;

                if (!String.IsNullOrEmpty(this.animationGifPath))
                {
                    this.LoadLocalGif(this.animationGifPath);
                }
            }
        }
        #endregion

        #region Border信息的变化
        private void chkBoxXEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            if (animation != null && es.Enabled)
            {
                // The helper receives the zone's current color and border object; the control
                // values are then read back into the zone and its content is rebuilt.
                BorderEventHelper.EnableChanged(animation.CurrentColor, GetBorderCtrls(), animation.BorderObj);
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }

        private void BorderBmpChanged(object sender, System.EventArgs e)
        {
            if (es.Enabled)
            {
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }

        private void BorderColorChanged(object sender, System.EventArgs e)
        {
            if (es.Enabled)
            {
                // The helper reacts to the radio change first, so that GetUIParam then reads the
                // control state it leaves.
                BorderEventHelper.ColorChanged(GetBorderCtrls());
                UpdateBorderUIParam();
                ReParseBecauseBorder();
            }
        }

        private void BorderPlayTypeOrSpeedChanged(object sender, System.EventArgs e)
        {
            if (es.Enabled)
            {
                // Only the stored parameters change here; unlike the other border handlers,
                // ClientChange is not called.
                UpdateBorderUIParam();
            }
        }

        private void UpdateBorderUIParam()
        {
            bool chkState;
            ScreenColorType colorType;
            int borderIndex;
            Bitmap bmpTemp;
            int borderEffect;
            int borderSpeed;
            // The controls are read even when animation is null, but the values are stored only
            // when a zone is present.
            BorderEventHelper.GetUIParam(GetBorderCtrls(),out chkState,out colorType,out borderIndex,out bmpTemp,out borderEffect,out borderSpeed);
            if (animation != null)
            {
                animation.BorderEnableFlag = chkState;
                animation.BorderColor = colorType;
                animation.BorderIndex = borderIndex;
                animation.BorderEffect = borderEffect;
                animation.BorderSpeed = borderSpeed;
                animation.BorderBmp = bmpTemp;
            }
        }
        private void ReParseBecauseBorder()
        {
            if (animation != null)
            {
                animation.ClientChange();
            }
        }
        #endregion


        private BorderControls GetBorderCtrls()
        {
            // BorderControls must be a struct, because C# allows assigning fields without new only
            // on structs, and every field must be set before it is returned.
            BorderControls ctrls;
            ctrls.chkEnabled = this.chkBoxXEnabled;
            ctrls.chkSingleColor = this.checkBoxXSingleColor;
            ctrls.chkDoubleColor = this.checkBoxXDoubleColor;
            ctrls.chkTripleColor = checkBoxXFullColor;
            ctrls.cboSingleColor = this.bmpComboBoxSingleColor;
            ctrls.cboDoubleColor = this.bmpComboBoxDoubleColor;
            ctrls.cboTripleColor = this.bmpComboBoxFullColor;
            ctrls.cboPlayType = this.comboBoxExBorderPlayType;
            ctrls.cboPlaySpeed = this.comboBoxExBorderSpeed;
            return ctrls;
        }


        #region ILanguage 成员

        public void ChangeLanguage()
        {
        }

        #endregion

        #region 位置、大小改变
        /// <summary>
        /// 文本区域位置X改变时调用。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XTextChanged(object sender, EventArgs e)
        {
            if (animation != null&&es.Enabled)
            {
                // The zone's tree node parent must carry an LEDProgram in Tag, or the cast throws.
                // X and Y changes end in UpdateRect, while width and height changes end in
                // ClientChange.
                LEDProgram program = (LEDProgram)animation.Node.Parent.Tag;
                MainTools.PartitionXTextChanged(animation.DisplayCtrl, program, numericUpDownX);
                animation.UpdateRect();
            }

        }

        /// <summary>
        /// 文本区域位置Y改变时调用。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YTextChanged(object sender, EventArgs e)
        {
            if (animation != null && es.Enabled)
            {
                LEDProgram program = (LEDProgram)animation.Node.Parent.Tag;
                MainTools.PartitionYTextChanged(animation.DisplayCtrl, program, numericUpDownY);
                animation.UpdateRect();
            }
        }

        /// <summary>
        /// 文本区域宽度改变时调用。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WidthTextChanged(object sender, EventArgs e)
        {
            if (animation != null && es.Enabled)
            {
                LEDProgram program = (LEDProgram)animation.Node.Parent.Tag;
                // The current X value is passed along with the width box, converted from decimal
                // by truncation.
                MainTools.PartitionWidthTextChanged(animation.DisplayCtrl, program, numericUpDownWidth,(int) numericUpDownX.Value);
                animation.ClientChange();
            }
        }

        /// <summary>
        /// 文本区域高度改变时调用。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightTextChanged(object sender, EventArgs e)
        {
            if (animation != null && es.Enabled)
            {
                LEDProgram program = (LEDProgram)animation.Node.Parent.Tag;
                // The current Y value is passed along with the height box, in the same way as X
                // for width.
                MainTools.PartitionHeightTextChanged(animation.DisplayCtrl, program, numericUpDownHeight,(int)numericUpDownY.Value);
                animation.ClientChange();
            }
        }
        #endregion

        /// <summary>
        /// 边框设置
        /// </summary>
        /// <param name="sender"></param>
        private void BorderCtrlsEventProc(object sender)
        {
            if (animation != null)
            {//边框类型，颜色，
                // After the border object handles the event and re-reads its controls, the content
                // is rebuilt unless the sender is the border speed or play type list. The zone is
                // redrawn in every case.
                animation.BorderObj.BorderCtrlsEventProc(sender);
                animation.BorderObj.RetrieveBorderUIParam();
                //速度，停留
                if (sender != CboBorderPlaySpeed && sender != CboBorderPlayType)
                {
                    animation.ClientChange();
                }
                animation.Redraw();
            }
        }
        private void PlaySpeedChanged()
        {
            if (animation != null)
            {
                // The list index itself is stored, so an empty selection stores -1.
                this.animation.Speed = this.comboBoxExPlaySpeed.SelectedIndex;
            }
        }

    }
}
