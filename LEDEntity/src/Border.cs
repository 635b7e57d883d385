/*
 * Holds the serializable settings of a screen border and mirrors them into a BorderPreviewer that
 * draws the preview. Subclasses supply the bitmap, position, size and timing through the abstract
 * and virtual members. The base setters then push a cloned bitmap, effect and speed, or a new
 * rectangle, into the previewer. Setting Enabled raises PlayDataWrapperEnableChanged with the
 * previewer and the play data. ChangeColor and ChangeSize act on a border only while it is
 * enabled, and the previewer is not serialized, so it is rebuilt after deserialization.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using LEDCommon;
using LEDTypes;
using LEDPlayData;

namespace LEDEntity
{
    [ Serializable]
    public abstract class Border : IChangeColor ,IChangeSize
    {
        /// <summary>
        /// Last settings from the border page, assigned through UIPm and read again by SetBmp and
        /// RetrieveBorderUIParam.
        /// </summary>
        protected UIParam uiParam;
        /// <summary>
        /// These callbacks are marked NonSerialized, so they are null after deserialization and
        /// have to be attached again.
        /// </summary>
        [NonSerialized] public Action borderChanged;
        [NonSerialized] public CreateBorderQueryDelegate createBorder;
        [NonSerialized] public Action afterCreateBorder;

        
        public abstract int Period
        {
            get;
            set;
        }
        public abstract int Effect {
            get;
            set;
        }
        public abstract int Speed
        {
            get;
            set;
        }
        public abstract int Step {
            get;
            set;
        }
        public abstract ILedPartitionPlayData GetPlayData();
        public event EventHandler<PlayDataWrapperEnabledChangeArgs> PlayDataWrapperEnableChanged;

      
        /// <summary>
        /// Field initializers do not run when the formatter rebuilds the object, so the previewer
        /// is created here and given a clone of the current bitmap with the current effect and
        /// speed.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            borderParticipant = new LEDPreview.BorderPreviewer();            
            borderParticipant.SetBorder(CreatePreviewBorderBmp(Bmp),(BorderEffect) Effect,Speed);
        }
         public UIParam UIPm
        {
            get { return uiParam; }
            set
            {
                // The struct is stored first because SetBmp reads playTypeIndex and playSpeedIndex
                // from it.
                uiParam=value;              
                SetBmp(value.bmp);
            }
        }

        private  int bmpCboIndex;
        public int Index
        {
            get
            {
                return bmpCboIndex;
            }
            set
            {
                bmpCboIndex = value;
            }
        }

        private ScreenColorType color;
        public ScreenColorType Color
        {
            get { return color; }
            set { color = value;}
        }

        /// <summary>
        /// The base getter returns null; overrides keep the bitmap themselves and call this setter
        /// so the previewer receives its own copy.
        /// </summary>
        public virtual Bitmap Bmp
        {
            get { return null; }
            set
            {
                borderParticipant.SetBorder(CreatePreviewBorderBmp(value), (BorderEffect) Effect, Speed);
            }
        }
        
        /// <summary>
        /// Returns null for null input; otherwise returns a clone made while holding a lock on the
        /// source bitmap, the object that BorderHeight also locks when Bmp returns it.
        /// </summary>
        private Bitmap CreatePreviewBorderBmp(Bitmap orgin)
        {
            if (orgin == null)
            {
                return null;
            }
            lock(orgin)
                return orgin.Clone() as Bitmap;
        }

        /// <summary>
        /// Base getters of X, Y, Width and Height return 0, and their setters ignore the value and
        /// rebuild the preview rectangle from the getters, so an override must store the value
        /// before calling the base setter or the old value is used.
        /// </summary>
        public virtual int X
        {
            get { return 0; }
            set { UpdatePreviewRect();}
        }

        private void UpdatePreviewRect()
        {
            borderParticipant.Rect = new Rectangle(X, Y, Width, Height);
        }
        public virtual int Width
        {
            get { return 0; }
            set { UpdatePreviewRect();}
        }

        public virtual int Y
        {
            get { return 0; }
            set { UpdatePreviewRect();}
        }
        public virtual int Height
        {
            get { return 0; }
            set { UpdatePreviewRect();}
        }

        /// <summary>
        /// 注释:当用户选择边框时,调用
        /// </summary>
        public void SetBmp(Bitmap bmp)
        {
            // Assigning Bmp already sends the bitmap with Effect and Speed; the call below then
            // replaces those with the page's playTypeIndex and playSpeedIndex.
            Bmp = bmp;
            if (borderParticipant != null)
            {
                borderParticipant.SetBorder(CreatePreviewBorderBmp(bmp), (BorderEffect) uiParam.playTypeIndex,
                    uiParam.playSpeedIndex);
            }
        }

        public int BorderHeight
        {
            get
            {
                // A disabled border reports a height of 0, so it takes no room.
                if (Enabled)
                {
                    lock (Bmp)
                    {
                        return Bmp.Height;
                    }
                }
                else
                {
                    return 0;
                }
                
            }
        }

        private bool enabled;
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                // The event is raised on every assignment, even when the value does not change.
                enabled = value;
                OnPlayDataWrapperEnableChange();
            }
        }

       
         public void SetRect(Rectangle rect)
         {
             borderParticipant.Rect = rect;
         }

        /// <summary>
        /// Created by the field initializer for a new object and by OnDeserialized after
        /// deserialization; GetPreviewInterface and the event hand out this same instance.
        /// </summary>
        [NonSerialized]
        private  LEDPreview.BorderPreviewer borderParticipant = new LEDPreview.BorderPreviewer();

        public LEDPreview.IPreview GetPreviewInterface()
        {
            return borderParticipant;
        }
        [Serializable]
        public struct UIParam
        {
            /// <summary>
            /// Only bmp is NonSerialized, so after deserialization the flags and indexes remain but
            /// bmp is null until it is set again.
            /// </summary>
            public bool borderEnabled;
            public ScreenColorType selColor;
            public int borderComboIndex;
            public int playTypeIndex;
            public int playSpeedIndex;
            [NonSerialized]
            public Bitmap bmp;
        }

        public Border()
        {
            // The field initializer has already created the previewer by the time this runs.
            borderParticipant.PvType = PreviewType.Partition;
        }

        public void AfterDeserialize()
        {
        }

        private void OnPlayDataWrapperEnableChange()
        {

            // Copying the delegate to a local before the null check keeps a handler removed on
            // another thread from causing a call through null.
            var handler = PlayDataWrapperEnableChanged;
            if (handler != null)
            {
                handler(this,new PlayDataWrapperEnabledChangeArgs
                {
                    Enabled = Enabled,
                    Previewer = GetPreviewInterface(),
                    PlayData = GetPlayData()
                });
            }
        }

        #region
        public void RetrieveBorderUIParam()
        {
            // Acts only when the page flag borderEnabled is set, and hands the previewer a clone
            // of the page bitmap with the page's effect and speed indexes.
            if(uiParam.borderEnabled) borderParticipant.SetBorder(uiParam.bmp.Clone() as Bitmap, (BorderEffect)uiParam.playTypeIndex,
                  uiParam.playSpeedIndex);
          
        }


        public void SetEnabled(bool enabled)
        {
        }

        public void BorderCtrlsEventProc(object sender)
        {
        }

        public object Clone()
        {
            return null;
        }

        public byte[] GenerateData()
        {
            return null;
        }

        public void UpdateBorderParamBack()
        {
        }

        public void Redraw()
        {
        }

        public void DoSpecialEffects(Graphics g, int effectCode)
        {
        }


        private void RadioButtonChanged()
        {
        }

        private void UpdateCtrlsState()
        {
        }

        private void OnBorderEnableChanged()
        {
             
        }

        #endregion


        /// <summary>
        /// Returns 1 for an enabled border and 0 otherwise.
        /// </summary>
        public int Count()
        {
            if (Enabled)
                return 1;
            return 0;
        }

        public void ChangeColor(ScreenColorType color)
        {
            if (Enabled)
            {
                // The enum values are compared as integers. With a Color of 2 and a new color of
                // 1, the border is disabled, which raises PlayDataWrapperEnableChanged; an equal
                // or higher new value leaves it on.
                int c = (int) Color;
                if (c > (int) color)
                {
                    this.Enabled = false;
                }
            }
        }

        public void ChangeSize(Size sz)
        {
            if (Enabled)
            {
                // Width and Height are set one at a time, so the preview rectangle is rebuilt
                // twice and briefly has the new width with the old height.
                Width = sz.Width;
                Height = sz.Height;
            }
        }
    }
}
