/*
 * Binds one Zone_Industry to a WinForms panel in both directions. ReceiveObj stores the zone and
 * copies its fields into the controls while the shared EventSwitchEx gate is closed. InitCtrls
 * must run first: it fills the lists, widens the numeric ranges and only then attaches the
 * handlers. Each handler checks the gate and then writes back to the zone. Position and size go
 * through MainTools and the zone's parent LEDProgram, border settings through BorderEventHelper
 * with a BorderControls bundle, and text, format and alignment through UIEventHandler, which
 * rewrites them all at once. Language changes reload the border lists with the gate closed, so the
 * zone's border settings are not overwritten.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
	/// <summary>
	/// Settings panel for one sensor-reading zone. It copies the Zone_Industry fields into the
	/// controls on load, and copies control edits back into the zone, redrawing the preview.
	/// </summary>
	public class Page_Industry : UserControl, IReceiveObj,ILanguage
	{
		/// <summary>
		/// Owns the components created with it, here the two ColorComboBox controls, and Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Gate shared by all handlers. While it is disabled, control changes made by code are not
		/// written back to the zone.
		/// </summary>
		private EventSwitchEx eventSwitchex = new EventSwitchEx();
		
		private Panel panelEx1;
		private GroupBox groupBox1;
		private NumericUpDown numericUpDownHeight;
		private Label labelX4;
		private NumericUpDown numericUpDownWidth;
		private Label labelX3;
		private NumericUpDown numericUpDownY;
		private Label labelX2;
		private NumericUpDown numericUpDownX;
		private Label labelX1;
		private GroupBox groupBox5;
		private Label labelX9;
		private Label labelX5;
		private ComboBox comboBoxExSensorNo;
		private NumericUpDown numericUpDownFontSize;
		private Label labelX10;
		private ComboBox comboBoxExFont;
		private TextBox textBoxXText;
		private RadioButton checkBoxXDoubleLine;
		private RadioButton checkBoxXSingleLine;
		private Label labelX8;
		private Label labelX7;
		private Label labelX6;
		private ComboBox comboBoxExFloatBits;
		private ComboBox comboBoxExIntBits;
		private ColorComboBox colorPickerButtonNormalColor;
		private TextBox textBoxUnit;
		private Label labelWarningColor;
		private Label labelThreshold;
		private Label labelNormalColor;
		private NumericUpDown numericUpDownThreshold;
		private ColorComboBox colorComboBoxWarningColor;
		private Label labelDefaultLib;
		private TextBox textBoxFixText;
		private Label labelText;
		private GroupBox groupPanelBorder;
		private BmpComboBox bmpComboBoxFullColor;
		private BmpComboBox bmpComboBoxDoubleColor;
		private BmpComboBox bmpComboBoxSingleColor;
		private Label labelX12;
		private RadioButton checkBoxXFullColor;
		private CheckBox chkBoxXEnabled;
		private Label labelX11;
		private RadioButton checkBoxXDoubleColor;
		private RadioButton checkBoxXSingleColor;
		private ComboBox comboBoxExBorderPlayType;
		private ComboBox comboBoxExBorderSpeed;
		private GroupBox groupPanelAlign;
		private RadioButton radioButtonRight;
		private RadioButton radioButtonCenter;
		private RadioButton radioButtonLeft;
		/// <summary>
		/// The zone being edited. ReceiveObj assigns it with as, so an object of another type
		/// leaves it null, and the handlers that test for null then write nothing.
		/// </summary>
		private Zone_Industry industry;
		
		public Page_Industry()
		{
			// Only builds and lays out the controls. No handler is attached until InitCtrls runs.
			InitializeComponent();
		}
		
		#region IReceiveObj Members

		/// <summary>
		/// ChangeColor runs before UpdateObjParamToControls, so the two colour combos are switched
		/// to the zone's CurrentColor mode before their SelectedColor is assigned.
		/// </summary>
		public void ReceiveObj(object obj)
		{
			this.industry = obj as Zone_Industry;
			
			// TryDisable reports whether this call did the disabling. Re-enabling only in that
			// case keeps a caller's outer disable in force.
			bool b = eventSwitchex.TryDisable();
			ChangeColor();
			UpdateObjParamToControls();
			
			if(b)
			{
				eventSwitchex.Enable();
			}
		}
		
		#endregion
		
#region update controls
		
		/// <summary>
		/// Puts both colour combos in the mode of the zone's CurrentColor. It reads industry
		/// without a null check, so a zone must be bound first.
		/// </summary>
		public void ChangeColor()
		{
			this.colorPickerButtonNormalColor.SetMode(industry.CurrentColor, true);
			this.colorComboBoxWarningColor.SetMode(industry.CurrentColor, true);
		}
		
		/// <summary>
		/// Each assignment below raises its control's change event. Only ReceiveObj disables the
		/// gate around this method, so any other caller must do the same, or every assignment
		/// writes back to the zone and redraws.
		/// </summary>
		public void UpdateObjParamToControls()
		{
			if(industry != null)
			{
				industry.UpdatePosAndSizeToTextBox();
				
				// The border controls are set from the zone's enable flag, colour mode, index,
				// bitmap, effect and speed, through the same bundle that GetBorderCtrls builds for
				// the handlers.
				BorderEventHelper.UpdateUI(GetBorderCtrls(),industry.BorderEnableFlag,
				                           industry.CurrentColor, industry.BorderColor,
				                           industry.BorderIndex, industry.BorderBmp,
				                           industry.BorderEffect, industry.BorderSpeed);
				
				// The fixed text box shows the zone's Text and the self-defined box shows its
				// WordLib. UIEventHandler writes both back the same way.
				this.textBoxFixText.Text = this.industry.Text;
				
				this.textBoxXText.Text = this.industry.WordLib;
				this.colorPickerButtonNormalColor.SelectedColor = this.industry.NormalColor;
				this.colorComboBoxWarningColor.SelectedColor = this.industry.WarningColor;
				this.comboBoxExFont.Text = this.industry.Ft.Name;
				// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
				// The designer sets font size to 8..200, so Ft.Size must stay in that range.
				this.numericUpDownFontSize.Value = (decimal)industry.Ft.Size;
				
				// InitCtrls widens the threshold range to 0..int.MaxValue, so Alarm must not be
				// negative.
				this.numericUpDownThreshold.Value = (decimal)industry.Alarm;

				// Setting Text on these drop-down lists selects the item whose text matches, from
				// the lists that InitCboBox filled. UIEventHandler reads them back through
				// SelectedItem.
				this.comboBoxExSensorNo.Text = industry.SensorNumber.ToString();
				this.comboBoxExIntBits.Text = industry.IntBit.ToString();
				this.comboBoxExFloatBits.Text = industry.FloatBit.ToString();
				
				this.textBoxUnit.Text = industry.Unit;
				
				// Both line-mode radios sit in groupBox5, so checking one clears the other.
				// eSingleLine selects single and any other mode selects double.
				if(industry.uiParam.lineMode == LineMode.eSingleLine)
					this.checkBoxXSingleLine.Checked = true;
				else
					this.checkBoxXDoubleLine.Checked = true;
				
				// Left and right are both assigned, so an earlier left or right choice is cleared
				// when the new mode matches neither.
				radioButtonLeft.Checked = this.industry.AlignMode == AlignMode.eHTextLftVTextTop;
				radioButtonRight.Checked = this.industry.AlignMode == AlignMode.eHTextRigVTextBom;
				// Centre is the fallback. Any AlignMode other than the left or right value shows
				// as centre.
				radioButtonCenter.Checked = !(radioButtonLeft.Checked | radioButtonRight.Checked);
			}
		}
		
		#endregion
		
		#region ILanguage Members

		/// <summary>
		/// TryDisable is taken after ChangeLabelLanguage, so only the border combo reloads run with
		/// the gate closed.
		/// </summary>
		public void ChangeLanguage()
		{
			ChangeLabelLanguage();
			bool b = eventSwitchex.TryDisable();
			
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			// Reloading the items can change the selection. With the gate disabled, that change
			// does not overwrite the zone's border effect and speed.
			SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
			
			if(b)
			{
				eventSwitchex.Enable();
			}
		}
		
		#endregion
		
		#region private function
		
		/// <summary>
		/// Event handlers are attached only at the end of this method. Until the owner calls it,
		/// edits never reach the zone.
		/// </summary>
		public void InitCtrls()
		{
			// NumericUpDown's default maximum is 100. Raising it lets positions above 100 through,
			// and keeps Decimal.ToInt32 on these values in int range.
			this.numericUpDownX.Maximum = new Decimal(int.MaxValue);
			this.numericUpDownY.Maximum = new Decimal(int.MaxValue);
			this.numericUpDownWidth.Maximum = new Decimal(int.MaxValue);
			this.numericUpDownHeight.Maximum = new Decimal(int.MaxValue);
			
			// This overrides the designer range of 8..200. The designer value of 8 stays valid
			// under the new limits.
			this.numericUpDownThreshold.Minimum = Decimal.Zero;
			this.numericUpDownThreshold.Maximum = new Decimal(int.MaxValue);

			InitCboBox();
			
			// A missing IndustryLib key gives null, which the label shows as empty text. That
			// empty text then replaces the designer default when UIEventHandler copies it into
			// DefaultWordLib.
			this.labelDefaultLib.Text = ConfigurationManager.AppSettings["IndustryLib"];
			
			// Centre is set before RegisterEvents, so this default reaches no zone. ReceiveObj
			// later shows the bound zone's mode.
			radioButtonCenter.Checked = true;
			
			// Font names come from Tools. UIEventHandler builds the Font from whichever name is
			// shown.
			Tools.InitFontComboBox(this.comboBoxExFont);
			
			// No gate is needed here because no handler is attached yet. ChangeLanguage and
			// ApplyResource reload these two lists with the gate closed.
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
			
			// Each of the three bitmap lists is filled from its own directory, matching the R, RG
			// and RGB radios in the border group.
			BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.CboSingleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.CboDoubleColor);
			BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.CboFullColor);
			
			// Registered last, so filling the combos and setting the centre radio above does not
			// fire any handler.
			RegisterEvents();
		}
		
		/// <summary>
		/// These accessors expose the border combos. InitCtrls and ChangeLanguage load the lists
		/// through them.
		/// </summary>
		public BmpComboBox CboSingleColor
		{
			get{ return this.bmpComboBoxSingleColor;}
		}
		
		public BmpComboBox CboDoubleColor
		{
			get{ return this.bmpComboBoxDoubleColor;}
		}
		
		public BmpComboBox CboFullColor
		{
			get{ return this.bmpComboBoxFullColor;}
		}
		
		public ComboBox CboBorderPlayType
		{
			get{ return this.comboBoxExBorderPlayType;}
		}
		
		public ComboBox CboBorderPlaySpeed
		{
			get{ return this.comboBoxExBorderSpeed;}
		}
		
		/// <summary>
		/// Logs the panel name and translates every child control through MultiLanguage. It then
		/// reloads the effect and speed lists with the gate closed, as ChangeLanguage does.
		/// </summary>
		public void ApplyResource()
		{
			Logger.Log(string.Format("multilanguage:{0}", this.Name));
			MultiLanguage.HandleAllControls(this);
			
			bool b = eventSwitchex.TryDisable();
			ComboBoxItemsHelper.Load("BorderPlayType", this.comboBoxExBorderPlayType);
			SpeedHelper.LoadSpeed("BorderSpeed", this.comboBoxExBorderSpeed);
			
			if(b)
			{
				eventSwitchex.Enable();
			}
		}
		
		/// <summary>
		/// Must run only once, because a second call attaches each handler again and every edit
		/// would then be applied twice. The numeric fields use TextChanged, which fires as text is
		/// typed rather than only when the value is committed.
		/// </summary>
		private void RegisterEvents()
		{
			this.numericUpDownX.TextChanged += new EventHandler(this.XTextChanged);
			this.numericUpDownY.TextChanged += new EventHandler(this.YTextChanged);
			this.numericUpDownWidth.TextChanged += new EventHandler(this.WidthTextChanged);
			this.numericUpDownHeight.TextChanged += new EventHandler(this.HeightTextChanged);
			
			// The enable checkbox, the three bitmap lists, the three colour radios and the effect
			// and speed lists go to separate border handlers. Each of them ends in
			// UpdateBorderUIParam.
			this.chkBoxXEnabled.CheckedChanged += new EventHandler(this.chkBoxXEnabled_CheckedChanged);
			this.bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);
			this.bmpComboBoxFullColor.SelectedIndexChanged += new EventHandler(this.BorderBmpChanged);

			// Switching colour radios fires BorderColorChanged twice, once for the button being
			// cleared and once for the one being checked.
			checkBoxXSingleColor.CheckedChanged += new EventHandler(BorderColorChanged);
			checkBoxXDoubleColor.CheckedChanged += new EventHandler(BorderColorChanged);
			checkBoxXFullColor.CheckedChanged += new EventHandler(BorderColorChanged);
			
			comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
			comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
			
			// industry
			this.numericUpDownThreshold.TextChanged += new EventHandler(this.UIEventHandler);
			
			this.radioButtonLeft.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.radioButtonCenter.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.radioButtonRight.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.textBoxFixText.TextChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExSensorNo.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.textBoxUnit.TextChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExIntBits.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.comboBoxExFloatBits.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXSingleLine.CheckedChanged += new EventHandler(this.UIEventHandler);
			this.checkBoxXDoubleLine.CheckedChanged += new EventHandler(this.UIEventHandler);
			
			// Font name, font size, both colours and the self-defined text also go to
			// UIEventHandler, so changing any of them rebuilds the Font as well.
			this.comboBoxExFont.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.numericUpDownFontSize.TextChanged += new EventHandler(this.UIEventHandler);
			this.colorPickerButtonNormalColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.colorComboBoxWarningColor.SelectedIndexChanged += new EventHandler(this.UIEventHandler);
			this.textBoxXText.TextChanged += new EventHandler(this.UIEventHandler);
		}

		/// <summary>
		/// Unlike the other border handlers, it needs a bound zone before doing anything, since the
		/// helper receives industry.BorderObj.
		/// </summary>
		private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if(this.industry != null && this.eventSwitchex.Enabled)
			{
				// The helper adjusts the border controls first, so UpdateBorderUIParam reads their
				// new state. The rect is then recomputed because the border changes the client
				// area, before redrawing.
				BorderEventHelper.EnableChanged(this.industry.CurrentColor, GetBorderCtrls(), industry.BorderObj);
				
				UpdateBorderUIParam();
				
				ReParseBecauseBorder();
			}
		}
		
		/// <summary>
		/// One handler serves all three bitmap lists. UpdateBorderUIParam reads every border
		/// control at once, so it does not matter which list fired.
		/// </summary>
		private void BorderBmpChanged(object sender, EventArgs e)
		{
			if(this.eventSwitchex.Enabled)
			{
				UpdateBorderUIParam();
				
				ReParseBecauseBorder();
			}
		}
		
		private void BorderColorChanged(object sender, EventArgs e)
		{
			if(this.eventSwitchex.Enabled)
			{
				// The helper runs first, so GetUIParam reads the controls in the state the helper
				// leaves them.
				BorderEventHelper.ColorChanged(GetBorderCtrls());
				
				UpdateBorderUIParam();
				
				ReParseBecauseBorder();
			}
		}
		
		private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
		{
			// Effect and speed do not change geometry, so they are only stored, with no UpdateRect
			// or Redraw.
			if(this.eventSwitchex.Enabled)
			{
				UpdateBorderUIParam();
			}
		}
		
		/// <summary>
		/// GetUIParam returns all six border values from the bundle in one call. They are copied
		/// onto the zone field by field, and discarded when no zone is bound.
		/// </summary>
		private void UpdateBorderUIParam()
		{
			bool enable; ScreenColorType borderColor; int borderIndex; Bitmap borderStyle; int playType; int speed;
			BorderEventHelper.GetUIParam(GetBorderCtrls(),
			                             out enable, out borderColor, out borderIndex, out borderStyle, out playType, out speed);
			
			if(this.industry != null)
			{
				industry.BorderEnableFlag = enable;
				industry.BorderColor = borderColor;
				industry.BorderIndex = borderIndex;
				industry.BorderEffect = playType;
				industry.BorderSpeed = speed;
				industry.BorderBmp = borderStyle;
			}
		}
		
		/// <summary>
		/// UpdateRect runs before Redraw, so the drawing uses the rectangle recomputed for the new
		/// border.
		/// </summary>
		private void ReParseBecauseBorder()
		{
			if(this.industry != null)
			{
				industry.UpdateRect();
				industry.Redraw();
			}
		}
		
		/// <summary>
		/// BorderControls is declared without new. Every field must be assigned before it is
		/// returned, so adding a field needs an assignment here.
		/// </summary>
		private BorderControls GetBorderCtrls()
		{
			BorderControls ctrls;
			ctrls.chkEnabled = this.chkBoxXEnabled;
			ctrls.chkSingleColor = this.checkBoxXSingleColor;
			ctrls.chkDoubleColor = this.checkBoxXDoubleColor;
			ctrls.chkTripleColor =  this.checkBoxXFullColor;
			ctrls.cboSingleColor =  this.bmpComboBoxSingleColor;
			ctrls.cboDoubleColor =  this.bmpComboBoxDoubleColor;
			ctrls.cboTripleColor =  this.bmpComboBoxFullColor;
			ctrls.cboPlayType =  this.comboBoxExBorderPlayType;
			ctrls.cboPlaySpeed =  this.comboBoxExBorderSpeed;
			
			return ctrls;
		}
		
		private void ChangeLabelLanguage()
		{
		}
		
		#endregion
		
		#region event
		
		/// <summary>
		/// Every edit rewrites all zone fields from the controls, not just the one that changed.
		/// The zone therefore always matches the whole panel.
		/// </summary>
		private void UIEventHandler(object sender, EventArgs e)
		{
			if(industry != null && eventSwitchex.Enabled)
			{
				industry.Text = this.textBoxFixText.Text;
				industry.NormalColor = this.colorPickerButtonNormalColor.SelectedColor;
				industry.WarningColor = this.colorComboBoxWarningColor.SelectedColor;
				
				// With no selection, the defaults are sensor 1 and two digits for both the integer
				// and fractional parts. The lists hold sensors 0..255, integer digits 1..8 and
				// fractional digits 0..8.
				if( this.comboBoxExSensorNo.SelectedItem != null )
				{
					// Items are boxed ints, so Text is their decimal string. Selecting item 12,
					// for example, gives "12" and SensorNumber 12.
					industry.SensorNumber = Convert.ToInt32(this.comboBoxExSensorNo.Text);
				}
				else
				{
					industry.SensorNumber = 1;
				}
				if( this.comboBoxExFloatBits.SelectedItem != null )
				{
					industry.FloatBit = Convert.ToInt32(this.comboBoxExFloatBits.Text);
				}
				else
				{
					industry.FloatBit = 2;
				}
				if( this.comboBoxExIntBits.SelectedItem != null )
				{
					industry.IntBit = Convert.ToInt32(this.comboBoxExIntBits.Text);
				}
				else
				{
					industry.IntBit = 2;
				}
				
				industry.DefaultWordLib = this.labelDefaultLib.Text;
				industry.WordLib = this.textBoxXText.Text;
				// The typed text is read, since under Mono Value still holds the value before the last
				// keystroke here. Decimal.ToInt32 truncates toward zero; for example 12.7 becomes 12.
				decimal alarm;
				industry.Alarm = Decimal.ToInt32(decimal.TryParse(this.numericUpDownThreshold.Text, out alarm) ? alarm : this.numericUpDownThreshold.Value);
				
				industry.Unit = this.textBoxUnit.Text;
				// Size is truncated to a whole number, so 12.5 becomes 12.0f.
				industry.Ft = new Font(comboBoxExFont.Text, (float)Decimal.ToInt32(numericUpDownFontSize.TypedValue()));
				
				// Line mode is stored in uiParam rather than in a zone property, matching where
				// UpdateObjParamToControls reads it.
				if(this.checkBoxXSingleLine.Checked) industry.uiParam.lineMode = LineMode.eSingleLine;
				else industry.uiParam.lineMode = LineMode.eDoubleLine;
				
				// Each line keeps the previous mode unless its radio is checked. If none is
				// checked, AlignMode is left unchanged. Switching radios fires this handler twice,
				// once for the unchecked button and once for the checked one.
				industry.AlignMode = this.radioButtonLeft.Checked ? AlignMode.eHTextLftVTextTop : industry.AlignMode;
				industry.AlignMode = this.radioButtonCenter.Checked ? AlignMode.eHTextCenVTextCen : industry.AlignMode;
				industry.AlignMode = this.radioButtonRight.Checked ? AlignMode.eHTextRigVTextBom : industry.AlignMode;
				
				// Only Redraw follows. Text, format and alignment edits call neither UpdateRect
				// nor ClientChange.
				industry.Redraw();
			}
		}
		
		private void XTextChanged(object sender, EventArgs e)
		{
			if(this.industry != null && this.eventSwitchex.Enabled)
			{
				// The zone's tree node must have a parent whose Tag is an LEDProgram, or the cast
				// throws.
				LEDProgram prog = (LEDProgram)this.industry.Node.Parent.Tag;
				// MainTools handles the new X with the display control and the zone's program.
				// UpdateRect then refreshes the zone's rectangle.
				MainTools.PartitionXTextChanged(this.industry.DisplayCtrl, prog, this.numericUpDownX);
				this.industry.UpdateRect();
			}
		}
		
		/// <summary>
		/// Same steps as XTextChanged, applied to the Y field.
		/// </summary>
		private void YTextChanged(object sender, EventArgs e)
		{
			if(this.industry != null && this.eventSwitchex.Enabled)
			{
				LEDProgram prog = (LEDProgram)this.industry.Node.Parent.Tag;
				MainTools.PartitionYTextChanged(this.industry.DisplayCtrl, prog, this.numericUpDownY);
				this.industry.UpdateRect();
			}
		}
		
		private void WidthTextChanged(object sender, EventArgs e)
		{
			if(this.industry != null && this.eventSwitchex.Enabled)
			{
				LEDProgram prog = (LEDProgram)this.industry.Node.Parent.Tag;
				// Width is checked against the current X, and height against the current Y.
				// ClientChange is called rather than UpdateRect.
				MainTools.PartitionWidthTextChanged(this.industry.DisplayCtrl, prog, this.numericUpDownWidth,
				                                    Decimal.ToInt32(this.numericUpDownX.Value) );

				this.industry.ClientChange();
			}
		}
		
		/// <summary>
		/// Mirrors WidthTextChanged: the height is passed together with the current Y, and then
		/// ClientChange runs.
		/// </summary>
		private void HeightTextChanged(object sender, EventArgs e)
		{
			if(this.industry != null && this.eventSwitchex.Enabled)
			{
				LEDProgram prog = (LEDProgram)this.industry.Node.Parent.Tag;
				MainTools.PartitionHeightTextChanged(this.industry.DisplayCtrl, prog, this.numericUpDownHeight,
				                                     Decimal.ToInt32(this.numericUpDownY.Value));
				this.industry.ClientChange();
			}
		}
		
		#endregion
		
		#region subctrls' event
		
		/// <summary>
		/// Each list is cleared first, so a repeat call does not duplicate the items.
		/// </summary>
		private void InitCboBox()
		{
            comboBoxExSensorNo.Items.Clear();

            for (int i = 0; i < 256; i++)
            {
                comboBoxExSensorNo.Items.Add(i);
            }
            comboBoxExIntBits.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                comboBoxExIntBits.Items.Add(i);
            }
            comboBoxExFloatBits.Items.Clear();
            for (int i = 0; i <= 8; i++)
            {
                comboBoxExFloatBits.Items.Add(i);
            }
		}
		
		private void SubControlsEventHandler(object sender, EventArgs e)
		{
			if(this.industry != null && this.eventSwitchex.Enabled)
			{
				if((sender as Control).Parent == this.groupPanelBorder)
				{
					this.industry.BorderObj.BorderCtrlsEventProc(sender);
					this.industry.BorderObj.RetrieveBorderUIParam();
					
					if(sender != this.CboBorderPlaySpeed && sender != this.CboBorderPlayType)
					{
						industry.UpdateRect();
						industry.Redraw();
					}
				}
				else
				{
					industry.uiParam.displayTxt = this.textBoxXText.Text;
					industry.uiParam.txtColor = this.colorPickerButtonNormalColor.SelectedColor;
					if( this.comboBoxExFloatBits.SelectedItem != null )
						industry.uiParam.floatBit = Convert.ToInt32(this.comboBoxExFloatBits.Text);
					industry.uiParam.floatBitIndex = this.comboBoxExFloatBits.SelectedIndex;
					if( this.comboBoxExIntBits.SelectedItem != null )
						industry.uiParam.intBit = Convert.ToInt32(this.comboBoxExIntBits.Text);
					industry.uiParam.intBitIndex = this.comboBoxExIntBits.SelectedIndex;
					industry.uiParam.unit = this.textBoxUnit.Text;
					industry.uiParam.font = new Font(comboBoxExFont.Text, (float)Decimal.ToInt32(numericUpDownFontSize.TypedValue()));
					industry.uiParam.fontName = comboBoxExFont.Text;
					industry.uiParam.fontSize = (int)this.numericUpDownFontSize.TypedValue();
					if(this.checkBoxXSingleLine.Checked) industry.uiParam.lineMode = LineMode.eSingleLine;
					else industry.uiParam.lineMode = LineMode.eDoubleLine;
					
					industry.Redraw();
				}
			}
		}
		
		#endregion
		
		/// <summary>
		/// Each assignment raises TextChanged. Unless the gate is disabled, the position handlers
		/// run field by field. X and Y are written before width and height, so the size handlers
		/// see the new origin.
		/// </summary>
		public void UpdateIndustryPosAndSizeToTextBox(int x, int y, int width, int height)
		{
			this.numericUpDownX.Text = x.ToString();
			this.numericUpDownY.Text = y.ToString();
			this.numericUpDownWidth.Text = width.ToString();
			this.numericUpDownHeight.Text = height.ToString();
		}
		
		#region designer
		
		/// <summary>
		/// components is null when none were created. base.Dispose then releases the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout with four group boxes docked left inside panelEx1, for location,
		/// settings, alignment and border. The designer defaults apply until InitCtrls and
		/// ReceiveObj replace them: threshold and font size of 8 within 8..200, single line, R
		/// colour and centre alignment. BeginInit and EndInit let each NumericUpDown take Minimum,
		/// Maximum and Value in any order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelEx1 = new Panel();
			this.groupPanelBorder = new GroupBox();
			this.bmpComboBoxFullColor = new BmpComboBox();
			this.bmpComboBoxDoubleColor = new BmpComboBox();
			this.bmpComboBoxSingleColor = new BmpComboBox();
			this.labelX12 = new Label();
			this.checkBoxXFullColor = new RadioButton();
			this.chkBoxXEnabled = new CheckBox();
			this.labelX11 = new Label();
			this.checkBoxXDoubleColor = new RadioButton();
			this.checkBoxXSingleColor = new RadioButton();
			this.comboBoxExBorderPlayType = new ComboBox();
			this.comboBoxExBorderSpeed = new ComboBox();
			this.groupPanelAlign = new GroupBox();
			this.radioButtonRight = new RadioButton();
			this.radioButtonCenter = new RadioButton();
			this.radioButtonLeft = new RadioButton();
			this.groupBox5 = new GroupBox();
			this.labelText = new Label();
			this.textBoxFixText = new TextBox();
			this.labelDefaultLib = new Label();
			this.labelWarningColor = new Label();
			this.labelThreshold = new Label();
			this.labelNormalColor = new Label();
			this.numericUpDownThreshold = new NumericUpDown();
			this.colorComboBoxWarningColor = new ColorComboBox(this.components);
			this.textBoxUnit = new TextBox();
			this.colorPickerButtonNormalColor = new ColorComboBox(this.components);
			this.checkBoxXDoubleLine = new RadioButton();
			this.checkBoxXSingleLine = new RadioButton();
			this.numericUpDownFontSize = new NumericUpDown();
			this.textBoxXText = new TextBox();
			this.labelX10 = new Label();
			this.labelX9 = new Label();
			this.comboBoxExFont = new ComboBox();
			this.labelX8 = new Label();
			this.labelX7 = new Label();
			this.labelX6 = new Label();
			this.labelX5 = new Label();
			this.comboBoxExFloatBits = new ComboBox();
			this.comboBoxExIntBits = new ComboBox();
			this.comboBoxExSensorNo = new ComboBox();
			this.groupBox1 = new GroupBox();
			this.numericUpDownHeight = new NumericUpDown();
			this.labelX4 = new Label();
			this.numericUpDownWidth = new NumericUpDown();
			this.labelX3 = new Label();
			this.numericUpDownY = new NumericUpDown();
			this.labelX2 = new Label();
			this.numericUpDownX = new NumericUpDown();
			this.labelX1 = new Label();
			this.panelEx1.SuspendLayout();
			this.groupPanelBorder.SuspendLayout();
			this.groupPanelAlign.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.Controls.Add(this.groupPanelBorder);
			this.panelEx1.Controls.Add(this.groupPanelAlign);
			this.panelEx1.Controls.Add(this.groupBox5);
			this.panelEx1.Controls.Add(this.groupBox1);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(1035, 236);
			this.panelEx1.TabIndex = 0;
			// 
			// groupPanelBorder
			// 
			this.groupPanelBorder.Controls.Add(this.bmpComboBoxFullColor);
			this.groupPanelBorder.Controls.Add(this.bmpComboBoxDoubleColor);
			this.groupPanelBorder.Controls.Add(this.bmpComboBoxSingleColor);
			this.groupPanelBorder.Controls.Add(this.labelX12);
			this.groupPanelBorder.Controls.Add(this.checkBoxXFullColor);
			this.groupPanelBorder.Controls.Add(this.chkBoxXEnabled);
			this.groupPanelBorder.Controls.Add(this.labelX11);
			this.groupPanelBorder.Controls.Add(this.checkBoxXDoubleColor);
			this.groupPanelBorder.Controls.Add(this.checkBoxXSingleColor);
			this.groupPanelBorder.Controls.Add(this.comboBoxExBorderPlayType);
			this.groupPanelBorder.Controls.Add(this.comboBoxExBorderSpeed);
			this.groupPanelBorder.Dock = DockStyle.Left;
			this.groupPanelBorder.Location = new Point(745, 0);
			this.groupPanelBorder.Name = "groupPanelBorder";
			this.groupPanelBorder.Size = new Size(197, 236);
			this.groupPanelBorder.TabIndex = 9;
			this.groupPanelBorder.TabStop = false;
			this.groupPanelBorder.Text = "Border";
			// 
			// bmpComboBoxFullColor
			// 
			this.bmpComboBoxFullColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxFullColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxFullColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxFullColor.FormattingEnabled = true;
			this.bmpComboBoxFullColor.Location = new Point(78, 120);
			this.bmpComboBoxFullColor.Name = "bmpComboBoxFullColor";
			this.bmpComboBoxFullColor.Size = new Size(104, 22);
			this.bmpComboBoxFullColor.TabIndex = 41;
			// 
			// bmpComboBoxDoubleColor
			// 
			this.bmpComboBoxDoubleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxDoubleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxDoubleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxDoubleColor.FormattingEnabled = true;
			this.bmpComboBoxDoubleColor.Location = new Point(78, 80);
			this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
			this.bmpComboBoxDoubleColor.Size = new Size(104, 22);
			this.bmpComboBoxDoubleColor.TabIndex = 40;
			// 
			// bmpComboBoxSingleColor
			// 
			this.bmpComboBoxSingleColor.AccessibleRole = AccessibleRole.PushButton;
			this.bmpComboBoxSingleColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.bmpComboBoxSingleColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bmpComboBoxSingleColor.FormattingEnabled = true;
			this.bmpComboBoxSingleColor.Location = new Point(78, 40);
			this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
			this.bmpComboBoxSingleColor.Size = new Size(104, 22);
			this.bmpComboBoxSingleColor.TabIndex = 39;
			// 
			// labelX12
			// 
			this.labelX12.Location = new Point(14, 202);
			this.labelX12.Name = "labelX12";
			this.labelX12.Size = new Size(58, 16);
			this.labelX12.TabIndex = 32;
			this.labelX12.Text = "Speed";
			this.labelX12.TextAlign = ContentAlignment.MiddleRight;
			// 
			// checkBoxXFullColor
			// 
			this.checkBoxXFullColor.AutoSize = true;
			this.checkBoxXFullColor.Location = new Point(17, 122);
			this.checkBoxXFullColor.Name = "checkBoxXFullColor";
			this.checkBoxXFullColor.Size = new Size(41, 16);
			this.checkBoxXFullColor.TabIndex = 38;
			this.checkBoxXFullColor.Text = "RGB";
			this.checkBoxXFullColor.UseVisualStyleBackColor = true;
			// 
			// chkBoxXEnabled
			// 
			this.chkBoxXEnabled.AutoSize = true;
			this.chkBoxXEnabled.CheckAlign = ContentAlignment.BottomLeft;
			this.chkBoxXEnabled.Location = new Point(66, 18);
			this.chkBoxXEnabled.Name = "chkBoxXEnabled";
			this.chkBoxXEnabled.Size = new Size(60, 16);
			this.chkBoxXEnabled.TabIndex = 33;
			this.chkBoxXEnabled.Text = "Border";
			this.chkBoxXEnabled.UseVisualStyleBackColor = true;
			// 
			// labelX11
			// 
			this.labelX11.Location = new Point(14, 162);
			this.labelX11.Name = "labelX11";
			this.labelX11.Size = new Size(58, 16);
			this.labelX11.TabIndex = 31;
			this.labelX11.Text = "Style";
			this.labelX11.TextAlign = ContentAlignment.MiddleRight;
			// 
			// checkBoxXDoubleColor
			// 
			this.checkBoxXDoubleColor.AutoSize = true;
			this.checkBoxXDoubleColor.Location = new Point(17, 82);
			this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
			this.checkBoxXDoubleColor.Size = new Size(35, 16);
			this.checkBoxXDoubleColor.TabIndex = 37;
			this.checkBoxXDoubleColor.Text = "RG";
			this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
			// 
			// checkBoxXSingleColor
			// 
			this.checkBoxXSingleColor.AutoSize = true;
			this.checkBoxXSingleColor.Checked = true;
			this.checkBoxXSingleColor.Location = new Point(17, 42);
			this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
			this.checkBoxXSingleColor.Size = new Size(29, 16);
			this.checkBoxXSingleColor.TabIndex = 36;
			this.checkBoxXSingleColor.TabStop = true;
			this.checkBoxXSingleColor.Text = "R";
			this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
			// 
			// comboBoxExBorderPlayType
			// 
			this.comboBoxExBorderPlayType.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExBorderPlayType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExBorderPlayType.FormattingEnabled = true;
			this.comboBoxExBorderPlayType.Location = new Point(78, 159);
			this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
			this.comboBoxExBorderPlayType.Size = new Size(104, 20);
			this.comboBoxExBorderPlayType.TabIndex = 35;
			// 
			// comboBoxExBorderSpeed
			// 
			this.comboBoxExBorderSpeed.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExBorderSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExBorderSpeed.FormattingEnabled = true;
			this.comboBoxExBorderSpeed.Location = new Point(78, 198);
			this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
			this.comboBoxExBorderSpeed.Size = new Size(104, 20);
			this.comboBoxExBorderSpeed.TabIndex = 34;
			// 
			// groupPanelAlign
			// 
			this.groupPanelAlign.Controls.Add(this.radioButtonRight);
			this.groupPanelAlign.Controls.Add(this.radioButtonCenter);
			this.groupPanelAlign.Controls.Add(this.radioButtonLeft);
			this.groupPanelAlign.Dock = DockStyle.Left;
			this.groupPanelAlign.Location = new Point(597, 0);
			this.groupPanelAlign.Name = "groupPanelAlign";
			this.groupPanelAlign.Size = new Size(148, 236);
			this.groupPanelAlign.TabIndex = 8;
			this.groupPanelAlign.TabStop = false;
			this.groupPanelAlign.Text = "Align";
			// 
			// radioButtonRight
			// 
			this.radioButtonRight.AutoSize = true;
			this.radioButtonRight.ImeMode = ImeMode.NoControl;
			this.radioButtonRight.Location = new Point(23, 186);
			this.radioButtonRight.Name = "radioButtonRight";
			this.radioButtonRight.Size = new Size(83, 16);
			this.radioButtonRight.TabIndex = 48;
			this.radioButtonRight.Text = "AlignRight";
			this.radioButtonRight.UseVisualStyleBackColor = true;
			// 
			// radioButtonCenter
			// 
			this.radioButtonCenter.AutoSize = true;
			this.radioButtonCenter.Checked = true;
			this.radioButtonCenter.ImeMode = ImeMode.NoControl;
			this.radioButtonCenter.Location = new Point(23, 116);
			this.radioButtonCenter.Name = "radioButtonCenter";
			this.radioButtonCenter.Size = new Size(89, 16);
			this.radioButtonCenter.TabIndex = 47;
			this.radioButtonCenter.TabStop = true;
			this.radioButtonCenter.Text = "AlignCenter";
			this.radioButtonCenter.UseVisualStyleBackColor = true;
			// 
			// radioButtonLeft
			// 
			this.radioButtonLeft.AutoSize = true;
			this.radioButtonLeft.ImeMode = ImeMode.NoControl;
			this.radioButtonLeft.Location = new Point(23, 46);
			this.radioButtonLeft.Name = "radioButtonLeft";
			this.radioButtonLeft.Size = new Size(77, 16);
			this.radioButtonLeft.TabIndex = 46;
			this.radioButtonLeft.Text = "AlignLeft";
			this.radioButtonLeft.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.labelText);
			this.groupBox5.Controls.Add(this.textBoxFixText);
			this.groupBox5.Controls.Add(this.labelDefaultLib);
			this.groupBox5.Controls.Add(this.labelWarningColor);
			this.groupBox5.Controls.Add(this.labelThreshold);
			this.groupBox5.Controls.Add(this.labelNormalColor);
			this.groupBox5.Controls.Add(this.numericUpDownThreshold);
			this.groupBox5.Controls.Add(this.colorComboBoxWarningColor);
			this.groupBox5.Controls.Add(this.textBoxUnit);
			this.groupBox5.Controls.Add(this.colorPickerButtonNormalColor);
			this.groupBox5.Controls.Add(this.checkBoxXDoubleLine);
			this.groupBox5.Controls.Add(this.checkBoxXSingleLine);
			this.groupBox5.Controls.Add(this.numericUpDownFontSize);
			this.groupBox5.Controls.Add(this.textBoxXText);
			this.groupBox5.Controls.Add(this.labelX10);
			this.groupBox5.Controls.Add(this.labelX9);
			this.groupBox5.Controls.Add(this.comboBoxExFont);
			this.groupBox5.Controls.Add(this.labelX8);
			this.groupBox5.Controls.Add(this.labelX7);
			this.groupBox5.Controls.Add(this.labelX6);
			this.groupBox5.Controls.Add(this.labelX5);
			this.groupBox5.Controls.Add(this.comboBoxExFloatBits);
			this.groupBox5.Controls.Add(this.comboBoxExIntBits);
			this.groupBox5.Controls.Add(this.comboBoxExSensorNo);
			this.groupBox5.Dock = DockStyle.Left;
			this.groupBox5.Location = new Point(106, 0);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(491, 236);
			this.groupBox5.TabIndex = 7;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Settings";
			// 
			// labelText
			// 
			this.labelText.Location = new Point(124, 72);
			this.labelText.Name = "labelText";
			this.labelText.Size = new Size(89, 16);
			this.labelText.TabIndex = 55;
			this.labelText.Text = "FixText";
			this.labelText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// textBoxFixText
			// 
			this.textBoxFixText.Location = new Point(124, 94);
			this.textBoxFixText.Multiline = true;
			this.textBoxFixText.Name = "textBoxFixText";
			this.textBoxFixText.Size = new Size(228, 38);
			this.textBoxFixText.TabIndex = 54;
			// 
			// labelDefaultLib
			// 
			this.labelDefaultLib.Location = new Point(215, 178);
			this.labelDefaultLib.Name = "labelDefaultLib";
			this.labelDefaultLib.Size = new Size(137, 16);
			this.labelDefaultLib.TabIndex = 53;
			this.labelDefaultLib.Text = "0123456789.-";
			this.labelDefaultLib.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelWarningColor
			// 
			this.labelWarningColor.Location = new Point(390, 166);
			this.labelWarningColor.Name = "labelWarningColor";
			this.labelWarningColor.Size = new Size(81, 16);
			this.labelWarningColor.TabIndex = 52;
			this.labelWarningColor.Text = "WarningColor";
			this.labelWarningColor.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelThreshold
			// 
			this.labelThreshold.Location = new Point(390, 98);
			this.labelThreshold.Name = "labelThreshold";
			this.labelThreshold.Size = new Size(88, 16);
			this.labelThreshold.TabIndex = 51;
			this.labelThreshold.Text = "Threshold";
			this.labelThreshold.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelNormalColor
			// 
			this.labelNormalColor.Location = new Point(390, 30);
			this.labelNormalColor.Name = "labelNormalColor";
			this.labelNormalColor.Size = new Size(82, 16);
			this.labelNormalColor.TabIndex = 50;
			this.labelNormalColor.Text = "NormalColor";
			this.labelNormalColor.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numericUpDownThreshold
			// 
			this.numericUpDownThreshold.Location = new Point(390, 117);
			this.numericUpDownThreshold.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			this.numericUpDownThreshold.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
			this.numericUpDownThreshold.Name = "numericUpDownThreshold";
			this.numericUpDownThreshold.Size = new Size(47, 21);
			this.numericUpDownThreshold.TabIndex = 49;
			this.numericUpDownThreshold.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// colorComboBoxWarningColor
			// 
			this.colorComboBoxWarningColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorComboBoxWarningColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorComboBoxWarningColor.FormattingEnabled = true;
			this.colorComboBoxWarningColor.Location = new Point(390, 186);
			this.colorComboBoxWarningColor.Name = "colorComboBoxWarningColor";
			this.colorComboBoxWarningColor.SelectedColor = Color.Black;
			this.colorComboBoxWarningColor.Size = new Size(47, 20);
			this.colorComboBoxWarningColor.TabIndex = 48;
			// 
			// textBoxUnit
			// 
			this.textBoxUnit.Location = new Point(21, 198);
			this.textBoxUnit.Multiline = true;
			this.textBoxUnit.Name = "textBoxUnit";
			this.textBoxUnit.Size = new Size(62, 23);
			this.textBoxUnit.TabIndex = 47;
			this.textBoxUnit.Text = "du";
			// 
			// colorPickerButtonNormalColor
			// 
			this.colorPickerButtonNormalColor.AccessibleRole = AccessibleRole.PushButton;
			this.colorPickerButtonNormalColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorPickerButtonNormalColor.FormattingEnabled = true;
			this.colorPickerButtonNormalColor.Location = new Point(390, 49);
			this.colorPickerButtonNormalColor.Name = "colorPickerButtonNormalColor";
			this.colorPickerButtonNormalColor.SelectedColor = Color.Black;
			this.colorPickerButtonNormalColor.Size = new Size(45, 20);
			this.colorPickerButtonNormalColor.TabIndex = 46;
			// 
			// checkBoxXDoubleLine
			// 
			this.checkBoxXDoubleLine.AutoSize = true;
			this.checkBoxXDoubleLine.ImeMode = ImeMode.NoControl;
			this.checkBoxXDoubleLine.Location = new Point(269, 152);
			this.checkBoxXDoubleLine.Name = "checkBoxXDoubleLine";
			this.checkBoxXDoubleLine.Size = new Size(77, 16);
			this.checkBoxXDoubleLine.TabIndex = 45;
			this.checkBoxXDoubleLine.Text = "MultiLine";
			this.checkBoxXDoubleLine.UseVisualStyleBackColor = true;
			// 
			// checkBoxXSingleLine
			// 
			this.checkBoxXSingleLine.AutoSize = true;
			this.checkBoxXSingleLine.Checked = true;
			this.checkBoxXSingleLine.ImeMode = ImeMode.NoControl;
			this.checkBoxXSingleLine.Location = new Point(124, 152);
			this.checkBoxXSingleLine.Name = "checkBoxXSingleLine";
			this.checkBoxXSingleLine.Size = new Size(83, 16);
			this.checkBoxXSingleLine.TabIndex = 44;
			this.checkBoxXSingleLine.TabStop = true;
			this.checkBoxXSingleLine.Text = "SingleLine";
			this.checkBoxXSingleLine.UseVisualStyleBackColor = true;
			// 
			// numericUpDownFontSize
			// 
			this.numericUpDownFontSize.Location = new Point(305, 41);
			this.numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			this.numericUpDownFontSize.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
			this.numericUpDownFontSize.Name = "numericUpDownFontSize";
			this.numericUpDownFontSize.Size = new Size(47, 21);
			this.numericUpDownFontSize.TabIndex = 27;
			this.numericUpDownFontSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
			// 
			// textBoxXText
			// 
			this.textBoxXText.Location = new Point(124, 198);
			this.textBoxXText.Multiline = true;
			this.textBoxXText.Name = "textBoxXText";
			this.textBoxXText.Size = new Size(228, 22);
			this.textBoxXText.TabIndex = 32;
			// 
			// labelX10
			// 
			this.labelX10.Location = new Point(124, 18);
			this.labelX10.Name = "labelX10";
			this.labelX10.Size = new Size(58, 16);
			this.labelX10.TabIndex = 26;
			this.labelX10.Text = "Font";
			this.labelX10.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelX9
			// 
			this.labelX9.Location = new Point(124, 178);
			this.labelX9.Name = "labelX9";
			this.labelX9.Size = new Size(82, 16);
			this.labelX9.TabIndex = 31;
			this.labelX9.Text = "SelfDefine";
			this.labelX9.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// comboBoxExFont
			// 
			this.comboBoxExFont.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExFont.FormattingEnabled = true;
			this.comboBoxExFont.Location = new Point(124, 42);
			this.comboBoxExFont.Name = "comboBoxExFont";
			this.comboBoxExFont.Size = new Size(147, 20);
			this.comboBoxExFont.TabIndex = 17;
			// 
			// labelX8
			// 
			this.labelX8.Location = new Point(19, 124);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new Size(89, 16);
			this.labelX8.TabIndex = 31;
			this.labelX8.Text = "Float";
			this.labelX8.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelX7
			// 
			this.labelX7.Location = new Point(19, 72);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new Size(89, 16);
			this.labelX7.TabIndex = 31;
			this.labelX7.Text = "Integer";
			this.labelX7.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelX6
			// 
			this.labelX6.Location = new Point(17, 178);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new Size(89, 16);
			this.labelX6.TabIndex = 31;
			this.labelX6.Text = "Unit";
			this.labelX6.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelX5
			// 
			this.labelX5.Location = new Point(21, 18);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new Size(89, 16);
			this.labelX5.TabIndex = 31;
			this.labelX5.Text = "SensorNum";
			this.labelX5.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// comboBoxExFloatBits
			// 
			this.comboBoxExFloatBits.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExFloatBits.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExFloatBits.FormattingEnabled = true;
			this.comboBoxExFloatBits.Location = new Point(21, 148);
			this.comboBoxExFloatBits.Name = "comboBoxExFloatBits";
			this.comboBoxExFloatBits.Size = new Size(62, 20);
			this.comboBoxExFloatBits.TabIndex = 30;
			// 
			// comboBoxExIntBits
			// 
			this.comboBoxExIntBits.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExIntBits.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExIntBits.FormattingEnabled = true;
			this.comboBoxExIntBits.Location = new Point(21, 96);
			this.comboBoxExIntBits.Name = "comboBoxExIntBits";
			this.comboBoxExIntBits.Size = new Size(62, 20);
			this.comboBoxExIntBits.TabIndex = 30;
			// 
			// comboBoxExSensorNo
			// 
			this.comboBoxExSensorNo.AccessibleRole = AccessibleRole.PushButton;
			this.comboBoxExSensorNo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExSensorNo.FormattingEnabled = true;
			this.comboBoxExSensorNo.Location = new Point(21, 42);
			this.comboBoxExSensorNo.Name = "comboBoxExSensorNo";
			this.comboBoxExSensorNo.Size = new Size(62, 20);
			this.comboBoxExSensorNo.TabIndex = 30;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.numericUpDownHeight);
			this.groupBox1.Controls.Add(this.labelX4);
			this.groupBox1.Controls.Add(this.numericUpDownWidth);
			this.groupBox1.Controls.Add(this.labelX3);
			this.groupBox1.Controls.Add(this.numericUpDownY);
			this.groupBox1.Controls.Add(this.labelX2);
			this.groupBox1.Controls.Add(this.numericUpDownX);
			this.groupBox1.Controls.Add(this.labelX1);
			this.groupBox1.Dock = DockStyle.Left;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(106, 236);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Location";
			// 
			// numericUpDownHeight
			// 
			this.numericUpDownHeight.Location = new Point(8, 199);
			this.numericUpDownHeight.Name = "numericUpDownHeight";
			this.numericUpDownHeight.Size = new Size(82, 21);
			this.numericUpDownHeight.TabIndex = 1;
			// 
			// labelX4
			// 
			this.labelX4.Location = new Point(6, 180);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new Size(58, 16);
			this.labelX4.TabIndex = 0;
			this.labelX4.Text = "H";
			this.labelX4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numericUpDownWidth
			// 
			this.numericUpDownWidth.Location = new Point(8, 145);
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new Size(82, 21);
			this.numericUpDownWidth.TabIndex = 1;
			// 
			// labelX3
			// 
			this.labelX3.Location = new Point(6, 126);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new Size(58, 16);
			this.labelX3.TabIndex = 0;
			this.labelX3.Text = "W";
			this.labelX3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numericUpDownY
			// 
			this.numericUpDownY.Location = new Point(8, 91);
			this.numericUpDownY.Name = "numericUpDownY";
			this.numericUpDownY.Size = new Size(82, 21);
			this.numericUpDownY.TabIndex = 1;
			// 
			// labelX2
			// 
			this.labelX2.Location = new Point(6, 72);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new Size(58, 16);
			this.labelX2.TabIndex = 0;
			this.labelX2.Text = "Y";
			this.labelX2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numericUpDownX
			// 
			this.numericUpDownX.Location = new Point(8, 37);
			this.numericUpDownX.Name = "numericUpDownX";
			this.numericUpDownX.Size = new Size(82, 21);
			this.numericUpDownX.TabIndex = 1;
			// 
			// labelX1
			// 
			this.labelX1.Location = new Point(6, 18);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new Size(58, 16);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "X";
			this.labelX1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// Page_Industry
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "Page_Industry";
			this.Size = new Size(1035, 236);
			this.panelEx1.ResumeLayout(false);
			this.groupPanelBorder.ResumeLayout(false);
			this.groupPanelBorder.PerformLayout();
			this.groupPanelAlign.ResumeLayout(false);
			this.groupPanelAlign.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
