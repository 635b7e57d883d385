using System;
using LEDCommon;
using LEDTools;
using LEDTypes;
using System.Drawing;

namespace LEDPlayData
{
    /// <summary>
    /// This layout is shared with the program header. The Len* constants give the byte sizes of the
    /// fields when written out.
    /// </summary>
    [Serializable]
    struct LedProgramPlayDataAttr
    {
        /// <summary>
        /// 节目播放模式
        /// </summary>
        public byte jmPlayMode;

        /// <summary>
        /// 节目播放次数
        /// </summary>
        public byte jmPlayCount;

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime startDate;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime startTime;

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime endDate;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime endTime;

        /// <summary>
        /// 屏蔽的星期
        /// </summary>
        public byte disableWeek;

        /// <summary>
        /// 保留
        /// </summary>
        public byte[] reserved;

        /// <summary>
        /// 背景图片
        /// </summary>
        public Bitmap bgBmp;

        /// <summary>
        /// 背景图片长度
        /// </summary>
        public static readonly int LenOfBgDataSize = 4;

        /// <summary>
        /// 保留长度
        /// </summary>
        public static readonly int LenOfReserved = 8;

        /// <summary>
        /// 年份长度
        /// </summary>
        public static readonly int LenOfYear = 2;
    }
}
