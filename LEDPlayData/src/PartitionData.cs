using System;
using System.Collections.Generic;

using LEDCommon;

namespace LEDPlayData
{
    /// <summary>
    /// 分区公用的数据
    /// </summary>
    [Serializable]
    internal struct PartitionPublicInfo
    {
        /// <summary>
        /// Byte widths of the packed fields: coordinates and sizes each take 2 bytes, though the
        /// fields themselves are Int32.
        /// </summary>
        public static int LenOfXY = 2;
        public static int LenOfWH = 2;
        public const int LenOfReserved = 5;

        public Byte number;
        public Int32 x;
        public Int32 y;
        public Int32 width;
        public Int32 height;

        /// <summary>
        /// Sized by LenOfReserved.
        /// </summary>
        public Byte[] reserved;
    }

    [Serializable]
    public struct Frame
    {
        /// <summary>
        /// Packed width of stayTime2.
        /// </summary>
        private const int LenOfStayTime2 = 2;
        public const int LenOfReserved = 2;

        /// <summary>
        /// 特效
        /// </summary>
        public Byte effect;
        /// <summary>
        /// 速度
        /// </summary>
        public Byte speed;
        /// <summary>
        /// 停留时间s
        /// </summary>
        public Byte stayTime;
        /// <summary>
        /// 退出特效
        /// </summary>
        public Byte exitType;
        /// <summary>
        /// 退出速度
        /// </summary>
        public Byte exitSpeed;
        /// <summary>
        /// 动画次数
        /// </summary>
        public Byte playTimes;

        /// <summary>
        /// 停留时间ms
        /// </summary>
        public Byte[] stayTime2;

        public Byte[] reserved;//保留，2个字节

        /// <summary>
        /// The bitmaps are excluded from serialization and are null after deserializing.
        /// </summary>
        [NonSerialized]
        public IEnumerable<System.Drawing.Bitmap> bmps;

        /// <summary>
        /// 根据传入的数据计算 单帧停留时间ms
        /// </summary>
        /// <param name="isAnimation">是否为动画</param>
        /// <param name="speed">速度（动画时）</param>
        /// <param name="stayTime">停留时间s（非动画时）</param>
        public void CalcStayTime2(bool isAnimation, int speed, int stayTime)
        {
            // The result is in 50 ms units: an animation passes its speed straight through, and a
            // still frame converts seconds. Example: stayTime 3 gives 3 * 1000 / 50 = 60. The
            // value must fit in the 2 bytes written below.
            int stayTimeValue = isAnimation ? speed : stayTime * 1000 / 50;
            stayTime2 = BITools.IntToBytes(stayTimeValue, LenOfStayTime2);
        }
    }
}
