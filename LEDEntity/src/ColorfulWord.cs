using System;
using System.Drawing;
using LEDCommon;

namespace LEDEntity
{
    /// <summary>
    /// 彩色文字：一段文字及其渐变色、字体和播放特效。
    /// A struct, because Page_Richview fills the fields of an unassigned local one by one.
    /// </summary>
    [Serializable]
    public struct ColorfulWord
    {
        public string text;
        public string font;
        public int fontSize;
        public Effect effect;
        public int speed;
        public int stay;
        public int exit;
        public int lineSpace;
        /// <summary>
        /// 渐变色
        /// </summary>
        public Color[] colors;
        /// <summary>
        /// true: the gradient fills the text's whole rectangle; false: each character separately
        /// </summary>
        public bool rectBlend;
        /// <summary>
        /// 渐变角度
        /// </summary>
        public int angle;
    }
}
