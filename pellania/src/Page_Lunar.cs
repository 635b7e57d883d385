/*
 * Binds one Zone_Lunar to the page's controls in both directions. InitControls fills the lists,
 * sets the ranges and only then attaches the handlers. ReceiveObj stores the zone and copies its
 * values into the controls while the event switch is off. After that each user edit reaches a
 * handler that writes into lunarObj: text, colour, font, line and alignment options are all reread
 * by RetrieveUIParam before a redraw, border options go through BorderEventHelper, and position
 * and size go through the MainTools partition helpers. Every path that sets controls from code
 * brackets the change with TryDisable and a conditional Enable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
namespace pellania
{
	/// <summary>
	/// 农历属性页：干支纪年、农历日期和节气的显示、颜色、字体、行数与对齐，以及边框。
	/// Three-line layout always draws all three texts, so it checks them and locks them on; the
	/// alignment only applies to that layout.
	/// </summary>
	public partial class Page_Lunar : UserControl, ILanguage, IReceiveObj
	{
		private IContainer components = null;

		/// <summary>
		/// Guards the handlers against programmatic changes. While it is disabled, filling or
		/// setting controls from code leaves lunarObj untouched.
		/// </summary>
		private EventSwitchEx eventSwitchex = new EventSwitchEx();

		public void ApplyResource()
		{
			LEDCommon.Logger.Log(string.Format("multilanguage:{0}", base.Name));
			MultiLanguage.HandleAllControls(this);
			// Refilling the play type and speed lists can raise SelectedIndexChanged, and a border
			// handler would then copy a half-filled list into lunarObj; with the switch off those
			// events are ignored.
			bool canEnable = this.eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
			// Re-enables only when this call's TryDisable said it may, so a caller that had
			// already switched events off keeps them off.
			if (canEnable)
			{
				this.eventSwitchex.Enable();
			}
		}

		public Page_Lunar()
		{
			this.InitializeComponent();
		}

		public void InitControls()
		{
			Tools.InitFontComboBox(this.comboBoxExFont);
			// Stored font sizes outside 8 to 200 are clamped to this range when a zone is shown,
			// because assigning Value outside Minimum and Maximum throws.
			this.numericUpDownFontSize.Maximum = 200m;
			this.numericUpDownFontSize.Minimum = 8m;
			// A NumericUpDown defaults to a Maximum of 100. That would clamp any position or size
			// beyond 100 pixels.
			this.numericUpDownX.Maximum = int.MaxValue;
			this.numericUpDownY.Maximum = int.MaxValue;
			this.numericUpDownWidth.Maximum = int.MaxValue;
			this.numericUpDownHeight.Maximum = int.MaxValue;
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
			// One border list for each screen colour type, so the list that matches the zone's
			// colour can be offered.
			BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.bmpComboBoxSingleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.bmpComboBoxDoubleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.bmpComboBoxTripleColor);
			// Handlers are attached last, so filling the combo boxes above raises none of them.
			this.RegisterEvents();
		}

		/// <summary>
		/// Called once, from InitControls. A second call would attach every handler twice, so each
		/// edit would be applied twice.
		/// </summary>
		private void RegisterEvents()
		{
			this.numericUpDownX.TextChanged += new EventHandler(this.XTextChanged);
			this.numericUpDownY.TextChanged += new EventHandler(this.YTextChanged);
			this.numericUpDownWidth.TextChanged += new EventHandler(this.WidthTextChanged);
			this.numericUpDownHeight.TextChanged += new EventHandler(this.HeightTextChanged);
			this.chkBoxXEnabled.CheckedChanged += new EventHandler(this.chkBoxXEnabled_CheckedChanged);
			this.bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.bmpComboBoxTripleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.checkBoxXSingleColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
			this.checkBoxXDoubleColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
			this.checkBoxXFullColor.CheckedChanged += new EventHandler(this.BorderColorChanged);
			this.comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(this.BorderPlayTypeOrSpeedChanged);
			this.comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(this.BorderPlayTypeOrSpeedChanged);
			// Show flags, colours, font, size and alignment all share one handler, since
			// RetrieveUIParam rereads every one of these controls anyway.
			this.checkBoxXTg.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXNl.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXJq.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonTg.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonNl.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonJq.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExFont.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.numericUpDownFontSize.TextChanged += new EventHandler(this.UIEventHandler);
			// Line mode has its own handler because choosing three lines must also force and lock
			// the three show boxes.
			this.checkBoxXSingleLine.CheckedChanged += new EventHandler(this.OnLineModeChange);
			this.checkBoxXDoubleLine.CheckedChanged += new EventHandler(this.OnLineModeChange);
			this.checkBoxXTrebleLine.CheckedChanged += new EventHandler(this.OnLineModeChange);
			this.checkBoxXAlignLeft.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXAlignCenter.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXAlignRight.CheckedChanged += new EventHandler(this.UIEventHandler);
		}

		/// <summary>
		/// Each radio button raises this twice (one unchecked, one checked); only the checked one
		/// does the work.
		/// </summary>
		private void OnLineModeChange(object sender, EventArgs e)
		{
			// The sender is cast to RadioButton, so only radio buttons may be attached to this
			// handler.
			if (this.eventSwitchex.Enabled && ((RadioButton)sender).Checked)
			{
				// The switch stays off while the show boxes are forced, so their CheckedChanged
				// does not call OnUIChanged three times; one call follows after re-enabling.
				bool canEnable = this.eventSwitchex.TryDisable();
				if (this.checkBoxXTrebleLine.Checked)
				{
					// For example, switching to three lines with only the lunar date shown also
					// checks the year and solar-term boxes. Leaving three lines later keeps all
					// three checked.
					this.checkBoxXTg.Checked = this.checkBoxXNl.Checked = this.checkBoxXJq.Checked = true;
				}
				this.EnableByLineMode();
				if (canEnable)
				{
					this.eventSwitchex.Enable();
				}
				// Runs once, after the forced checks and the enable states are in place, so the
				// zone receives the new line mode and the show flags together.
				this.OnUIChanged();
			}
		}

		private void UIEventHandler(object sender, EventArgs e)
		{
			// The null check matters because handlers are attached in InitControls, which can run
			// before ReceiveObj supplies a zone.
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				this.OnUIChanged();
			}
		}

		private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				// The enable change is handled by BorderEventHelper first. Then the full border
				// state is copied, and the zone's rectangle is recomputed and redrawn.
				BorderEventHelper.EnableChanged(this.lunarObj.CurrentColor, this.GetBorderCtrls(), this.lunarObj.BorderObj);
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		private void BorderBmpChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		private void BorderColorChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				BorderEventHelper.ColorChanged(this.GetBorderCtrls());
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				// Play type and speed only update the stored fields. Unlike the other border
				// handlers, this one neither recomputes the rectangle nor redraws.
				this.UpdateBorderUIParam();
			}
		}

		private void UpdateBorderUIParam()
		{
			bool enabled;
			ScreenColorType color;
			int index;
			Bitmap bmp;
			int effect;
			int speed;
			// Reads every border control at once. Any border handler therefore writes the complete
			// border state, not just the control that changed. lunarObj must be set; all callers
			// check it first.
			BorderEventHelper.GetUIParam(this.GetBorderCtrls(), out enabled, out color, out index, out bmp, out effect, out speed);
			this.lunarObj.BorderEnableFlag = enabled;
			this.lunarObj.BorderColor = color;
			this.lunarObj.BorderIndex = index;
			this.lunarObj.BorderEffect = effect;
			this.lunarObj.BorderSpeed = speed;
			this.lunarObj.BorderBmp = bmp;
		}

		private void ReParseBecauseBorder()
		{
			this.lunarObj.UpdateRect();
			this.lunarObj.Redraw();
		}

		private BorderControls GetBorderCtrls()
		{
			// Built fresh on each call. It only groups references to this page's controls for the
			// BorderEventHelper calls.
			return new BorderControls
			{
				chkEnabled = this.chkBoxXEnabled,
				chkSingleColor = this.checkBoxXSingleColor,
				chkDoubleColor = this.checkBoxXDoubleColor,
				chkTripleColor = this.checkBoxXFullColor,
				cboSingleColor = this.bmpComboBoxSingleColor,
				cboDoubleColor = this.bmpComboBoxDoubleColor,
				cboTripleColor = this.bmpComboBoxTripleColor,
				cboPlayType = this.comboBoxExBorderPlayType,
				cboPlaySpeed = this.comboBoxExBorderSpeed
			};
		}

		public void ChangeLanguage()
		{
			// Does the same list reload as ApplyResource, without relabelling the controls or
			// writing to the log.
			bool canEnable = this.eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
			if (canEnable)
			{
				this.eventSwitchex.Enable();
			}
		}

		public void ReceiveObj(object obj)
		{
			// The colour pickers are put in the mode of the zone's screen before its colours are
			// copied in.
			this.lunarObj = (Zone_Lunar)obj;
			// With the switch off, setting each control does not write partly copied values back
			// into the zone.
			bool canEnable = this.eventSwitchex.TryDisable();
			this.ChangeColor();
			this.UpdateObjParamToControls();
			if (canEnable)
			{
				this.eventSwitchex.Enable();
			}
		}

		public void UpdateLunarPosAndSizeToTextBox(int x, int y, int width, int height)
		{
			// Setting Text raises TextChanged. When the switch is enabled, the position and size
			// handlers then pass these values on to MainTools and the zone.
			this.numericUpDownX.Text = x.ToString();
			this.numericUpDownY.Text = y.ToString();
			this.numericUpDownWidth.Text = width.ToString();
			this.numericUpDownHeight.Text = height.ToString();
		}

		private void UpdateObjParamToControls()
		{
			if (this.lunarObj == null)
			{
				return;
			}
			this.lunarObj.UpdatePosAndSizeToTextBox();
			// The border controls are filled from the zone's stored border fields together with
			// the zone's screen colour.
			BorderEventHelper.UpdateUI(this.GetBorderCtrls(), this.lunarObj.BorderEnableFlag, this.lunarObj.CurrentColor, this.lunarObj.BorderColor, this.lunarObj.BorderIndex, this.lunarObj.BorderBmp, this.lunarObj.BorderEffect, this.lunarObj.BorderSpeed);
			this.checkBoxXTg.Checked = this.lunarObj.ShowTg;
			this.checkBoxXNl.Checked = this.lunarObj.ShowNl;
			this.checkBoxXJq.Checked = this.lunarObj.ShowJq;
			this.colorPickerButtonTg.SelectedColor = this.lunarObj.TgColor;
			this.colorPickerButtonNl.SelectedColor = this.lunarObj.NlColor;
			this.colorPickerButtonJq.SelectedColor = this.lunarObj.JqColor;
			this.comboBoxExFont.Text = this.lunarObj.Ft.Name;
			// Clamped into the control's 8 to 200 range. For example, a stored 6.5 shows as 8 and
			// 250 shows as 200. The zone's Ft keeps its size until the next edit, when
			// RetrieveUIParam writes back the shown value.
			this.numericUpDownFontSize.Value = Math.Max(this.numericUpDownFontSize.Minimum, Math.Min(this.numericUpDownFontSize.Maximum, (decimal)this.lunarObj.Ft.Size));
			// A value matching no case leaves the radio buttons as they were.
			switch (this.lunarObj.LineMode)
			{
				case LineMode.SingleLine:
					this.checkBoxXSingleLine.Checked = true;
					break;
				case LineMode.DoubleLine:
					this.checkBoxXDoubleLine.Checked = true;
					break;
				case LineMode.TrebleLine:
					this.checkBoxXTrebleLine.Checked = true;
					break;
			}
			switch (this.lunarObj.Align)
			{
				case AlignMode.LeftAlign:
					this.checkBoxXAlignLeft.Checked = true;
					break;
				case AlignMode.CenterAlign:
					this.checkBoxXAlignCenter.Checked = true;
					break;
				case AlignMode.RightAlign:
					this.checkBoxXAlignRight.Checked = true;
					break;
			}
			// Needed here because OnLineModeChange ignores the radio changes made above, so it
			// never applied the enable states for the loaded mode.
			this.EnableByLineMode();
		}

		private void ChangeColor()
		{
			if (this.lunarObj != null)
			{
				this.colorPickerButtonTg.SetMode(this.lunarObj.CurrentColor, true);
				this.colorPickerButtonNl.SetMode(this.lunarObj.CurrentColor, true);
				this.colorPickerButtonJq.SetMode(this.lunarObj.CurrentColor, true);
			}
		}

		/// <summary>
		/// Three lines: texts locked on, alignment free. Otherwise texts free, alignment off.
		/// </summary>
		private void EnableByLineMode()
		{
			bool treble = this.checkBoxXTrebleLine.Checked;
			this.groupPanel4.Enabled = treble;
			this.checkBoxXTg.Enabled = this.checkBoxXNl.Enabled = this.checkBoxXJq.Enabled = !treble;
		}

		private void XTextChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				// The zone's tree node must have a parent whose Tag is the LEDProgram, because the
				// partition helper needs that program and the zone's display control.
				LEDProgram program = (LEDProgram)this.lunarObj.Node.Parent.Tag;
				MainTools.PartitionXTextChanged(this.lunarObj.DisplayCtrl, program, this.numericUpDownX);
				// Position changes only recompute the rectangle. Width and height call
				// ClientChange instead.
				this.lunarObj.UpdateRect();
			}
		}

		private void YTextChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				LEDProgram program = (LEDProgram)this.lunarObj.Node.Parent.Tag;
				MainTools.PartitionYTextChanged(this.lunarObj.DisplayCtrl, program, this.numericUpDownY);
				this.lunarObj.UpdateRect();
			}
		}

		private void WidthTextChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				LEDProgram program = (LEDProgram)this.lunarObj.Node.Parent.Tag;
				// The current X box value is passed along with the width box. Height does the same
				// with Y.
				MainTools.PartitionWidthTextChanged(this.lunarObj.DisplayCtrl, program, this.numericUpDownWidth, (int)this.numericUpDownX.Value);
				this.lunarObj.ClientChange();
			}
		}

		private void HeightTextChanged(object sender, EventArgs e)
		{
			if (this.lunarObj != null && this.eventSwitchex.Enabled)
			{
				LEDProgram program = (LEDProgram)this.lunarObj.Node.Parent.Tag;
				MainTools.PartitionHeightTextChanged(this.lunarObj.DisplayCtrl, program, this.numericUpDownHeight, (int)this.numericUpDownY.Value);
				this.lunarObj.ClientChange();
			}
		}

		private void OnUIChanged()
		{
			if (this.lunarObj == null)
			{
				return;
			}
			this.RetrieveUIParam();
			this.lunarObj.Redraw();
		}

		private void RetrieveUIParam()
		{
			// Every field is rewritten on each change, so the zone always mirrors the whole page,
			// not just the control that fired.
			this.lunarObj.ShowTg = this.checkBoxXTg.Checked;
			this.lunarObj.ShowNl = this.checkBoxXNl.Checked;
			this.lunarObj.ShowJq = this.checkBoxXJq.Checked;
			this.lunarObj.TgColor = this.colorPickerButtonTg.SelectedColor;
			this.lunarObj.NlColor = this.colorPickerButtonNl.SelectedColor;
			this.lunarObj.JqColor = this.colorPickerButtonJq.SelectedColor;
			try
			{
				// Font throws ArgumentException for a family that is not installed. In that case
				// the default font name is used at the same size, and the user is told.
				this.lunarObj.Ft = new Font(this.comboBoxExFont.Text, (float)this.numericUpDownFontSize.TypedValue());
			}
			catch (ArgumentException ex)
			{
				this.lunarObj.Ft = new Font(Tools.GetDefaultFontname(), (float)this.numericUpDownFontSize.TypedValue());
				MessageBox.Show(string.Format(Form1.GetXmlString("FontNotAvailable"), ex.Message));
			}
			// If no radio is checked, LineMode keeps its previous value. The same holds for Align
			// below.
			if (this.checkBoxXSingleLine.Checked)
			{
				this.lunarObj.LineMode = LineMode.SingleLine;
			}
			else if (this.checkBoxXDoubleLine.Checked)
			{
				this.lunarObj.LineMode = LineMode.DoubleLine;
			}
			else if (this.checkBoxXTrebleLine.Checked)
			{
				this.lunarObj.LineMode = LineMode.TrebleLine;
			}
			// Alignment is written even while its group is disabled outside three-line mode, so
			// the zone keeps the last alignment chosen.
			if (this.checkBoxXAlignLeft.Checked)
			{
				this.lunarObj.Align = AlignMode.LeftAlign;
			}
			else if (this.checkBoxXAlignCenter.Checked)
			{
				this.lunarObj.Align = AlignMode.CenterAlign;
			}
			else if (this.checkBoxXAlignRight.Checked)
			{
				this.lunarObj.Align = AlignMode.RightAlign;
			}
		}
	}
}
