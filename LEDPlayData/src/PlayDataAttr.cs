/*
 * Serializable structs that hold the attributes of different partition kinds: image/text frames, a
 * partition border with byte-sized animation settings, and a border with int-sized ones. Each also
 * carries shared partition info and a top bitmap. EnableFlag maps Enable to 0 and Disable to 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    struct ImgTxtAttr
    {
        // <comm info>
        public PartitionPublicInfo info;

        // <frame msg>
        public List<Frame> frames;
    }

    /// <summary>
    /// These byte fields hold values from 0 to 255, while BorderAttr keeps its matching settings as
    /// ints.
    /// </summary>
    [Serializable]
    struct PartitionBorderAttr
    {
        // <comm info>
        public PartitionPublicInfo info;

        // <flash msg>
        public byte width;
        public byte height;
        public byte count;

        public byte effect;
        public byte speed;

        public Bitmap topBmp;
    }

    [Serializable]
    struct BorderAttr
    {
        // <comm info>
        public PartitionPublicInfo info;

        // <flash msg>
        public int cellWidth;
        public int cellHeight;
        public int cellCount;

        public int period;
        public int effect;
        public int speed;
        public int step;
            

        public Bitmap topBmp;
    }

    enum EnableFlag
    {
        Enable=0,
        Disable=1,
    }
}
