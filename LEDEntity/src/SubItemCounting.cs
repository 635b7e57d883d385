/*
 * Hands out sub-item numbers from 1 to a fixed maximum, reusing freed numbers smallest first. The
 * constructor fills the pool, MakeNumUsed marks a number, RecoverItemNum frees one, and Recounting
 * frees all. GetNextItemNum only reports a candidate, so the caller must pass it to MakeNumUsed
 * before asking again.
 */
using System;
using System.Collections.Generic;
using LEDCommon;

namespace LEDEntity
{
    /// <summary>
    /// 分屏编号计数类
    /// 分屏编号规则: 小于等于MaxSubItemCount的未使用编号中取最小者
    /// </summary>
    [Serializable]
    public class SubItemCounting : ISubitemCounting
    {   
        /// <summary>
        /// 父容器中的所有子控件编号
        /// </summary>
        private List<int> subItemNumTotal = new List<int>();

        /// <summary>
        /// 子编号中正在使用的编号
        /// </summary>
        private List<int> subItemNumUsed = new List<int>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="subItemMaxCount"></param>
        public SubItemCounting(int subItemMaxCount)
        {
            subItemNumTotal.Clear();
            // A maximum of zero or less leaves the pool empty, so GetNextItemNum returns -1.
            for (int i = 1; i <= subItemMaxCount; i++)
                subItemNumTotal.Add(i);
        }

        /// <summary>
        /// 重新统计可用数
        /// 调用前需先移除所有的子控件或子播放项
        /// </summary>
        public void Recounting()
        {
            this.subItemNumUsed.Clear();
        }

        /// <summary>
        /// 回收编号
        /// </summary>
        /// <param name="itemNum"></param>
        public void RecoverItemNum(int itemNum)
        {
            // A number that is not marked is ignored.
            this.subItemNumUsed.Remove(itemNum);
        }

        /// <summary>
        /// 下一个实例对使用的编号
        /// </summary>
        /// <returns></returns>
        public int GetNextItemNum()
        {
            IEnumerable<int> nextNums = BITools.Except<int>(subItemNumTotal, subItemNumUsed);
            // -1 means every number up to the maximum is in use.
            if (0 == EnumerableExt.Count<int>(nextNums))
                return -1;
            // For example, with maximum 3 and numbers 1 and 3 used, 2 is returned.
            return EnumerableExt.Min<int>(nextNums);
        }

        /// <summary>
        /// 标记为已被使用
        /// </summary>
        /// <param name="itemNum">标记编号</param>
        public void MakeNumUsed(int itemNum)
        {
            // Out-of-range numbers and repeat marks are ignored, so the used count never exceeds
            // the maximum.
            if (subItemNumTotal.Contains(itemNum)
                && !subItemNumUsed.Contains(itemNum))
                subItemNumUsed.Add(itemNum);
        }

        /// <summary>
        /// 返回被使用的数量
        /// </summary>
        /// <returns></returns>
        public int GetUsedNumCount()
        {
            return this.subItemNumUsed.Count;
        }

    }
}
