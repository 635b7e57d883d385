using System;
using System.Drawing;
using LEDCommon;
using LEDLib;

namespace LEDEntity
{
    /// <summary>
    /// 背景分区的背景参数：背景类型(SWF背景、细胞动画、固定Flash)及各类型自己的设置。
    /// Page_Background edits the type and the fixed flash, FormGifCellEditor the cell settings.
    /// </summary>
    [Serializable]
    public class BackgroundArgs
    {
        public BackgroundArgs()
        {
            BgType = BgType.Swf;
            ViewType = PreviewType.KeepAspectRatio;
            CellType = ImageCellType.Rect;
            CellEffect = ImageCellEffect.LeftRight;
            CellCount = 4;
            CellColors = new Color[] { Color.Red };
        }

        /// <summary>
        /// 背景类型
        /// </summary>
        public BgType BgType { get; set; }

        /// <summary>
        /// 固定Flash的文件名
        /// </summary>
        public string FlashPath { get; set; }

        /// <summary>
        /// 固定Flash的预览方式
        /// </summary>
        public PreviewType ViewType { get; set; }

        /// <summary>
        /// 细胞动画：细胞形状
        /// </summary>
        public ImageCellType CellType { get; set; }

        /// <summary>
        /// 细胞动画：画面上的细胞个数
        /// </summary>
        public int CellCount { get; set; }

        /// <summary>
        /// 细胞动画：细胞颜色，多色时依次播放
        /// </summary>
        public Color[] CellColors { get; set; }

        /// <summary>
        /// 细胞动画：特效
        /// </summary>
        public ImageCellEffect CellEffect { get; set; }

        public BackgroundArgs Clone()
        {
            BackgroundArgs rst = (BackgroundArgs)MemberwiseClone();
            rst.CellColors = CellColors == null ? null : (Color[])CellColors.Clone();
            return rst;
        }
    }
}
