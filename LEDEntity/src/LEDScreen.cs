/*
 * Holds the settings of one LED screen and owns the tree node whose child nodes carry LEDProgram
 * objects in their Tag, with partition nodes one level further down. Adding a program reserves a
 * number from the SubItemCounting pool, subscribes the screen to the program's number hand-back
 * and registers the program's play data in the screen's aggregate playData. GenerateData copies
 * the basic configuration and display module into that aggregate before producing bytes. Setting
 * ZoomNum rescales every program and partition in the tree. Dispose tears the tree down from the
 * leaves up, and the serialization hooks keep the program nodes across a BinaryFormatter round
 * trip, which DeepClone relies on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LEDCommon;
using LEDPlayData;
using LEDTypes;
using System.IO;
using LEDLib;
using LEDTools;

namespace LEDEntity
{
    [Serializable]
    public class LEDScreen : ISubitemCounting, IGetPropertyPageIndex, IDisposable, ILanguage, IChangeName
    {
        private TreeNode node;
        private string screenName;
        private string screenCardType;
        private ScreenBasicConfiguration screenBasicConfig;
        private bool screenIsFastConfig;
        private GeneralModules screenGeneralModule;
        private int serialPortIndex;
        private string serialPortName;
        private CommunicationModeEnum screenCommunicationMode;
        private CommunicationEthernetModeEnum screenCommunicationEthernetMode;
        private CommunicationWifiModeEnum screenCommunicationWifiMode;
        private EthernetParameter screenEthernetParameter;
        private bool screenCommunicationIsServerOn;
        private bool commIsBroadcast;
        private ScreenOnOffPeriod screenPeriodOnOff;
        private ScreenBrightnessPeriod screenPeriodBrightness;
        private string wifissid;
        private string userPsw;

        public TreeNode Node
        {
            get { return node; }
            set { node = value; }
        }
        public int AutofitPictureSpeed
        {
            get
            {
                // The stored autofit values are returned only when the card type string starts
                // with "6"; any other type reads as the fixed defaults (speed 1, or false for
                // AutofitDisplayEnable). The constructor sets the type to "default", so these
                // getters return the defaults until the type is changed.
                if (ScreenCardType.StartsWith("6"))
                    return autofitPictureSpeed;
                else
                    return 1;
            }
            set { autofitPictureSpeed = value; }
        }
        public int AutofitRimSpeed
        {
            get
            {
                if (ScreenCardType.StartsWith("6"))
                    return autofitRimSpeed;
                else
                    return 1;
            }
            set { autofitRimSpeed = value; }
        }
        public bool AutofitDisplayEnable
        {
            get
            {
                if (ScreenCardType.StartsWith("6"))
                    return autofitDisplayEnable;
                else
                    return false;
            }
            set { autofitDisplayEnable = value; }
        }
        public string ScreenName
        {
            get { return screenName; }
            set { screenName = value; }
        }
        public string ScreenCardType
        {
            get { return screenCardType; }
            set { screenCardType = value; }
        }
        public ScreenBasicConfiguration ScreenBasicConfig
        {
            get { return screenBasicConfig; }
            set { screenBasicConfig = value; }
        }
        public bool ScreenIsFastConfig
        {
            get { return screenIsFastConfig; }
            set { screenIsFastConfig = value; }
        }
        public GeneralModules ScreenGeneralModule
        {
            get { return screenGeneralModule; }
            set { screenGeneralModule = value; }
        }
        public int SerialPortIndex
        {
            get { return serialPortIndex; }
            set { serialPortIndex = value; }
        }
        public string SerialPortName
        {
            get { return serialPortName; }
            set { serialPortName = value; }
        }
        public CommunicationModeEnum ScreenCommunicationMode
        {
            get { return screenCommunicationMode; }
            set { screenCommunicationMode = value; }
        }
        public CommunicationEthernetModeEnum ScreenCommunicationEthernetMode
        {
            get { return screenCommunicationEthernetMode; }
            set { screenCommunicationEthernetMode = value; }
        }
        public CommunicationWifiModeEnum ScreenCommunicationWifiMode
        {
            get { return screenCommunicationWifiMode; }
            set { screenCommunicationWifiMode = value; }
        }
        public EthernetParameter ScreenEthernetParameter
        {
            get { return screenEthernetParameter; }
            set { screenEthernetParameter = value; }
        }
        public bool ScreenCommunicationIsServerOn
        {
            get { return screenCommunicationIsServerOn; }
            set { screenCommunicationIsServerOn = value; }
        }
        public bool CommIsBroadcast
        {
            get { return commIsBroadcast; }
            set { commIsBroadcast = value; }
        }
        public int ZoomNum
        {
            get { return zoomNum; }
            set
            {
                // The field is written before Zoom runs because Zoom hands zoomNum down to every
                // program and partition.
                this.zoomNum = value;
                Zoom();
            }
        }
        public ScreenOnOffPeriod ScreenPeriodOnOff
        {
            get { return screenPeriodOnOff; }
            set { screenPeriodOnOff = value; }
        }
        public ScreenBrightnessPeriod ScreenPeriodBrightness
        {
            get { return screenPeriodBrightness; }
            set { screenPeriodBrightness = value; }
        }
        public int ScreenBrightness
        {
            get { return screenBrightness; }
            set { screenBrightness = value; }
        }
        public string DefaultName
        {
            get
            {
                // Built from the localized "Screen" text and the screen address, so it follows
                // both language and address changes.
                return Partition.GenerateName(LEDTools.Tools.GetMsgFunc.Invoke("Screen"), ScreenBasicConfig.ScreenAddress);
            }
        }
        public string Name
        {
            get
            {
                // The constructor gives ScreenName a value, so this fallback applies only after
                // the name is cleared to null or empty.
                if (string.IsNullOrEmpty(ScreenName))
                {
                    return DefaultName;
                }
                else return ScreenName;
            }
        }
        // 增加WIFI大屏的SSID、密码两个属性
        public string WifiSSID
        {
            get { return wifissid; }
            set { wifissid = value; }
        }

        public string UserPsw
        {
            get { return userPsw; }
            set { userPsw = value; }
        }
        public string Text
        {
            get { return null; }
        }

        public LEDCommon.ScreenColorType CurrentColor
        {
            // No color field is kept here; reads and writes go straight to the shared
            // ScreenBasicConfig object.
            get { return ScreenBasicConfig.ScreenColor; }
            set { ScreenBasicConfig.ScreenColor = value; }
        }

        public void DeleteProgram(LEDProgram program)
        {
            // Only the program's play data leaves the aggregate; its tree node and number are not
            // touched here.
            playData.Remove(program.GetPlayData());
        }

        public bool CanAddBackground()
        {
            return true;
        }

        public byte[] GenerateData()
        {
            // Configuration and display module are copied in on every call, so the bytes reflect
            // the settings at the moment of generation.
            playData.Screen = ScreenBasicConfig;
            playData.Display = ScreenGeneralModule.module_dc;
            return playData.GenerateData();
        }
        public void ChangeLanguage()
        {
            UpdateNodeText();
        }
        private bool disposed = false;
        private int autofitPictureSpeed;
        private int autofitRimSpeed;
        private bool autofitDisplayEnable;
        /// <summary>
        /// Starting brightness is 32; zoom starts at 1.
        /// </summary>
        private int screenBrightness = 32;
        private int zoomNum = 1;
        private SubItemCounting subItemCounting;
        /// <summary>
        /// Aggregate of the play data of all programs, kept in step with the child nodes by the Add
        /// and Delete methods.
        /// </summary>
        LEDPlayData.LedScreenPlayData playData = new LEDPlayData.LedScreenPlayData();
        public LEDScreen(TreeNode sourceNode)
        {
            node = sourceNode;
            // The number pool is capped at MAX_PROGRAM_COUNT (0xffff, so 65535 numbers).
            subItemCounting = new SubItemCounting(MAX_PROGRAM_COUNT);
            // The basic configuration must exist before the next lines, because the default name
            // reads its address.
            ScreenBasicConfig = new ScreenBasicConfiguration();
            ScreenGeneralModule = new GeneralModules();
            ScreenEthernetParameter = new EthernetParameter();
            ScreenName = "Screen-" + ScreenBasicConfig.ScreenAddress.ToString();
            ScreenCardType = "default";
            ScreenIsFastConfig = true;
            SerialPortIndex = 0;
            SerialPortName = "default";
            ScreenCommunicationMode = CommunicationModeEnum.UDisk;
            ScreenCommunicationEthernetMode = CommunicationEthernetModeEnum.Broadcast;
            ScreenCommunicationWifiMode = CommunicationWifiModeEnum.SSID;
            ScreenCommunicationIsServerOn = false;
            CommIsBroadcast = true;
            ScreenPeriodOnOff = new ScreenOnOffPeriod();
            ScreenPeriodBrightness = new ScreenBrightnessPeriod();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (node != null)
                    {
                        // The address is announced before teardown so the listener can take back
                        // the screen's number while the configuration is still there.
                        if (deleteEvent != null)
                        {
                            deleteEvent(ScreenBasicConfig.ScreenAddress);
                        }
                        LEDProgram obj = null;
                        // Walking from the last child down keeps every remaining index valid even
                        // if a program's Dispose removes its own node from this collection.
                        for (int i = node.Nodes.Count - 1; i >= 0; i--)
                        {
                            obj = (LEDProgram)(node.Nodes[i].Tag);
                            obj.Dispose();
                        }
                        playData.Clear();
                        node.Remove();
                    }
                }
                // The node is dropped even when disposing is false, and the disposed flag makes
                // any later call a no-op.
                node = null;
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void ChangeName()
        {
            if (node != null)
            {
                // Overwrites any custom name; for example, if the localized text is "Screen" and
                // the address is 3, the node shows "Screen-3".
                ScreenName = string.Format("{0}-{1}", LEDTools.Tools.GetMsgFunc.Invoke("Screen"), ScreenBasicConfig.ScreenAddress);
                node.Text = ScreenName;
            }
        }

        public LEDScreen DeepClone()
        {
            // The whole graph is copied, tree node and programs included; the NonSerialized
            // deleteEvent and progressbarStatus come back null in the clone, and the lazy
            // ProgressbarStatus getter rebuilds the latter on first use.
            MemoryStream ms = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(ms, this);
            ms.Position = 0;
            return bf.Deserialize(ms) as LEDScreen;
        }
        #region 由主界面调用实现编号与可用编号记录之间的关联
        /// <summary>
        /// Not serialized, so a cloned or deserialized screen has no listener until one is attached
        /// again.
        /// </summary>
        [NonSerialized]
        public RecoverItemNumDelegate deleteEvent;

        public int TreeImgIndex
        {
            get
            {
                return 12;
            }
        }
        const int MAX_PROGRAM_COUNT = 0xffff;

        public int GetPropertyPageIndex()
        {
            return 0;
        }

        public int GetNextItemNum()
        {
            // The numbering calls below all forward to subItemCounting, which tracks which program
            // numbers are taken.
            return subItemCounting.GetNextItemNum();
        }
        public void RecoverItemNum(int itemNum)
        {
            subItemCounting.RecoverItemNum(itemNum);
        }
        public void MakeNumUsed(int itemNum)
        {
            subItemCounting.MakeNumUsed(itemNum);
        }
        public void ClearNumUsed()
        {
            subItemCounting.Recounting();
        }

        public void AddProgramRecoverNumProc(LEDProgram programObj)
        {
            // When the program raises recoverNum, its number goes back to this screen's pool and
            // can be handed out again.
            programObj.recoverNum += new RecoverItemNumDelegate(RecoverItemNum);
        }

        public void AddExistedProgram(LEDProgram program)
        {
            // A program built elsewhere gets a fresh number from this screen in place of whatever
            // number it carried.
            int programNumber = GetNextItemNum();
            program.Number = programNumber;
            MakeNumUsed(programNumber);
            AddProgramRecoverNumProc(program);
            program.ChangeLanguage();
            node.Nodes.Add(program.Node);
            // some init
            program.Zoom();
            foreach (TreeNode n in program.Node.Nodes)
            {
                (n.Tag as Partition).Zoom();
            }

            playData.Add(program.GetPlayData());
        }

        public void AddDeserializeProgram(LEDProgram program)
        {
            // Only the play data is registered; the tree node and number are left as they are.
            playData.Add(program.GetPlayData());
        }

        public TreeNode AddProgram(Control displayPanel)
        {
            // The number is reserved before the program exists and is marked used right after it
            // is assigned.
            int itemNum = GetNextItemNum();
            TreeNode newNode = node.Nodes.Add("");
            int cellWidth = Tools.ZoomNumToCellWidth(ZoomNum);
            // The display size is the screen size in LED units times the cell width for the
            // current zoom; for example, a 64x32 screen with a cell width of 4 gets a 256x128
            // canvas.
            LEDProgram program = new LEDProgram(newNode, displayPanel, ScreenBasicConfig.ScreenWidth * cellWidth, ScreenBasicConfig.ScreenHeight * cellWidth);
            program.Number = itemNum;
            MakeNumUsed(itemNum);
            program.ChangeName(LEDTools.Tools.GetMsgFunc);
            AddProgramRecoverNumProc(program);
            // The Tag must be set before MultiProgramDefaultPlayTypeCheck, which reads the Tag of
            // every child node, this new one included.
            newNode.Tag = program;
            program.DragInfoZoomNum = ZoomNum;
            MultiProgramDefaultPlayTypeCheck();
            playData.Add(program.GetPlayData());
            newNode.ImageIndex = program.TreeImgIndex;
            newNode.SelectedImageIndex = program.TreeImgIndex;
            return newNode;
        }

        /// <summary>
        /// 确保，当存在多个节目时，所有的节目的默认播放方式不是一直播放
        /// </summary>
        public void MultiProgramDefaultPlayTypeCheck()
        {
            // With several programs, any endless program is switched to play once by count; with
            // exactly one, that program is forced back to endless play. No programs means nothing
            // changes.
            if (node.Nodes.Count > 1)
            {
                LEDProgram program = null;
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    program = node.Nodes[i].Tag as LEDProgram;
                    if (program.PlayCountMode == PlayCountMode.EndlessPlay)
                    {
                        program.PlayCountMode = PlayCountMode.PlayByCount;
                        program.PlayCount = 1;
                    }
                }
            }
            else if (node.Nodes.Count == 1)
            {
                LEDProgram program = node.Nodes[0].Tag as LEDProgram;
                program.PlayCountMode = PlayCountMode.EndlessPlay;
            }
        }

        public TreeNode AddPartition(TreeNode programNode, Partition obj)
        {
            TreeNode newNode = programNode.Nodes.Add("");
            newNode.Tag = obj;
            obj.Node = newNode;
            LEDProgram pro = (LEDProgram)programNode.Tag;
            // Size is a struct, so this is a copy and the program's control keeps its size.
            Size s = pro.DisplayCtrl.Size;
            // The border is taken off both sides. For example, a 256x128 control with border
            // height 1 and cell width 4 leaves 248x120.
            s.Height -= pro.BorderObj.BorderHeight * 2 * Tools.ZoomNumToCellWidth(zoomNum);
            s.Width -= pro.BorderObj.BorderHeight * 2 * Tools.ZoomNumToCellWidth(zoomNum);
            // The default size is scaled to the zoom and clipped to the free area; with a default
            // of 32x16 units at cell width 4 this gives min(248, 128) = 128 by min(120, 64) = 64.
            int width = Math.Min(s.Width, obj.DefaultSize.Width * Tools.ZoomNumToCellWidth(zoomNum));
            int height = Math.Min(s.Height, obj.DefaultSize.Height * Tools.ZoomNumToCellWidth(zoomNum));
            //这个属性设置时，会导致判断视频分区是否大于显示检测的size
            obj.Width = Tools.GetActualSize(width, zoomNum);
            // The logical size comes from the clipped pixel size, so the stored width and height
            // agree with the control size set next.
            obj.Height = Tools.GetActualSize(height, zoomNum);
            obj.DisplayCtrl.Width = width;
            obj.DisplayCtrl.Height = height;
            // The partition starts just inside the border, at the top-left corner.
            obj.DisplayCtrl.Left = pro.BorderObj.BorderHeight * Tools.ZoomNumToCellWidth(zoomNum);
            obj.DisplayCtrl.Top = pro.BorderObj.BorderHeight * Tools.ZoomNumToCellWidth(zoomNum);
            // Runs after size and position are set so the rectangle is computed from the final
            // values.
            obj.UpdateRect();
            newNode.ImageIndex = obj.TreeImgIndex;
            newNode.SelectedImageIndex = obj.TreeImgIndex;
            return newNode;
        }

        #endregion

        public void UpdateNodeText()
        {
            if (node != null)
            {
                node.Text = Text;
            }
        }

        public void ClearPrograms()
        {
            LEDProgram program = null;
            // Goes from the last child down, removing each program's play data before it is
            // disposed.
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
            {
                program = (LEDProgram)node.Nodes[i].Tag;
                DeleteProgram(program);
                program.Dispose();
            }
        }

        private void Zoom()
        {
            // Every program and partition Tag must implement IZoomObserver for this walk to
            // succeed.
            foreach (TreeNode progNode in node.Nodes)
            {
                // The program lays out its partitions with the zoom kept in its drag limits, so the
                // new zoom is handed down before it rescales.
                (progNode.Tag as LEDProgram).DragInfoZoomNum = zoomNum;
                (progNode.Tag as IZoomObserver).Zoom();
                // Inside each program, its partitions are rescaled after the program itself.
                foreach (TreeNode partNode in progNode.Nodes)
                {
                    (partNode.Tag as IZoomObserver).Zoom();
                }
            }
        }

        private void UIParamToParam()
        {
        }

        [NonSerialized]
        private ProgressbarStatus progressbarStatus;
        /// <summary>
        /// Busy state shown while the partitions of this screen are parsed in the background.
        /// </summary>
        public ProgressbarStatus ProgressbarStatus
        {
            get
            {
                // Created on first access; being NonSerialized, it is also rebuilt this way after
                // cloning or deserialization.
                if (progressbarStatus == null)
                {
                    progressbarStatus = new ProgressbarStatus(this);
                }
                return progressbarStatus;
            }
        }

        /// <summary>
        /// Mono's BinaryFormatter drops the child nodes of a TreeNode, so the program nodes are
        /// also kept in this list while serializing and put back when they are missing.
        /// </summary>
        private List<TreeNode> programNodes;

        [System.Runtime.Serialization.OnSerializing]
        private void OnSerializing(System.Runtime.Serialization.StreamingContext context)
        {
            // A fresh snapshot of the children is taken on each serialization, and it is null when
            // the screen has no node.
            programNodes = node == null ? null : new List<TreeNode>(System.Linq.Enumerable.Cast<TreeNode>(node.Nodes));
        }

        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // The saved nodes are put back only when the node came back with no children, so a
            // runtime that keeps them does not get them twice.
            if (node != null && node.Nodes.Count == 0 && programNodes != null)
            {
                node.Nodes.AddRange(programNodes.ToArray());
            }
            // The list is dropped afterwards so it holds no references between round trips.
            programNodes = null;
        }

        public void ChangeName(Func<string, string> getNameFunc)
        {
            if (node != null)
            {
                // Name gives the custom ScreenName, or DefaultName when that is empty.
                node.Text = this.Name;
            }
        }
    }
}
