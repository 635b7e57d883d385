/*
 * Holds one screen in the configuration window, its state, and the width, height, colour type and
 * card name it had when the window opened.
 */
using LEDCommon;
using LEDEntity;

namespace pellania
{
    /// <summary>
    /// 配置窗口中的屏幕信息:屏幕本身、状态，以及打开配置窗口时的原始宽高、颜色和卡型，
    /// 关闭后据此判断节目是否需要改色或改尺寸
    /// </summary>
    public class ScreenInfo
    {
        public ScreenInfo(LEDScreen screen)
        {
            Screen = screen;
        }

        public LEDScreen Screen { get; private set; }

        public ScreenState State { get; set; }

        public int OrginWidth { get; set; }

        public int OrginHeight { get; set; }

        public ScreenColorType OrginClrType { get; set; }

        public string OrginCardName { get; set; }
    }
}
