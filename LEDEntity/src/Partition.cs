/*
 * Holds the state every partition shares: a rectangle in screen cells, a border object, a
 * selection flag and the screen color. It keeps a pixel-sized display control in step with that
 * rectangle. Moving or resizing the control calls UpdateRect, which divides pixels by the cell
 * width to get cells, while UpdateDisplayPanelLocation and Zoom multiply the other way. Every X,
 * Y, Width or Height assignment runs a Changed hook that updates the border and, in derived
 * classes, the play data. Derived classes supply the bitmap through GenerateShowBmp; Redraw
 * rebuilds it and PicturePaint stretches it onto the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
    /// <summary>
    /// 分区基类。位置与大小以显示屏单元(点)为单位保存在posAndSize中，
    /// 显示控件DisplayCtrl以像素为单位，两者按缩放等级换算(单元宽度 = Tools.ZoomNumToCellWidth(ZoomNum))。
    /// </summary>
    [Serializable]
    public abstract class Partition : IChangeName, IChangeColor, IZoomObserver, ILanguage, IDisposable
    {
        #region 字段

        /// <summary>
        /// 分区所在的树节点，Tag指向分区本身
        /// </summary>
        protected TreeNode node;
        /// <summary>
        /// 分区边框
        /// </summary>
        protected PartitionBorder borderObj;
        /// <summary>
        /// 通知主界面刷新位置与大小文本框
        /// </summary>
        [NonSerialized]
        protected UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeToTextBox;
        /// <summary>
        /// 分区的位置与大小(含边框)，单位为显示屏单元
        /// </summary>
        protected Rectangle posAndSize;
        /// <summary>
        /// 界面上显示的位图(含边框)，大小为Width x Height
        /// </summary>
        [NonSerialized]
        protected Bitmap bmpShow;

        /// <summary>
        /// Set by the owning program; GenerateName joins it to a prefix to form the tree node text.
        /// </summary>
        private int number;
        /// <summary>
        /// Stored zoom level, used only while the display control has no drag limit with a positive
        /// zoom; UpdateRect and Zoom copy the effective level back here so it survives the control
        /// leaving the program.
        /// </summary>
        private int zoomNum = 1;
        /// <summary>
        /// Not serialized, so a partition read back from a project always starts unselected.
        /// </summary>
        [NonSerialized]
        private bool selected;
        private ScreenColorType currentColor;
        private int[] supportedEffects;
        /// <summary>
        /// Bitmap micro-adjust values; their setters call hooks that are empty here, and
        /// BmpAdjustable reports false unless a derived class overrides it.
        /// </summary>
        private int bmpHeightStretch;
        private int bmpYOffset;
        /// <summary>
        /// Not serialized; the PackFileHelper property recreates it on first use after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private PackFileHelper packFileHelper;

        #endregion

        #region 抽象成员

        public abstract Layer ShowLayer { get; }
        public abstract bool HaveBackground { get; }
        public abstract int TreeImgIndex { get; }
        /// <summary>
        /// Pixel-sized control for the partition; it may be null, which UpdateRect,
        /// UpdateDisplayPanelLocation, Redraw and Dispose all check for.
        /// </summary>
        public abstract PictureBox DisplayCtrl { get; }
        public abstract Size DefaultSize { get; }

        public abstract bool CanAddToProgram(LEDProgram program);
        public abstract void ChangeLanguage();
        public abstract void ChangeName(Func<string, string> getNameFunc);
        public abstract void ChangeColor(ScreenColorType color);
        public abstract void UpdateUIParamToControls();
        public abstract void Parse();
        public abstract void ClientChange();
        public abstract bool SizeValid();

        /// <summary>
        /// Must assign bmpShow, which PicturePaint draws; Redraw calls it before invalidating the
        /// control.
        /// </summary>
        protected abstract void GenerateShowBmp();
        protected abstract IPreview GetPreviewInterface();
        protected abstract ILedPartitionPlayData GetPlayData();

        #endregion

        #region 属性

        public TreeNode Node
        {
            get { return node; }
            set { node = value; }
        }

        public Border BorderObj
        {
            get { return borderObj; }
        }

        /// <summary>
        /// 拖动限制信息，保存在显示控件上；设置时显示控件加入限制信息中的父控件(节目显示控件)
        /// </summary>
        public DragInfo DragLimit
        {
            // Reads the limit from the control only when it is a DraggablePictureBox; any other
            // control, or none, gives null.
            get
            {
                DraggablePictureBox ctrl = DisplayCtrl as DraggablePictureBox;
                return ctrl != null ? ctrl.DragLimit : null;
            }
            set
            {
                DraggablePictureBox ctrl = DisplayCtrl as DraggablePictureBox;
                if (ctrl != null)
                {
                    ctrl.DragLimit = value;
                }
            }
        }

        /// <summary>
        /// 分区在节目中的编号
        /// </summary>
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// 缩放等级。显示控件已放在节目上时取节目的缩放等级
        /// </summary>
        public int ZoomNum
        {
            // Example: with a drag limit reporting zoom 3 this returns 3 even if zoomNum is 1; a
            // limit with zoom 0, or no limit, falls back to zoomNum.
            get
            {
                DragInfo info = DragLimit;
                if (info != null && info.ZoomNum > 0)
                {
                    return info.ZoomNum;
                }
                return zoomNum;
            }
            set { zoomNum = value; }
        }

        public int X
        {
            get { return posAndSize.X; }
            // Each position and size setter writes the rectangle first and then runs its hook, so
            // hooks in derived classes read the new value through X, Y, Width, Height or
            // RectWithoutBorder.
            set
            {
                posAndSize.X = value;
                XChanged();
            }
        }

        public int Y
        {
            get { return posAndSize.Y; }
            set
            {
                posAndSize.Y = value;
                YChanged();
            }
        }

        public int Width
        {
            get { return posAndSize.Width; }
            set
            {
                posAndSize.Width = value;
                WidthChanged();
            }
        }

        public int Height
        {
            get { return posAndSize.Height; }
            set
            {
                posAndSize.Height = value;
                HeightChanged();
            }
        }

        /// <summary>
        /// 去掉边框后的区域，如位置(2,2)大小64x16、边框高1时为(3,3,62,14)
        /// </summary>
        public Rectangle RectWithoutBorder
        {
            get
            {
                // A null border counts as zero thickness, so the result then equals BorderRect.
                int borderHeight = borderObj != null ? borderObj.BorderHeight : 0;
                return new Rectangle(X + borderHeight, Y + borderHeight, Width - borderHeight * 2, Height - borderHeight * 2);
            }
        }

        /// <summary>
        /// 含边框的区域
        /// </summary>
        public Rectangle BorderRect
        {
            get { return new Rectangle(X, Y, Width, Height); }
        }

        /// <summary>
        /// 内容显示大小(不含边框)
        /// </summary>
        public Size DisplaySize
        {
            get { return RectWithoutBorder.Size; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        /// <summary>
        /// 分区当前使用的屏幕颜色类型，由节目在加入分区和切换颜色时设置
        /// </summary>
        public ScreenColorType CurrentColor
        {
            get { return currentColor; }
            set { currentColor = value; }
        }

        /// <summary>
        /// 所在显示屏的灰度
        /// </summary>
        public int GrayLevel
        {
            get
            {
                LEDScreen screen = null;
                // The screen is taken from the tree two levels above the partition node. If the
                // node is not attached that deep, the Tag is not an LEDScreen, or the screen has
                // no basic config, the gray level defaults to 1.
                if (node != null && node.Parent != null && node.Parent.Parent != null)
                {
                    screen = node.Parent.Parent.Tag as LEDScreen;
                }
                return screen != null && screen.ScreenBasicConfig != null ? screen.ScreenBasicConfig.ScreenGray : 1;
            }
        }

        public int[] SupportedEffects
        {
            get { return supportedEffects; }
            set
            {
                supportedEffects = value;
                SupportedEffectsChanged();
            }
        }

        public int BmpHeightStretch
        {
            get { return bmpHeightStretch; }
            set
            {
                bmpHeightStretch = value;
                BmpHeightStretchChanged();
            }
        }

        public int BmpYOffset
        {
            get { return bmpYOffset; }
            set
            {
                bmpYOffset = value;
                BmpYOffsetChanged();
            }
        }

        /// <summary>
        /// 打包/解包媒体文件的帮助对象
        /// </summary>
        protected PackFileHelper PackFileHelper
        {
            get
            {
                // Created lazily because the field is not serialized and is null after a project
                // is loaded.
                if (packFileHelper == null)
                {
                    packFileHelper = new PackFileHelper();
                }
                return packFileHelper;
            }
        }

        public virtual bool BmpAdjustable
        {
            get { return false; }
        }

        #region 边框属性

        /// <summary>
        /// These border properties dereference borderObj without a null check, so they can only be
        /// used after a derived constructor has created the border.
        /// </summary>
        public bool BorderEnableFlag
        {
            get { return borderObj.Enabled; }
            set { borderObj.Enabled = value; }
        }

        public ScreenColorType BorderColor
        {
            get { return borderObj.Color; }
            set { borderObj.Color = value; }
        }

        public int BorderIndex
        {
            get { return borderObj.Index; }
            set { borderObj.Index = value; }
        }

        public int BorderEffect
        {
            get { return borderObj.Effect; }
            set { borderObj.Effect = value; }
        }

        public int BorderSpeed
        {
            get { return borderObj.Speed; }
            set { borderObj.Speed = value; }
        }

        public Bitmap BorderBmp
        {
            get { return borderObj.Bmp; }
            set { borderObj.Bmp = value; }
        }

        #endregion

        #endregion

        #region 节目使用的接口

        /// <summary>
        /// 节目取分区的播放数据
        /// </summary>
        internal ILedPartitionPlayData PlayData
        {
            get { return GetPlayData(); }
        }

        /// <summary>
        /// 节目取分区的预览接口
        /// </summary>
        internal IPreview Previewer
        {
            get { return GetPreviewInterface(); }
        }

        #endregion

        #region 虚方法

        /// <summary>
        /// 把分区画到节目位图上：基类只画边框，派生类先画内容再调用基类
        /// </summary>
        public virtual void DrawToItemBmp(Graphics g)
        {
            // A disabled border yields no bitmap, so nothing is drawn.
            Bitmap borderBmp = borderObj != null && borderObj.Enabled ? borderObj.Bmp : null;
            if (borderBmp == null)
            {
                return;
            }
            int h;
            // Only the height is read under the lock; it becomes the strip thickness h used on all
            // four sides.
            lock (borderBmp)
            {
                h = borderBmp.Height;
            }
            // The same strip is drawn four times, rotated 0, 90, 180 and 270 degrees, along the
            // top, right, bottom and left edges; for a 64x16 partition at (0,0) with h = 1 the
            // right strip is (63, 0, 1, 16).
            Tools.ShowSingleBorder(g, new Rectangle(X, Y, Width, h), 0, borderBmp);
            Tools.ShowSingleBorder(g, new Rectangle(X + Width - h, Y, h, Height), 90, borderBmp);
            Tools.ShowSingleBorder(g, new Rectangle(X, Y + Height - h, Width, h), 180, borderBmp);
            Tools.ShowSingleBorder(g, new Rectangle(X, Y, h, Height), 270, borderBmp);
        }

        /// <summary>
        /// 节目统计播放次数时调用，默认不改变
        /// </summary>
        public virtual void SetProgramPlayCountHelperField(ref int playCountHelper)
        {
        }

        protected virtual void XChanged()
        {
            // The border tracks the outer rectangle including its own thickness; derived overrides
            // push the inner rectangle elsewhere before calling this.
            if (borderObj != null)
            {
                borderObj.X = X;
            }
        }

        protected virtual void YChanged()
        {
            if (borderObj != null)
            {
                borderObj.Y = Y;
            }
        }

        protected virtual void WidthChanged()
        {
            if (borderObj != null)
            {
                borderObj.Width = Width;
            }
        }

        protected virtual void HeightChanged()
        {
            if (borderObj != null)
            {
                borderObj.Height = Height;
            }
        }

        protected virtual void BmpYOffsetChanged()
        {
        }

        protected virtual void BmpHeightStretchChanged()
        {
        }

        protected virtual void SupportedEffectsChanged()
        {
        }

        #endregion

        #region 显示控件

        /// <summary>
        /// 显示控件询问自己是否被选中
        /// </summary>
        public bool IsSelected()
        {
            return Selected;
        }

        /// <summary>
        /// 按缩放等级把bmpShow放大画到显示控件上，选中时画出虚线框
        /// </summary>
        protected void PicturePaint(object sender, PaintEventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            {
                return;
            }
            // Copied to a local so that a Redraw replacing bmpShow during painting cannot swap
            // bitmaps between the null check and the lock.
            Bitmap bmp = bmpShow;
            if (bmp != null)
            {
                // Nearest-neighbour sampling with a half-pixel offset scales each cell into a
                // sharp block of cellWidth pixels instead of blending neighbouring cells.
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                lock (bmp)
                {
                    e.Graphics.DrawImage(bmp, new Rectangle(0, 0, ctrl.Width, ctrl.Height));
                }
            }
            if (Selected)
            {
                using (Pen pen = new Pen(Color.Yellow))
                {
                    pen.DashStyle = DashStyle.Dash;
                    // Width - 1 and Height - 1 keep the right and bottom edges of the dashed frame
                    // inside the control.
                    e.Graphics.DrawRectangle(pen, 0, 0, ctrl.Width - 1, ctrl.Height - 1);
                }
            }
        }

        /// <summary>
        /// 点击显示控件时选中分区对应的树节点
        /// </summary>
        protected void DisplayCtrlClicked(object sender, MouseEventArgs e)
        {
            // Assigns only when another node is selected, so clicking an already selected
            // partition leaves the tree unchanged.
            if (node != null && node.TreeView != null && node.TreeView.SelectedNode != node)
            {
                node.TreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// 显示控件移动或改变大小后，更新分区位置并通知主界面
        /// </summary>
        public void UpdatePosAndSizeToTextBox()
        {
            // The rectangle is recomputed before the callback, so the main window receives cell
            // values rather than pixels.
            UpdateRect();
            if (posAndSizeToTextBox != null)
            {
                posAndSizeToTextBox(X, Y, Width, Height);
            }
        }

        /// <summary>
        /// 由显示控件的像素位置与大小计算分区的单元位置与大小，
        /// 如单元宽度4时Left 40、Width 256得到X 10、Width 64
        /// </summary>
        public void UpdateRect()
        {
            PictureBox ctrl = DisplayCtrl;
            if (ctrl == null)
            {
                return;
            }
            // Integer division truncates, so a control at Left 42 with cell width 4 gives X 10;
            // each setter below also runs its Changed hook.
            int cellWidth = Tools.ZoomNumToCellWidth(ZoomNum);
            zoomNum = ZoomNum;
            X = ctrl.Left / cellWidth;
            Y = ctrl.Top / cellWidth;
            Width = ctrl.Width / cellWidth;
            Height = ctrl.Height / cellWidth;
        }

        /// <summary>
        /// 由分区的单元位置与大小放置显示控件
        /// </summary>
        public void UpdateDisplayPanelLocation()
        {
            PictureBox ctrl = DisplayCtrl;
            if (ctrl == null)
            {
                return;
            }
            int cellWidth = Tools.ZoomNumToCellWidth(ZoomNum);
            // Inverse of UpdateRect: with cell width 4, X 10 and Width 64 give Left 40 and Width
            // 256.
            ctrl.Left = X * cellWidth;
            ctrl.Top = Y * cellWidth;
            ctrl.Width = Width * cellWidth;
            ctrl.Height = Height * cellWidth;
        }

        /// <summary>
        /// 重新生成显示位图并刷新显示控件
        /// </summary>
        public void Redraw()
        {
            GenerateShowBmp();
            PictureBox ctrl = DisplayCtrl;
            if (ctrl != null)
            {
                ctrl.Invalidate();
            }
        }

        /// <summary>
        /// 显示屏缩放等级改变后按新的单元宽度放置显示控件
        /// </summary>
        public void Zoom()
        {
            // Keeps the effective zoom in the field before placement, so later reads without a
            // drag limit still use it.
            zoomNum = ZoomNum;
            UpdateDisplayPanelLocation();
            Redraw();
        }

        #endregion

        /// <summary>
        /// 生成树节点显示的名称，如("Program", 2)得到"Program-2"
        /// </summary>
        public static string GenerateName(string prefix, int number)
        {
            return string.Format("{0}-{1}", prefix, number);
        }

        /// <summary>
        /// 删除分区时释放显示控件并移出树
        /// </summary>
        public virtual void Dispose()
        {
            // The control is detached from its parent before it is disposed, so the program
            // surface no longer holds it; the tree node is removed only if one was assigned.
            PictureBox ctrl = DisplayCtrl;
            if (ctrl != null)
            {
                if (ctrl.Parent != null)
                {
                    ctrl.Parent.Controls.Remove(ctrl);
                }
                ctrl.Dispose();
            }
            if (node != null)
            {
                node.Remove();
            }
        }
    }
}
