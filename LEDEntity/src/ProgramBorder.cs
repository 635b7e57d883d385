/*
 * Implements Border by keeping the bitmap, position, size and timing in one BorderPlayData object,
 * which GetPlayData hands out. Each overridden setter writes the play data first and then calls
 * the base setter, which refreshes the previewer from the new values. getParam converts the page
 * settings into an S_ProgramBorder holding four bitmaps: the original and three rotations.
 */
using System;
using System.Web;
using LEDCommon;
using LEDPreview;
using LEDTypes;
using LEDTools;
using LEDPlayData;
using System.Drawing;
namespace LEDEntity
{
    [ Serializable]
    public class ProgramBorder : Border
    {
        /// <summary>
        /// Filled only by UIParamToParam, each time getParam is called.
        /// </summary>
        private S_ProgramBorder param;

        public override Bitmap Bmp
        {
            get { return playData.TopBmp; }
            set {
                // The play data keeps the bitmap passed in, while the base setter sends a clone of
                // it to the previewer.
                playData.TopBmp = value;
                base.Bmp = value;
            }
        }
        public int zoneBorder()
        {
            return 0;
        }

        public Object getParam()
        {
            UIParamToParam();
            return param;
        }

        public void DrawToItemBmp(Graphics g)
        {
        }


        private void UIParamToParam()
        {
            param.flag = 1;
            param.width = 8;
            // Fixed values are flag 1, width 8, count 4 and step 1. Speed is the page index plus
            // one, so index 0 gives 1 and index 2 gives 3, and height is read from the current
            // Bmp.
            param.height =Bmp.Height;
            param.count = 4;
            param.effect = uiParam.playTypeIndex;
            param.speed = uiParam.playSpeedIndex+1;
            param.step = 1;

            // Slot 0 holds the page bitmap itself, and slots 1 to 3 hold clones turned 180, 270
            // and 90 degrees, which matches the count of 4.
            param.bmps = new Bitmap[4];
            param.bmps[0] = uiParam.bmp;
            Bitmap bmp = uiParam.bmp.Clone() as Bitmap;
            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
            param.bmps[1] = bmp;
            bmp = uiParam.bmp.Clone() as Bitmap;
            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            param.bmps[2] = bmp;
            bmp = uiParam.bmp.Clone() as Bitmap;
            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            param.bmps[3]=bmp;
        }

        /// <summary>
        /// Not marked NonSerialized, so it is stored with the border and kept across serialization,
        /// unlike the previewer.
        /// </summary>
        private BorderPlayData playData = new BorderPlayData();
        public override int Period
        {
            get
            {
                return playData.Period;
            }
            set
            {
                playData.Period = value;
                
            }
        }

        public override int Effect
        {
            get
            {
                return playData.Effect;
                
            }
            set
            {
                playData.Effect = value;
            }
        }


        public override int Speed
        {
            get
            {
                return playData.Speed;
              
            }
            set
            {
              // Setting Speed also overwrites Period and Step, so those must be set after Speed if
              // they are to differ; Speed 2 leaves Period 3 and Step 1.
              playData.Speed=value;
              // UIParamToParam makes the page's speed index into index + 1 (index 0 is 1) with a
              // step of one; the play data reads these as Period and Step.
              playData.Period = value + 1;
              playData.Step = 1;
            }
        }

        public override int Step
        {
            get
            {
                return playData.Step;
                
            }
            set
            {
             playData.Step=value;
            }
        }

        public override ILedPartitionPlayData GetPlayData()
        {
            // Returns the same instance each time, so later changes made through this border's
            // setters are visible to whoever holds it.
            return playData;
        }

        public override int X
        {
            get { return playData.X;}
            set
            {
                // Stored first because the base setter rebuilds the preview rectangle by reading
                // X, Y, Width and Height back through these getters.
                playData.X = value;
                base.X = value;
            }
        }

        public override int Width
        {
            get
            {
                return playData.Width;
             
            }
            set
            {
                playData.Width = value;
                
                base.Width = value;
            }
        }

        public override int Y
        {
            get
            {
                return playData.Y;
            }
            set
            {
                playData.Y = value;
                base.Y = value;
            }
        }

        public override int Height
        {
            get
            {
                return playData.Height;
               
            }
            set
            {
                playData.Height = value;
                base.Height = value;
            }
        }
    }
}
