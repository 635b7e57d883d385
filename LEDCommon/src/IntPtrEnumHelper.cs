using System;

namespace LEDCommon
{
    /// <summary>
    /// Flag helpers for window-style values held in IntPtr, passing through the 64-bit EnumHelper
    /// methods.
    /// </summary>
    public static class IntPtrEnumHelper
    {
        /// <summary>
        /// 判断枚举类型中是否包含有某个标志
        /// </summary>
        /// <param name="val">要检查的值</param>
        /// <param name="flag">标志</param>
        /// <returns></returns>
        public static bool HasFlags(IntPtr val, object flag)
        {
            // The (long) unbox needs flag to be a boxed long; a boxed int or enum value throws
            // InvalidCastException.
            return EnumHelper.HasFlag(val.ToInt64(), (long)flag);
        }

        /// <summary>
        /// 设置枚举类型值中的标志
        /// </summary>
        /// <param name="val"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static IntPtr SetFlag(IntPtr val, object flag)
        {
            try
            {
                return new IntPtr(EnumHelper.SetFlag(val.ToInt64(), (long)flag));
            }
            catch
            {
                // The retry narrows the result to 32 bits, keeping its low bits.
                return new IntPtr((int)EnumHelper.SetFlag(val.ToInt64(), (long)flag));
            }
        }

        /// <summary>
        /// 取消枚举类型值中的标志
        /// </summary>
        /// <param name="val">要处理的值</param>
        /// <param name="flag">要取消的标志</param>
        /// <returns></returns>
        public static IntPtr UnsetFlag(IntPtr val, object flag)
        {
            long lll = val.ToInt64();

            // The bit removed is the one given by the flag argument.
            long ll = Convert.ToInt64(flag);

            long ret = EnumHelper.UnsetFlag(lll, ll);

            // The result is cut to 32 bits, so upper bits of a 64-bit value are lost.
            return new IntPtr((int)ret);
        }
    }
}
