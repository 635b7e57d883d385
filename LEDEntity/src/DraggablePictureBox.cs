/*
 * A PictureBox that the user moves and resizes with the left mouse button inside its parent
 * control. While no button is held, MouseMove sorts the pointer into an edge, corner or interior
 * zone and sets a matching cursor. MouseDown records the press point and clips the screen cursor
 * so the box stays inside the parent's border and no smaller than a minimum size. MouseMove then
 * applies the move or resize for that zone, snapped to the cell width when zoomed, and raises
 * UpdatePosAndSize. MouseUp releases the clip, raises SizeChangeByDrag after a resize and takes
 * focus.
 */
using System.Windows.Forms;
using System.Drawing;
using LEDTypes;
using LEDTools;
using System;

namespace LEDEntity
{
    public class DraggablePictureBox : PictureBox
    {
        #region 字段&属性定义

        /// <summary>
        /// Hit zones: eight edges and corners for resizing, MouseDrag for the interior, and
        /// MouseSizeNone for no action.
        /// </summary>
        protected enum EnumMousePointPosition
        {
            MouseSizeNone, MouseSizeRight, MouseSizeLeft,
            MouseSizeBottom, MouseSizeTop, MouseSizeTopLeft,
            MouseSizeTopRight, MouseSizeBottomLeft, MouseSizeBottomRight,
            MouseDrag
        };

        /// <summary>
        /// Also used as -Band + size to place the strips along the right and bottom edges.
        /// </summary>
        protected const int Band = 5;  // 拖动点宽度
        protected EnumMousePointPosition _mousePointPosition;
        /// <summary>
        /// Press point in client coordinates, fixed for the whole gesture.
        /// </summary>
        private Point _ptOrgin;
        /// <summary>
        /// Last point applied by an edge whose resize leaves the box's position unchanged (right or
        /// bottom); advanced after each such move.
        /// </summary>
        private Point _ptNow;
        /// <summary>
        /// Container that the clip rectangles are computed against; its own Parent converts its
        /// Location to screen coordinates.
        /// </summary>
        private Control _parent;

        private DragInfo parentCtrlInfo;
        /// <summary>
        /// Setting this also reparents the box to the Ctrl it names, as the constructor does.
        /// </summary>
        public DragInfo DragLimit
        {
            get { return parentCtrlInfo; }
            set
            {
                parentCtrlInfo = value;
                _parent = parentCtrlInfo.Ctrl;
                this.Parent = parentCtrlInfo.Ctrl;
            }
        }

