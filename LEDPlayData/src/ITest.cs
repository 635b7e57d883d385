/*
 * Declares the contracts used to build program playback bytes. A program writes head data, and
 * each partition paints onto a shared background bitmap, sizes itself for a screen color type,
 * produces its own bytes, carries a number and reports an end flag. The enums give the byte values
 * for that flag and for timing polarity.
 */
using System;
using System.Drawing;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    public interface IGenerateProgramPlayData
    {
        byte[] GenerateHeadData(ScreenBasicConfiguration screen,
                                DisplayConfiguration display, 
                                int rThreshold, 
                                int gThreshold, 
                                int bThreshold);
    }

    public interface ILedPartitionPlayData
    {
        byte[] GenerateData(ScreenBasicConfiguration screen, 
                            DisplayConfiguration display, 
                            int rThreshold, 
                            int gThreshold, 
                            int bThreshold);

        /// <summary>
        /// The bitmap is passed by ref, so an implementation may create it when it is still null,
        /// or replace it, as well as draw on it.
        /// </summary>
        void PaintOnBackGround(int width, int height, ref Bitmap backgroumd);

        void CalcDataSize(ScreenColorType clrType);

        int Number { get; set; }

        JmEndFlag GetJmEndFlag();
    }

    public enum JmEndFlag
    {
        ImgTxt = 0x00,
        DateTime = 0x01,
    }

    public enum TimingFlag
    {
        Positive = 0x00,
        Negative = 0x01,
    }
}
