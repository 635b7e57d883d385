/*
 * Models one image-and-text zone of an LED program as an ordered list of items that play one after
 * another: rich text, a picture, a grid bitmap, a gradient colorful word or a SWF text animation.
 * The Add, Set and Clone methods edit that list, and ReParse turns it into one Frame per item,
 * hands the frames to the program play data and flattens them into the preview list, then
 * refreshes the navigation pager when the zone is selected. The draggable picture box paints a
 * bitmap built by GenerateShowBmp, which shows only the item at SelectedIndex. Display control,
 * previewer, cached frames and loaded bitmaps are not serialized, so after a project loads
 * AfterDeserialize rebuilds them, UnPackFile reloads media files, Relocate reattaches animations
 * and a queued background parse rebuilds the frames.
 */
namespace LEDEntity
{
    using System.Configuration;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using LEDCommon;
    using LEDLib;
    using LEDPlayData;
    using LEDPreview;
    using LEDTools;
    using LEDTypes;
    using LEDEffect;
    using System.Xml;

    /// <summary>
    /// 图文区
    /// </summary>
    [Serializable]
    public class Zone_Richview : Partition, IGetPropertyPageIndex, IBmpNavigation, IPackFile, IPartitionAfterDeserialize, ICloneable, LEDPreview.IFullPreview, ISwfText
    {
        /// <summary>
        /// Only its frameList is touched in this class: it is given a new empty list in the
        /// constructor and again in AfterDeserialize.
        /// </summary>
        private S_ImgTxt param;

        /// <summary>
        /// 分区专用显示媒介
        /// </summary>
        [NonSerialized]
        protected DraggablePictureBox displayCtrl;// 

        #region 定义事件
        /// <summary>
        /// 事件,用于通知上级控件刷新图文算法导航控件
        /// </summary>
        [NonSerialized]
        public UpdateNavigationCtrlDelegate updateNavigationCtrl;
        #endregion

        #region 定义字段
        /// <summary>
        /// Frames built by the last ReParse, one per item in item order. It is null until the first
        /// parse and after deserialization, which is why GetFullPreviewData checks it; DataParse
        /// and PreviewParse read it without a check, so they must run only after GetFrameList has
        /// assigned it.
        /// </summary>
        [NonSerialized]
        private List<Frame> cacheFrameList;
        /// <summary>
        /// Index into items of the item shown on the canvas and targeted by the navigation methods.
        /// The constructor starts it at -1, meaning no item is selected. It is serialized, and
        /// Clone carries it over.
        /// </summary>
        private int selIndex;
        /// <summary>
        /// Created lazily by CacheXmlElement and not serialized, so after loading a project it is
        /// built again on first use.
        /// </summary>
        [NonSerialized]
        private XmlElement cacheXmlElement;
        #endregion

        #region 定义属性
        /// <summary>
        /// 分区属性
        /// </summary>
        public override Layer ShowLayer
        {
            // A rich-text zone always occupies a layer of its own.
            get { return Layer.Only; }
        }
        /// <summary>
        /// 分区属性
        /// </summary>
        public override bool HaveBackground
        {
            // The background is the border, so the zone reports one exactly when the border is
            // turned on.
            get { return this.borderObj.Enabled; }
        }

        public override Size DefaultSize { get { return new Size(64, 16); } }

        /// <summary>
        /// 设置索引为index的富文本对象的行间距
        /// </summary>
        /// <param name="index">索引号</param>
        /// <param name="space">行间距</param>
        public void SetLineSpace(int index, int space)
        {
            // Only the upper bound is tested here; an index at or past Count, or an item of
            // another type, makes the call do nothing.
            if (index < items.Count && items[index].itemType == ImgTxtItemType.Text)
            {
                ImgTxtItem imgTxtItem = items[index];
                imgTxtItem.rtfObj.LineSpace = space;
            }
        }
        /// <summary>
        /// 设置索引为index的富文本对象的单词间距
        /// </summary>
        /// <param name="index">索引号</param>
        /// <param name="space">单词间距</param>
        public void SetWordSpace(int index, int space)
        {
            // Same guard as SetLineSpace: the spacing is written only for a Text item inside the
            // list.
            if (index < items.Count && items[index].itemType == ImgTxtItemType.Text)
            {
                ImgTxtItem imgTxtItem = items[index];
                imgTxtItem.rtfObj.WordSpace = space;
            }
        }

        /// <summary>
        /// 设置索引为index的富文本对象的背景色
        /// </summary>
        /// <param name="index">索引号</param>
        /// <param name="bg">背景色</param>
        public void SetRtfBgColor(int index, Color bg)
        {
            // The colour is stored on the rich-text object and GenerateShowBmp reads it back when
            // it appends the background behind the current page.
            if (index < items.Count && items[index].itemType == ImgTxtItemType.Text)
            {
                ImgTxtItem imgTxtItem = items[index];
                imgTxtItem.rtfObj.BgColor = bg;
            }
        }
        /// <summary>
        /// 获取索引为index的富文本对象的背景色
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>富文本对象的背景色</returns>
        public Color GetRtfBgColor(int index)
        {
            // Non-text items and indexes past the end report black, so a caller cannot tell them
            // apart from a text item whose background really is black.
            if (index < items.Count && items[index].itemType == ImgTxtItemType.Text)
            {
                ImgTxtItem imgTxtItem = items[index];
                return imgTxtItem.rtfObj.BgColor;
            }
            return Color.Black;
        }
        /// <summary>
        /// 获取索引为index的富文本对象的行间距
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>行间距</returns>
        public int GetLineSpace(int index)
        {
            // Returns 0 for anything that is not a text item, which matches no spacing at all.
            if (index < items.Count && items[index].itemType == ImgTxtItemType.Text)
            {
                ImgTxtItem imgTxtItem = items[index];
                return imgTxtItem.rtfObj.LineSpace;
            }
            return 0;
        }
        /// <summary>
        /// 获取索引为index的富文本对象的单词间距
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>单词间距</returns>
        public int GetWordSpace(int index)
        {
            // Same fallback as GetLineSpace: 0 for anything that is not a text item.
            if (index < items.Count && items[index].itemType == ImgTxtItemType.Text)
            {
                ImgTxtItem imgTxtItem = items[index];
                return imgTxtItem.rtfObj.WordSpace;
            }
            return 0;
        }
        /// <summary>
        /// 树节点图标的索引
        /// </summary>
        public override int TreeImgIndex { get { return 3; } }
        /// <summary>
        /// 响应删除快捷键的代理
        /// </summary>
        public KeyEventHandler OnDelKey { set { this.displayCtrl.OnDelKey = value; } }

        /// <summary>
        /// 获取DisplayCtrl
        /// </summary>
        /// <value></value>
        public override PictureBox DisplayCtrl
        {
            // Returns the picture box built in the constructor or in AfterDeserialize; until one
            // of them has run this is null.
            get
            {
                return this.displayCtrl;
            }
        }
        #endregion

        #region 图文单项属性

