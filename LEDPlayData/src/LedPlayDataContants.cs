/*LED播放内容类用到的一些常量*/

namespace LEDPlayData
{
    /// <summary>
    /// Fixed byte values written into every partition block; the controller reads these positions,
    /// so changing a value changes the wire format.
    /// </summary>
    public static class LedPlayDataContants
    {
        /*头标志*/
        public static readonly byte[] Header = { 0xBB, 0xCC, 0xDD };

        /*分区标志*/
        public static readonly byte ProgramFlag = 0;
        /// <summary>
        /// Flag values are sparse (3, 4 and 9 are unused here), so a new flag must not reuse an
        /// existing number.
        /// </summary>
        public static readonly byte ProgramBorderFlag = 1;
        public static readonly byte ImageTextFlag = 2;
        public static readonly byte DateTimeFlag = 5;
        public static readonly byte WatchFlag = 6;
        public static readonly byte LunarFlag = 7;
        public static readonly byte TimingFlag = 8;
        public static readonly byte HumitureFlag = 10;
        public static readonly byte PartitionBorderFlag = 11;
        public static readonly byte BackgroundFlag = 12;

        public static readonly int LenOfFrameSize = 2;
    }
}
