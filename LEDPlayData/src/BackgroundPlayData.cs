/*背景分区类*/

using System;
using System.IO;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    /// <summary>
    /// 背景图分区类
    /// </summary>
    [Serializable]
    public class BackgroundPlayData : ImageTextPlayData
    {
        public BackgroundPlayData()
        {
        }
        /// <summary>
        /// Only the partition-type byte written after the packet header changes here; the other
        /// fields and all pixel data come from the image-text encoding.
        /// </summary>
        protected override void WritePartitionFlag(MemoryStream ms)
        {
            ms.WriteByte(LedPlayDataContants.BackgroundFlag);
        }
    }
}
