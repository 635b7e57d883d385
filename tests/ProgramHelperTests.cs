using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using pellania;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the property pages rest on, through the helpers as the pages call them: the date
    /// format list of the date/time zone, the effect and exit-type boxes of the text zones, and the
    /// border controls of every zone.
    /// </summary>
    public class ProgramHelperTests
    {
        [Fact]
        public void DateFormatListFallsBackToTheConfiguredFormatWithItsFieldPositions()
        {
            // No language file is loaded here, so Load keeps its built-in entry.
            DateFormatHelper.Load();
            var box = new ComboBox();
            DateFormatHelper.InitComboBox(box);

            var format = DateFormatHelper.GetFormat(box.Text);
            Assert.Equal("yyyy-MM-dd", format.Format);
            Assert.Equal(new[] { 0, 5, 8 }, new[] { format.YearPos.Start, format.MonthPos.Start, format.DayPos.Start });
            Assert.Equal(new[] { 4, 2, 2 }, new[] { format.YearPos.Length, format.MonthPos.Length, format.DayPos.Length });
            // Page_DateTime shows a stored zone through GetText and stores it back through GetFormat.
            Assert.Equal(box.Text, DateFormatHelper.GetText(format.Format));
            Assert.Same(format, DateFormatHelper.GetFormat("no such text"));
        }

        [Fact]
        public void EffectBoxGivesCodesAndContinuousLeftTakesTheShiftOutExitTypes()
        {
            EffectEventHelper.LoadEffects();
            var effectBox = new ComboBox();
            var clearBox = new ComboBox();

            EffectEventHelper.ReloadAndSetEffectAndClearTypeCboIndex(effectBox, null, (byte)Effect.ContinuousLeft, clearBox, 3);
            Assert.Equal((int)Effect.ContinuousLeft, EffectEventHelper.GetEffectCboCodeByText(effectBox.Text));
            Assert.Equal(5, clearBox.Items.Count);
            Assert.Equal(3, clearBox.SelectedIndex);

            EffectEventHelper.SetEffectAndClearTypeCboIndex(effectBox, (int)Effect.MoveUp, clearBox, 1);
            Assert.Equal((int)Effect.MoveUp, EffectEventHelper.GetEffectCboCodeByText(effectBox.Text));
            Assert.Equal(2, clearBox.Items.Count);
            Assert.Equal(1, clearBox.SelectedIndex);

            // A zone limited to some effects lists only those; an unlisted code selects the first.
            EffectEventHelper.ReloadAndSetEffect(effectBox, new[] { (int)Effect.MoveDown, (int)Effect.MoveUp }, (byte)Effect.ContinuousLeft);
            Assert.Equal(2, effectBox.Items.Count);
            Assert.Equal((int)Effect.MoveUp, EffectEventHelper.GetEffectCboCodeByText(effectBox.Text));
        }

        [Fact]
        public void BorderOnASingleColourScreenFallsBackToSingleColourAndIsReadBack()
        {
            var panel = new Panel();
            BorderControls c;
            c.chkEnabled = new CheckBox();
            c.chkSingleColor = new RadioButton();
            c.chkDoubleColor = new RadioButton();
            c.chkTripleColor = new RadioButton();
            c.cboSingleColor = new BmpComboBox();
            c.cboDoubleColor = new BmpComboBox();
            c.cboTripleColor = new BmpComboBox();
            c.cboPlayType = new ComboBox();
            c.cboPlaySpeed = new ComboBox();
            panel.Controls.AddRange(new Control[] { c.chkSingleColor, c.chkDoubleColor, c.chkTripleColor });
            var single = new Bitmap(4, 2);
            // As BorderCboBoxHelper.LoadBorders leaves them: filled, first bitmap selected.
            c.cboSingleColor.Items.Add(single);
            c.cboSingleColor.SelectedIndex = 0;
            c.cboTripleColor.Items.Add(new Bitmap(4, 3));
            c.cboTripleColor.SelectedIndex = 0;
            c.cboPlayType.Items.AddRange(new object[] { "a", "b", "c" });
            c.cboPlaySpeed.Items.AddRange(new object[] { "1", "2", "3", "4" });

            // A zone that had a full-colour border, shown for a full-colour screen.
            BorderEventHelper.UpdateUI(c, false, ScreenColorType.TripleColor, ScreenColorType.TripleColor, 0, null, 2, 3);
            Assert.True(c.chkTripleColor.Checked);

            // The user enables the border while the screen is single-colour.
            c.chkEnabled.Checked = true;
            BorderEventHelper.EnableChanged(ScreenColorType.SingleColor, c, null);
            Assert.False(c.chkDoubleColor.Enabled);
            Assert.False(c.chkTripleColor.Enabled);

            bool enabled;
            ScreenColorType color;
            int index, effect, speed;
            Bitmap bmp;
            BorderEventHelper.GetUIParam(c, out enabled, out color, out index, out bmp, out effect, out speed);
            Assert.True(enabled);
            Assert.Equal(ScreenColorType.SingleColor, color);
            Assert.Same(single, bmp);
            Assert.Equal(new[] { 0, 2, 3 }, new[] { index, effect, speed });
        }
    }
}
