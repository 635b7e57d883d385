/*
 * Declares the small contracts that the editor's tree objects implement: renaming, recolouring,
 * resizing, zoom, sub-item numbering, frame navigation, media packing and rebuilding after load.
 * It also declares the delegates and event args these objects pass between them, and the
 * drag-limit holder shared by a programme's partitions. Several enums give two names to one value,
 * so either spelling stands for the same stored number.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDEffect;
using LEDPlayData;
using LEDPreview;

namespace LEDEntity
{
    /// <summary>
    /// 切换界面语言
    /// </summary>
    public interface ILanguage
    {
        void ChangeLanguage();
    }

    /// <summary>
    /// 属性页接收树节点上选中的对象
    /// </summary>
    public interface IReceiveObj
    {
        void ReceiveObj(object obj);
    }

    /// <summary>
    /// 树节点对象对应的属性页索引
    /// </summary>
    public interface IGetPropertyPageIndex
    {
        int GetPropertyPageIndex();
    }

    public interface IChangeName
    {
        /// <summary>
        /// getNameFunc maps a text key to its display text; LEDProgram passes the key "Program" and
        /// builds the node text from the result and its own number.
        /// </summary>
        void ChangeName(Func<string, string> getNameFunc);
    }

    public interface IChangeColor
    {
        void ChangeColor(ScreenColorType color);
    }

    public interface IChangeSize
    {
        void ChangeSize(Size sz);
    }

    /// <summary>
    /// 子项编号的分配与回收
    /// </summary>
    public interface ISubitemCounting
    {
        /// <summary>
        /// In LEDProgram a returned number is not taken until MakeNumUsed marks it, and -1 from its
        /// counter means no number is free.
        /// </summary>
        int GetNextItemNum();
        /// <summary>
        /// LEDProgram calls this when a partition is deleted, so the number can be handed out
        /// again.
        /// </summary>
        void RecoverItemNum(int itemNum);
        void MakeNumUsed(int itemNum);
    }

    public interface IZoomObserver
    {
        void Zoom();
    }

    /// <summary>
    /// 按帧浏览分区的预览位图(导航控件)
    /// </summary>
    public interface IBmpNavigation
    {
        bool Navigationable { get; }
        /// <summary>
        /// Index of the preview frame being shown; GetFrameCount gives the upper bound for it.
        /// </summary>
        int BmpFrameIndex { get; set; }
        int GetFrameCount();
        void ShowPrevFrame();
        void ShowNextFrame();
        void ShowFirstFrame();
        void ShowLastFrame();
        void UpdateNavigationCtrl();
    }

    /// <summary>
    /// 把分区的媒体文件打包进工程文件/从工程文件还原
    /// </summary>
    public interface IPackFile
    {
        /// <summary>
        /// A stream can hold several records, so unpacking must read them in the same order they
        /// were packed.
        /// </summary>
        void PackFile(Stream destStream);
        void UnPackFile(Stream sourceStream);
    }

    /// <summary>
    /// 工程反序列化后重建分区不参与序列化的部分
    /// </summary>
    public interface IPartitionAfterDeserialize
    {
        /// <summary>
        /// Receives again the things that are not serialized: the tree node, the shared drag
        /// limits, the position/size text-box updaters, the navigation updater and the Delete-key
        /// handler.
        /// </summary>
        void AfterDeserialize(TreeNode treeNode, DragInfo dragLimitInfo, UpdatePartitionPosAndSizeToTextBoxDelegate[] posAndSizeProcs, UpdateNavigationCtrlDelegate updateNavigation, KeyEventHandler deleteKeyProc);
    }

    /// <summary>
    /// 含SWF文字动画的分区
    /// </summary>
    public interface ISwfText
    {
        void GenerateAnimation();
        /// <summary>
        /// getMovieFunc maps a string to the SwfMovie the partition should use after it is
        /// relocated.
        /// </summary>
        void Relocate(Func<string, SwfMovie> getMovieFunc);
    }

    /// <summary>
    /// 含SWF背景动画的分区
    /// </summary>
    public interface IAnimationable
    {
        void GenerateAnimation();
        void Relocate(Func<string, SwfMovie> getMovieFunc);
    }

    /// <summary>
    /// Values are in the same cell units as the partition's X, Y, Width and Height.
    /// </summary>
    public delegate void UpdatePartitionPosAndSizeToTextBoxDelegate(int x, int y, int width, int height);

    public delegate void UpdateNavigationCtrlDelegate(object sender);

    public delegate void RecoverItemNumDelegate(int itemNum);

    public delegate bool IsSelectedDelegate();

    public delegate void CreateBorderQueryDelegate();

    /// <summary>
    /// 边框启用状态改变时带出的播放数据与预览接口
    /// </summary>
    public class PlayDataWrapperEnabledChangeArgs : EventArgs
    {
        /// <summary>
        /// LEDProgram's handler adds Previewer and PlayData when Enabled is true and removes them
        /// when it is false.
        /// </summary>
        public bool Enabled { get; set; }
        public IPreview Previewer { get; set; }
        public ILedPartitionPlayData PlayData { get; set; }
    }

    /// <summary>
    /// 分区拖动的限制：父控件(节目显示控件)、节目边框高度和缩放等级
    /// </summary>
    public class DragInfo
    {
        /// <summary>
        /// The programme's display control; every partition of a programme holds this same DragInfo
        /// object.
        /// </summary>
        public Control Ctrl { get; set; }
        /// <summary>
        /// Kept current by LEDProgram.OnBorderChanged whenever the programme border changes.
        /// </summary>
        public int BorderHeight { get; set; }
        /// <summary>
        /// LEDProgram.ZoomNum reads and writes this value directly.
        /// </summary>
        public int ZoomNum { get; set; }
    }

    /// <summary>
    /// 节目播放次数方式。两套名称取同一值
    /// </summary>
    public enum PlayCountMode
    {
        EndlessPlay = 0,
        /// <summary>
        /// Because two names share a value, ToString of the value cannot tell them apart, and a
        /// switch cannot use both names as case labels.
        /// </summary>
        Endless = EndlessPlay,
        PlayByCount = 1,
        Count = PlayByCount,
    }

    /// <summary>
    /// 通讯方式。两套名称取同一值(工程文件中保存的是数值)
    /// </summary>
    public enum CommunicationModeEnum
    {
        UDisk = 0,
        Udisk = UDisk,
        SerialPort = 1,
        /// <summary>
        /// Alias of SerialPort; both names store 1.
        /// </summary>
        COM = SerialPort,
        Ethernet = 2,
        Wifi = 3,
        /// <summary>
        /// Wi-Fi屏以TCP客户端方式连接控制卡
        /// </summary>
        TCPClient = Wifi,
    }

    public enum CommunicationEthernetModeEnum
    {
        Broadcast = 0,
        FixedIP = 1,
        /// <summary>
        /// 按屏的IP发送UDP，即固定IP方式
        /// </summary>
        UDP = FixedIP,
        Server = 2,
        /// <summary>
        /// Alias of Server; both names store 2.
        /// </summary>
        TCPServer = Server,
    }

    public enum CommunicationWifiModeEnum
    {
        SSID = 0,
        /// <summary>
        /// Alias of SSID; both names store 0.
        /// </summary>
        Ssid = SSID,
        FixedIP = 1,
    }
}