        //  添加的属性定义
        private System.Action _updatePosAndSize;
        //  通知外面我的大小和位置变了通知
        public event System.Action UpdatePosAndSize
        {
            // Stores the combined delegate only if the field still holds the value read. If
            // another thread changed it meanwhile, CompareExchange returns the newer value and the
            // loop retries against it.
            add
            {
                System.Action comparand;
                System.Action value2;
                System.Action action = this._updatePosAndSize;
                do
                {
                    comparand = action;
                    value2 = (System.Action)System.Delegate.Combine(comparand, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action>(ref this._updatePosAndSize, value2, comparand);
                }
                while (action != comparand);
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged.
            remove
            {
                System.Action comparand;
                System.Action value2;
                System.Action action = this._updatePosAndSize;
                do
                {
                    comparand = action;
                    value2 = (System.Action)System.Delegate.Remove(comparand, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action>(ref this._updatePosAndSize, value2, comparand);
                }
                while (action != comparand);
            }
        }
        private System.Action _sizeChangeByDrag;
        /// <summary>
        /// Raised from OnSizeChange when the button is released after an edge or corner resize;
        /// uses the same compare-and-swap subscription as UpdatePosAndSize.
        /// </summary>
        public event System.Action SizeChangeByDrag
        {
            add
            {
                System.Action comparand;
                System.Action value2;
                System.Action action = this._sizeChangeByDrag;
                do
                {
                    comparand = action;
                    value2 = (System.Action)System.Delegate.Combine(comparand, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action>(ref this._sizeChangeByDrag, value2, comparand);
                }
                while (action != comparand);
            }
            remove
            {
                System.Action comparand;
                System.Action value2;
                System.Action action = this._sizeChangeByDrag;
                do
                {
                    comparand = action;
                    value2 = (System.Action)System.Delegate.Remove(comparand, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action>(ref this._sizeChangeByDrag, value2, comparand);
                }
                while (action != comparand);
            }
        }

        private IsSelectedDelegate IsSelecteProc;
        /// <summary>
        /// Write-only. Removing before adding means assigning the same handler again keeps one
        /// subscription, not two; a different handler is added alongside earlier ones.
        /// </summary>
        public KeyEventHandler OnDelKey
        {
            set
            {
                this.KeyDown -= value;
                this.KeyDown += value;
            }
        }
        /// <summary>
        /// Holds the paint handler passed to the constructor, which attaches it to Paint.
        /// </summary>
        private PaintEventHandler paintProcs;
        #endregion 属性定义

        #region 构造函数

        /// <summary>
        /// MouseDown reads DragLimit's zoom and border values and uses the parent's Parent for
        /// screen positions, so both must be set before the first left-button press.
        /// </summary>
        public DraggablePictureBox(
                            DragInfo parentInfo,
                            IsSelectedDelegate isSelectProc,
                            PaintEventHandler partitionPaint,
                            MouseEventHandler clickProc
                        )
            : base()
        {
            if (null != parentInfo)
            {
                parentCtrlInfo = parentInfo;
                _parent = parentCtrlInfo.Ctrl;
                this.Parent = parentCtrlInfo.Ctrl;
            }
            this.BackColor = Color.Black;
            IsSelecteProc = isSelectProc;

            // These handlers must be attached before clickProc. Handlers run in subscription
            // order, so the press point and cursor clip are already set when the external click
            // handler runs.
            this.MouseDown += new MouseEventHandler(pictureBox1_MouseDown);
            this.MouseLeave += new System.EventHandler(pictureBox1_MouseLeave);
            this.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
            this.MouseUp += new MouseEventHandler(pictureBox1_MouseUp);

            this.ClientSizeChanged += new EventHandler(RedrawForClientSizeChange);
            this.MouseDown += clickProc;
            paintProcs += partitionPaint;
            this.Paint += paintProcs;
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(PreviewKeyDownProc);
        }

        /// <summary>
        /// Attaches no mouse, paint or key handler and sets no parent, so a box built this way
        /// neither drags nor resizes.
        /// </summary>
        public DraggablePictureBox()
        {
        }

        /// <summary>
        /// Up and Down normally move focus and never reach KeyDown; marking them as input keys lets
        /// KeyDown handlers, including the one from OnDelKey, receive them.
        /// </summary>
        private void PreviewKeyDownProc(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    e.IsInputKey = true;
                    break;
            }
        }

        //  区域大小变化时  需关心这段代码  并  保持更新策略正确
        private void RedrawForClientSizeChange(object sender, System.EventArgs e)
        {
            // ClientSizeChanged时  频繁移动刷新控件
            this.Invalidate();
            // Update after Invalidate paints at once rather than waiting for a queued paint
            // message, so the picture keeps pace with rapid size changes.
            this.Update();
        }

        #endregion 构造函数

        #region 鼠标事件触发方法
        //  限制区域在客户区范围内
        protected void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Both points start at the press location; MouseMove measures each edge from one or
            // the other.
            _ptOrgin.X = e.X;
            _ptOrgin.Y = e.Y;
            _ptNow.X = e.X;
            _ptNow.Y = e.Y;
            if (e.Button == MouseButtons.Left)
            {
                // Border thickness and minimum size are given in cells and turned into pixels by
                // multiplying by the cell width for the zoom. For example, a border of 1 cell with
                // a cell width of 4 gives AMPrectOffset = 4.
                Rectangle rc;
                //  （无框区域）鼠标移动区域
                int AMPrectOffset = parentCtrlInfo.BorderHeight * Tools.ZoomNumToCellWidth(this.DragLimit.ZoomNum);
                int AMPMinWid = Consts.PartitionMinWidth * Tools.ZoomNumToCellWidth(DragLimit.ZoomNum);
                int AMPMinHeight = Consts.PartitionMinHeight * Tools.ZoomNumToCellWidth(DragLimit.ZoomNum);

                switch (_mousePointPosition)
                {
                    // With the cursor pinned e.X pixels into the box, the clip bounds the box's
                    // Left to AMPrectOffset and parent.Width - Width - AMPrectOffset. Example:
                    // parent at screen X 200, width 100, box width 20, offset 4, e.X 5. The clip
                    // starts at 209 and is 73 wide, so Left ranges from 4 to 76.
                    case EnumMousePointPosition.MouseDrag:
                        //  整个垂帘区拖动（不含框线）
                        rc = new Rectangle(
                            _parent.Parent.PointToScreen(_parent.Location).X + e.Location.X + AMPrectOffset,
                            _parent.Parent.PointToScreen(_parent.Location).Y + e.Location.Y + AMPrectOffset,
                            this._parent.Width - this.Width - AMPrectOffset * 2 + 1,
                            this._parent.Height - this.Height - AMPrectOffset * 2 + 1
                        );
                        Cursor.Clip = rc;
                        break;
                    // The top of the clip lies AMPMinHeight below the box top, less the gap from
                    // cursor to bottom edge, so the height cannot drop below the minimum. The clip
                    // height stops the bottom edge AMPrectOffset inside the parent. Example:
                    // Height 30, e.Y 28, minimum 8, Top 10, parent height 100, offset 4. The clip
                    // starts 6 pixels below the box top and is 100-10-8-4+1 = 79 high.
                    case EnumMousePointPosition.MouseSizeBottom:
                        //  向下增加
                        rc = new Rectangle(
                            _parent.PointToScreen(this.Location).X,
                            _parent.PointToScreen(this.Location).Y + AMPMinHeight - (this.Height - e.Y),
                            this.Width + 1,
                            this._parent.Height - this.Top - AMPMinHeight - AMPrectOffset + 1
                        );
                        Cursor.Clip = rc;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        //  向右下增加
                        rc = new Rectangle(
                            _parent.PointToScreen(this.Location).X + AMPMinWid - (this.Width - e.X),
                            _parent.PointToScreen(this.Location).Y + AMPMinHeight - (this.Height - e.Y),
                            this._parent.Width - this.Left - AMPMinWid - AMPrectOffset + 1,
                            this._parent.Height - this.Top - AMPMinHeight - AMPrectOffset + 1
                        );
                        Cursor.Clip = rc;
                        break;
                    // Horizontal form of the bottom case. The clip is exactly as tall as the box,
                    // so the pointer stays level with it while the width changes.
                    case EnumMousePointPosition.MouseSizeRight:
                        //  向右增加
                        rc = new Rectangle(
                            _parent.PointToScreen(this.Location).X + AMPMinWid - (this.Width - e.X),
                            _parent.PointToScreen(this.Location).Y,
                            this._parent.Width - this.Left - AMPrectOffset - AMPMinWid + 1,
                            this.Height
                        );
                        Cursor.Clip = rc;
                        break;
                    // The clip starts at the parent's border, so the top edge stops AMPrectOffset
                    // inside the parent. Its height ends AMPMinHeight above Bottom, so the
                    // opposite edge stays fixed and the height keeps its minimum.
                    case EnumMousePointPosition.MouseSizeTop:
                        //  向上增加
                        rc = new Rectangle(
                            _parent.PointToScreen(this.Location).X,
                            _parent.Parent.PointToScreen(_parent.Location).Y + e.Location.Y + AMPrectOffset,
                            this.Width + 1,
                            this.Bottom - AMPMinHeight - AMPrectOffset + 1
                        );
                        Cursor.Clip = rc;
                        break;
                    // Horizontal form of the top case. The clip starts at the parent's left
                    // border, and its width stops the left edge AMPMinWid short of Right.
                    case EnumMousePointPosition.MouseSizeLeft:
                        rc = new Rectangle(
                            _parent.Parent.PointToScreen(_parent.Location).X + e.Location.X + AMPrectOffset,
                            _parent.PointToScreen(this.Location).Y,
                            this.Right - AMPMinWid - AMPrectOffset + 1,
                            this.Height
                        );
                        Cursor.Clip = rc;
                        break;
                    // Each corner combines the horizontal clip of its side with the vertical clip
                    // of its top or bottom edge.
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        rc = new Rectangle(
                            _parent.Parent.PointToScreen(_parent.Location).X + e.Location.X + AMPrectOffset,
                            _parent.PointToScreen(this.Location).Y + AMPMinHeight - (this.Height - e.Y),
                            this.Right - AMPMinWid - AMPrectOffset + 1,
                            this._parent.Height - this.Top - AMPrectOffset - AMPMinHeight + 1
                        );
                        Cursor.Clip = rc;
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        rc = new Rectangle(
                            _parent.PointToScreen(this.Location).X + AMPMinWid - (this.Width - e.X),
                            _parent.Parent.PointToScreen(_parent.Location).Y + e.Location.Y + AMPrectOffset,
                            this._parent.Width - this.Left - AMPrectOffset - AMPMinWid + 1,
                            this.Bottom - AMPMinHeight - AMPrectOffset + 1
                        );
                        Cursor.Clip = rc;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        rc = new Rectangle(
                            _parent.Parent.PointToScreen(_parent.Location).X + e.Location.X + AMPrectOffset,
                            _parent.Parent.PointToScreen(_parent.Location).Y + e.Location.Y + AMPrectOffset,
                            this.Right - AMPMinWid - AMPrectOffset + 1,
                            this.Bottom - AMPMinHeight - AMPrectOffset + 1
                        );
                        Cursor.Clip = rc;
                        break;
                }
            }
        }

        //  离开显示区时显示原始状态
        protected void pictureBox1_MouseLeave(object sender, System.EventArgs e)
        {
            // With the zone at None, MouseDown sets no clip and a left-button move matches no
            // case, so nothing moves.
            _mousePointPosition = EnumMousePointPosition.MouseSizeNone;
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Checks a point in client coordinates against a Band-pixel strip along each edge: corners
        /// first, left before right, top before bottom. Anything else is the interior.
        /// </summary>
        protected virtual EnumMousePointPosition MousePointPosition(
                                                    Size size,
                                                    MouseEventArgs e
                                                )
        {
            // 对当前鼠标的状态进行判断
            if (e.X >= -Band
                | e.X <= size.Width
                | e.Y >= -Band
                | e.Y <= size.Height
            )
            {
                // For a 100x50 box: (2,2) is TopLeft; (50,48) is Bottom because 48 > 45; (97,25)
                // is Right; (50,25) is Drag.
                if (e.X < Band)
                {
                    if (e.Y < Band)
                        return EnumMousePointPosition.MouseSizeTopLeft;
                    else
                    {
                        if (e.Y > -Band + size.Height)
                            return EnumMousePointPosition.MouseSizeBottomLeft;
                        else
                            return EnumMousePointPosition.MouseSizeLeft;
                    }
                }
                else
                {
                    if (e.X > -Band + size.Width)
                    {
                        if (e.Y < Band)
                            return EnumMousePointPosition.MouseSizeTopRight;
                        else
                        {
                            if (e.Y > -Band + size.Height)
                                return
                                    EnumMousePointPosition.MouseSizeBottomRight;
                            else
                                return EnumMousePointPosition.MouseSizeRight;
                        }
                    }
                    else
                    {
                        if (e.Y < Band)
                            return EnumMousePointPosition.MouseSizeTop;
                        else
                        {
                            if (e.Y > -Band + size.Height)
                                return EnumMousePointPosition.MouseSizeBottom;
                            else
                                return EnumMousePointPosition.MouseDrag;
                        }
                    }
                }
            }
            else
                return EnumMousePointPosition.MouseSizeNone;
        }

        protected void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            Control c = this;
            if (e.Button == MouseButtons.Left)
            {
                Point pt = e.Location;
                //  拖动移动过滤（按显示屏单元宽度对齐）
                if (DragLimit.ZoomNum != 1)
                {
                    // Each offset from the press point is truncated toward it to a whole number of
                    // cells. With a cell width of 4 and origin X 10, e.X 27 gives 10 + 17/4*4 =
                    // 26, and e.X 1 gives 10 - 9/4*4 = 2.
                    int intervalSize = Tools.ZoomNumToCellWidth(this.DragLimit.ZoomNum);
                    if (e.X > _ptOrgin.X)
                        pt.X = _ptOrgin.X + (e.X - _ptOrgin.X) / intervalSize * intervalSize;
                    else
                        pt.X = _ptOrgin.X - (_ptOrgin.X - e.X) / intervalSize * intervalSize;
                    if (e.Y > _ptOrgin.Y)
                        pt.Y = _ptOrgin.Y + (e.Y - _ptOrgin.Y) / intervalSize * intervalSize;
                    else
                        pt.Y = _ptOrgin.Y - (_ptOrgin.Y - e.Y) / intervalSize * intervalSize;
                }
                switch (_mousePointPosition)
                {
                    // The box moves with the cursor, so the press point keeps the same client
                    // coordinates. Each move is therefore measured from _ptOrgin, not from the
                    // last point.
                    case EnumMousePointPosition.MouseDrag:
                        c.Left = c.Left + pt.X - _ptOrgin.X;
                        c.Top = c.Top + pt.Y - _ptOrgin.Y;
                        break;
                    // A bottom or right resize leaves the box's position unchanged, so the
                    // cursor's client coordinates keep growing. The change is taken from _ptNow,
                    // which is then advanced. Example: Height 30, _ptNow.Y 28, pt.Y 32 gives
                    // Height 34.
                    case EnumMousePointPosition.MouseSizeBottom:
                        c.Height = c.Height + pt.Y - _ptNow.Y;      // 高度增加
                        _ptNow.X = pt.X;
                        _ptNow.Y = pt.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        c.Width = c.Width + pt.X - _ptNow.X;
                        c.Height = c.Height + pt.Y - _ptNow.Y;
                        _ptNow.X = pt.X;
                        _ptNow.Y = pt.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeRight:
                        c.Width = c.Width + pt.X - _ptNow.X;    // 长度增加
                        _ptNow.X = pt.X;
                        _ptNow.Y = pt.Y;
                        break;
                    // A top or left resize moves the box with the cursor. As in a drag, the offset
                    // from _ptOrgin is added to the position and taken from the size, which keeps
                    // the opposite edge fixed. Example: Top 10, Height 30, pt.Y 3 below origin
                    // gives Top 13, Height 27.
                    case EnumMousePointPosition.MouseSizeTop:
                        c.Top = c.Top + (pt.Y - _ptOrgin.Y);
                        c.Height = c.Height - (pt.Y - _ptOrgin.Y);
                        break;
                    case EnumMousePointPosition.MouseSizeLeft:
                        c.Left = c.Left + pt.X - _ptOrgin.X;
                        c.Width = c.Width - (pt.X - _ptOrgin.X);
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        c.Left = c.Left + pt.X - _ptOrgin.X;
                        c.Width = c.Width - (pt.X - _ptOrgin.X);
                        c.Height = c.Height + pt.Y - _ptNow.Y;
                        _ptNow.X = pt.X;
                        _ptNow.Y = pt.Y;
                        break;
                    // Mixed corners combine both rules: the edge that moves the box uses _ptOrgin,
                    // and the other uses _ptNow.
                    case EnumMousePointPosition.MouseSizeTopRight:
                        c.Top = c.Top + (pt.Y - _ptOrgin.Y);
                        c.Width = c.Width + (pt.X - _ptNow.X);
                        c.Height = c.Height - (pt.Y - _ptOrgin.Y);
                        _ptNow.X = pt.X;
                        _ptNow.Y = pt.Y;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        c.Left = c.Left + pt.X - _ptOrgin.X;
                        c.Top = c.Top + (pt.Y - _ptOrgin.Y);
                        c.Width = c.Width - (pt.X - _ptOrgin.X);
                        c.Height = c.Height - (pt.Y - _ptOrgin.Y);
                        break;

                }   // switch
                // Raised after every left-button move, for drags and resizes alike, while the
                // button is still held.
                if (null != _updatePosAndSize) _updatePosAndSize();
            }
            else //没有按下左键
            {
                // The zone is set here and reset only in MouseLeave, so the zone under the pointer
                // at the press governs the whole gesture.
                _mousePointPosition = MousePointPosition(c.Size, e);
                switch (_mousePointPosition)
                {
                    case EnumMousePointPosition.MouseSizeNone:
                        this.Cursor = Cursors.Arrow;
                        break;
                    case EnumMousePointPosition.MouseDrag:
                        this.Cursor = Cursors.SizeAll;
                        break;
                    case EnumMousePointPosition.MouseSizeBottom:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case EnumMousePointPosition.MouseSizeTop:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case EnumMousePointPosition.MouseSizeLeft:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case EnumMousePointPosition.MouseSizeRight:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomLeft:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                    case EnumMousePointPosition.MouseSizeBottomRight:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case EnumMousePointPosition.MouseSizeTopLeft:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case EnumMousePointPosition.MouseSizeTopRight:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                }
            }
        }

        protected virtual void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing the button removes the cursor clip, freeing the cursor on all screens.
                Cursor.Clip = Rectangle.Empty;
                // 拖动的不执行
                if (_mousePointPosition != EnumMousePointPosition.MouseDrag)
                {
                    // A pure move raises no SizeChangeByDrag; only the UpdatePosAndSize calls made
                    // during the move report it.
                    OnSizeChange();
                }
                //  相当于点击
                //  注意区域控件如在焦点外  则设置焦点会触发激活代码。如在焦点内  则会再次触发激活代码  造成两次激活
                this.Focus();

                this.Invalidate();          //  焦点在垂帘控件外退出会自动刷新
            }
        }

        /// <summary>
        /// The handler is copied to a local first, so an unsubscription between the null check and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        protected virtual void OnSizeChange()
        {
            System.Action handler = _sizeChangeByDrag;
            if (handler != null) handler();
        }
        #endregion 鼠标事件触发方法
    }
}
