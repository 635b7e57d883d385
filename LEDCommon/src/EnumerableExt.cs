/*
 * Reimplements counting, minimum and membership tests over sequences as plain static methods,
 * without the this-modifier, so they are called as EnumerableExt.Count(x) and not as extension
 * methods. Count and the two-argument Contains first try ICollection<T> and use its own member.
 * Only when that fails do they enumerate the sequence. Min follows two rules depending on whether
 * the element type can hold null.
 */
namespace LEDCommon
{
    using System;
    using System.Collections.Generic;

    public static class EnumerableExt
    {
        public static int Count<TSource>(IEnumerable<TSource> source)
        {
            if (source == null) throw new ArgumentNullException("source is null");

            ICollection<TSource> collectionoft = source as ICollection<TSource>;
            // An ICollection<T> already knows its size, so the sequence is not walked.
            if (collectionoft != null) return collectionoft.Count;

            int count = 0;
            using (var e = source.GetEnumerator())
            {
                // With checked, a sequence longer than int.MaxValue throws OverflowException
                // instead of wrapping to a negative count.
                checked
                {
                    while (e.MoveNext()) count++;
                }
            }
            return count;
        }

        public static TSource Min<TSource>(IEnumerable<TSource> source) 
        {
            if (source == null) throw new ArgumentNullException("source is null");

            Comparer<TSource> comparer = Comparer<TSource>.Default;
            TSource value = default(TSource);

            // default(TSource) is null only for reference types and Nullable<T>, so this test
            // picks the null-skipping rules for them. Value types such as int take the else
            // branch.
            if (value == null)
            {
                foreach (TSource x in source)
                {
                    // Null elements are skipped. An empty or all-null sequence returns null
                    // instead of throwing; for example, { null, "b", "a" } gives "a".
                    if (x != null && (value == null || comparer.Compare(x, value) < 0))
                    {
                        value = x;
                    }
                }

                return value;
            }
            else
            {
                bool hasValue = false;

                foreach (TSource x in source)
                {
                    if (hasValue)
                    {
                        if (comparer.Compare(x, value) < 0)
                        {
                            value = x;
                        }
                    }
                    else
                    {
                        value = x;
                        hasValue = true;
                    }
                }

                if (hasValue)
                {
                    return value;
                }

                // Only value types reach here, so an empty int sequence throws, while an empty
                // string sequence returns null above.
                throw new InvalidOperationException();
            }
        }

        public static bool Contains<TSource>(IEnumerable<TSource> source, TSource value)
        {
            ICollection<TSource> collectionoft = source as ICollection<TSource>;
            // This uses the collection's own Contains, so its equality rules, such as a HashSet's
            // comparer, decide the result. A null source fails the cast and reaches the overload
            // below, which throws ArgumentNullException.
            if (collectionoft != null) return collectionoft.Contains(value);
            return Contains<TSource>(source, value, null);
        }

        public static bool Contains<TSource>(IEnumerable<TSource> source, TSource value, IEqualityComparer<TSource> comparer)
        {
            // A null comparer falls back to the type's default equality.
            if (comparer == null)
                comparer = EqualityComparer<TSource>.Default;

            if (source == null) throw new ArgumentNullException("source is null");

            foreach (TSource element in source)
                if (comparer.Equals(element, value)) return true;
            return false;
        }
    }
}
