/*
 * Static helpers used when partitions build their play frames: one turns rich-text pages into
 * display-sized, micro-adjusted bitmaps, and the other gives the blank height appended for an
 * exit.
 */
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;
using LEDTools;

namespace LEDEntity
{
    /// <summary>
    /// 分区生成播放帧时共用的位图处理
    /// </summary>
    public static class PartitionHelper
    {
        /// <summary>
        /// 富文本的各页位图：小于显示区的页居中放到显示区大小，再按位图微调(高度拉伸、Y偏移)处理。
        /// 富文本自己的页不被修改，返回的是新位图
        /// </summary>
        public static IEnumerable<Bitmap> GetRtfBmpList(RtfText rtf, FrameAttr effect, int bmpHeightStretch, int bmpYOffset, Size displaySize)
        {
            List<Bitmap> rst = new List<Bitmap>();
            foreach (Bitmap page in rtf.BmpList)
            {
                Bitmap bmp;
                // Locked because page bitmaps are also locked wherever other code reads them.
                lock (page)
                {
                    // Centres only pages that fit in both directions and are not already exactly
                    // the display size: a 64x12 page on a 64x16 area is centred, while a 128x16
                    // page is cloned as it is.
                    if (page.Width <= displaySize.Width && page.Height <= displaySize.Height && page.Size != displaySize)
                    {
                        bmp = BmpTools.ShowCenterBmp(page, displaySize);
                    }
                    else
                    {
                        bmp = page.Clone() as Bitmap;
                    }
                }
                rst.Add(BITools.GetMicroAdjustBmp(bmp, bmpHeightStretch, bmpYOffset, true));
            }
            return rst;
        }

        /// <summary>
        /// 连续上移的内容退出时需要补的空白高度：全屏退出(清屏)补一屏高，其它退出方式不补
        /// </summary>
        public static int GetExitLen(ExitType exitType, int height)
        {
            // Example: Clear with height 16 returns 16; any other exit type returns 0.
            return exitType == ExitType.Clear ? height : 0;
        }
    }
}
