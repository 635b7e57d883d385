/*
 * Provides Any and Count over generic sequences. Both throw ArgumentNullException for a null
 * source. Count first tries the generic and then the non-generic ICollection size before falling
 * back to enumerating every element.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LEDCommon
{
    public static class EnumerableHelper
    {
        /// <summary>
        /// 判断是否有元素
        /// </summary>
        /// <typeparam name="tsource"></typeparam>
        /// <param name="source"></param>
        /// <returns>有元素返回true；否则返回false</returns>
        public static bool Any<tsource>(IEnumerable<tsource> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            // Any needs only the first MoveNext. The using block disposes the enumerator even on
            // the early return.
            using (IEnumerator<tsource> tsourceenumerator = source.GetEnumerator())
            {
                if (tsourceenumerator.MoveNext())//判断是否存在
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 对序列中的元素计数
        /// </summary>
        /// <typeparam name="tsource">适用于实现序列源的类型</typeparam>
        /// <param name="source">表示要对其进行计数的元素的序列</param>
        /// <returns>序列元素数</returns>
        public static int Count<tsource>(IEnumerable<tsource> source)
        {
            if (source == null) throw new ArgumentNullException("source is null");

            ICollection<tsource> collectionoft = source as ICollection<tsource>;//若是ICollection泛型类型，直接返回
            if (collectionoft != null) return collectionoft.Count;

            ICollection collectionofnotgenerics = source as ICollection;//如果是ICollection非泛型类型，返回
            // This catches collections that implement only the older non-generic interface, which
            // still avoids a full walk.
            if (collectionofnotgenerics != null) return collectionofnotgenerics.Count;

            int count = 0;//遍历source，一个个统计
            using (IEnumerator<tsource> e = source.GetEnumerator())
            {
                // checked turns a count beyond int.MaxValue into an OverflowException instead of a
                // negative number.
                checked
                {
                    while (e.MoveNext()) { count++; }
                }
            }
            return count;
        }
    }
}