        /// <summary>
        /// The zone's content in play order. GetFrameList emits one frame per entry in this order,
        /// and PackFile and UnPackFile walk it in the same order, so the list must be identical on
        /// both sides of a pack and unpack.
        /// </summary>
        protected List<ImgTxtItem> items = new List<ImgTxtItem>();
        /// <summary>
        /// Not serialized, so AfterDeserialize creates a new previewer and binds it to a new
        /// preview list.
        /// </summary>
        [NonSerialized]
        protected LEDPreview.MultiActPreviewer multiActParticipant = new MultiActPreviewer(false);
        /// <summary>
        /// PreviewParse clears and refills this list object in place. It is the object handed to
        /// the previewer in the constructor, and it is replaced only in AfterDeserialize, which
        /// binds the new one again.
        /// </summary>
        [NonSerialized]
        protected List<LEDCommon.FrameEachPicture> previewFrameList = new List<LEDCommon.FrameEachPicture>();

        /// <summary>
        /// 图文单项
        /// </summary>
        [Serializable]
        protected class ImgTxtItem
        {
            /// <summary>
            /// Which fields are used depends on itemType: rtfObj for Text, bmp and imagePath for
            /// Bmp, gridBmp and gridPath for Grid, colorfulword for ColorfulWord, and movie,
            /// swfPictures, animationName and animationParamXml for SwfText. The bitmaps and the
            /// movie are not serialized; UnPackFile, Relocate and GenerateAnimation rebuild them.
            /// </summary>
            internal ImgTxtItemType itemType;
            [NonSerialized]
            internal Bitmap bmp;
            [NonSerialized]
            internal Bitmap gridBmp;
            internal RtfText rtfObj;
            internal string imagePath;
            internal string gridPath;
            internal FrameAttr effect;
            internal string caption;
            internal ColorfulWord colorfulword;
            internal string animationParamXml;
            internal string animationName;
            [NonSerialized]
            internal SwfMovie movie;
            [NonSerialized]
            internal Bitmap[] swfPictures;
        }
        /// <summary>
        /// 选中的图文单项的索引
        /// </summary>
        /// <value></value>
        public int SelectedIndex { get { return this.selIndex; } set { this.selIndex = value; } }
        /// <summary>
        /// 图文算法的导航属性
        /// </summary>
        /// <value></value>
        public bool Navigationable
        {
            // True only when a text item is selected, because only rich text has pages to step
            // through.
            get
            {
                if (this.items.Count == 0) return false;
                if (SelectedIndex < 0) return false;
                // SelectedIndex is not range-checked against Count, so it must stay below Count
                // whenever it is not negative.
                if (items[SelectedIndex].itemType != ImgTxtItemType.Text) return false;
                return true;
            }
        }
        /// <summary>
        /// 当前选中的富文本内容所对应的预览位图列表的索引
        /// </summary>
        /// <value></value>
        public int BmpFrameIndex
        {
            // -1 means there is no selected text item, so no page is current.
            get
            {
                if (items.Count == 0) return -1;
                if (SelectedIndex < 0) return -1;
                if (items[SelectedIndex].itemType != ImgTxtItemType.Text) return -1;
                return items[SelectedIndex].rtfObj.BmpFrameIndex;
            }
            set
            {
                // Writes to anything other than a selected text item are ignored. A valid write
                // moves the text to that page and redraws the canvas so the new page is shown at
                // once.
                if (items.Count == 0) return;
                if (SelectedIndex < 0) return;
                if (items[SelectedIndex].itemType != ImgTxtItemType.Text) return;
                items[SelectedIndex].rtfObj.BmpFrameIndex = value;
                Redraw();
            }
        }
        /// <summary>
        /// 获取索引号为index的项的类型
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>项的类型</returns>
        public ImgTxtItemType GetItemType(int index)
        {
            // Returns NoDefine for an out-of-range index rather than throwing, so callers can
            // probe an index safely.
            if (index < 0 || index >= items.Count) return ImgTxtItemType.NoDefine;
            return items[index].itemType;
        }

        /// <summary>
        /// 更新索引为index的项的摘要给控件访问
        /// </summary>
        /// <param name="index">索引号</param>
        public void UpdateItemCaption(int index)
        {
            // Only Text, Bmp and Grid captions are refreshed; ColorfulWord and SwfText captions
            // are set when those items are built and stay as they are.
            if (index < 0 || index >= items.Count) return;
            switch (items[index].itemType)
            {
                case ImgTxtItemType.Text:
                    // The text caption is read from the saved RTF file, so the file must already
                    // exist at rtfObj.Path.
                    items[index].caption = GetRtfCaption(items[index].rtfObj.Path);
                    break;
                case ImgTxtItemType.Bmp:
                    items[index].caption = GetImageCaption();
                    break;
                case ImgTxtItemType.Grid:
                    items[index].caption = GetGridCaption(); ;
                    break;
            }
        }

        /// <summary>
        /// 获取索引为index的项的摘要
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>摘要</returns>
        public string GetItemCaption(int index)
        {
            // Returns null for an out-of-range index instead of throwing.
            if (index < 0 || index >= items.Count) return null;
            return items[index].caption;
        }

        XmlElement CacheXmlElement
        {
            get
            {
                // One throwaway element named AnimationNew is reused for every SaveAnimationParam
                // call; GetXmlValue builds the parameter XML from it and only the OuterXml string
                // is kept.
                return cacheXmlElement ?? (cacheXmlElement = new XmlDocument().CreateElement("AnimationNew"));
            }
        }

        /// <summary>
        /// 更新保存索引为index的项的动画效果参数
        /// </summary>
        /// <param name="index">索引号</param>
        public void SaveAnimationParam(int index)
        {
            // Silently ignores indexes outside the list and items that are not SwfText. For a
            // SwfText item, movie must already be set, through Relocate or Clone.
            if (index < 0 || index >= items.Count) return;
            if (items[index].itemType != ImgTxtItemType.SwfText) return;
            // The parameters are stored as XML text because the movie itself is not serialized;
            // Relocate parses this string back into a fresh copy of the movie.
            items[index].animationParamXml = items[index].movie.MovieParam.GetXmlValue(CacheXmlElement).OuterXml;
            // The name is stored too, so that Relocate can look the movie up again after a project
            // is loaded.
            items[index].animationName = items[index].movie.MovieData.Name;
        }

        /// <summary>
        /// 获取该图文光电分区的所有图文项个数
        /// </summary>
        /// <returns>返回图文项个数</returns>
        public int GetItemsCount()
        {
            return this.items.Count;
        }

        /// <summary>
        /// 获取索引为index的动画特效名
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>动画特效名</returns>
        public SwfMovie GetIteMovie(int index)
        {
            // Returns null for an out-of-range index, and also for a SwfText item whose movie has
            // not been attached yet.
            if (index < 0 || index >= items.Count) return null;
            return items[index].movie;
        }

        #endregion

        /// <summary>
        /// 判断该分区能否加入节目
        /// </summary>
        /// <param name="program">节目</param>
        /// <returns>能加入返回true</returns>
        public override bool CanAddToProgram(LEDProgram program)
        {
            // Whether the zone fits is decided by the program, not by the zone.
            return program.CanReceiveImageText(this);
        }

        /// <summary>
        /// The program play data for this zone. DataParse hands it the cached frames, the X, Y,
        /// Width and Height overrides keep it at the inner rectangle, and the offset and stretch
        /// overrides keep its bitmap adjustments in sync.
        /// </summary>
        private ImageTextPlayData playData = new ImageTextPlayData();

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Zone_Richview(DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate posAndSizeProc)
        {
            // The picture box calls back into this zone to ask whether it is selected, to paint
            // the canvas and to handle clicks.
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(IsSelected), new PaintEventHandler(PicturePaint), new MouseEventHandler(DisplayCtrlClicked));
            // A resize by dragging queues this zone on the background worker for a fresh parse,
            // instead of parsing on the UI thread.
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);

