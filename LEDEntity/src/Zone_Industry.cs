/*
 * Lets the user place a sensor-value zone on the LED canvas and stores every setting in one
 * IndustryPlayData object, which the public properties forward to. Page_Industry writes both the
 * properties and uiParam. The line mode is copied from uiParam into the play data before each
 * render and before the play data is handed out. Rendering goes through IndustryPlayDataHelper;
 * the result is either merged with the border bitmap for the canvas or drawn straight into the
 * timed previewer. Position and size changes flow from the draggable control into playData and the
 * previewer's rectangle, and AfterDeserialize rebuilds the UI objects that are not serialized.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDPreview;
using LEDTools;
using LEDTypes;

namespace LEDEntity
{
    /// <summary>
    /// 工业传感器区：显示485控制器上某个传感器的数值(整数位、小数位、单位)，超过报警值时换色。
    /// The PC only lays the zone out; the card fills in the live value.
    /// </summary>
    [Serializable]
    public class Zone_Industry : Partition, IGetPropertyPageIndex, IPackFile, IPartitionAfterDeserialize, ICloneable
    {
        /// <summary>
        /// Rebuilt in the constructor and again in AfterDeserialize because it is not serialized;
        /// the drag, position and delete-key hooks all hang on it.
        /// </summary>
        [NonSerialized]
        DraggablePictureBox displayCtrl;
        /// <summary>
        /// Timed previewer that paints through PreviewPaint; the four Changed overrides keep its
        /// Rect equal to RectWithoutBorder.
        /// </summary>
        [NonSerialized]
        TimingFreshPreviewer activeActParticipant = new TimingFreshPreviewer();

        /// <summary>
        /// The single store for the sensor settings; GetPlayData returns this same object, not a
        /// copy.
        /// </summary>
        IndustryPlayData playData = new IndustryPlayData();

        /// <summary>
        /// Page_Industry writes these fields directly; the line mode is kept only here.
        /// </summary>
        public UIParam uiParam;

        /// <summary>
        /// Clone copies the whole struct by value, so the copy's fields can be changed on their
        /// own, but a Font held here is the same object in both zones.
        /// </summary>
        [Serializable]
        public struct UIParam
        {
            public LineMode lineMode;
            public string displayTxt;
            public Color txtColor;
            public int floatBit;
            public int floatBitIndex;
            public int intBit;
            public int intBitIndex;
            public string unit;
            public Font font;
            public string fontName;
            public int fontSize;
        }

        public override Layer ShowLayer { get { return Layer.Middle; } }
        public override bool HaveBackground { get { return true; } }
        public override int TreeImgIndex { get { return 11; } }
        public override PictureBox DisplayCtrl { get { return displayCtrl; } }
        public override Size DefaultSize { get { return new Size(64, 16); } }

        public KeyEventHandler OnDelKey
        {
            set { displayCtrl.OnDelKey = value; }
        }

        public Zone_Industry(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            // The control gets IsSelected, PicturePaint and DisplayCtrlClicked from Partition as
            // callbacks, and a resize by drag queues this zone with the background worker.
            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            posAndSizeToTextBox = posAndSizeProc;
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // The border is built around the finished control, so it must come after the control
            // is created.
            borderObj = new PartitionBorder(displayCtrl);

            // Sensor 1 with two integer and two decimal digits: the defaults Page_Industry uses
            // when nothing is chosen.
            SensorNumber = 1;
            IntBit = 2;
            FloatBit = 2;
            Text = string.Empty;
            Unit = string.Empty;
            // If the IndustryLib key is absent, DefaultWordLib is null, and WordLib starts out
            // equal to it.
            DefaultWordLib = ConfigurationManager.AppSettings["IndustryLib"];
            WordLib = DefaultWordLib;
            AlignMode = AlignMode.Center;
            uiParam.lineMode = LineMode.Single;
            // The size comes from DftFontSize and must be a whole number; int.Parse throws if the
            // key is missing or not an integer, and construction then fails.
            Ft = new Font(Tools.GetDefaultFontname(), (float)int.Parse(ConfigurationManager.AppSettings["DftFontSize"]));
        }

        #region 传感器属性
        public int Alarm
        {
            get { return playData.Alarm; }
            set { playData.Alarm = value; }
        }

        public AlignMode AlignMode
        {
            get { return playData.AlignMode; }
            set { playData.AlignMode = value; }
        }

        public string DefaultWordLib
        {
            get { return playData.DefaultWordLib; }
            set { playData.DefaultWordLib = value; }
        }

        public string WordLib
        {
            get { return playData.WordLib; }
            set { playData.WordLib = value; }
        }

        public int FloatBit
        {
            get { return playData.FloatBit; }
            set { playData.FloatBit = value; }
        }

        public int IntBit
        {
            get { return playData.IntBit; }
            set { playData.IntBit = value; }
        }

        public Font Ft
        {
            get { return playData.Ft; }
            set { playData.Ft = value; }
        }

        public Color NormalColor
        {
            get { return playData.NormalColor; }
            set { playData.NormalColor = value; }
        }

        /// <summary>
        /// Not passed to the renderer, so the canvas and preview always draw in NormalColor.
        /// </summary>
        public Color WarningColor
        {
            get { return playData.WarningColor; }
            set { playData.WarningColor = value; }
        }

        public int SensorNumber
        {
            get { return playData.SensorNumber; }
            set { playData.SensorNumber = value; }
        }

        public string Text
        {
            get { return playData.Text; }
            set { playData.Text = value; }
        }

        public string Unit
        {
            get { return playData.Unit; }
            set { playData.Unit = value; }
        }
        #endregion

        /// <summary>
        /// The page keeps the line mode in uiParam only, so it is copied to the play data before
        /// every render.
        /// </summary>
        Bitmap GetIndustryBmp(bool renderDots)
        {
            playData.LineMode = uiParam.lineMode;
            // Renders only the area inside the border. renderDots is true for canvas and preview
            // drawing and false in SizeValid, where only the point the helper leaves in
            // IndustryPlayDataHelper.Pt is read.
            return IndustryPlayDataHelper.GetIndustryBmp(RectWithoutBorder, renderDots, Text, Ft, IntBit, FloatBit,
                uiParam.lineMode, AlignMode, Unit, NormalColor);
        }

        public override bool CanAddToProgram(LEDProgram program)
        {
            return true;
        }

        public override void ChangeLanguage()
        {
        }

        public override void UpdateUIParamToControls()
        {
        }

        public int GetPropertyPageIndex()
        {
            return 11;
        }

        protected override void GenerateShowBmp()
        {
            // The helper's bitmap is disposed after merging; bmpShow keeps only the merged Width
            // by Height image with the border drawn in.
            using (Bitmap bmp = GetIndustryBmp(true))
            {
                MergeBmp mb = new MergeBmp(Width, Height, borderObj.Bmp, bmp);
                bmpShow = mb.Merge();
            }
        }

        private void PreviewPaint(Graphics g)
        {
            using (Bitmap bmp = GetIndustryBmp(true))
            {
                g.DrawImage(bmp, 0, 0);
            }
        }

        private void DisplayCtrlDragSizeChange()
        {
            // A drag resize only queues this zone; no drawing is done in this handler.
            PartitionBackgroundWorker.AddParseListItem(this);
        }

        public void Start()
        {
            activeActParticipant.Start();
        }

        protected override IPreview GetPreviewInterface()
        {
            return activeActParticipant;
        }

        protected override ILedPartitionPlayData GetPlayData()
        {
            // Same sync as in GetIndustryBmp, so the data handed out carries the current line mode
            // even if nothing has been rendered since the page changed it.
            playData.LineMode = uiParam.lineMode;
            return playData;
        }

        protected override void XChanged()
        {
            // Each change pushes the new borderless value into the play data and the previewer
            // before the base handler runs, so both already hold it when the base handler reacts.
            playData.X = RectWithoutBorder.X;
            activeActParticipant.Rect = RectWithoutBorder;
            base.XChanged();
        }

        protected override void YChanged()
        {
            playData.Y = RectWithoutBorder.Y;
            activeActParticipant.Rect = RectWithoutBorder;
            base.YChanged();
        }

        protected override void WidthChanged()
        {
            playData.Width = RectWithoutBorder.Width;
            activeActParticipant.Rect = RectWithoutBorder;
            base.WidthChanged();
        }

        protected override void HeightChanged()
        {
            playData.Height = RectWithoutBorder.Height;
            activeActParticipant.Rect = RectWithoutBorder;
            base.HeightChanged();
        }

        public override void ChangeColor(ScreenColorType color)
        {
            // Both colors are forced to red when BITools.ColorIsHigh returns true for the current
            // and the requested color type; otherwise the chosen colors stay.
            if (BITools.ColorIsHigh(CurrentColor, color))
            {
                NormalColor = WarningColor = Color.Red;
            }
        }

        public override void Parse()
        {
            // nothing to do.
        }

        public override void ClientChange()
        {
            // The rectangle is updated before Redraw so the bitmap is rendered for the new size.
            UpdateRect();
            Redraw();
        }

        /// <summary>
        /// Valid when the value starts inside the area without border.
        /// </summary>
        public override bool SizeValid()
        {
            // The bitmap is thrown away; the render runs only because it leaves the value's start
            // in IndustryPlayDataHelper.Pt, so the check must follow it directly. Example: with
            // the inner area at (0,0,64,16), a point at (70,2) makes the zone invalid.
            using (Bitmap bmp = GetIndustryBmp(false))
            {
                return RectWithoutBorder.Contains(IndustryPlayDataHelper.Pt);
            }
        }

        public override void ChangeName(Func<string, string> getNameFunc)
        {
            // A zone that has no tree node yet is left unnamed.
            if (null != node)
            {
                node.Text = GenerateName(getNameFunc("Industry"), Number);
            }
        }

        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // NonSerialized fields come back unset after deserialization, so the previewer and
            // control are made again with the same wiring as in the constructor.
            activeActParticipant = new TimingFreshPreviewer();
            activeActParticipant.PaintProc = PreviewPaint;
            activeActParticipant.PvType = PreviewType.DateTime;

            node = treeNode;
            // Loaded zones always start deselected.
            Selected = false;

            displayCtrl = new DraggablePictureBox(dragLimitInfo, IsSelected, PicturePaint, DisplayCtrlClicked);
            displayCtrl.SizeChangeByDrag += DisplayCtrlDragSizeChange;
            // Index 9 of the handler array belongs to the industry zone (property page 11 - 2).
            posAndSizeToTextBox = posAndSizeProcs[9];
            displayCtrl.UpdatePosAndSize += UpdatePosAndSizeToTextBox;
            // The border object itself is serialized, but its rectangle and its link to the new
            // control have to be restored.
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = displayCtrl;
            // X, Y, Width and Height are in LED cells and the control is in screen pixels, so each
            // is scaled by the cell width for the zoom. Example: X = 10 with a cell width of 4
            // gives Left = 40.
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);
            // Runs after the control is sized so the redraw matches the restored layout. The
            // delete handler is attached last, once displayCtrl exists.
            ClientChange();
            OnDelKey = deleteKeyProc;
        }

        public void PackFile(System.IO.Stream destStream)
        {
        }

        public void UnPackFile(System.IO.Stream sourceStream)
        {
        }

        public object Clone()
        {
            // Built without drag limits; the constructor's defaults are overwritten by the copies
            // below.
            Zone_Industry rst = new Zone_Industry(null, this.posAndSizeToTextBox);
            rst.uiParam = this.uiParam;
            rst.borderObj.UIPm = this.borderObj.UIPm;
            // The copy gets its own tree node that points back to it, but the node is not placed
            // in any tree here.
            rst.node = new TreeNode();
            rst.node.Tag = rst;
            rst.node.ImageIndex = this.TreeImgIndex;
            rst.node.SelectedImageIndex = this.TreeImgIndex;
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;

            rst.posAndSize = this.posAndSize;
            rst.X = this.X;
            rst.Y = this.Y;
            rst.Width = this.Width;
            rst.Height = this.Height;

            rst.Alarm = this.Alarm;
            rst.AlignMode = this.AlignMode;
            rst.DefaultWordLib = this.DefaultWordLib;
            rst.WordLib = this.WordLib;
            rst.FloatBit = this.FloatBit;
            rst.IntBit = this.IntBit;
            rst.Ft = this.Ft;
            rst.NormalColor = this.NormalColor;
            rst.WarningColor = this.WarningColor;
            rst.SensorNumber = this.SensorNumber;
            rst.Text = this.Text;
            rst.Unit = this.Unit;

            rst.BorderEnableFlag = this.BorderEnableFlag;
            rst.BorderEffect = this.BorderEffect;
            rst.BorderSpeed = this.BorderSpeed;
            rst.BorderIndex = this.BorderIndex;
            rst.BorderColor = this.BorderColor;
            Bitmap bmp = this.BorderBmp;
            if (bmp != null)
            {
                // The border bitmap is cloned so each zone holds its own image; a null bitmap
                // stays null.
                bmp = bmp.Clone() as Bitmap;
            }
            rst.BorderBmp = bmp;
            return rst;
        }
    }
}
