/*
 * Holds the settings of a border partition and turns them, together with the border image, into
 * the byte block sent for that partition. The position, size and cell properties read and write
 * fields of one BorderAttr value. Setting TopBmp derives the cell size from the image.
 * GenerateData writes a header, a flag, the partition number, position, size, reserved bytes and
 * seven one-byte settings. It then writes image data for the top, left, right and bottom edges
 * once for each gray-level bit count.
 */
using System;
using System.Drawing;
using System.IO;
using LEDCommon;
using LEDTypes;

namespace LEDPlayData
{
    [Serializable]
    public class BorderPlayData : ILedPartitionPlayData
    {
        /// <summary>
        /// A single BorderAttr value holds all the settings; the properties below read and write
        /// its fields directly.
        /// </summary>
        private BorderAttr attr;

        public int X { get { return attr.info.x; } set { attr.info.x = value; } }
        public int Y { get { return attr.info.y; } set { attr.info.y = value; } }
        public int Width { get { return attr.info.width; } set { attr.info.width = value; } }
        public int Height { get { return attr.info.height; } set { attr.info.height = value; } }
        public int CellWidth { get { return attr.cellWidth; } set { attr.cellWidth = value; } }
        public int CellHeight { get { return attr.cellHeight; } set { attr.cellHeight = value; } }
        public int CellCount { get { return attr.cellCount; } set { attr.cellCount = value; } }
        public int Period { get { return attr.period; } set { attr.period = value; } }
        public int Effect { get { return attr.effect; } set { attr.effect = value; } }
        public int Speed { get { return attr.speed; } set { attr.speed = value; } }
        public int Step { get { return attr.step; } set { attr.step = value; } }
        public Bitmap TopBmp
        {
            get { return attr.topBmp; }
            set
            {
                attr.topBmp = value;
                if (TopBmp != null)
                {
                    // Rounds the image width up to a multiple of 8, so width 13 gives (13+7)/8*8 =
                    // 16 and width 16 stays 16; the height is used as is.
                    CellWidth = (attr.topBmp.Width + 7) / 8 * 8;
                    CellHeight = attr.topBmp.Height;
                }
                // This runs whether or not the new image is null, so any assignment resets the
                // cell count to 1; a null image leaves the previous cell size in place.
                CellCount = 1;
            }
        }
        /// <summary>
        /// Starts with five reserved bytes and a 64×32 area; GenerateData writes the reserved array
        /// out unchanged, so it must be set before that call.
        /// </summary>
        public BorderPlayData()
        {
            attr.info.reserved = new byte[5];
            attr.info.width = 64;
            attr.info.height = 32;
        }
        public byte[] GenerateData(ScreenBasicConfiguration screen, DisplayConfiguration display, int rThreshold, int gThreshold, int bThreshold)
        {
            MemoryStream ms = new MemoryStream();
            // The block starts with the shared header, then the border flag and the one-byte
            // partition number.
            ms.Write(LedPlayDataContants.Header, 0, LedPlayDataContants.Header.Length);
            ms.WriteByte(LedPlayDataContants.ProgramBorderFlag);
            ms.WriteByte(attr.info.number);
            byte[] bytesx;
            byte[] bytesy;
            byte[] byteswidth;
            byte[] bytesheight;
            // Position and size are converted by BITools.IntToBytes using the shared lengths from
            // PartitionPublicInfo and the DataType.BigLittle byte order.
            bytesx = BITools.IntToBytes(attr.info.x, PartitionPublicInfo.LenOfXY, DataType.BigLittle);
            bytesy = BITools.IntToBytes(attr.info.y, PartitionPublicInfo.LenOfXY, DataType.BigLittle);
            byteswidth = BITools.IntToBytes(attr.info.width, PartitionPublicInfo.LenOfWH, DataType.BigLittle);
            bytesheight = BITools.IntToBytes(attr.info.height, PartitionPublicInfo.LenOfWH, DataType.BigLittle);
            ms.Write(bytesx, 0, bytesx.Length);
            ms.Write(bytesy, 0, bytesy.Length);
            ms.Write(byteswidth, 0, byteswidth.Length);
            ms.Write(bytesheight, 0, bytesheight.Length);
            ms.Write(attr.info.reserved, 0, attr.info.reserved.Length);
            // Each of the seven settings is cast to a byte, so only the low 8 bits survive; for
            // example, a cell width of 264 is written as 8.
            ms.WriteByte((byte)CellWidth);
            ms.WriteByte((byte)CellHeight);
            ms.WriteByte((byte)CellCount);
            ms.WriteByte((byte)Period);
            ms.WriteByte((byte)Effect);
            ms.WriteByte((byte)Speed);
            ms.WriteByte((byte)Step);
            // TopBmp must be set before this call. The three clones are rotated by 90, 180 and 270
            // degrees to give the left, right and bottom edges, and TopBmp itself is not rotated.
            Bitmap l = TopBmp.Clone() as Bitmap;
            Bitmap r = TopBmp.Clone() as Bitmap;
            Bitmap b = TopBmp.Clone() as Bitmap;
            if (l != null && r != null && b != null)
            {
                l.RotateFlip(RotateFlipType.Rotate90FlipNone);
                r.RotateFlip(RotateFlipType.Rotate180FlipNone);
                b.RotateFlip(RotateFlipType.Rotate270FlipNone);
                byte[] grayLevels = LedPlayDataHelper.GetGrayLevelBits(screen.ScreenGray);
                // For each entry in the gray-level list for the screen's gray setting, the four
                // edge images are converted at that bit depth and written as top, left, right,
                // bottom, so the block holds four image sections per gray level.
                for (int i = 0; i < grayLevels.Length; i++)
                {
                    byte bits = grayLevels[i];
                    byte[] dtop = LedPlayDataHelper.ImageToData(TopBmp, true, bits, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, 0);
                    byte[] dleft = LedPlayDataHelper.ImageToData(l, true, bits, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, 0);
                    byte[] dright = LedPlayDataHelper.ImageToData(r, true, bits, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, 0);
                    byte[] dbottom = LedPlayDataHelper.ImageToData(b, true, bits, screen.ScreenColor, display.datapolar, display.colorsequence, rThreshold, gThreshold, bThreshold, false, 0);
                    ms.Write(dtop, 0, dtop.Length);
                    ms.Write(dleft, 0, dleft.Length);
                    ms.Write(dright, 0, dright.Length);
                    ms.Write(dbottom, 0, dbottom.Length);
                }
            }
            else
            {
                // Reached when any clone is not a Bitmap; this stops the whole generation, so no
                // partial block is returned.
                throw new InvalidDataException("Clone Border bmp error");
            }
            // Rewinds the stream and copies all of it into an array of the same length, which is
            // the returned block.
            ms.Seek(0, SeekOrigin.Begin);
            byte[] data = new byte[ms.Length];
            ms.Read(data, 0, (int)ms.Length);
            return data;
        }
        public void PaintOnBackGround(int width, int height, ref Bitmap backgroumd)
        {
        }
        public void CalcDataSize(ScreenColorType clrType)
        {
        }
        public int Number
        {
            get
            {
                return attr.info.number;
            }
            set
            {
                // Only the low byte is kept, so values above 255 wrap; for example, 257 is stored
                // as 1.
                attr.info.number = (byte)value;
            }
        }
        public JmEndFlag GetJmEndFlag()
        {
            return JmEndFlag.DateTime;
        }
    }
}
