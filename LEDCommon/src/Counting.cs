/*
 * Hands out the smallest free number from the fixed range 1 to maxCount and tracks which are in
 * use. CountIt marks a number, RecoverNumber frees one and ReCounting frees all. GetNextNumber
 * only looks and marks nothing, so callers pair it with CountIt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LEDCommon
{
    /// <summary>
    /// 计数器.
    /// </summary>
    [Serializable]
    public class Counting
    {
        List<int> totalNumbers = new List<int>();  //已支配的数
        List<int> usedNumbers = new List<int>();    //已使用的数

        public Counting(int maxCount)
        {
            totalNumbers.Clear();
            for (int i = 1; i <= maxCount; i++)
            {
                totalNumbers.Add(i);
            }
        }

        /// <summary>
        /// 重新开始计数.
        /// </summary>
        public void ReCounting()
        {
            usedNumbers.Clear();
        }

        /// <summary>
        /// 回收分支.
        /// </summary>
        /// <param name="itemNum"></param>
        public void RecoverNumber(int itemNum)
        {
            usedNumbers.Remove(itemNum);
        }

        /// <summary>
        /// 得到下一个未用过的数.
        /// </summary>
        /// <returns></returns>
        public int GetNextNumber()
        {
            // Except removes the used numbers; with maxCount 3 and 1 and 3 used, {2} remains, so 2
            // is returned.
            var rest = totalNumbers.Except(usedNumbers);
            if (0 != rest.Count())
            {
                return rest.Min();
            }
            // Returned when every number is used, or when maxCount was below 1 and the range is
            // empty.
            return -1;
        }

        /// <summary>
        /// 将此数字标记为已经使用.
        /// </summary>
        /// <param name="itemNum"></param>
        public void CountIt(int itemNum)
        {
            // Numbers outside the range and repeats are ignored, so the used count never exceeds
            // maxCount.
            if (totalNumbers.Contains(itemNum) && !usedNumbers.Contains(itemNum))
            {
                usedNumbers.Add(itemNum);
            }
        }

        /// <summary>
        /// 得到计数已经使用的数目.
        /// </summary>
        /// <returns></returns>
        public int GetCountedNumberCount()
        {
            return usedNumbers.Count;
        }
    }
}
