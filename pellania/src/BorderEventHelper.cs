using System;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;

namespace pellania
{
    /// <summary>
    /// 各属性页共用的边框控件逻辑:启用复选框,单/双/全彩三个单选按钮各带一个边框图片下拉框,
    /// 播放方式和速度下拉框。
    /// A border may use no more colours than the screen has (Border.ChangeColor switches off a
    /// border whose colour is above the screen's), so only the radio buttons up to the screen's
    /// colour type are enabled.
    /// </summary>
    public static class BorderEventHelper
    {
        /// <summary>
        /// Called after the enable box was toggled, before the page reads the controls back with
        /// GetUIParam. If the checked colour is above the screen's, the border's own colour (when
        /// allowed) or the screen's colour is checked instead.
        /// </summary>
        public static void EnableChanged(ScreenColorType currentColor, BorderControls ctrls, Border border)
        {
            if (GetCheckedColor(ctrls) > currentColor)
            {
                ScreenColorType color = (border != null && border.Color <= currentColor) ? border.Color : currentColor;
                CheckColor(ctrls, color);
            }
            EnableControls(ctrls, currentColor);
        }

        /// <summary>
        /// Called when a colour radio button changes: only the bitmap box of the checked colour is
        /// enabled.
        /// </summary>
        public static void ColorChanged(BorderControls ctrls)
        {
            bool enabled = ctrls.chkEnabled.Checked;
            ScreenColorType color = GetCheckedColor(ctrls);
            ctrls.cboSingleColor.Enabled = enabled && color == ScreenColorType.SingleColor;
            ctrls.cboDoubleColor.Enabled = enabled && color == ScreenColorType.DoubleColor;
            ctrls.cboTripleColor.Enabled = enabled && color == ScreenColorType.TripleColor;
        }

        /// <summary>
        /// Reads the border settings from the controls: the bitmap and its index come from the box
        /// of the checked colour; play type and speed are the indices of their boxes (0 when
        /// nothing is selected).
        /// </summary>
        public static void GetUIParam(BorderControls ctrls, out bool enabled, out ScreenColorType color, out int index, out Bitmap bmp, out int effect, out int speed)
        {
            enabled = ctrls.chkEnabled.Checked;
            color = GetCheckedColor(ctrls);
            BmpComboBox box = GetBmpBox(ctrls, color);
            index = Math.Max(0, box.SelectedIndex);
            bmp = box.SelectedItem as Bitmap;
            effect = Math.Max(0, ctrls.cboPlayType.SelectedIndex);
            speed = Math.Max(0, ctrls.cboPlaySpeed.SelectedIndex);
        }

        /// <summary>
        /// Shows an object's border settings. Indices outside a box's items leave that box as it
        /// is; a stored bitmap whose index is no longer in the list is added to it, so the border
        /// in use is still shown and read back.
        /// </summary>
        public static void UpdateUI(BorderControls ctrls, bool enabled, ScreenColorType currentColor, ScreenColorType borderColor, int index, Bitmap bmp, int effect, int speed)
        {
            ctrls.chkEnabled.Checked = enabled;
            CheckColor(ctrls, borderColor);
            BmpComboBox box = GetBmpBox(ctrls, borderColor);
            if (index >= 0 && index < box.Items.Count)
            {
                box.SelectedIndex = index;
            }
            else if (bmp != null)
            {
                box.SelectedIndex = box.Items.Add(bmp);
            }
            if (effect >= 0 && effect < ctrls.cboPlayType.Items.Count)
            {
                ctrls.cboPlayType.SelectedIndex = effect;
            }
            if (speed >= 0 && speed < ctrls.cboPlaySpeed.Items.Count)
            {
                ctrls.cboPlaySpeed.SelectedIndex = speed;
            }
            EnableControls(ctrls, currentColor);
        }

        static void EnableControls(BorderControls ctrls, ScreenColorType currentColor)
        {
            bool enabled = ctrls.chkEnabled.Checked;
            ctrls.chkSingleColor.Enabled = enabled;
            ctrls.chkDoubleColor.Enabled = enabled && currentColor >= ScreenColorType.DoubleColor;
            ctrls.chkTripleColor.Enabled = enabled && currentColor >= ScreenColorType.TripleColor;
            ctrls.cboPlayType.Enabled = enabled;
            ctrls.cboPlaySpeed.Enabled = enabled;
            ColorChanged(ctrls);
        }

        static ScreenColorType GetCheckedColor(BorderControls ctrls)
        {
            if (ctrls.chkTripleColor.Checked)
            {
                return ScreenColorType.TripleColor;
            }
            if (ctrls.chkDoubleColor.Checked)
            {
                return ScreenColorType.DoubleColor;
            }
            return ScreenColorType.SingleColor;
        }

        /// <summary>
        /// All three are set, so this also works when the radio buttons do not share a container.
        /// </summary>
        static void CheckColor(BorderControls ctrls, ScreenColorType color)
        {
            ctrls.chkSingleColor.Checked = color != ScreenColorType.DoubleColor && color != ScreenColorType.TripleColor;
            ctrls.chkDoubleColor.Checked = color == ScreenColorType.DoubleColor;
            ctrls.chkTripleColor.Checked = color == ScreenColorType.TripleColor;
        }

        static BmpComboBox GetBmpBox(BorderControls ctrls, ScreenColorType color)
        {
            switch (color)
            {
                case ScreenColorType.TripleColor:
                    return ctrls.cboTripleColor;
                case ScreenColorType.DoubleColor:
                    return ctrls.cboDoubleColor;
                default:
                    return ctrls.cboSingleColor;
            }
        }
    }
}
