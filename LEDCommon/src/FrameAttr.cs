/*
 * Pairs a bitmap with FrameAttr, five one-byte settings: effect, speed, stay time, exit type and a
 * reserved byte.
 */
using System;
using LEDCommon;
using System.Drawing;

namespace LEDCommon
{
    public struct FrameEachPicture
    {
        public Bitmap bmp;
        public FrameAttr attr;

    }
    [Serializable]
    public struct FrameAttr
    {
        public byte effect;
        public byte speed;
        public byte stayTime;
        public byte exitType;
        public byte reserved;
    }
}
