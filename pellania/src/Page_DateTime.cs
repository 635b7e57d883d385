/*
 * Lets the user edit a date, time and week display zone (LEDEntity.Zone_DateTime) and keeps that
 * object and the controls in step in both directions. InitControls fills the option lists and then
 * attaches the event handlers, so it has to run before the page is used. ReceiveObj stores the
 * zone and copies its settings into the controls while eventSwitchex is turned off, so those
 * programmatic changes do not write back. Each handler runs only while the switch is on; a handler
 * then copies the controls into dateObj and redraws it. Position and size changes go through
 * MainTools, and border changes go through BorderEventHelper before the zone's rectangle is
 * rebuilt.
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
	public partial class Page_DateTime : UserControl, ILanguage, IReceiveObj
	{
		/// <summary>
		/// Holds the three ColorComboBox pickers, which are created with this container, so that
		/// Dispose releases them along with the page.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Every handler checks this gate; it is switched off while code rather than the user fills
		/// or reloads the controls.
		/// </summary>
		private EventSwitchEx eventSwitchex = new EventSwitchEx();

		/// <summary>
		/// Only stores the zone; unlike ReceiveObj, it neither refreshes the controls nor touches
		/// the event gate.
		/// </summary>
		public LEDEntity.Zone_DateTime DateObj
		{
			set
			{
				this.dateObj = value;
			}
		}

		/// <summary>
		/// Relabels the controls, then refills the border play-type and speed lists with events
		/// gated off so that reloading their items runs no border handler.
		/// </summary>
		public void ApplyResource()
		{
			LEDCommon.Logger.Log(string.Format("multilanguage:{0}", base.Name));
			MultiLanguage.HandleAllControls(this);
			bool canEnable = this.eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
			bool flag = canEnable;
			if (flag)
			{
				this.eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// Exposed for outside callers; inside this class the getter is also used to compare
		/// senders in BorderCtrlsEventProc.
		/// </summary>
		public ComboBox CboBorderPlayType
		{
			get
			{
				return this.comboBoxExBorderPlayType;
			}
		}

		public ComboBox CboBorderPlaySpeed
		{
			get
			{
				return this.comboBoxExBorderSpeed;
			}
		}

		public Page_DateTime()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Fills every list before RegisterEvents runs, so none of the fills here can reach a
		/// handler; each call attaches one more set of handlers.
		/// </summary>
		public void InitControls()
		{
			Tools.InitFontComboBox(this.comboBoxExFont);
			this.InitFontSize();
			DateFormatHelper.InitComboBox(this.comboBoxExDate);
			TimeFormatHelper.InitComboBox(this.comboBoxExTime);
			WeekFormatHelper.InitComboBox(this.comboBoxExWeek);
			JetLagFormatHelper.InitComboBox(this.comboBoxExJetLagType);
			DoubleLineFormatHelper.InitComboBox(this.comboBoxExDoubleLineStyle);
			// A NumericUpDown defaults to a maximum of 100, which would cap position and size;
			// raising the maximum lets larger screen coordinates through.
			this.numericUpDownX.Maximum = int.MaxValue;
			this.numericUpDownY.Maximum = int.MaxValue;
			this.numericUpDownWidth.Maximum = int.MaxValue;
			this.numericUpDownHeight.Maximum = int.MaxValue;
			// Relies on WeekFormatHelper having added at least one item, because index 0 does not
			// exist on an empty list.
			this.comboBoxExWeek.SelectedIndex = 0;
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
			// Loads one bitmap list per border colour mode, matching the R, RG and RGB radio
			// buttons in the Border group.
			BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.bmpComboBoxSingleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.bmpComboBoxDoubleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.bmpComboBoxTripleColor);
			this.RegisterEvents();
		}

		/// <summary>
		/// Routes position and size to the partition handlers, border controls to the border
		/// handlers, and the date, time and week checks and the line radios to their own handlers;
		/// everything else goes to UIEventHandler.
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
			this.checkBoxXDate.CheckedChanged += new EventHandler(this.DateTimeWeekCheckedChanged);
			this.checkBoxXTime.CheckedChanged += new EventHandler(this.DateTimeWeekCheckedChanged);
			this.checkBoxXWeek.CheckedChanged += new EventHandler(this.DateTimeWeekCheckedChanged);
			this.comboBoxExDate.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExTime.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExWeek.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonDate.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonTime.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonWeek.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExFont.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.numericUpDownFontSize.TextChanged += new EventHandler(this.UIEventHandler);
			this.textBoxXJetLagValue.TextChanged += new EventHandler(this.textBoxXJetLagValue_TextChanged);
			// Switching radio buttons raises CheckedChanged on both the button that loses the
			// check and the one that gains it, so these handlers run twice for each change.
			this.checkBoxXSingleLine.CheckedChanged += new EventHandler(this.OnLineModeChange);
			this.checkBoxXDoubleLine.CheckedChanged += new EventHandler(this.OnLineModeChange);
			this.checkBoxXTrebleLine.CheckedChanged += new EventHandler(this.OnLineModeChange);
			this.comboBoxExDoubleLineStyle.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXAlignLeft.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXAlignCenter.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXAlignRight.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExJetLagType.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
		}

		/// <summary>
		/// Triple line enables the alignment group and forces date, time and week on; single or
		/// double line disables that group.
		/// </summary>
		private void OnLineModeChange(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				bool flag2 = this.checkBoxXTrebleLine.Checked;
				if (flag2)
				{
					this.groupPanel4.Enabled = true;
					// Each check box that actually changes raises DateTimeWeekCheckedChanged while
					// the gate is on; with all three set it selects triple line and centre
					// alignment and redraws before this handler's own OnUIChanged runs.
					this.checkBoxXDate.Checked = (this.checkBoxXTime.Checked = (this.checkBoxXWeek.Checked = true));
				}
				else
				{
					this.groupPanel4.Enabled = false;
				}
				this.EnableDoubleLineStyleCboBox();
				this.OnUIChanged();
			}
		}

		/// <summary>
		/// Normalizes the text before OnUIChanged, because RetrieveUIParam converts it with
		/// Convert.ToInt32 and has no fallback.
		/// </summary>
		private void textBoxXJetLagValue_TextChanged(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				this.JetLagValueChanged();
				this.OnUIChanged();
			}
		}

		/// <summary>
		/// Picks the line mode from how many parts are shown. For example, date and time checked
		/// with week unchecked gives a count of 2, which selects double line. Counts of 0 and 1
		/// both select single line. Centre alignment is forced in every case.
		/// </summary>
		private void DateTimeWeekCheckedChanged(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				int managedCnt = 0;
				bool flag2 = this.checkBoxXDate.Checked;
				if (flag2)
				{
					managedCnt++;
				}
				bool flag3 = this.checkBoxXTime.Checked;
				if (flag3)
				{
					managedCnt++;
				}
				bool flag4 = this.checkBoxXWeek.Checked;
				if (flag4)
				{
					managedCnt++;
				}
				switch (managedCnt)
				{
				case 0:
				case 1:
					this.checkBoxXSingleLine.Checked = true;
					this.checkBoxXAlignCenter.Checked = true;
					break;
				// Checking this radio raises OnLineModeChange, which disables the alignment group
				// and redraws before this handler redraws again.
				case 2:
					this.checkBoxXDoubleLine.Checked = true;
					bool flag5 = !this.checkBoxXAlignCenter.Checked;
					if (flag5)
					{
						this.checkBoxXAlignCenter.Checked = true;
					}
					break;
				// All three parts are already checked, so the OnLineModeChange that this triggers
				// changes no check box.
				case 3:
					this.checkBoxXTrebleLine.Checked = true;
					this.checkBoxXAlignCenter.Checked = true;
					this.EnableDoubleLineStyleCboBox();
					break;
				}
				this.OnUIChanged();
			}
		}

		private void UIEventHandler(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				this.OnUIChanged();
			}
		}

		/// <summary>
		/// BorderEventHelper receives the zone's current screen colour mode so it can adjust the
		/// border controls. The new values are then copied into the zone, and its rectangle is
		/// rebuilt before the redraw.
		/// </summary>
		private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
		{
			bool flag = this.dateObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				BorderEventHelper.EnableChanged(this.dateObj.CurrentColor, this.GetBorderCtrls(), this.dateObj.BorderObj);
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		private void BorderBmpChanged(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		private void BorderColorChanged(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				BorderEventHelper.ColorChanged(this.GetBorderCtrls());
				this.UpdateBorderUIParam();
				this.ReParseBecauseBorder();
			}
		}

		/// <summary>
		/// Play type and speed are only stored; unlike the other border handlers, this neither
		/// rebuilds the rectangle nor redraws.
		/// </summary>
		private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
		{
			bool flag = this.eventSwitchex.Enabled;
			if (flag)
			{
				this.UpdateBorderUIParam();
			}
		}

		/// <summary>
		/// Reads all six border values from the controls in one call and copies them onto dateObj,
		/// which therefore must already be set.
		/// </summary>
		private void UpdateBorderUIParam()
		{
			bool enabled;
			ScreenColorType color;
			int index;
			Bitmap bmp;
			int effect;
			int speed;
			BorderEventHelper.GetUIParam(this.GetBorderCtrls(), out enabled, out color, out index, out bmp, out effect, out speed);
			this.dateObj.BorderEnableFlag = enabled;
			this.dateObj.BorderColor = color;
			this.dateObj.BorderIndex = index;
			this.dateObj.BorderEffect = effect;
			this.dateObj.BorderSpeed = speed;
			this.dateObj.BorderBmp = bmp;
		}

		private void ReParseBecauseBorder()
		{
			this.dateObj.UpdateRect();
			this.dateObj.Redraw();
		}

		/// <summary>
		/// Builds a new bundle on each call; the RGB radio button maps to the triple-colour slot.
		/// </summary>
		private BorderControls GetBorderCtrls()
		{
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

		/// <summary>
		/// Reloads the two border lists with events gated off, as ApplyResource does.
		/// </summary>
		public void ChangeLanguage()
		{
			this.ChangeLabelLanguage();
			bool cantable = this.eventSwitchex.TryDisable();
			this.ChangeDoubleLineStyleCboLanguage();
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
			bool flag = cantable;
			if (flag)
			{
				this.eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// The cast throws for any type other than Zone_DateTime. A null passes the cast, and the
		/// two calls after it then do nothing.
		/// </summary>
		public void ReceiveObj(object obj)
		{
			this.dateObj = (LEDEntity.Zone_DateTime)obj;
			bool cantable = this.eventSwitchex.TryDisable();
			// Puts the pickers into the zone's colour mode before UpdateObjParamToControls assigns
			// their selected colours.
			this.ChangeColor();
			this.UpdateObjParamToControls();
			bool flag = cantable;
			if (flag)
			{
				this.eventSwitchex.Enable();
			}
		}

		/// <summary>
		/// Setting Text raises TextChanged, so when the gate is on the X, Y, width and height
		/// handlers also run and push these values back through MainTools.
		/// </summary>
		public void UpdateDateTimePosAndSizeToTextBox(int x, int y, int width, int height)
		{
			this.numericUpDownX.Text = x.ToString();
			this.numericUpDownY.Text = y.ToString();
			this.numericUpDownWidth.Text = width.ToString();
			this.numericUpDownHeight.Text = height.ToString();
		}

		/// <summary>
		/// Copies every zone setting into the controls. Without a zone it does nothing, and it runs
		/// no handler logic only when the caller has turned the gate off first.
		/// </summary>
		public void UpdateObjParamToControls()
		{
			bool flag = this.dateObj != null;
			if (flag)
			{
				this.dateObj.UpdatePosAndSizeToTextBox();
				BorderEventHelper.UpdateUI(this.GetBorderCtrls(), this.dateObj.BorderEnableFlag, this.dateObj.CurrentColor, this.dateObj.BorderColor, this.dateObj.BorderIndex, this.dateObj.BorderBmp, this.dateObj.BorderEffect, this.dateObj.BorderSpeed);
				this.checkBoxXDate.Checked = this.dateObj.ShowDate;
				this.checkBoxXTime.Checked = this.dateObj.ShowTime;
				this.checkBoxXWeek.Checked = this.dateObj.ShowWeek;
				this.comboBoxExDate.Text = DateFormatHelper.GetText(this.dateObj.DateFormat2.Format);
				this.comboBoxExTime.Text = TimeFormatHelper.GetText(this.dateObj.TimeFormat2.Format);
				this.comboBoxExWeek.Text = WeekFormatHelper.GetText(this.dateObj.WeekFormat2.Format);
				this.comboBoxExFont.Text = this.dateObj.Ft.Name;
				this.colorPickerButtonDate.SelectedColor = this.dateObj.DateColor;
				this.colorPickerButtonTime.SelectedColor = this.dateObj.TimeColor;
				this.colorPickerButtonWeek.SelectedColor = this.dateObj.WeekColor;
				// NumericUpDown.Value throws if the zone's font size falls outside the 8 to 200
				// range set on this control.
				this.numericUpDownFontSize.Value = (decimal)this.dateObj.Ft.Size;
				this.comboBoxExDoubleLineStyle.SelectedIndex = (int)this.dateObj.DblLineStyle;
				JetLag jl;
				int num;
				// Splits the stored jet-lag byte into a type, which must match the order of items
				// in the type list, and a number of hours.
				LEDCommon.BITools.FromJetLag((int)this.dateObj.JetLag, out jl, out num);
				this.comboBoxExJetLagType.SelectedIndex = (int)jl;
				this.textBoxXJetLagValue.Text = num.ToString();
				// A line mode or alignment value other than the three listed leaves the radio
				// buttons as they were.
				LineMode lineMode = this.dateObj.LineMode;
				LineMode lineMode2 = lineMode;
				if (lineMode2 != LineMode.Single)
				{
					if (lineMode2 != LineMode.Double)
					{
						if (lineMode2 == LineMode.Treble)
						{
							this.checkBoxXTrebleLine.Checked = true;
						}
					}
					else
					{
						this.checkBoxXDoubleLine.Checked = true;
					}
				}
				else
				{
					this.checkBoxXSingleLine.Checked = true;
				}
				AlignMode align = this.dateObj.Align;
				AlignMode alignMode = align;
				if (alignMode != AlignMode.Left)
				{
					if (alignMode != AlignMode.Center)
					{
						if (alignMode == AlignMode.Right)
						{
							this.checkBoxXAlignRight.Checked = true;
						}
					}
					else
					{
						this.checkBoxXAlignCenter.Checked = true;
					}
				}
				else
				{
					this.checkBoxXAlignLeft.Checked = true;
				}
				// The radio handlers are gated off during this copy, so the enabled states are
				// recomputed here.
				this.EnableAlignPanel();
				this.EnableDoubleLineStyleCboBox();
			}
		}

		public void ChangeColor()
		{
			bool flag = this.dateObj != null;
			if (flag)
			{
				this.colorPickerButtonDate.SetMode(this.dateObj.CurrentColor, true);
				this.colorPickerButtonTime.SetMode(this.dateObj.CurrentColor, true);
				this.colorPickerButtonWeek.SetMode(this.dateObj.CurrentColor, true);
			}
		}

		/// <summary>
		/// Alignment can be edited only in triple line mode.
		/// </summary>
		private void EnableAlignPanel()
		{
			bool flag = this.checkBoxXTrebleLine.Checked;
			if (flag)
			{
				this.groupPanel4.Enabled = true;
			}
			else
			{
				this.groupPanel4.Enabled = false;
			}
		}

		/// <summary>
		/// Enabled only for double line with all three parts shown. Checking all three selects
		/// triple line through DateTimeWeekCheckedChanged, so the user must switch to double line
		/// afterwards to reach this combo.
		/// </summary>
		private void EnableDoubleLineStyleCboBox()
		{
			bool flag = this.checkBoxXDoubleLine.Checked && this.checkBoxXDate.Checked && this.checkBoxXTime.Checked && this.checkBoxXWeek.Checked;
			if (flag)
			{
				this.comboBoxExDoubleLineStyle.Enabled = true;
			}
			else
			{
				this.comboBoxExDoubleLineStyle.Enabled = false;
			}
		}

		private void ChangeLabelLanguage()
		{
		}

		private void XTextChanged(object sender, EventArgs e)
		{
			bool flag = this.dateObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				// The owning program is read from the Tag of the parent of the zone's tree node,
				// which must be an LEDProgram.
				LEDProgram program = (LEDProgram)this.dateObj.Node.Parent.Tag;
				MainTools.PartitionXTextChanged(this.dateObj.DisplayCtrl, program, this.numericUpDownX);
				this.dateObj.UpdateRect();
			}
		}

		private void YTextChanged(object sender, EventArgs e)
		{
			bool flag = this.dateObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				LEDProgram program = (LEDProgram)this.dateObj.Node.Parent.Tag;
				MainTools.PartitionYTextChanged(this.dateObj.DisplayCtrl, program, this.numericUpDownY);
				this.dateObj.UpdateRect();
			}
		}

		private void WidthTextChanged(object sender, EventArgs e)
		{
			bool flag = this.dateObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				LEDProgram program = (LEDProgram)this.dateObj.Node.Parent.Tag;
				// The current X is passed along with the width, and the height handler likewise
				// passes Y. Size changes end in ClientChange, whereas position changes end in
				// UpdateRect.
				MainTools.PartitionWidthTextChanged(this.dateObj.DisplayCtrl, program, this.numericUpDownWidth, (int)this.numericUpDownX.Value);
				this.dateObj.ClientChange();
			}
		}

		private void HeightTextChanged(object sender, EventArgs e)
		{
			bool flag = this.dateObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				LEDProgram program = (LEDProgram)this.dateObj.Node.Parent.Tag;
				MainTools.PartitionHeightTextChanged(this.dateObj.DisplayCtrl, program, this.numericUpDownHeight, (int)this.numericUpDownY.Value);
				this.dateObj.ClientChange();
			}
		}

		private void ChangeDoubleLineStyleCboLanguage()
		{
		}

		/// <summary>
		/// Repeats the 8 to 200 limits that the designer also sets.
		/// </summary>
		private void InitFontSize()
		{
			this.numericUpDownFontSize.Maximum = 200m;
			this.numericUpDownFontSize.Minimum = 8m;
		}

		/// <summary>
		/// Does not check for null, so dateObj must have been set before any handler that reaches
		/// this method runs.
		/// </summary>
		private void OnUIChanged()
		{
			this.RetrieveUIParam();
			this.dateObj.Redraw();
		}

		/// <summary>
		/// Sends events from controls inside the Border group to BorderCtrlsEventProc. For any
		/// other sender it normalizes the jet lag when needed, recomputes the enabled states and
		/// then writes and redraws, as the separate handlers do.
		/// </summary>
		private void SubControlsEventHandler(object sender, EventArgs e)
		{
			bool flag = this.dateObj != null && this.eventSwitchex.Enabled;
			if (flag)
			{
				bool flag2 = ((Control)sender).Parent == this.groupPanel5;
				if (flag2)
				{
					this.BorderCtrlsEventProc(sender);
				}
				else
				{
					bool flag3 = sender == this.textBoxXJetLagValue;
					if (flag3)
					{
						this.JetLagValueChanged();
					}
					bool @checked = this.checkBoxXTrebleLine.Checked;
					if (@checked)
					{
						this.groupPanel4.Enabled = true;
					}
					else
					{
						this.groupPanel4.Enabled = false;
					}
					bool flag4 = this.checkBoxXDate.Checked && this.checkBoxXTime.Checked && this.checkBoxXWeek.Checked && this.checkBoxXDoubleLine.Checked;
					if (flag4)
					{
						this.comboBoxExDoubleLineStyle.Enabled = true;
					}
					else
					{
						this.comboBoxExDoubleLineStyle.Enabled = false;
					}
					this.RetrieveUIParam();
					this.dateObj.Redraw();
				}
			}
		}

		/// <summary>
		/// Any text that does not parse becomes 0, and values above 23 are capped at 23. For
		/// example, "30" becomes 23 and "abc" becomes 0. Negative values are kept as they are.
		/// </summary>
		private void JetLagValueChanged()
		{
			int jetLagValue;
			try
			{
				jetLagValue = Convert.ToInt32(this.textBoxXJetLagValue.Text);
			}
			catch
			{
				jetLagValue = 0;
			}
			bool flag = jetLagValue > 23;
			if (flag)
			{
				jetLagValue = 23;
			}
			this.textBoxXJetLagValue.Text = jetLagValue.ToString();
		}

		/// <summary>
		/// Copies every non-border control into dateObj. If no radio in a group is checked, the
		/// zone keeps its previous line mode or alignment.
		/// </summary>
		private void RetrieveUIParam()
		{
			this.dateObj.ShowDate = this.checkBoxXDate.Checked;
			this.dateObj.ShowTime = this.checkBoxXTime.Checked;
			this.dateObj.ShowWeek = this.checkBoxXWeek.Checked;
			this.dateObj.DateFormat2 = DateFormatHelper.GetFormat(this.comboBoxExDate.Text);
			this.dateObj.TimeFormat2 = TimeFormatHelper.GetFormat(this.comboBoxExTime.Text);
			this.dateObj.WeekFormat2 = WeekFormatHelper.GetFormat(this.comboBoxExWeek.Text);
			this.dateObj.DateColor = this.colorPickerButtonDate.SelectedColor;
			this.dateObj.TimeColor = this.colorPickerButtonTime.SelectedColor;
			this.dateObj.WeekColor = this.colorPickerButtonWeek.SelectedColor;
			this.dateObj.uiParam.fontName = this.comboBoxExFont.Text;
			this.dateObj.uiParam.fontSize = (int)this.numericUpDownFontSize.TypedValue();
			// The Font constructor throws ArgumentException for a font it cannot use. The default
			// font is then used at the same size, and the user sees the message text.
			try
			{
				this.dateObj.Ft = new Font(this.comboBoxExFont.Text, (float)this.numericUpDownFontSize.TypedValue());
			}
			catch (ArgumentException ex)
			{
				this.dateObj.Ft = new Font(Tools.GetDefaultFontname(), (float)this.numericUpDownFontSize.TypedValue());
				MessageBox.Show(string.Format(Form1.GetXmlString("FontNotAvailable"), ex.Message));
			}
			bool @checked = this.checkBoxXSingleLine.Checked;
			if (@checked)
			{
				this.dateObj.LineMode = LineMode.Single;
			}
			else
			{
				bool checked2 = this.checkBoxXDoubleLine.Checked;
				if (checked2)
				{
					this.dateObj.LineMode = LineMode.Double;
				}
				else
				{
					bool checked3 = this.checkBoxXTrebleLine.Checked;
					if (checked3)
					{
						this.dateObj.LineMode = LineMode.Treble;
					}
				}
			}
			bool checked4 = this.checkBoxXAlignLeft.Checked;
			if (checked4)
			{
				this.dateObj.Align = AlignMode.Left;
			}
			else
			{
				bool checked5 = this.checkBoxXAlignCenter.Checked;
				if (checked5)
				{
					this.dateObj.Align = AlignMode.Center;
				}
				else
				{
					bool checked6 = this.checkBoxXAlignRight.Checked;
					if (checked6)
					{
						this.dateObj.Align = AlignMode.Right;
					}
				}
			}
			// SelectedIndex is cast directly, so the order of items in the list must match the
			// DoubleLineStyle enum, and -1 results when nothing is selected.
			this.dateObj.DblLineStyle = (DoubleLineStyle)this.comboBoxExDoubleLineStyle.SelectedIndex;
			// Tools.GetJetLag packs the type index and the hours into the single byte that
			// UpdateObjParamToControls later splits with FromJetLag.
			this.dateObj.JetLag = (byte)Tools.GetJetLag((JetLag)this.comboBoxExJetLagType.SelectedIndex, Convert.ToInt32(this.textBoxXJetLagValue.Text));
		}

		private void BorderCtrlsEventProc(object sender)
		{
			((Border)this.dateObj.BorderObj).BorderCtrlsEventProc(sender);
			((Border)this.dateObj.BorderObj).RetrieveBorderUIParam();
			// Changing play type or speed leaves the border's extent alone, so the rectangle is
			// rebuilt and redrawn only for the other border controls.
			bool flag = sender != this.CboBorderPlaySpeed && sender != this.CboBorderPlayType;
			if (flag)
			{
				this.dateObj.UpdateRect();
				this.dateObj.Redraw();
			}
		}
	}
}
