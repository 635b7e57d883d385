/*
 * Builds shared color palettes once, when the type is first used. Six arrays come from
 * BITools.GetColors, one for each screen color type with and without black. GrayColors is a fixed
 * list of 40 colors. readonly fixes only the array references, so a caller that replaces an
 * element changes it for every other user.
 */
using System.Drawing;

namespace LEDCommon {
    public static class PredefineColor {
        /// <summary>
        /// Each member calls GetColors separately, so the with-black and without-black arrays are
        /// distinct instances.
        /// </summary>
        public static readonly Color[] SingleColorIncludeBlack = BITools.GetColors(ScreenColorType.SingleColor, true);//黑、红、黄、绿、绿2（30个）
        public static readonly Color[] SingleColor = BITools.GetColors(ScreenColorType.SingleColor, false);//不包括黑色
        public static readonly Color[] DoubleColorIncludeBlack = BITools.GetColors(ScreenColorType.DoubleColor, true);//黑、红、橙、黄、绿、青、蓝、紫（72个）
        public static readonly Color[] DoubleColor = BITools.GetColors(ScreenColorType.DoubleColor, false);//不包括黑色
        /// <summary>
        /// The seven-color palettes are taken from the TripleColor screen type.
        /// </summary>
        public static readonly Color[] SevenColorIncludeBlack = BITools.GetColors(ScreenColorType.TripleColor, true);
        public static readonly Color[] SevenColor = BITools.GetColors(ScreenColorType.TripleColor, false);
        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so every entry is opaque. The list
        /// mixes tints, shades and grays. For example, index 7 is white (255,255,255) and index 32
        /// is black (0,0,0).
        /// </summary>
        public static readonly Color[] GrayColors = new Color[]{
            Color.FromArgb(255, 153, 204),
            Color.FromArgb(255, 204, 153),
            Color.FromArgb(255, 255, 153),
            Color.FromArgb(204, 255, 204),
            Color.FromArgb(204, 255, 255),
            Color.FromArgb(153, 204, 255),
            Color.FromArgb(204, 153, 255),
            Color.FromArgb(255, 255, 255),
            Color.FromArgb(128, 0, 0),
            Color.FromArgb(255, 102, 0),
            Color.FromArgb(128, 128, 0),
            Color.FromArgb(0, 128, 0),
            Color.FromArgb(0, 128, 128),
            Color.FromArgb(0, 0, 255),
            Color.FromArgb(102, 102, 153),
            Color.FromArgb(128, 128, 128),
            Color.FromArgb(255, 0, 0),
            Color.FromArgb(255, 153, 0),
            Color.FromArgb(153, 204, 0),
            Color.FromArgb(51, 153, 102),
            Color.FromArgb(51, 204, 204),
            Color.FromArgb(51, 102, 255),
            Color.FromArgb(128, 0, 128),
            Color.FromArgb(153, 153, 153),
            Color.FromArgb(255, 0, 255),
            Color.FromArgb(255, 204, 0),
            Color.FromArgb(255, 255, 0),
            Color.FromArgb(0, 255, 0),
            Color.FromArgb(0, 255, 255),
            Color.FromArgb(0, 204, 255),
            Color.FromArgb(153, 51, 102),
            Color.FromArgb(192, 192, 192),
            Color.FromArgb(0, 0, 0),
            Color.FromArgb(153, 51, 0),
            Color.FromArgb(51, 51, 0),
            Color.FromArgb(0, 51, 0),
            Color.FromArgb(0, 51, 102),
            Color.FromArgb(0, 0, 128),
            Color.FromArgb(51, 51, 153),
            Color.FromArgb(51, 51, 51),
        };
    }
}
