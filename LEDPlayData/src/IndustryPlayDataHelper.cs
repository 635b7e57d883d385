using System;
using System.Drawing;
using System.Windows.Forms;

using LEDCommon;

namespace LEDPlayData
{
    /// <summary>
    /// 工业传感器分区内容帮助类
    /// </summary>
    public static class IndustryPlayDataHelper
    {
        private static object SyncLock = new object(); //同步锁

        /// <summary>
        /// 数值位置(屏坐标),由最近一次GetIndustryBmp给出
        /// </summary>
        public static Point Pt { get; private set; }

        /// <summary>
        /// 获取工业传感器图片
        /// </summary>
        /// <param name="rect">图片渲染区域</param>
        /// <param name="renderDots">是否渲染数值(屏端从数字库自绘)</param>
        /// <param name="text">文本</param>
        /// <param name="font">字体</param>
        /// <param name="intBit">整数位数</param>
        /// <param name="floatBit">小数位数</param>
        /// <param name="lineMode">单行:文本、数值、单位一行;双行:文本一行,数值和单位一行</param>
        /// <param name="alignMode">对齐方式</param>
        /// <param name="unit">单位</param>
        /// <param name="color">颜色</param>
        /// <returns></returns>
        public static Bitmap GetIndustryBmp(Rectangle rect, bool renderDots, string text, Font font, int intBit, int floatBit, LineMode lineMode, AlignMode alignMode, string unit, Color color)
        {
            lock (SyncLock)
            {
                text = text ?? "";
                unit = unit ?? "";
                // The value is shown as intBit digits, then a point and floatBit digits, e.g.
                // intBit 3 and floatBit 1 give "000.0".
                string number = new string('0', Math.Max(intBit, 0)) + (floatBit > 0 ? "." + new string('0', floatBit) : "");
                var flags = TextFormatFlags.NoPadding;
                Bitmap bmp = new Bitmap(rect.Width, rect.Height);
                Point pt;
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Size textSize = text.Length == 0 ? Size.Empty : TextRenderer.MeasureText(g, text, font, Size.Empty, flags);
                    Size numberSize = TextRenderer.MeasureText(g, number, font, Size.Empty, flags);
                    Size unitSize = unit.Length == 0 ? Size.Empty : TextRenderer.MeasureText(g, unit, font, Size.Empty, flags);
                    int x, y;
                    if (lineMode == LineMode.DoubleLine && text.Length != 0)
                    {
                        // Three equal gaps above, between and below the two lines; each line is
                        // aligned on its own width.
                        int space = (rect.Height - textSize.Height - numberSize.Height) / 3;
                        y = space;
                        x = AlignX(rect.Width, textSize.Width, alignMode);
                        TextRenderer.DrawText(g, text, font, new Point(x, y), color, flags);
                        y += textSize.Height + space;
                        x = AlignX(rect.Width, numberSize.Width + unitSize.Width, alignMode);
                    }
                    else
                    {
                        y = (rect.Height - numberSize.Height) / 2;
                        x = AlignX(rect.Width, textSize.Width + numberSize.Width + unitSize.Width, alignMode);
                        if (text.Length != 0)
                        {
                            TextRenderer.DrawText(g, text, font, new Point(x, y), color, flags);
                            x += textSize.Width;
                        }
                    }
                    pt = new Point(x, y);
                    if (renderDots)
                    {
                        TextRenderer.DrawText(g, number, font, pt, color, flags);
                    }
                    x += numberSize.Width;
                    if (unit.Length != 0)
                    {
                        TextRenderer.DrawText(g, unit, font, new Point(x, y), color, flags);
                    }
                }
                Pt = new Point(rect.X + pt.X, rect.Y + pt.Y);
                return bmp;
            }
        }

        /// <summary>
        /// Left starts at 0, right ends at the edge, anything else is centred.
        /// </summary>
        private static int AlignX(int areaWidth, int width, AlignMode alignMode)
        {
            if (alignMode == AlignMode.Left)
            {
                return 0;
            }
            if (alignMode == AlignMode.Right)
            {
                return areaWidth - width;
            }
            return (areaWidth - width) / 2;
        }
    }
}