            base.posAndSizeToTextBox = posAndSizeProc;
            this.displayCtrl.UpdatePosAndSize += new Action(UpdatePosAndSizeToTextBox);

            // The border is tied to the display control, and HaveBackground reports whether it is
            // enabled.
            borderObj = new PartitionBorder(this.displayCtrl);

            param.frameList = new List<FrameEachPicture>();

            // -1 means no item is selected, so GenerateShowBmp draws only the border until an item
            // is chosen.
            this.SelectedIndex = -1;// 默认最上层

            // From here on the previewer reads the list that PreviewParse clears and refills.
            this.multiActParticipant.SetFrameList(previewFrameList);

        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 把UI属性设置到相应的控件
        /// </summary>
        public override void UpdateUIParamToControls()
        {

        }
        /// <summary>
        /// 设置索引为index的图文单项的特效
        /// </summary>
        /// <param name="index">索引号</param>
        /// <param name="effect">特效</param>
        public void SetEffect(int index, FrameAttr effect)
        {
            // Out-of-range indexes are ignored. For colorful words the new effect is also written
            // into the word object, because SetColorfullWord and Clone rebuild the item's effect
            // from that object and would otherwise bring back the old values.
            if (index >= 0 && index < items.Count)
            {
                items[index].effect = effect;
                if (items[index].itemType == ImgTxtItemType.ColorfulWord)
                {
                    // The byte effect code is cast straight to the Effect enum, so both must use
                    // the same numbering.
                    items[index].colorfulword.effect = (Effect)effect.effect;
                    items[index].colorfulword.speed = effect.speed;
                    items[index].colorfulword.stay = effect.stayTime;
                    items[index].colorfulword.exit = effect.exitType;
                }
            }
        }
        /// <summary>
        /// 获取索引为index的图文单项的特效
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>特效</returns>
        public FrameAttr GetEffect(int index)
        {
            // Unlike the setter, an index outside the list throws ArgumentException here.
            if (index >= 0 && index < items.Count)
            {
                return items[index].effect;
            }
            else throw new ArgumentException();
        }
        /// <summary>
        /// 重新解析索引为index的项的富文本对象。该方法用来响应特效变换后
        /// 不再重新解析富文本对象也能切换预览效果
        /// </summary>
        /// <param name="index">索引号</param>
        public void ReparseRtfObj(int index)
        {
            // This only rebuilds the rich text's page bitmaps for its current effect;
            // cacheFrameList and the preview list keep their old contents until ReParse runs.
            if (index >= 0 && index < items.Count)
            {
                if (items[index].itemType == ImgTxtItemType.Text)
                {
                    items[index].rtfObj.UpdateBmpList((Effect)items[index].effect.effect);
                }
            }
        }
        /// <summary>
        /// 获取索引为index的项的路径。各种类型的路径均可以获取：
        /// 富文本对象路径，位图路径，网格化位图路径
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>返回路径</returns>
        public string GetItemPath(int index)
        {
            if (index >= 0 && index < items.Count)
            {
                // ColorfulWord and SwfText items have no file path, so they fall through to the
                // ArgumentException below, as does an out-of-range index.
                switch (items[index].itemType)
                {
                    case ImgTxtItemType.Text:
                        return items[index].rtfObj.Path;
                    case ImgTxtItemType.Bmp:
                        return items[index].imagePath;
                    case ImgTxtItemType.Grid:
                        return items[index].gridPath;
                }
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// 属性页索引号
        /// </summary>
        /// <returns></returns>
        public int GetPropertyPageIndex()
        {
            return 3;
        }

        /// <summary>
        /// 向项中添加富文本对象
        /// </summary>
        /// <param name="path">富文本对象的保存路径，根据该路径来恢复富文本对象。
        /// 当路径为空时，添加一个预配置的欢迎词</param>
        /// <param name="effect">特效</param>
        /// <param name="stay">停留时间</param>
        /// <param name="exitType">退出特效</param>
        /// <param name="defaultSpeed">速度</param>
        public void AddRtf(string path, Effect effect, byte stay, ExitType exitType, int defaultSpeed)
        {
            RtfText rtf;
            // A null or empty path gives a new rich text filled with the localized welcome
            // message; any other path reloads a saved RTF file.
            if (string.IsNullOrEmpty(path))
            {
                rtf = new RtfText();
                rtf.SetInitText(Tools.GetMsgFunc("Welcome"));
            }
            else
            {
                rtf = new RtfText(path);
            }
            ImgTxtItem item = new ImgTxtItem();
            item.rtfObj = rtf;
            item.itemType = ImgTxtItemType.Text;
            // The item's FrameAttr starts at its default values, and only the fields set here are
            // changed.
            item.effect.effect = (byte)effect;
            item.effect.stayTime = stay;
            item.effect.exitType = (byte)exitType;
            // Speed is written only when it is positive, so 0 or less keeps FrameAttr's default.
            // The int is cast to byte, so in the default unchecked context a value of 300 is
            // stored as 300 - 256 = 44.
            if (defaultSpeed > 0)
            {
                item.effect.speed = (byte)defaultSpeed;
            }
            item.caption = this.GetRtfCaption(rtf.Path);
            // The display size must be set before UpdateBmpList so that the pages are cut to the
            // zone's inner rectangle.
            rtf.DisplaySize = RectWithoutBorder.Size;
            rtf.UpdateBmpList((Effect)item.effect.effect);
            items.Add(item);
            // ReParse(false) is enough because this item's page bitmaps were built just above; the
            // other items are unchanged.
            ReParse(false);
        }

        /// <summary>
        /// 向项中添加SWF文字动画
        /// </summary>
        /// <param name="paramXml"></param>
        public void AddSwfText(string paramXml)
        {
            // No reparse runs here, and movie and swfPictures are still null, so this item adds a
            // frame with no bitmaps until GenerateAnimation fills swfPictures and parses again.
            var item = new ImgTxtItem()
            {
                itemType = ImgTxtItemType.SwfText,
                caption = GetSwfTextCaption(),
                animationParamXml = paramXml
            };
            items.Add(item);
        }

        public void AddColorFullWord(ColorfulWord colorfulWord)
        {
            // The public method adds the item and reparses. Clone uses the internal method for
            // each word and runs a single ReParse(true) at the end.
            AddColorFullWordInternal(colorfulWord);
            ReParse(false);
        }

        private void AddColorFullWordInternal(ColorfulWord colorfulWord)
        {
            var item = new ImgTxtItem()
            {
                colorfulword = colorfulWord,
                itemType = ImgTxtItemType.ColorfulWord,
                effect = { effect = (byte)colorfulWord.effect, speed = (byte)colorfulWord.speed, stayTime = (byte)colorfulWord.stay, exitType = (byte)colorfulWord.exit },
                caption = GetColorFullCaption(colorfulWord.text)
            };
            items.Add(item);
        }

        /// <summary>
        /// 设置彩色文字到索引为index的位置
        /// </summary>
        /// <param name="index">索引号</param>
        /// <param name="colorfulWord">彩色文字对象</param>
        public void SetColorfullWord(int index, ColorfulWord colorfulWord)
        {
            // An index outside the list throws ArgumentOutOfRangeException, and a valid index
            // holding another item type throws InvalidOperationException.
            if (index >= 0 && index < items.Count)
            {
                if (items[index].itemType == ImgTxtItemType.ColorfulWord)
                {
                    items[index].colorfulword = colorfulWord;
                    items[index].caption = GetColorFullCaption(colorfulWord.text);
                    // The effect is rebuilt entirely from the word, so any field of the old
                    // FrameAttr that is not listed here returns to its default.
                    items[index].effect = new FrameAttr { 
                        effect = (byte)colorfulWord.effect,
                        speed = (byte)colorfulWord.speed,
                        stayTime = (byte)colorfulWord.stay,
                        exitType = (byte)colorfulWord.exit
                    };
                    ReParse(false);
                }
                else
                {
                    throw new InvalidOperationException(string.Format("item at index {0} is not ColorfulWord", index.ToString()));
                }
            }
            else throw new ArgumentOutOfRangeException(string.Format("index:{0}", index.ToString()));
        }

        /// <summary>
        /// 获取彩色文字对象
        /// </summary>
        /// <param name="index">索引号</param>
        /// <returns>彩色文字对象</returns>
        public ColorfulWord GetColorfulWord(int index)
        {
            if (index >= 0 && index < items.Count)
            {
                if (items[index].itemType == ImgTxtItemType.ColorfulWord)
                {
                    return items[index].colorfulword;
                }
                else throw new InvalidOperationException(string.Format("item at index {0} is not ColorfulWord", index.ToString()));
            }
            else throw new ArgumentOutOfRangeException(string.Format("index:{0}", index.ToString()));
        }

        private string GetRtfCaption(string path)
        {
            // A hidden RichTextBox loads the RTF file only to get its plain text and is disposed
            // when the caption is done.
            using (RichTextBox rtb = new RichTextBox())
            {
                const int captionLen = 30;
                rtb.LoadFile(path);
                // The caption is the localized Text label, a tab, then at most 30 characters: a
                // 45-character text gives its first 30, a 12-character text appears in full.
                // LoadFile throws if the file is missing or not RTF.
                return Tools.GetMsgFunc("Text") + "\t" + rtb.Text.Substring(0, Math.Min(captionLen, rtb.Text.Length));
            }
        }

        private string GetSwfTextCaption()
        {
            return Tools.GetMsgFunc("SwfTextCaption");
        }

        private string GetImageCaption()
        {
            return Tools.GetMsgFunc("Image");
        }

        private string GetGridCaption()
        {
            // The localized string holds a backslash followed by t, which is turned here into a
            // real tab character so the caption splits the same way as the others.
            return Tools.GetMsgFunc("Grid").Replace("\\t", "\t");
        }

        private string GetColorFullCaption(string content)
        {
            // At most 10 characters of the word follow the label and tab: the text "Hello LED
            // World" becomes "Hello LED ".
            return Tools.GetMsgFunc("ColorfullWord") + "\t" + content.Substring(0, Math.Min(10, content.Length));
        }

        /// <summary>
        /// 向项中添加网格化位图项
        /// </summary>
        /// <param name="gridBmp">网格化位图</param>
        /// <param name="path">网格化位图路径，根据该路径恢复位图对象</param>
        public void AddGrid(Bitmap gridBmp, string path)
        {
            // Effect code 250 and exit type 0 are set on every new grid; GetFrameList treats 250
            // as its own case and makes one tall bitmap for it instead of cutting it into screens.
            ImgTxtItem item = new ImgTxtItem();
            item.itemType = ImgTxtItemType.Grid;
            item.gridBmp = gridBmp;
            item.gridPath = path;
            item.effect.effect = 250;
            item.effect.exitType = 0;
            item.caption = this.GetGridCaption();
            items.Add(item);
            this.ReParse(false);
        }
        /// <summary>
        /// 向项中添加位图
        /// </summary>
        /// <param name="path">位图路径</param>
        public void AddImage(string path)
        {
            ImgTxtItem item = new ImgTxtItem();
            item.itemType = ImgTxtItemType.Bmp;
            // The bitmap is loaded straight from the file, so an unreadable file or a file that is
            // not an image throws here, before anything is added to the list.
            item.bmp = new Bitmap(path);
            item.imagePath = path;
            item.caption = this.GetImageCaption();
            items.Add(item);
            this.ReParse(false);
        }
        /// <summary>
        /// 把索引为index的网格位图项重新设置为bmp。该方法用于响应
        /// 调整位图项的颜色后重置位图
        /// </summary>
        /// <param name="index">索引号</param>
        /// <param name="bmp">位图对象</param>
        public void SetGridBmp(int index, Bitmap bmp)
        {
            // Out-of-range indexes and non-grid items are ignored. No reparse runs, so the frames
            // pick up the new bitmap on the next ReParse.
            if (index >= 0 && index < items.Count)
            {
                if (items[index].itemType == ImgTxtItemType.Grid)
                {
                    items[index].gridBmp = bmp;
                }
            }
        }

        /// <summary>
        /// 移除索引为index的项
        /// </summary>
        /// <param name="index">索引号</param>
        public void RemoveItem(int index)
        {
            // RemoveAt throws for an invalid index. SelectedIndex is not adjusted and nothing is
            // reparsed, so the caller must fix the selection and call ReParse afterwards.
            items.RemoveAt(index);
        }
        /// <summary>
        /// 移除所有的项
        /// </summary>
        public void Clear()
        {
            // The cached frames and the preview list keep their contents until the next ReParse.
            items.Clear();
        }

        /// <summary>
        /// 交换两个项的位置。方法用于响应上移，下移操作 
        /// </summary>
        /// <param name="pos1">数组索引</param>
        /// <param name="pos2">数组索引</param>
        public void Chang2ItemsPos(int pos1, int pos2)
        {
            // Swapping an index with itself leaves the list unchanged. The new order reaches play
            // data and preview only after a ReParse.
            ImgTxtItem temp = items[pos1];
            items[pos1] = items[pos2];
            items[pos2] = temp;
        }

        #endregion

        void DataParse()
        {
            // The play data receives the same frame list object that PreviewParse and
            // GetFullPreviewData read.
            playData.SetFrameList(cacheFrameList);
        }

        /// <summary>
        /// 根据帧列表计算预览位图列表
        /// </summary>
        void PreviewParse()
        {
            // The list is cleared and refilled in place rather than replaced, so any holder of
            // this list object sees the new content.
            previewFrameList.Clear();
            // One FrameEachPicture value is reused for every entry; its attributes are overwritten
            // for each frame and its bitmap for each picture before it is added.
            FrameEachPicture picture = new FrameEachPicture();
            foreach (Frame frm in cacheFrameList)
            {
                picture.attr.effect = frm.effect;
                picture.attr.exitType = frm.exitType;
                picture.attr.stayTime = frm.stayTime;
                picture.attr.reserved = 0;
                picture.attr.speed = frm.speed;
                // Each bitmap becomes its own preview entry carrying its frame's attributes:
                // frames with 3 and 2 bitmaps give 5 entries. A frame with null bitmaps, such as a
                // SwfText item before its animation is generated, adds nothing.
                if (frm.bmps != null)
                {
                    foreach (Bitmap bmp in frm.bmps)
                    {
                        picture.bmp = bmp;
                        previewFrameList.Add(picture);
                    }
                }
            }
        }

        /// <summary>
        /// 窗体大小改变客户区时重新布局内容和边框等
        /// </summary>
        public override void ClientChange()
        {
            // The inner rectangle is recalculated first, because the text display sizes below and
            // the frames built by ReParse read it.
            UpdateRect();
            // 重新创建包含富文本的bmplist
            foreach (ImgTxtItem item in items)
            {
                if (item.itemType == ImgTxtItemType.Text)
                {
                    // Each text item gets the new inner size so that ReParse(true) cuts its pages
                    // to the new dimensions.
                    item.rtfObj.DisplaySize = RectWithoutBorder.Size;
                }
            }
            ReParse(true);
            Redraw();
        }

        /// <summary>
        /// 将网格化位图分割成多帧
        /// </summary>
        /// <param name="gridBmp">网格化位图</param>
        /// <returns>分割成的帧</returns>
        IEnumerable<Bitmap> GetGridBmps(Bitmap gridBmp)
        {
            // The test uses DisplaySize.Height, while the bitmaps are built on
            // RectWithoutBorder.Width.
            if (gridBmp.Height > this.DisplaySize.Height)
            {
                // A grid taller than the screen is centred to the inner width, colour-filtered for
                // the current screen colour and then cut into strips one screen high. For example,
                // with a screen 16 high a 40-pixel grid is cut by CutContinuousUpDownBmp into
                // 16-high pieces.
                gridBmp = BmpTools.ShowCenterBmp(gridBmp, new Size(RectWithoutBorder.Width, gridBmp.Height));
                BmpTools.ColorFilter(CurrentColor, gridBmp, 100, 100, 100);
                IEnumerable<FrameEachPicture> temp = Tools.CutContinuousUpDownBmp(gridBmp,
                    this.DisplaySize.Height, 250, 0);
                List<Bitmap> bmps = new List<Bitmap>();
                foreach (FrameEachPicture pic in temp) bmps.Add(pic.bmp);
                return bmps;
            }
            else
            {
                // A grid that fits becomes a single bitmap, centred on a canvas as wide as the
                // inner rectangle and at least as tall: a 10-pixel grid in a zone with an inner
                // height of 16 sits on a 16-pixel canvas.
                return new Bitmap[]{BmpTools.ShowCenterBmp(gridBmp,
                              new Size(RectWithoutBorder.Width, 
                                  Math.Max(
                                      RectWithoutBorder.Height
                                      ,gridBmp.Height)))};
            }
        }
        /// <summary>
        /// 获取帧列表
        /// </summary>
        /// <returns>帧列表</returns>
        List<Frame> GetFrameList()
        {
            // One frame per item, in list order; every frame gets play times 1, exit speed 1 and
            // two zero reserved bytes before its bitmaps are chosen by item type.
            List<Frame> rst = new List<Frame>();
            foreach (ImgTxtItem item in this.items)
            {
                // Frame is a value type, so each loop pass fills a new local and a copy is added
                // to the list.
                Frame frame;
                frame.effect = item.effect.effect;
                frame.speed = item.effect.speed;
                frame.stayTime = item.effect.stayTime;
                frame.exitType = item.effect.exitType;
                frame.playTimes = 1;
                frame.exitSpeed = 1;
                frame.reserved = new byte[2];
                frame.bmps = null;
                frame.stayTime2 = null;
                // The second stay time is computed from the item's own speed and stay, not from
                // the type-specific values set further down.
                frame.CalcStayTime2(false, item.effect.speed, item.effect.stayTime);
                switch (item.itemType)
                {
                    case ImgTxtItemType.Text:
                        // The rich-text bitmaps are adjusted with this zone's height stretch and Y
                        // offset and sized to the inner rectangle.
                        frame.bmps = PartitionHelper.GetRtfBmpList(item.rtfObj, item.effect, this.BmpHeightStretch,
                                                                   this.BmpYOffset,
                                                                   this.RectWithoutBorder.Size);
                        break;
                    case ImgTxtItemType.ColorfulWord:
                        frame.bmps = GraphicHelper.CreateGradientText(item.colorfulword.text, item.colorfulword.font, item.colorfulword.fontSize,
                            this.RectWithoutBorder.Size, item.colorfulword.effect,
                            item.colorfulword.lineSpace, item.colorfulword.colors,
                            item.colorfulword.rectBlend, item.colorfulword.angle);
                        break;
                    case ImgTxtItemType.Bmp:
                        // A picture is shown as one bitmap fitted to the inner size.
                        frame.bmps = new Bitmap[] { BmpTools.AutoAdjustBmp(item.bmp, this.RectWithoutBorder.Size) };
                        break;
                    case ImgTxtItemType.Grid:
                        // Any effect code other than 250 cuts the grid into screens through
                        // GetGridBmps.
                        if (item.effect.effect != 250)
                        {
                            frame.bmps = GetGridBmps(item.gridBmp);
                        }
                        else
                        {
                            // For code 250 the grid stays one tall bitmap. If the exit type calls
                            // for an exit run, that many black rows are appended after the
                            // content.
                            int exitLen = PartitionHelper.GetExitLen((ExitType)item.effect.exitType, RectWithoutBorder.Height);
                            Color bgColor = Color.Black;
                            Bitmap gridBmp = BmpTools.ShowCenterBmp(item.gridBmp,
                                             new Size(RectWithoutBorder.Width, item.gridBmp.Height));
                            if (exitLen > 0)
                            {
                                gridBmp = BITools.AddSpace(gridBmp, exitLen, bgColor, SpacePos.Afterward);
                            }
                            frame.bmps = new Bitmap[] { gridBmp };
                        }
                        break;
                    case ImgTxtItemType.SwfText:
                        // swfPictures is null until GenerateAnimation runs, which leaves the frame
                        // empty. The effect and exit codes are forced here whatever the item's
                        // effect holds.
                        frame.bmps = item.swfPictures;
                        frame.effect = 9;
                        frame.exitType = 1;
                        break;
                }
                rst.Add(frame);
            }
            return rst;
        }

        /// <summary>
        /// 触发事件，通知算法管理界面刷新算法管理导航控件的状态
        /// </summary>
        public void UpdateNavigationCtrl()
        {
            // Does nothing when no handler has been assigned.
            if (updateNavigationCtrl != null) updateNavigationCtrl(this);
        }

        /// <summary>
        /// 定义导航接口
        /// </summary>
        public void ShowPrevFrame()
        {
            // Paging applies only to a selected text item; any other selection ignores the
            // request. Each successful step redraws the canvas with the new current page.
            if (this.items.Count > 0 && this.SelectedIndex >= 0)
            {
                if (items[this.SelectedIndex].itemType == ImgTxtItemType.Text)
                {
                    items[this.SelectedIndex].rtfObj.ShowPrevFrame();
                    Redraw();
                }
            }
        }
        public void ShowNextFrame()
        {
            if (this.items.Count > 0 && this.SelectedIndex >= 0)
            {
                if (items[this.SelectedIndex].itemType == ImgTxtItemType.Text)
                {
                    items[this.SelectedIndex].rtfObj.ShowNextFrame();
                    Redraw();
                }
            }
        }
        public void ShowFirstFrame()
        {
            if (this.items.Count > 0 && this.SelectedIndex >= 0)
            {
                if (items[this.SelectedIndex].itemType == ImgTxtItemType.Text)
                {
                    items[this.SelectedIndex].rtfObj.ShowFirstFrame();
                    Redraw();
                }
            }
        }
        public void ShowLastFrame()
        {
            if (this.items.Count > 0 && this.SelectedIndex >= 0)
            {
                if (items[this.SelectedIndex].itemType == ImgTxtItemType.Text)
                {
                    items[this.SelectedIndex].rtfObj.ShowLastFrame();
                    Redraw();
                }
            }
        }

        /// <summary>
        /// 解析控件的数据
        /// </summary>
        /// <param name="parseRtf">true需要重新解析富文本，false不重新解析富文本</param>
        public void ReParse(bool parseRtf)
        {
            // True rebuilds every text item's page bitmaps first, which is needed after text, size
            // or position changes; false trusts the bitmaps already built.
            if (parseRtf)
            {
                // 考虑到文本内容或位置发生了改变
                // 所以需要重新解析每个富文本对象
                foreach (ImgTxtItem item in this.items)
                {
                    if (item.itemType == ImgTxtItemType.Text)
                    {
                        item.rtfObj.UpdateBmpList((Effect)item.effect.effect);
                    }
                }
            }

            // The order matters: DataParse and PreviewParse both read cacheFrameList, so it must
            // be assigned first.
            cacheFrameList = GetFrameList();// 获取帧列表
            DataParse();// 计算过屏数据帧
            PreviewParse();// 计算预览位图
            // The pager of the selected zone shows the page count just made; the background parse
            // hands it to the UI thread.
            if (Selected && displayCtrl.InvokeRequired) displayCtrl.BeginInvoke(new Action(UpdateNavigationCtrl));
            else if (Selected) UpdateNavigationCtrl();
        }
        /// <summary>
        /// 生成用于界面显示的位图
        /// </summary>
        protected override void GenerateShowBmp()
        {
            // When nothing is selected this stays null, and only the border is merged into the
            // canvas.
            Bitmap currElement = null;
            if (this.items.Count > 0 && this.SelectedIndex >= 0)
            {
                ImgTxtItem item = items[this.SelectedIndex];
                switch (item.itemType)
                {
                    case ImgTxtItemType.Text:
                        RtfText rtf = item.rtfObj;
                        // The current page is centred on the display size, shifted and stretched
                        // by the zone's bitmap settings, and colour-filtered. The background
                        // colour is appended last so that the filter does not tint it.
                        using (Bitmap temp = BmpTools.ShowCenterBmp(rtf.CurrentPage, rtf.DisplaySize))
                        {
                            Bitmap temp2 = BITools.GetMicroAdjustBmp(temp, this.BmpHeightStretch, this.BmpYOffset, true);
                            // The FilterLevel app setting is parsed on every draw, and int.Parse
                            // throws if the setting is missing or not a whole number.
                            ImageHelper.ColorFilter(temp2, GrayLevel, int.Parse(ConfigurationManager.AppSettings["FilterLevel"]));
                            currElement = ImageHelper.AppendBackground(temp2, rtf.BgColor, true);
                        }
                        break;
                    case ImgTxtItemType.Bmp:
                        currElement = BmpTools.AutoAdjustBmp(item.bmp, this.DisplaySize);
                        // The picture is fitted to the display size and then filtered for the
                        // current screen colour.
                        BmpTools.ColorFilter(CurrentColor, currElement, 100, 100, 100);
                        break;
                    case ImgTxtItemType.Grid:
                        currElement = BmpTools.ShowCenterBmp(item.gridBmp, this.DisplaySize);
                        break;
                    default:
                        // Colorful words, SWF text and unknown types have no edit-time rendering,
                        // so the zone shows its tree-node name in light grey text, or nothing if
                        // it has no node.
                        currElement = ImageHelper.NewBmp(this.RectWithoutBorder.Width, this.RectWithoutBorder.Height);
                        using (Graphics g = Graphics.FromImage(currElement))
                        {
                            var text = this.node != null ? this.node.Text : "";
                            g.DrawString(text, SystemFonts.CaptionFont, SystemBrushes.ControlLight, new RectangleF(new PointF(), new SizeF(currElement.Width, currElement.Height)));
                        }
                        break;
                }
            }
            // The merged bitmap is the full zone size, with the border bitmap and the current
            // element drawn together.
            MergeBmp merge = new MergeBmp(this.Width, this.Height,
                                           borderObj.Bmp,
                                           currElement);
            bmpShow = merge.Merge();
        }
        /// <summary>
        /// 获取预览接口
        /// </summary>
        /// <returns></returns>
        protected override LEDPreview.IPreview GetPreviewInterface()
        {
            return this.multiActParticipant;
        }
        /// <summary>
        /// 台有效的算法
        /// </summary>
        protected override void SupportedEffectsChanged()
        {
            // The previewer is given the effects the current hardware supports.
            this.multiActParticipant.Effects = this.SupportedEffects;
        }
        /// <summary>
        /// 获取节目播放数据接口
        /// </summary>
        /// <returns></returns>
        protected override ILedPartitionPlayData GetPlayData()
        {
            return playData;
        }
        /// <summary>
        /// 响应X属性的更改
        /// </summary>
        protected override void XChanged()
        {
            // Play data and previewer both use the inner rectangle, not the outer bounds, so a
            // border does not shift the content; the base class is called after they are updated.
            this.playData.SetX(this.RectWithoutBorder.X);
            this.multiActParticipant.X = this.RectWithoutBorder.X;
            base.XChanged();
        }
        /// <summary>
        /// 响应Y属性的更改
        /// </summary>
        protected override void YChanged()
        {
            this.playData.SetY(this.RectWithoutBorder.Y);
            this.multiActParticipant.Y = this.RectWithoutBorder.Y;
            base.YChanged();
        }
        /// <summary>
        /// 响应宽度属性的更改
        /// </summary>
        protected override void WidthChanged()
        {
            // Frames built earlier still carry the old size; ClientChange reparses them.
            this.playData.SetWidth(this.RectWithoutBorder.Width);
            this.multiActParticipant.Width = RectWithoutBorder.Width;
            base.WidthChanged();
        }
        /// <summary>
        /// 响应高度属性的更改
        /// </summary>
        protected override void HeightChanged()
        {
            this.playData.SetHeight(this.RectWithoutBorder.Height);
            this.multiActParticipant.Height = this.RectWithoutBorder.Height;
            base.HeightChanged();
        }

        /// <summary>
        /// 获取当前选中的富文本内容的帧总数
        /// </summary>
        /// <returns></returns>
        public int GetFrameCount()
        {
            // Only text items have multiple pages; everything else, including no selection, counts
            // 0.
            if (SelectedIndex >= 0 && SelectedIndex < items.Count)
            {
                switch (items[SelectedIndex].itemType)
                {
                    case ImgTxtItemType.Text:
                        return items[SelectedIndex].rtfObj.GetFrameCount();
                }
            }
            return 0;
        }

        /// <summary>
        /// 位图Y轴偏移改变
        /// </summary>
        protected override void BmpYOffsetChanged()
        {
            // Only play data is updated here; the cached frames pick up the new offset on the next
            // parse.
            this.playData.BmpYOffset = this.BmpYOffset;
        }

        /// <summary>
        /// 位图高度拉伸
        /// </summary>
        protected override void BmpHeightStretchChanged()
        {
            this.playData.BmpHeightStretch = this.BmpHeightStretch;
        }
        /// <summary>
        /// 解析，供工程恢复调用
        /// </summary>
        public override void Parse()
        {
            // ReParse(true) rebuilds all rich-text pages as well, since restored text objects have
            // no bitmaps yet.
            ReParse(true);
        }

        /// <summary>
        /// 操作当前区域色
        /// </summary>
        /// <param name="color"></param>
        public override void ChangeColor(ScreenColorType color)
        {
            // 设置为红色
            if (BITools.ColorIsHigh(this.CurrentColor, color))
            {
                // When ColorIsHigh holds for the current colour and the requested one, every text
                // item is recoloured red; other item types are left alone and no reparse runs.
                foreach (ImgTxtItem item in this.items)
                {
                    if (item.itemType == ImgTxtItemType.Text)
                    {
                        item.rtfObj.SetColor(Color.Red);
                    }
                }
            }
        }

        /// <summary>
        /// 更改分区名称
        /// </summary>
        public override void ChangeName(Func<string,string> getNameFunc)
        {
            if (null != node)
            {
                // The name is built from the localized ImgTxt label and the zone's Number, and
                // only when a tree node exists.
                node.Text = GenerateName(getNameFunc("ImgTxt"), Number);
            }
        }
        /// <summary>
        /// 是否可以调节位图
        /// </summary>
        /// <value></value>
        public override bool BmpAdjustable
        {
            get
            {
                // Only a selected rich-text item allows bitmap adjustment, which matches the item
                // types GenerateShowBmp adjusts.
                if (items.Count > 0 && SelectedIndex >= 0)
                {
                    if (items[SelectedIndex].itemType == ImgTxtItemType.Text)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 分区尺寸是否有效
        /// </summary>
        /// <returns></returns>
        public override bool SizeValid()
        {
            return true;
        }

        /// <summary>
        /// 切换语言
        /// </summary>
        public override void ChangeLanguage()
        {
        }

        /// <summary>
        /// 设置节目播放次数辅助字段
        /// </summary>
        /// <param name="playCountHelper">播放次数辅助字段</param>
        public override void SetProgramPlayCountHelperField(ref int playCountHelper)
        {
            // This zone always sets the helper to 0.
            playCountHelper = 0;
        }

        /// <summary>
        /// 开始预览
        /// </summary>
        public void Start()
        {
            // The previewer plays the preview list that was last filled by PreviewParse.
            multiActParticipant.Start();
        }

        #region IFullPreview 成员

        public IEnumerable<FullPreviewData> GetFullPreviewData()
        {
            List<FullPreviewData> rst = new List<FullPreviewData>();
            // Before the first parse this returns an empty list. Otherwise there is one entry per
            // frame with its effect and bitmaps, and a frame's bitmaps may be null.
            if (cacheFrameList != null)
            {
                foreach (Frame frm in cacheFrameList)
                {
                    rst.Add(new FullPreviewData { Effect = (Effect)frm.effect, Bitmaps = frm.bmps });
                }
            }
            return rst;
        }

        #endregion

        public void GenerateAnimation()
        {
            foreach (ImgTxtItem item in items)
            {
                // Each SwfText item in turn opens a modal player sized to the inner rectangle, so
                // the user sees one dialog per animation, one after another.
                if (item.itemType == ImgTxtItemType.SwfText)
                {
                    using (FormAmPlayer formAmPlayer = new FormAmPlayer())
                    {
                        formAmPlayer.Title = Tools.GetMsgFunc("GenerateAnimation");
                        // The item's movie must already be attached, through Relocate or Clone,
                        // before the player is created.
                        var animationPlayer = new AnimationPlayer(new Size(RectWithoutBorder.Width, RectWithoutBorder.Height), item.movie);
                        formAmPlayer.AddPlayer(animationPlayer);
                        formAmPlayer.ShowDialog();

                        // Whatever bitmaps the player holds when the dialog closes become the
                        // item's frame bitmaps.
                        item.swfPictures = animationPlayer.Bmps;
                    }
                }
            }
            // A full parse at the end turns the new animation bitmaps into frames and preview
            // entries.
            Parse();
        }

        /// <summary>
        /// Looks up each animation by its saved name and restores its parameters from the saved
        /// XML into the item's own copy of it; a missing movie or a failing XML load leaves the
        /// item's movie as it was.
        /// </summary>
        public void Relocate(Func<string, SwfMovie> getMovieFunc)
        {
            foreach (ImgTxtItem item in items)
            {
                if (item.itemType == ImgTxtItemType.SwfText)
                {
                    var movie = getMovieFunc(item.animationName);
                    if (movie != null)
                    {
                        try
                        {
                            // The item gets its own copy, so parameter changes do not reach the
                            // shared movie that getMovieFunc returned.
                            item.movie = movie.Clone();
                            item.animationName = item.movie.MovieData.Name;
                            // item.movie and animationName are replaced before the saved XML is
                            // parsed and applied, so a throw from this line comes after the item
                            // already holds the new copy.
                            item.movie.MovieParam.SetXmlValue(new XmlDocument() { InnerXml = item.animationParamXml }.DocumentElement);
                        }
                        catch { }
                    }
                }
            }
        }

        #region 反序列化还原对象和序列化对象代码

        /// <summary>
        /// 工程数据恢复后调用的方法(必须手工调用，反序列化机制自动调用不了)
        /// </summary>
        public void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc)
        {
            // Every non-serialized member is rebuilt here. The previewer is bound to a new preview
            // list before any parse can fill it.
            multiActParticipant = new MultiActPreviewer(false);
            previewFrameList = new List<FrameEachPicture>();
            multiActParticipant.SetFrameList(previewFrameList);

            this.node = treeNode;
            param.frameList = new List<FrameEachPicture>();
            // A loaded zone always starts unselected.
            this.Selected = false;
            this.updateNavigationCtrl = updateNavigation;
            // 显示控件
            this.displayCtrl = new DraggablePictureBox(dragLimitInfo, new IsSelectedDelegate(this.IsSelected), new PaintEventHandler(this.PicturePaint), new MouseEventHandler(this.DisplayCtrlClicked));
            this.displayCtrl.SizeChangeByDrag += new Action(DisplayCtrlDragSizeChange);

            // Only the second delegate in the array is used.
            posAndSizeToTextBox = posAndSizeProcs[1];
            this.displayCtrl.UpdatePosAndSize += new Action(this.UpdatePosAndSizeToTextBox);
            // Only text items need work here: rtfObj.AfterDeserialize. Picture and grid bitmaps
            // were already reloaded from the project files by UnPackFile, and SWF movies are
            // restored by Relocate.
            for (int i = 0; i < items.Count; i++)
            {
                switch (items[i].itemType)
                {
                    case ImgTxtItemType.Text:
                        items[i].rtfObj.AfterDeserialize();
                        break;
                    case ImgTxtItemType.Bmp:
                        break;
                    case ImgTxtItemType.Grid:
                        break;
                }
            }

            // The border is restored first and then told its rectangle and the new display
            // control, because the old control was not serialized.
            borderObj.AfterDeserialize();
            borderObj.SetRect(BorderRect);
            borderObj.PartitionCtrl = this.displayCtrl;

            // 更新lefttop控件
            displayCtrl.Left = X * Tools.ZoomNumToCellWidth(ZoomNum);
            // Grid coordinates are scaled to pixels by the cell width for the current zoom; if
            // that width is 4, X = 10 gives Left = 40 and Width = 16 gives 64.
            displayCtrl.Top = Y * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Width = Width * Tools.ZoomNumToCellWidth(ZoomNum);
            displayCtrl.Height = Height * Tools.ZoomNumToCellWidth(ZoomNum);

            // The frames are rebuilt on the background worker rather than here.
            PartitionBackgroundWorker.AddParseListItem(this);

            // This must run after the display control exists, because the OnDelKey setter writes
            // into it.
            this.OnDelKey = deleteKeyProc;
        }

        private void DisplayCtrlDragSizeChange()
        {
            // Dragging can resize the zone many times, so each resize only queues the zone for
            // parsing.
            PartitionBackgroundWorker.AddParseListItem(this);
        }
        #endregion

        #region IPackFile 成员

        /// <summary>
        ///实现 IPackFile 的 PackFile 函数打包逻辑媒质数据到目标流
        /// </summary>
        public void PackFile(Stream destStream)
        {
            // Each item is copied to the temp directory and packed in list order. Text and Bmp
            // write one entry each, Grid writes two, and ColorfulWord and SwfText write nothing,
            // because their data is serialized with the item.
            for (int i = 0; i < this.items.Count; i++)
            {
                switch (items[i].itemType)
                {
                    case ImgTxtItemType.Text:
                        this.PackFileHelper.Path = Tools.CopyToTempDir(this.items[i].rtfObj.Path);
                        this.PackFileHelper.PackFile(destStream);
                        break;
                    case ImgTxtItemType.Bmp:
                        this.PackFileHelper.Path = Tools.CopyToTempDir(this.items[i].imagePath);
                        this.PackFileHelper.PackFile(destStream);
                        break;
                    case ImgTxtItemType.Grid:
                        this.PackFileHelper.Path = Tools.CopyToTempDir(this.items[i].gridPath);
                        this.PackFileHelper.PackFile(destStream);
                        // 临时添加网格化位图，打包一下网格化位图
                        // 做这步操作是为了保证网格化位图的数据完整
                        string tempFile = Tools.GetTempFileFullPath(Tools.GenerateNewFileName());
                        this.items[i].gridBmp.Save(tempFile);
                        this.PackFileHelper.Path = tempFile;
                        this.PackFileHelper.PackFile(destStream);
                        break;
                }
            }
        }

        /// <summary>
        /// 实现IPackFile的UnPackFile函数，用于从目标流中还原媒质
        /// </summary>
        public void UnPackFile(Stream sourceStream)
        {
            // Reads entries in exactly the order PackFile wrote them, relying on the same item
            // list: one entry per Text or Bmp item and two per Grid item. Any change to one method
            // must be mirrored in the other, or every later item reads the wrong entry.
            for (int i = 0; i < this.items.Count; i++)
            {
                switch (items[i].itemType)
                {
                    case ImgTxtItemType.Text:
                        PackFileHelper.UnPackFile(sourceStream);
                        items[i].rtfObj.Path = PackFileHelper.Path;
                        break;
                    case ImgTxtItemType.Bmp:
                        PackFileHelper.UnPackFile(sourceStream);
                        items[i].imagePath = PackFileHelper.Path;
                        // The picture is loaded from the unpacked path, so imagePath now points at
                        // the extracted file rather than the original.
                        items[i].bmp = new Bitmap(items[i].imagePath);
                        break;
                    case ImgTxtItemType.Grid:
                        PackFileHelper.UnPackFile(sourceStream);
                        // 还原网格位图对象
                        items[i].gridPath = PackFileHelper.Path;
                        // The first grid entry only restores gridPath; the bitmap itself comes
                        // from the second entry, the saved copy of the edited grid.
                        PackFileHelper.UnPackFile(sourceStream);
                        items[i].gridBmp = new Bitmap(PackFileHelper.Path);
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// 克隆图文区域
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The clone is built with no drag limits and shares this zone's position-and-size
            // callback.
            Zone_Richview rst = new Zone_Richview(null, this.posAndSizeToTextBox);
            // 设置自己的独特属性
            rst.displayCtrl.Width = this.displayCtrl.Width;
            rst.displayCtrl.Height = this.displayCtrl.Height;
            rst.borderObj.UIPm = borderObj.UIPm;

            for (int i = 0; i < this.items.Count; i++)
            {
                ImgTxtItem source, dest = null;
                switch (items[i].itemType)
                {
                    case ImgTxtItemType.Text:
                        dest = new ImgTxtItem();
                        dest.itemType = ImgTxtItemType.Text;
                        dest.effect = items[i].effect;
                        // The RTF file is copied to the temp directory, so the clone edits its own
                        // file; its pages are rebuilt at this zone's inner size.
                        dest.rtfObj = new RtfText(Tools.CopyToTempDir(items[i].rtfObj.Path));
                        dest.rtfObj.DisplaySize
                            = this.RectWithoutBorder.Size;
                        dest.rtfObj.UpdateBmpList((Effect)dest.effect.effect);
                        dest.caption = this.GetRtfCaption(dest.rtfObj.Path);
                        rst.items.Add(dest);
                        break;
                    case ImgTxtItemType.Bmp:
                        dest = new ImgTxtItem();
                        dest.itemType = ImgTxtItemType.Bmp;
                        dest.imagePath = Tools.CopyToTempDir(items[i].imagePath);
                        dest.bmp = new Bitmap(dest.imagePath);
                        dest.effect = items[i].effect;
                        dest.caption = GetImageCaption();
                        rst.items.Add(dest);
                        break;
                    case ImgTxtItemType.Grid:
                        dest = new ImgTxtItem();
                        dest.itemType = ImgTxtItemType.Grid;
                        dest.gridPath = Tools.CopyToTempDir(items[i].gridPath);
                        // Clone is called on the grid bitmap, so the new item gets its own Bitmap
                        // object.
                        dest.gridBmp = items[i].gridBmp.Clone() as Bitmap;
                        dest.effect = items[i].effect;
                        dest.caption = GetGridCaption();
                        rst.items.Add(dest);
                        break;
                    case ImgTxtItemType.SwfText:
                        var item = new ImgTxtItem()
                        {
                            itemType = ImgTxtItemType.SwfText,
                            caption = GetSwfTextCaption(),
                            animationName = items[i].animationName,
                            animationParamXml = items[i].animationParamXml,
                            movie = items[i].movie.Clone()
                        };
                        rst.items.Add(item);
                        break;
                    case ImgTxtItemType.ColorfulWord:
                        source = items[i];

                        // Colorful words go through the internal add, which rebuilds caption and
                        // effect from the word and leaves parsing to the ReParse(true) at the end.
                        rst.AddColorFullWordInternal(source.colorfulword);
                        break;
                }
            }
            rst.SelectedIndex = this.SelectedIndex;
            rst.updateNavigationCtrl = this.updateNavigationCtrl;
            // The clone gets a new tree node whose Tag points back to it, with the same icon
            // index.
            rst.node = new TreeNode();
            rst.node.ImageIndex = this.TreeImgIndex;
            rst.node.SelectedImageIndex = this.TreeImgIndex;
            rst.node.Tag = rst;
            rst.posAndSize = this.posAndSize;
            rst.X = this.X;
            rst.Y = this.Y;
            rst.Width = this.Width;
            rst.Height = this.Height;
            rst.BorderEnableFlag = this.BorderEnableFlag;
            rst.BorderEffect = this.BorderEffect;
            rst.BorderSpeed = this.BorderSpeed;
            rst.BorderIndex = this.BorderIndex;
            rst.BorderColor = this.BorderColor;
            Bitmap temp = this.BorderBmp;
            if (temp != null)
                temp = temp.Clone() as Bitmap;
            rst.BorderBmp = temp;
            // A final full parse builds the clone's frames and preview list from its copied items.
            rst.ReParse(true);
            return rst;
        }
    }
}
