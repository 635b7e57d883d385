namespace LEDCommon
{
    /// <summary>
    /// Flag arithmetic on 64-bit values (window styles and other bit sets).
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 判断值中是否包含全部标志位
        /// </summary>
        public static bool HasFlag(long value, long flag)
        {
            return (value & flag) == flag;
        }

        /// <summary>
        /// 设置标志位
        /// </summary>
        public static long SetFlag(long value, long flag)
        {
            return value | flag;
        }

        /// <summary>
        /// 取消标志位
        /// </summary>
        public static long UnsetFlag(long value, long flag)
        {
            return value & ~flag;
        }
    }
}
