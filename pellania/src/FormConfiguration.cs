/*
 * Lets the user add, remove and edit LED screen settings in a dialog. Each node of the left tree
 * maps through screenDictionary to a ScreenInfo, which holds the LEDScreen plus a New, Orgin or
 * Modified state; the caller reads NewScreenList and ModifiedScreenList after the dialog closes.
 * Control edits flow into the selected screen through ScreenConfigurationChanged. ParameterToUI
 * flows the other way whenever a node is selected, a file is loaded, the device is read or the
 * advanced dialog is used. The Events switch is turned off around code-driven control updates so
 * those updates are not written back as user edits. Communication buttons start an asynchronous
 * write or read for the selected screen and disable the form until the completion handler
 * re-enables it, and closing the form checks every screen against its product's limits.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Drawing;

using LEDCommon;
using LEDEntity;

using LEDCommunication;
using LEDCardFunctions;
using LEDTypes;
using LEDTools;



namespace pellania
{
    /// <summary>
    /// 配置窗口
    /// </summary>
    public partial class FormConfiguration : Form
    {
        // 屏幕信息列表，包含内建的屏和添加的屏
        private Dictionary<TreeNode, ScreenInfo> screenDictionary = new Dictionary<TreeNode, ScreenInfo>();
        // 模组信息
        private Dictionary<string, GeneralModules> screenGeneralModules = new Dictionary<string, GeneralModules>();
        // 广播或单机
        private bool broadcast;

        /// <summary>
        /// Switch read by the change handlers that test Enabled. Code that sets controls itself
        /// calls TryDisable first and Enable afterwards, so values pushed by ParameterToUI,
        /// AdvanceClick or ScreenConfigurationChanged are not read back as user edits and do not
        /// mark Orgin screens as Modified.
        /// </summary>
        private EventSwitchEx Events = new EventSwitchEx();


        /// <summary>
        /// 配置窗口构造函数
        /// </summary>
        /// <param name="screens">已有屏幕列表</param>
        /// <param name="isBroadcast">多屏或单机标志</param>
        public FormConfiguration(IEnumerable<LEDScreen> screens, bool isBroadcast)
        {
            // Creates the designer controls; every later step in the constructor works on them.
            InitializeComponent();
            // Replaces the designer captions with translated text before any list is filled.
            ApplyResource();
            // Sets the form icon from the shared icon helper.
            PicturesIconsManagerHelper.LoadIconToForm(this);
            // 多屏或单机标志
            this.broadcast = isBroadcast;
            // 加载已有屏幕
            LoadScreens(screens);

            // InitControls runs after LoadScreens and before RegControls, so its default values
            // are written while no change handler is attached and no loaded screen is touched.
            InitControls();

            // Attaches the handlers and then selects the first node. That selection fires
            // AfterSelect and fills the controls through ParameterToUI, which needs the dictionary
            // entries that LoadScreens created.
            RegControls();

            // RegControls has already enabled Events at its end; this call leaves the handlers
            // active once the constructor returns.
            Events.Enable();      
        }

        private void ApplyResource()
        {
            // Logs the form's Name so language-loading problems can be traced per form.
            Logger.Log(string.Format("multilanguage:{0}", Name));
            // Translates the form's controls through the shared multi-language helper. The
            // assignments below then set each communication-page caption from its own message key,
            // and each key is the same text as the designer caption.
            LEDCommon.MultiLanguage.HandleAllControls(this);

            // The UDisk and serial-port page captions come first; the Config and Read keys are
            // reused by the serial, Ethernet and Wi-Fi pages.
            buttonUDiskSave.Text = Tools.GetMsgFunc("SaveAndExit");
            buttonSerialPortConfig.Text = Tools.GetMsgFunc("Config");
            buttonSerialportRead.Text = Tools.GetMsgFunc("Read");
            labelSerialPort.Text = Tools.GetMsgFunc("COM");
            radioButtonBroadcast.Text = Tools.GetMsgFunc("Broadcast");
            radioButtonFixedIP.Text = Tools.GetMsgFunc("FixedIP");
            radioButtonServer.Text = Tools.GetMsgFunc("Server");
            
            // These are the Ethernet page captions, including the IP and PORT labels and the
            // server and Ethernet-setting buttons.
            labelIP.Text = Tools.GetMsgFunc("IP");
            labelPort.Text = Tools.GetMsgFunc("PORT");
            buttonStartServer.Text = Tools.GetMsgFunc("StartServer");
            buttonEthernetSet.Text = Tools.GetMsgFunc("EthernetConfig");
            buttonEthernetConfig.Text = Tools.GetMsgFunc("Config");
            buttonEthernetRead.Text = Tools.GetMsgFunc("Read");
            // These are the Wi-Fi page captions, including the hint label next to the connect
            // button.
            buttonConnectWifi.Text = Tools.GetMsgFunc("ConnectWifi");
            labelSSID.Text = Tools.GetMsgFunc("ConnectToLED6WXXXXX");
            buttonWifiConfig.Text = Tools.GetMsgFunc("Config");
            buttonWifiRead.Text = Tools.GetMsgFunc("Read");
        }
    
        #region 对外属性

        /// <summary>
        /// 得到配置后生成的屏幕列表
        /// </summary>
        internal IEnumerable<LEDScreen> NewScreenList
        {
            // Builds a fresh list on every read, in dictionary order. Screens that came in through
            // the constructor are never returned here, because their state is Orgin or Modified
            // and never New.
            get
            {
                List<LEDScreen> Screens = new List<LEDScreen>();
                // 遍历屏列表
                foreach (ScreenInfo info in screenDictionary.Values)
                {
                    // 只读取新增的屏
                    if (info.State == ScreenState.New)
                    {
                        // Deleting a screen removes its entry from screenDictionary, so a screen
                        // added and then deleted in the same session is not returned.
                        Screens.Add(info.Screen);
                    }
                }

                // The list is empty when no screen was added during this session.
                return Screens;
            }
        }

        /// <summary>
        /// 得到配置后修改过的屏幕列表
        /// </summary>
        internal IEnumerable<ScreenInfo> ModifiedScreenList
        {
            // Only screens passed to the constructor can reach Modified. ScreenStateModified
            // promotes Orgin to Modified and leaves New alone, so a new screen that is edited
            // later stays in NewScreenList only.
            get
            {
                List<ScreenInfo> ModifiedScreen = new List<ScreenInfo>();

                foreach (var info in screenDictionary.Values)
                {
                    if (info.State == ScreenState.Modified)
                    {
                        // The whole ScreenInfo is returned, not just the screen, so the caller
                        // also gets the original width, height, color and card name that
                        // LoadScreens saved. These can be compared with the edited values.
                        ModifiedScreen.Add(info);
                    }
                }

                return ModifiedScreen;
            }
        }

        #endregion

        #region 当前配置更新
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControls()
        {
            #region 当前配置

            //加载模组信息
            LoadGeneralModules();

            // 缺省设置列表
            this.textBoxScreenName.Text = Tools.GetMsgFunc("Screen") + "-1";
            // The address box is read-only. Its text changes only through code: "1" here, or the
            // screen's int address written by ParameterToUI.
            this.textBoxScreenAddress.Text = "1";                    // 缺省显示屏号 -1
            this.textBoxScreenAddress.ReadOnly = true;
            // The combo is cleared and the translated default entry is added first. Elsewhere,
            // SelectedIndex > 0 is the test for whether a product model is chosen.
            this.comboBoxCardType.Items.Clear();                //类型 --
            this.comboBoxCardType.Items.Add(Tools.GetMsgFunc("default"));

            // The product list is an optional comma-separated text file in the product folder.
            if (File.Exists(PathManager.ProductPath + "products.txt"))
            {
                // 加载产品列表
                try
                {
                    string PathList = File.ReadAllText(PathManager.ProductPath + "products.txt");
                    // Split keeps every piece as given, so the text "A,B" gives the items "A" and
                    // "B" after the default. Names are added untranslated because
                    // CardLimitedHelper.GetProductInfoByType later looks products up by this same
                    // text.
                    string[] Apss = PathList.Split(',');

                    foreach (string path in Apss)
                    {
                        comboBoxCardType.Items.Add(path);
                    }
                }
                catch (Exception ex)
                {
                    // If reading fails, the combo keeps whatever items were added and the dialog
                    // keeps working.
                    Logger.Log(string.Format("LoadProducts Exception:{0}", ex.Message));
                }
            }

            // Selects the default entry.
            this.comboBoxCardType.SelectedIndex = 0;                  //"默认"

            // The spinners keep their default minimum of 0, and the maximum is raised so large
            // screens fit. Width steps by 8 pixels and starts at 256.
            this.numericUpDownScreenWidth.Maximum = int.MaxValue;
            this.numericUpDownScreenWidth.Increment = 8;
            this.numericUpDownScreenWidth.Value = 256;

            // The module-count spinners show one decimal place and step by 0.5, so half modules
            // can be entered. 32 is only a starting value, replaced once a catalogue module is
            // matched.
            this.numericUpDownWidthModules.DecimalPlaces = 1;
            this.numericUpDownWidthModules.Maximum = int.MaxValue;
            this.numericUpDownWidthModules.Increment = new decimal(0.5);
            this.numericUpDownWidthModules.Value = 32;

            // Height follows the same rule: it steps by 8 and starts at 32 pixels.
            this.numericUpDownScreenHeight.Maximum = int.MaxValue;
            this.numericUpDownScreenHeight.Increment = 8;
            this.numericUpDownScreenHeight.Value = 32;

            // The height module count also uses one decimal place and 0.5 steps, starting at 8.
            this.numericUpDownHeightModules.DecimalPlaces = 1;
            this.numericUpDownHeightModules.Maximum = int.MaxValue;
            this.numericUpDownHeightModules.Increment = new decimal(0.5);
            this.numericUpDownHeightModules.Value = 8;

            // Item order matters here. ScreenConfigurationChanged casts SelectedIndex straight to
            // ScreenColorType and treats index 2 as full color (clrFull).
            this.comboBoxScreenColor.Items.Clear();              //颜色--单红。。
            this.comboBoxScreenColor.Items.Add(Tools.GetMsgFunc("SingleColor"));
            this.comboBoxScreenColor.Items.Add(Tools.GetMsgFunc("DoubleColor"));
            this.comboBoxScreenColor.Items.Add(Tools.GetMsgFunc("TripleColor"));
            this.comboBoxScreenColor.SelectedIndex = 0;             //"单红"

            // There are eight gray levels. The screen stores SelectedIndex + 1, so NoGray is
            // stored as 1 and Gray256 as 8, and LimitationCheckSize multiplies its RAM estimate by
            // that stored number.
            this.comboBoxScreenGray.Items.Clear();               //灰度--无灰度--256灰度
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("NoGray"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray4"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray8"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray16"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray32"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray64"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray128"));
            this.comboBoxScreenGray.Items.Add(Tools.GetMsgFunc("Gray256"));
            this.comboBoxScreenGray.SelectedIndex = 0;             //"无灰度"


            // The module list is left empty here. LoadGeneralModulesComboBox fills it for the
            // color of the screen that ParameterToUI shows.
            this.comboBoxGeneralModules.Items.Clear();
            this.textBoxGeneralModulesInfo.Text = Tools.GetMsgFunc(Tools.GetMsgFunc("Description"));
            this.textBoxGeneralModulesInfo.ReadOnly = true;

            // This checkbox becomes ScreenIsFastConfig, which the config write sends together with
            // the display data.
            this.checkBoxIncludingDisplay.Checked = true;
            #endregion

            #region 通信方式
            // The transport defaults to UDisk, with the matching page 0 shown.
            this.radioButtonUDisk.Checked = true;
            this.radioButtonSerialPort.Checked = false;
            this.radioButtonEthernet.Checked = false;
            this.radioButtonWifi.Checked = false;
            tabControl1.SelectedIndex = 0;

            this.comboBoxSerialportNames.Items.Clear();
            // When ports exist, item 0 is the translated default and the port names follow, so a
            // real port has index 1 or higher. With no ports, the single NoCOM item sits at index
            // 0. SerialPortIndex stores this index.
            if (SerialPort.GetPortNames().Length > 0)
            {
                this.comboBoxSerialportNames.Items.Add(Tools.GetMsgFunc("default"));
                foreach (var com in SerialPort.GetPortNames())
                {
                    this.comboBoxSerialportNames.Items.Add(com);
                }
            }
            else
            {
                this.comboBoxSerialportNames.Items.Add(Tools.GetMsgFunc("NoCOM"));
            }

            // Selects the first item, either the default entry or NoCOM.
            this.comboBoxSerialportNames.SelectedIndex = 0;

            // The Ethernet submode defaults to broadcast.
            this.radioButtonBroadcast.Checked = true;
            this.radioButtonFixedIP.Checked = false;
            this.radioButtonServer.Checked = false;

            // Broadcast needs no target address, so the IP box and port spinner are enabled only
            // for FixedIP or Server, and StartServer only in Server mode. The same three lines
            // recur in ScreenConfigurationChanged and ParameterToUI.
            this.textBoxIP.Enabled = !radioButtonBroadcast.Checked;
            this.numericUpDownPort.Enabled = !radioButtonBroadcast.Checked;
            this.buttonStartServer.Enabled = radioButtonServer.Checked;
            #endregion


            // The status bar starts with the translated Ready text.
            ShowMessage(Tools.GetMsgFunc("Ready"));

            // Hides the tab strip; from here on, only code chooses the page.
            InitTabControl();
        }

        /// <summary>
        /// 从xml文件加载模组信息
        /// </summary>
        private void LoadGeneralModules()
        {
            // Every file matching the pattern in GeneralModulePath is parsed as a module
            // description.
            string[] pathes = Directory.GetFiles(PathManager.GeneralModulePath, "*xml");
            Logger.Log("LoadGeneralModules");
            // The catalogue is cleared first, so calling this again replaces it rather than adding
            // to it.
            screenGeneralModules.Clear();

            if (pathes != null)
            {
                foreach (string path in pathes)
                {
                    try
                    {
                        // The per-file try means a file that fails to open is logged and skipped,
                        // and the remaining files still load.
                        GeneralModules Module = GeneralModulesManage.OpenGeneralModules(path);

                        // Modules are keyed by module_shortname, which is also the message key for
                        // their caption. Dictionary.Add throws on a repeated short name, so the
                        // first file with a given name is kept and the later one goes to the
                        // catch.
                        screenGeneralModules.Add(Module.module_shortname, Module);

                        Logger.Log(string.Format("module:{0}", Module.module_shortname));
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is logged, not the path, so the failing file
                        // must be found from the module log lines around it.
                        Logger.Log(string.Format("module exception:{0}", ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// 加载模组combox
        /// </summary>
        /// <param name="color"></param>
        private void LoadGeneralModulesComboBox(ScreenColorType color)
        {
            // Rebuilds the list from scratch. Items are translated short names, so any code that
            // needs the module back compares Tools.GetMsgFunc(key) with the item text.
            comboBoxGeneralModules.Items.Clear();

            foreach (GeneralModules Module in screenGeneralModules.Values)
            {
                // Full color lists only full-color modules; any other color lists all modules that
                // are not full color.
                if (color == ScreenColorType.clrFull)
                {
                    if (Module.module_color == ScreenColorType.clrFull)
                    {
                        comboBoxGeneralModules.Items.Add(Tools.GetMsgFunc(Module.module_shortname));
                    }
                }
                else
                {
                    if (Module.module_color != ScreenColorType.clrFull)
                    {
                        comboBoxGeneralModules.Items.Add(Tools.GetMsgFunc(Module.module_shortname));
                    }
                }
            }
            // "other" is always appended last, so the last index means no catalogue module.
            // Callers test SelectedIndex < Count - 1 and loop to Count - 1. When no module suits
            // the color, "other" alone sits at index 0.
            comboBoxGeneralModules.Items.Add(Tools.GetMsgFunc("other")); //其他
            // Selecting index 0 raises SelectedIndexChanged. Whether that reaches
            // ScreenConfigurationChanged depends on Events at that moment.
            comboBoxGeneralModules.SelectedIndex = 0;
        }

        /// <summary>
        /// 去掉TabControl下面三个标签
        /// </summary>
        private void InitTabControl()
        {
            // Shrinks the tab headers to 1×1 pixels so they take almost no room.
            this.tabControl1.ItemSize = new System.Drawing.Size(1, 1);

            // Clips the control to the page rectangle (offset 4,4 and size 534×136 from the
            // designer), hiding what is left of the strip. Pages then change only when code sets
            // SelectedIndex from the UDisk, SerialPort, Ethernet and Wifi radio buttons.
            this.tabControl1.Region = new Region(new RectangleF(this.tabPage1.Left, this.tabPage1.Top, this.tabPage1.Width, this.tabPage1.Height));
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 配置窗口内各控件的响应，包括树状目录响应和所有ParameterUI参数控件的响应
        /// </summary>
        private void RegControls()
        {
            //窗口关闭事件响应
            this.FormClosing += new FormClosingEventHandler(FormConfiguration_FormClosing);

            #region 当前配置
            //加屏
            this.buttonAddScreen.Click += new System.EventHandler(AddScreenClick);

            //减屏
            this.buttonDelScreen.Click += new System.EventHandler(DelScreenClick);

            //得到高级配置的事件响应
            this.buttonDisplay.Click += new System.EventHandler(AdvanceClick);

            //加载配置事件响应
            this.buttonLoad.Click += new System.EventHandler(LoadConfigClick);

            //存储配置事件响应
            this.buttonSave.Click += new System.EventHandler(SaveConfigClick);
            #endregion

            #region 通信方式
            // UDisk needs no link: its button only closes the form, which runs the closing checks
            // in FormConfiguration_FormClosing.
            this.buttonUDiskSave.Click += new System.EventHandler(UdiskClick);
            // Serial, Ethernet and Wi-Fi share the same Read and Config handlers. The handlers
            // ignore sender and pass only the selected screen to MainTools.InitCommunication, so
            // the link follows the screen's stored transport.
            this.buttonSerialportRead.Click += new System.EventHandler(CommuncationReadClick);
            this.buttonSerialPortConfig.Click += new System.EventHandler(CommuncationConfigClick);
            this.buttonEthernetRead.Click += new System.EventHandler(CommuncationReadClick);
            this.buttonEthernetConfig.Click += new System.EventHandler(CommuncationConfigClick);
            // Opens the IP-setting dialog for the selected screen.
            this.buttonEthernetSet.Click += new System.EventHandler(IPParameterClick);
            // Asks Form1's shared TCP server to listen and updates this button's caption.
            this.buttonStartServer.Click += new System.EventHandler(StartServerClick);
            // Opens the Wi-Fi connection dialog.
            this.buttonConnectWifi.Click += new System.EventHandler(WifiSSIDClick);
            this.buttonWifiConfig.Click += new System.EventHandler(CommuncationConfigClick);
            this.buttonWifiRead.Click += new System.EventHandler(CommuncationReadClick);
            #endregion

            // 配置窗口状态控件的注册
            RegScreenConfigurationChanged();
            //树状目录中窗口选择的注册
            RegTreeviewList();
            // Events is enabled before the default selection below. ParameterToUI turns it off
            // again while it fills the controls.
            Events.Enable();
            // 默认选择树状目录中第一个屏
            if (this.treeView1.Nodes.Count > 0)
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
        }

        /// <summary>
        /// 配置窗口树状目录的选择操作响应
        /// </summary>
        private void RegTreeviewList()
        {
            // AfterSelect is not gated by Events. Every selection change, including SelectedNode
            // set from code, reloads the controls through ParameterToUI.
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeView1_AfterSelect);
        }

        /// <summary>
        /// 配置窗口控件操作响应的注册
        /// </summary>
        private void RegScreenConfigurationChanged()
        {
            // Card type has its own handler because choosing a product also applies that product's
            // size check. Every other control funnels into ScreenConfigurationChanged, which uses
            // sender to decide what extra work to do.
            this.comboBoxCardType.SelectedIndexChanged += new EventHandler(ScreenLimitationCheckChanged);
            // Name and address changes are written into the screen with all the other fields on
            // each event.
            this.textBoxScreenName.TextChanged += new EventHandler(ScreenConfigurationChanged);
            this.textBoxScreenAddress.TextChanged += new EventHandler(ScreenConfigurationChanged);
            this.numericUpDownScreenWidth.ValueChanged += new EventHandler(ScreenConfigurationChanged);
            this.numericUpDownScreenHeight.ValueChanged += new EventHandler(ScreenConfigurationChanged);
            this.comboBoxScreenColor.SelectedIndexChanged += new EventHandler(ScreenConfigurationChanged);
            this.comboBoxScreenGray.SelectedIndexChanged += new EventHandler(ScreenConfigurationChanged);
            this.checkBoxIncludingDisplay.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            // KeyUp lets typed width or height values go through the same path as arrow or wheel
            // changes.
            this.numericUpDownScreenWidth.KeyUp += new KeyEventHandler(numericUpDownValueKeyUp);
            this.numericUpDownScreenHeight.KeyUp += new KeyEventHandler(numericUpDownValueKeyUp);
            // Module-count changes convert back to pixels inside ScreenConfigurationChanged.
            this.numericUpDownWidthModules.ValueChanged += new EventHandler(ScreenConfigurationChanged);
            this.numericUpDownHeightModules.ValueChanged += new EventHandler(ScreenConfigurationChanged);

            // Choosing a module copies its data into the screen and switches the size display to
            // module counts.
            this.comboBoxGeneralModules.SelectedIndexChanged += new EventHandler(ScreenConfigurationChanged);

            // One click can raise CheckedChanged on two radio buttons. Each run reads all four
            // radios, so the result is the same either way.
            this.radioButtonUDisk.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            this.radioButtonSerialPort.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            this.radioButtonEthernet.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            this.radioButtonWifi.CheckedChanged += new EventHandler(ScreenConfigurationChanged);

            // The Ethernet submode radios also switch the enabled state of the IP box, port
            // spinner and StartServer button.
            this.radioButtonBroadcast.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            this.radioButtonFixedIP.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            this.radioButtonServer.CheckedChanged += new EventHandler(ScreenConfigurationChanged);
            // The serial port, IP text and port are copied into the screen on every change.
            this.comboBoxSerialportNames.SelectedIndexChanged += new EventHandler(ScreenConfigurationChanged);
            this.textBoxIP.TextChanged += new EventHandler(ScreenConfigurationChanged);
            this.numericUpDownPort.ValueChanged += new EventHandler(ScreenConfigurationChanged);
        }

        /// <summary>
        /// 若是从列表中选择了产品，那么所有大小颜色限制参数需设置为产品默认参数
        /// 该操作必须在获取产品信息后，应用到屏幕前执行
        /// </summary>
        private void ScreenLimitationCheckChanged(object sender, EventArgs e)
        {
            // The selected screen, or null when no node is selected.
            LEDScreen selScreen = GetSelScreen();
            if (Events.Enabled && selScreen != null)
            {
                // Only a change made while Events is enabled counts as a user edit and marks an
                // Orgin screen as Modified.
                ScreenStateModified(selScreen);
                selScreen.ScreenCardType = this.comboBoxCardType.Text;
            }

            // This block is not gated by Events. It also runs when ParameterToUI selects a product
            // for a screen being displayed: the card type is reassigned, AutofitDisplayEnable is
            // set and the size check may show a warning box.
            if (this.comboBoxCardType.SelectedIndex > 0)
            {
                LEDScreen Screen = GetSelScreen();
                if (Screen != null)
                {
                    Screen.ScreenCardType = this.comboBoxCardType.Text;
                }

                // ProductInfo is looked up by the combo text, which is the same string stored in
                // ScreenCardType. A null result skips the check.
                ProductInfo info = CardLimitedHelper.GetProductInfoByType(comboBoxCardType.Text);
                if (info != null && Screen != null)
                {
                    // Turning autofit back on lets LimitationGeneration, which
                    // ScreenConfigurationChanged calls, apply the product's speed and timing
                    // tables; AdvanceClick turns it off again.
                    Screen.AutofitDisplayEnable = true;
                    // The result is not used here, so this only warns; the blocking question comes
                    // from FormConfiguration_FormClosing.
                    LimitationCheckSize(Screen, info);
                }
            }
        }

        /// <summary>
        /// 针对小数点输入框的处理
        /// </summary>
        private void numericUpDownValueKeyUp(object sender, KeyEventArgs e)
        {
            // Passes the spinner as sender with no EventArgs, so the branches that test sender,
            // such as the module-count update, run for typed values too.
            ScreenConfigurationChanged(sender, null);
        }

        /// <summary>
        /// 配置窗口显示信息改变后处理显示
        /// </summary>
        private void ScreenConfigurationChanged(object sender, EventArgs e)
        {
            // Set when a color change forces the module list to be rebuilt. Later it makes the
            // module block run as if the module combo itself had changed.
            bool changeModules = false;
            // Skipped while Events is off, so values written by code are not read back into the
            // screen.
            if (Events.Enabled)
            {
                // 暂时禁用UI界面响应事件
                Events.TryDisable();

                // Any edit marks the selected Orgin screen as Modified. With no selection, no
                // dictionary entry matches and nothing is marked.
                LEDScreen selScreen = GetSelScreen();
                ScreenStateModified(selScreen);

                #region 颜色及模组信息

                // A color change may move the screen between the full-color and other-color module
                // lists.
                if (sender == this.comboBoxScreenColor)
                {
                    if (this.comboBoxGeneralModules.Items.Count > 0)
                    {
                        foreach (string key in screenGeneralModules.Keys)
                        {
                            // Finds the catalogue key shown as the first module item and compares
                            // its full-color flag with the new color (index 2 means full color).
                            // Example: the list holds full-color modules (flag1 true) and the user
                            // picks index 0, so flag2 is false, changeModules becomes true and the
                            // list is rebuilt. If the first item is "other", no key matches and
                            // the list stays.
                            if (Tools.GetMsgFunc(key) != this.comboBoxGeneralModules.Items[0].ToString())
                                continue;
                            bool flag1 = screenGeneralModules[key].module_color == ScreenColorType.clrFull;
                            bool flag2 = this.comboBoxScreenColor.SelectedIndex == 2;
                            changeModules = !(flag1 == flag2);
                        }
                    }
                    else
                    {
                        // An empty list is always rebuilt.
                        changeModules = true;
                    }

                    if (changeModules)
                    {
                        // The rebuild selects index 0 while Events is off, so no handler runs;
                        // changeModules then drives the module block below.
                        LoadGeneralModulesComboBox((ScreenColorType)this.comboBoxScreenColor.SelectedIndex);
                    }
                }

                #endregion

                #region 通信方式
                // Shows the page of whichever transport radio is checked. The tab strip is hidden,
                // so this is the only way the page changes.
                if (this.radioButtonUDisk.Checked) tabControl1.SelectedIndex = 0;
                if (this.radioButtonSerialPort.Checked) tabControl1.SelectedIndex = 1;
                if (this.radioButtonEthernet.Checked) tabControl1.SelectedIndex = 2;
                if (this.radioButtonWifi.Checked) tabControl1.SelectedIndex = 3;

                // Re-applies the rule that broadcast needs no IP or port and that only Server mode
                // may start the server.
                this.textBoxIP.Enabled = !radioButtonBroadcast.Checked;
                this.numericUpDownPort.Enabled = !radioButtonBroadcast.Checked;
                this.buttonStartServer.Enabled = radioButtonServer.Checked;
                #endregion


                #region 更新内存显示屏信息

                // Every main control is copied into the selected screen on each change, not only
                // the one that changed.
                if (selScreen != null)
                {
                    selScreen.ScreenName = this.textBoxScreenName.Text;
                    // The address box is read-only, so its text is always the int written by
                    // InitControls or ParameterToUI.
                    selScreen.ScreenBasicConfig.ScreenAddress = int.Parse(this.textBoxScreenAddress.Text);
                    selScreen.ScreenCardType = this.comboBoxCardType.Text;
                    selScreen.ScreenBasicConfig.ScreenWidth = (int)this.numericUpDownScreenWidth.Value;
                    selScreen.ScreenBasicConfig.ScreenHeight = (int)this.numericUpDownScreenHeight.Value;
                    // In the screen, a width of 0 becomes 32 and a height of 0 becomes 16, while
                    // the spinner may still show 0.
                    selScreen.ScreenBasicConfig.ScreenWidth = (selScreen.ScreenBasicConfig.ScreenWidth == 0 ? 32 : selScreen.ScreenBasicConfig.ScreenWidth);
                    selScreen.ScreenBasicConfig.ScreenHeight = (selScreen.ScreenBasicConfig.ScreenHeight == 0 ? 16 : selScreen.ScreenBasicConfig.ScreenHeight);
                    // Color index and ScreenColorType values line up, as set up in InitControls.
                    selScreen.ScreenBasicConfig.ScreenColor = (ScreenColorType)this.comboBoxScreenColor.SelectedIndex;
                    // The stored gray is index + 1: Gray16, at index 3, is stored as 4.
                    selScreen.ScreenBasicConfig.ScreenGray = this.comboBoxScreenGray.SelectedIndex + 1;

                    // The IncludingDisplay checkbox decides whether display data is sent with the
                    // configuration.
                    selScreen.ScreenIsFastConfig = this.checkBoxIncludingDisplay.Checked;


                    #region 显示屏尺寸参数更新

                    // This block runs when the user picks a module, or when the color change above
                    // rebuilt the list.
                    if (sender == comboBoxGeneralModules || changeModules)
                    {
                        bool screenMatched = false;
                        string screenGeneralModuleName = null;

                        // Any item before the last is a catalogue module; the last one is "other".
                        if (this.comboBoxGeneralModules.SelectedIndex < this.comboBoxGeneralModules.Items.Count - 1)
                        {
                            foreach (string key in screenGeneralModules.Keys)
                            {
                                // Recovers the catalogue key by translating each key and comparing
                                // it with the displayed text.
                                if (Tools.GetMsgFunc(key) == comboBoxGeneralModules.Text)
                                {
                                    screenGeneralModuleName = key;
                                    screenMatched = true;
                                    break;
                                }
                            }

                            if (screenMatched)
                            {
                                GeneralModules copy;
                                try
                                {
                                    copy = screenGeneralModules[screenGeneralModuleName];
                                }
                                catch
                                {
                                    copy = new GeneralModules();
                                }

                                // Passes the screen's module and the chosen catalogue entry to
                                // CopyGeneralModules. The lines after it read the result from
                                // selScreen.ScreenGeneralModule.
                                GeneralModulesManage.CopyGeneralModules(selScreen.ScreenGeneralModule, copy);

                                // The info box shows the module's scan location and its translated
                                // description.
                                this.textBoxGeneralModulesInfo.Text = string.Format("{0},{1}", selScreen.ScreenGeneralModule.module_dc.st.Location,
                                                                                    Tools.GetMsgFunc(copy.module_description));
                                // A zero module size becomes 32, which also keeps the divisions
                                // below from dividing by zero.
                                selScreen.ScreenGeneralModule.module_width = (selScreen.ScreenGeneralModule.module_width == 0 ? 32 : selScreen.ScreenGeneralModule.module_width);
                                selScreen.ScreenGeneralModule.module_height = (selScreen.ScreenGeneralModule.module_height == 0 ? 32 : selScreen.ScreenGeneralModule.module_height);

                                labelWidth.Text = Tools.GetMsgFunc("Module");
                                // Module count is screen pixels divided by module pixels, in
                                // decimal. 256 pixels on a 32-pixel module gives 8, and 80 pixels
                                // gives 2.5.
                                numericUpDownWidthModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenWidth / selScreen.ScreenGeneralModule.module_width;
                                // The count spinner sits 5 pixels right of the pixel spinner and
                                // its label 5 pixels right of that. With the designer layout this
                                // is X = 145 + 202 + 5 = 352 for the spinner and 352 + 64 + 5 =
                                // 421 for the label.
                                numericUpDownWidthModules.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5, numericUpDownWidthModules.Location.Y);
                                labelWidth.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5 + numericUpDownWidthModules.Size.Width + 5, labelWidth.Location.Y);
                                numericUpDownWidthModules.Visible = true;

                                labelHeight.Text = Tools.GetMsgFunc("Module");
                                numericUpDownHeightModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenHeight / selScreen.ScreenGeneralModule.module_height;
                                numericUpDownHeightModules.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5, numericUpDownHeightModules.Location.Y);
                                labelHeight.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5 + numericUpDownHeightModules.Size.Width + 5, labelHeight.Location.Y);
                                numericUpDownHeightModules.Visible = true;
                            }
                        }
                        else
                        {
                            // With "other" selected, sizes are entered only in pixels: the labels
                            // move next to the pixel spinners and the count spinners are hidden.
                            this.labelWidth.Text = Tools.GetMsgFunc("Pixel");
                            this.labelWidth.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5, numericUpDownWidthModules.Location.Y);
                            this.numericUpDownWidthModules.Visible = false;

                            this.labelHeight.Text = Tools.GetMsgFunc("Pixel");
                            this.labelHeight.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5, numericUpDownHeightModules.Location.Y);
                            this.numericUpDownHeightModules.Visible = false;
                        }
                    }

                    // When pixel width changes, the module count follows if it is shown. Events is
                    // off, so setting it does not come back here as a module-count change.
                    if (sender == numericUpDownScreenWidth)
                    {
                        if (numericUpDownWidthModules.Visible)
                        {
                            numericUpDownWidthModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenWidth / selScreen.ScreenGeneralModule.module_width;
                        }
                    }

                    // Pixel height is handled the same way as width.
                    if (sender == numericUpDownScreenHeight)
                    {
                        if (numericUpDownHeightModules.Visible)
                        {
                            numericUpDownHeightModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenHeight / selScreen.ScreenGeneralModule.module_height;
                        }
                    }

                    // When the module count changes, pixels are count × module size, for example
                    // 8.5 × 32 = 272. The pixel spinner is set and the screen takes the int part,
                    // with 0 again becoming 32.
                    if (sender == numericUpDownWidthModules)
                    {
                        numericUpDownScreenWidth.Value = numericUpDownWidthModules.Value * selScreen.ScreenGeneralModule.module_width;

                        selScreen.ScreenBasicConfig.ScreenWidth = (int)numericUpDownScreenWidth.Value;
                        selScreen.ScreenBasicConfig.ScreenWidth = (selScreen.ScreenBasicConfig.ScreenWidth == 0 ? 32 : selScreen.ScreenBasicConfig.ScreenWidth);
                    }

                    // Height count works the same way, except that a result of 0 becomes 16
                    // pixels.
                    if (sender == numericUpDownHeightModules)
                    {
                        numericUpDownScreenHeight.Value = numericUpDownHeightModules.Value * selScreen.ScreenGeneralModule.module_height;

                        selScreen.ScreenBasicConfig.ScreenHeight = (int)numericUpDownScreenHeight.Value;
                        selScreen.ScreenBasicConfig.ScreenHeight = (selScreen.ScreenBasicConfig.ScreenHeight == 0 ? 16 : selScreen.ScreenBasicConfig.ScreenHeight);
                    }
                    #endregion
                    #region Sdk.CommunicationMethod
                    // Each line keeps the previous mode unless its radio is checked. The checked
                    // radio therefore wins, and if none is checked the stored mode stays.
                    selScreen.ScreenCommunicationMode = this.radioButtonUDisk.Checked ? CommunicationModeEnum.UDisk : selScreen.ScreenCommunicationMode;
                    selScreen.ScreenCommunicationMode = this.radioButtonSerialPort.Checked ? CommunicationModeEnum.SerialPort : selScreen.ScreenCommunicationMode;
                    selScreen.ScreenCommunicationMode = this.radioButtonEthernet.Checked ? CommunicationModeEnum.Ethernet : selScreen.ScreenCommunicationMode;
                    selScreen.ScreenCommunicationMode = this.radioButtonWifi.Checked ? CommunicationModeEnum.Wifi : selScreen.ScreenCommunicationMode;

                    // The Ethernet submode follows the same keep-unless-checked pattern.
                    selScreen.ScreenCommunicationEthernetMode = this.radioButtonBroadcast.Checked ? CommunicationEthernetModeEnum.Broadcast : selScreen.ScreenCommunicationEthernetMode;
                    selScreen.ScreenCommunicationEthernetMode = this.radioButtonFixedIP.Checked ? CommunicationEthernetModeEnum.FixedIP : selScreen.ScreenCommunicationEthernetMode;
                    selScreen.ScreenCommunicationEthernetMode = this.radioButtonServer.Checked ? CommunicationEthernetModeEnum.Server : selScreen.ScreenCommunicationEthernetMode;
                    #endregion
                    #region 单机

                    // Both the index and the text are stored. ParameterToUI later restores only
                    // the index, wrapped by the item count.
                    selScreen.SerialPortIndex = this.comboBoxSerialportNames.SelectedIndex;
                    selScreen.SerialPortName = this.comboBoxSerialportNames.Text;
                    // The IP is stored as typed, without validation.
                    selScreen.ScreenEthernetParameter.IP = this.textBoxIP.Text;
                    selScreen.ScreenEthernetParameter.Port = (int)this.numericUpDownPort.Value;
                    #endregion

                    // 若存在产品型号，则生成
                    if (comboBoxCardType.SelectedIndex > 0)
                    {
                        // The autofit table runs only when a product is chosen. With the default
                        // card type, the autofit speeds keep whatever values they had.
                        LimitationGeneration(selScreen, CardLimitedHelper.GetProductInfoByType(selScreen.ScreenCardType));
                    }

                    // The status bar shows "S", the module's scan number, ":" and its location,
                    // for example "S16:" followed by the location.
                    ShowMessage(string.Format("S{0}:{1}", 
                        selScreen.ScreenGeneralModule.module_dc.st.ScanNumber, 
                        selScreen.ScreenGeneralModule.module_dc.st.Location));
                }
                #endregion

                // 恢复UI界面响应事件
                Events.Enable();
            }
        }

        /// <summary>
        /// 树状目录选择改变的响应
        /// </summary>
        private void treeView1_AfterSelect(object sender, EventArgs e)
        {
            //选择的屏名改变，则屏配置刷新
            ParameterToUI(GetSelScreen());
        }
        #endregion

        #region 制作时合法性检查

        /// <summary>
        /// 尺寸合法性检查函数
        /// </summary>
        /// <param name="selScreen"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        private bool LimitationCheckSize(LEDScreen selScreen, ProductInfo product)
        {
            // Starts true and stays true when the screen or the product is null, so a screen
            // without a known product always passes.
            bool limited = true;

            if (selScreen != null && product != null)
            {
                // 控制器最大高度受单列位数限制
                int portinterval;
                // Rows per output port are the scan number × the snake time, or 2 × the snake time
                // when the scan number is 0.
                if (selScreen.ScreenGeneralModule.module_dc.st.ScanNumber == 0)
                {
                    portinterval = 2 * selScreen.ScreenGeneralModule.module_dc.st.SnakeTime;
                }
                else
                {
                    portinterval = selScreen.ScreenGeneralModule.module_dc.st.ScanNumber *
                                       selScreen.ScreenGeneralModule.module_dc.st.SnakeTime;
                }
                // The height limit is range_maxport × rows per port. Example: scan 16, snake time
                // 1 and 8 ports allow 128 rows, so a height of 160 fails and the RAM test is
                // skipped.
                int rangeportinterval = product.range_maxport * portinterval;
                if (selScreen.ScreenBasicConfig.ScreenHeight > rangeportinterval)
				{
                    limited = false;
					// The warning includes the computed height limit so the user knows the
					// ceiling.
					MessageBox.Show(string.Format("{0}:{1}", Tools.GetMsgFunc("HeightOutofRange"),rangeportinterval));
				}
                else
                {
                    // Bytes per plane are height × ceil(width / 8), at one bit per pixel. For 250
                    // × 32 this is 32 × (31 + 1) = 1024.
                    int testneedram =
                        selScreen.ScreenBasicConfig.ScreenHeight *
                        (selScreen.ScreenBasicConfig.ScreenWidth / 8 + (selScreen.ScreenBasicConfig.ScreenWidth % 8 == 0 ? 0 : 1));
                    // The result is then multiplied by (color index + 1) and by the stored gray. A
                    // 256×32 full-color screen (index 2) at stored gray 8 needs 32 × 32 × 3 × 8 =
                    // 24576, which is compared with range_ramsize.
                    testneedram *= (int)selScreen.ScreenBasicConfig.ScreenColor + 1;
                    testneedram *= selScreen.ScreenBasicConfig.ScreenGray;
                    if (testneedram > product.range_ramsize)
                    {
                        limited = false;
                        // The warning includes the product's RAM size.
                        MessageBox.Show(string.Format("{0}:{1},{2}", Tools.GetMsgFunc("DotOutofRange"), product.range_ramsize,Tools.GetMsgFunc("AdjustRange")));
                    }
                }
            }
            
            // True means the screen fits the product, or that there was nothing to check.
            return limited;
        }

        /// <summary>
        /// 通信合法性检查函数
        /// </summary>
        /// <param name="selScreen"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        private bool LimitationCheckCommunication(LEDScreen selScreen, ProductInfo product)
        {
            // UDisk, and any mode not listed below, leave the result true.
            bool limited = true;

            if (selScreen != null && product != null)
            {
                if (selScreen.ScreenCommunicationMode == CommunicationModeEnum.SerialPort)
                {
                    // Serial needs the product's serial support flag.
                    limited = product.issupport_serial;
                }
                else if (selScreen.ScreenCommunicationMode == CommunicationModeEnum.Ethernet)
                {
                    // Each Ethernet submode has its own support flag, and an unknown submode
                    // passes.
                    if (selScreen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.Broadcast)
                    {
                        limited = product.issupport_ethernetbroadcast;
                    }
                    else if (selScreen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.FixedIP)
                    {
                        limited = product.issupport_ethernetclient;
                    }
                    else if (selScreen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.Server)
                    {
                        limited = product.issupport_ethernetserver;
                    }
                    else
                    {
                        limited = true;
                    }
                }
                else if (selScreen.ScreenCommunicationMode == CommunicationModeEnum.Wifi)
                {
                    // Wi-Fi is checked by the submode stored on the screen, SSID or fixed IP, and
                    // an unknown submode passes.
                    if (selScreen.ScreenCommunicationWifiMode == CommunicationWifiModeEnum.Ssid)
                    {
                        limited = product.issupport_wifissid;
                    }
                    else if (selScreen.ScreenCommunicationWifiMode == CommunicationWifiModeEnum.FixedIP)
                    {
                        limited = product.issupport_wificlient;
                    }
                    else
                    {
                        limited = true;
                    }
                }

				// The warning appears here, once per failing screen, before the caller asks its
				// own question.
				if (!limited)
				{
					MessageBox.Show(Tools.GetMsgFunc("NotSupportCommunication"));
				}
            }

            return limited;
        }

        /// <summary>
        /// 根据产品型号强制更新建模图标及扫描图形等粗粒度信息
        /// </summary>
        /// <param name="selScreen"></param>
        /// <param name="product"></param>
        private void LimitationGeneration(LEDScreen selScreen, ProductInfo product)
        {
            // Becomes true only when a tier is found and the picture-speed list has one entry per
            // tier.
            bool matched = false;

            if (selScreen != null)
            {
                // AdvanceClick clears AutofitDisplayEnable after manual display editing, and
                // choosing a product sets it again. Manual timings are therefore kept until a
                // product is picked again.
                if (product != null && selScreen.AutofitDisplayEnable)
                {
                    if (product.autofit_enable)
                    {
                        int valuecmp;
                        // The measure compared with the tiers is the total dots (width × height),
                        // the height, or else the width.
                        if (product.autofit_bydot)
                        {
                            valuecmp = selScreen.ScreenBasicConfig.ScreenWidth*selScreen.ScreenBasicConfig.ScreenHeight;
                        }
                        else if (product.autofit_byheight)
                        {
                            valuecmp = selScreen.ScreenBasicConfig.ScreenHeight;
                        }
                        else
                        {
                            valuecmp = selScreen.ScreenBasicConfig.ScreenWidth;
                        }
                        int level = product.autofit_level;
                        // All tables are comma lists with one entry per tier. reference must have
                        // exactly autofit_level entries, or nothing is applied.
                        string[] reference = product.autofit_reference.Split(',');
                        string[] pspeed = (product.autofit_picturespeed).Split(',');
                        string[] rspeed = (product.autofit_rimspeed).Split(',');
                        string[] freq = (product.autofit_frequency).Split(',');
                        string[] xytime = (product.autofit_xytime).Split(',');
                        if (reference.Length == level)
                        {
                            for (int i = 0; i < level; i++)
                            {
                                int value = 0;
                                // An entry that does not parse becomes 0.
                                int.TryParse(reference[i], out value);
                                // The first tier whose reference exceeds the measure is used.
                                // Example: reference "4096,16384,65536" in dot mode on a 256×32
                                // screen (8192 dots) picks tier 1. A measure not below any entry
                                // selects nothing.
                                if (value > valuecmp)
                                {
                                    // action starts as the tier index, but each TryParse
                                    // overwrites it, and a failed parse leaves 0.
                                    int action = i;
                                    if (pspeed.Length == level)
                                    {
                                        matched = true;
                                        int.TryParse(pspeed[i], out action);
                                        selScreen.AutofitPictureSpeed = action;
                                        // Rim speed defaults to 1 when the rim table has the wrong
                                        // length.
                                        selScreen.AutofitRimSpeed = 1;
                                    }
                                    if (rspeed.Length == level)
                                    {
                                        int.TryParse(rspeed[i], out action);
                                        selScreen.AutofitRimSpeed = action;
                                    }
                                    if (freq.Length == level)
                                    {
                                        int.TryParse(freq[i], out action);
                                        // Frequency and xytime go into module_dc, which
                                        // CommuncationConfigClick later sends through
                                        // CmdHelper.GetDisplayData.
                                        selScreen.ScreenGeneralModule.module_dc.frequency = action;
                                    }
                                    if (xytime.Length == level)
                                    {
                                        int.TryParse(xytime[i], out action);
                                        selScreen.ScreenGeneralModule.module_dc.xytime = action;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }

                // 清空为缺省
                if (!matched)
                {
                    // With no matching tier, disabled autofit or no product, both speeds go back
                    // to 1. Any frequency or xytime already written stays.
                    selScreen.AutofitPictureSpeed = 1;
                    selScreen.AutofitRimSpeed = 1;
                }
            }
        }
        /// <summary>
        /// 配置窗口关闭时显示不合法字样告诉用户
        /// </summary>
        private void FormConfiguration_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Combined result for all screens.
            bool limited = true;
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                // Indexes the dictionary by every tree node; LoadScreens and AddScreenClick add
                // each node together with its entry.
                LEDScreen selScreen = screenDictionary[treeView1.Nodes[i]].Screen;
                if (selScreen != null)
                {
                    // &= evaluates both checks for every screen, so all warnings are shown before
                    // the single question below.
                    limited &= LimitationCheckSize(selScreen, CardLimitedHelper.GetProductInfoByType(selScreen.ScreenCardType));
                    limited &= LimitationCheckCommunication(selScreen, CardLimitedHelper.GetProductInfoByType(selScreen.ScreenCardType));
                }
            }
            if (!limited)
            {
                // OK closes despite the out-of-range settings. Cancel sets e.Cancel and keeps the
                // dialog open for correction.
                DialogResult result = MessageBox.Show(Tools.GetMsgFunc("LimitationOutofRangeQuery"), Tools.GetRemindString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region 按钮事件处理
        /// <summary>
        /// 显示详细配置的响应
        /// </summary>
        private void AdvanceClick(object sender, EventArgs e)
        {
            // The advanced settings need a selected screen.
            LEDScreen selScreen = GetSelScreen();
            if (selScreen != null)
            {
                // The advanced dialog receives the screen object itself and is shown modally.
                FormDisplayConfiguration formDisplayConfiguration = new FormDisplayConfiguration(selScreen);

                formDisplayConfiguration.ShowDialog();

                // Marks the display settings as hand-edited. LimitationGeneration will no longer
                // apply product tables and will reset both autofit speeds to 1 instead.
                selScreen.AutofitDisplayEnable = false;

                // Controls are set from code below, so change handlers must not run.
                Events.TryDisable();

                bool matched = false;
                // Matching needs at least one catalogue item besides "other".
                if (this.comboBoxGeneralModules.Items.Count >= 2)
                {
                    // Scans the items in order, excluding the last. The first item whose catalogue
                    // entry has a module_dc equal to the edited one is selected, and both loops
                    // stop.
                    for (int i = 0; i < this.comboBoxGeneralModules.Items.Count - 1; i++)
                    {
                        foreach (string key in screenGeneralModules.Keys)
                        {
                            if (Tools.GetMsgFunc(key) == this.comboBoxGeneralModules.Items[i].ToString())
                            {
                                if (screenGeneralModules[key].module_dc.Compare(selScreen.ScreenGeneralModule.module_dc))
                                {
                                    this.comboBoxGeneralModules.SelectedIndex = i;

                                    matched = true;
                                    GeneralModules copy;
                                    try
                                    {
                                        copy = screenGeneralModules[key];
                                    }
                                    catch
                                    {
                                        copy = new GeneralModules();
                                    }

                                    // Only the descriptive fields and the module size are taken
                                    // from the catalogue. module_dc keeps the values just edited,
                                    // which compared equal anyway.
                                    selScreen.ScreenGeneralModule.module_showpriority = copy.module_showpriority;
                                    selScreen.ScreenGeneralModule.module_color = copy.module_color;
                                    selScreen.ScreenGeneralModule.module_description = copy.module_description;
                                    selScreen.ScreenGeneralModule.module_height = copy.module_height;
                                    selScreen.ScreenGeneralModule.module_shortname = copy.module_shortname;
                                    selScreen.ScreenGeneralModule.module_width = copy.module_width;

                                    this.textBoxGeneralModulesInfo.Text = string.Format("{0},{1}", screenGeneralModules[key].module_dc.st.Location, Tools.GetMsgFunc(screenGeneralModules[key].module_description));
                                    selScreen.ScreenGeneralModule.module_width = (selScreen.ScreenGeneralModule.module_width == 0 ? 32 : selScreen.ScreenGeneralModule.module_width);
                                    selScreen.ScreenGeneralModule.module_height = (selScreen.ScreenGeneralModule.module_height == 0 ? 32 : selScreen.ScreenGeneralModule.module_height);

                                    labelWidth.Text = Tools.GetMsgFunc("Module");                                    
                                    // Module counts and layout follow the same formulas as in
                                    // ScreenConfigurationChanged, for example 256 / 32 = 8.
                                    numericUpDownWidthModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenWidth / selScreen.ScreenGeneralModule.module_width;
                                    numericUpDownWidthModules.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5, numericUpDownWidthModules.Location.Y);
                                    labelWidth.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5 + numericUpDownWidthModules.Size.Width + 5, labelWidth.Location.Y);
                                    numericUpDownWidthModules.Visible = true;                                  

                                    labelHeight.Text = Tools.GetMsgFunc("Module");
                                    numericUpDownHeightModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenHeight / selScreen.ScreenGeneralModule.module_height;
                                    numericUpDownHeightModules.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5, numericUpDownHeightModules.Location.Y);
                                    labelHeight.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5 + numericUpDownHeightModules.Size.Width + 5, labelHeight.Location.Y);
                                    numericUpDownHeightModules.Visible = true;
                                    break;
                                }
                            }
                        }
                        if (matched) break;
                    }
                }

                if (!matched)
                {
                    // No entry matches the edited scan data, so "other" is selected and sizes are
                    // shown in pixels only.
                    this.comboBoxGeneralModules.SelectedIndex = this.comboBoxGeneralModules.Items.Count - 1;
                    this.labelWidth.Text = Tools.GetMsgFunc("Pixel");
                    this.labelWidth.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5, numericUpDownWidthModules.Location.Y);
                    this.numericUpDownWidthModules.Visible = false;

                    this.labelHeight.Text = Tools.GetMsgFunc("Pixel");
                    this.labelHeight.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5, numericUpDownHeightModules.Location.Y);
                    this.numericUpDownHeightModules.Visible = false;
                }
                // Restores handler processing after the code-driven updates.
                Events.Enable();
            }
            else
            {
				// Reached only when no node is selected.
				System.Windows.Forms.MessageBox.Show(Tools.GetMsgFunc("PleaseAddScreen"));
            }
        }

        #region 通信方式 TabPage 1
        /// <summary>
        /// 通信参数中UDisk下当前屏配置结束对话框关闭
        /// </summary>
        private void UdiskClick(object sender, EventArgs e)
        {
            // Closing still runs FormConfiguration_FormClosing, so the limit checks can cancel
            // this.
            this.Close();
        }
        #endregion

        #region 通信链路的操作函数
        /// <summary>
        /// 开始通信-下发配制的处理函数
        /// </summary>
        /// <param name="sender">下发配置按钮</param>
        /// <param name="e">空</param>
        private void CommuncationConfigClick(object sender, EventArgs e)
        {
            string Result;
            CommunicationBase Comm;
            // Configuration is sent for the selected screen only.
            LEDScreen SelScreen = GetSelScreen();

            if (SelScreen != null)
            {
                // Builds a link for the screen's stored transport. Result carries a status text
                // shown at once, and a null Comm stops here without sending.
                MainTools.InitCommunication(SelScreen, out Result, out Comm);
                ShowMessage(Result);

                if (Comm != null)
                {
                    // CommonCardFunctions is used as a shared static helper: the link is set, the
                    // completion handler attached, then Connect is called.
                    CommonCardFunctions.SetCommunication(Comm);
                    // The handler detaches itself when it runs, so each click adds one
                    // subscription and clicks do not pile up handlers.
                    CommonCardFunctions.CommonWriteCfgComplete += CommonCardFunctions_CommonWriteCfgComplete;
                    // The send that follows passes the address, card type, encoded basic
                    // configuration, the IncludingDisplay flag, encoded display data and the
                    // broadcast flag.
                    CommonCardFunctions.Connect(ref Result);

                    //发送
                    CommonCardFunctions.CommnWriteCfg(SelScreen.ScreenBasicConfig.ScreenAddress, SelScreen.ScreenCardType,
                                                     CmdHelper.GetConfigurationData(SelScreen.ScreenBasicConfig),
                                                     SelScreen.ScreenIsFastConfig,
                                                     CmdHelper.GetDisplayData(SelScreen.ScreenGeneralModule.module_dc),
                                                     SelScreen.CommIsBroadcast);
                    // The whole form stays disabled until the completion handler re-enables it on
                    // the UI thread.
                    EnableReadWriteControls(false);
                }
            }
            else
            {
				MessageBox.Show(Tools.GetMsgFunc("PleaseAddScreen"));
            }
        }

        /// <summary>
        /// Completion of the write started by CommuncationConfigClick. UI work is done through
        /// Invoke below because this may run off the UI thread.
        /// </summary>
        void CommonCardFunctions_CommonWriteCfgComplete(CommonGroupWriteDataCompleteArgs obj)
        {
            string ErrMsg;

            // Detaches first so a later click starts with exactly one subscription.
            CommonCardFunctions.CommonWriteCfgComplete -= CommonCardFunctions_CommonWriteCfgComplete;

            // The link is closed before reporting; the close message is not shown.
            CommonCardFunctions.Close(out ErrMsg);
            string result = null;
            StringBuilder sb = new StringBuilder();

            // Two texts are built per command. sb gets one line per command with the translated
            // ResultData text for the message box, and result joins the short outcome names for
            // the status bar.
            foreach(CmdCommResult commResult in obj.WriteDataResultList)
            {
                switch (commResult.Cmd)
                { 
                    case CommunicationOrderTypes.CheckCardOnlineFunc:                        
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("CheckOnline"), Tools.GetMsgFunc(commResult.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("CheckOnline"), Tools.GetMsgFunc(commResult.CommResult.Result.ToString()));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.AskInfoCardFunc:   
                         sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("ReadCardInfo"), Tools.GetMsgFunc(commResult.CommResult.ResultData.Text));
                         result += string.Format("{0},{1}", Tools.GetMsgFunc("ReadCardInfo"), Tools.GetMsgFunc(commResult.CommResult.Result.ToString()));
                         sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.WriteConfigCardFunc:
                         sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("WriteConfig"), Tools.GetMsgFunc(commResult.CommResult.ResultData.Text));
                         result += string.Format("{0},{1}", Tools.GetMsgFunc("WriteConfig"), Tools.GetMsgFunc(commResult.CommResult.Result.ToString()));
                         sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.WriteDisplayCardFunc:
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("WriteDisplay"), Tools.GetMsgFunc(commResult.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("WriteDisplay"), Tools.GetMsgFunc(commResult.CommResult.Result.ToString()));
                        sb.AppendLine();
                         break;
                    // A command not expected in a write reply is reported as an exception order.
                    default:
                         sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("ExceptionOrder"), Tools.GetMsgFunc(commResult.CommResult.ResultData.Text));
                         result += string.Format("{0},{1}", Tools.GetMsgFunc("ExceptionOrder"), Tools.GetMsgFunc(commResult.CommResult.Result.ToString()));
                         sb.AppendLine();
                         break;
                }
            }

            // Only a visible form is updated. Invoke runs the delegate on the UI thread and waits
            // for it.
            if (Visible)
            {
                Invoke(new Action(
                    delegate()
                    {
						MessageBox.Show(sb.ToString());
                        ShowMessage(result);
                        // Re-enables the form that CommuncationConfigClick disabled.
                        EnableReadWriteControls(true);
                    }));
            }
        }


        /// <summary>
        /// 开始通信-读取设备的处理函数
        /// </summary>
        /// <param name="sender">读取设备按钮</param>
        /// <param name="e">空</param>
        private void CommuncationReadClick(object sender, EventArgs e)
        {
            string Result;
            CommunicationBase Comm;
            LEDScreen SelScreen = GetSelScreen();

            if (SelScreen != null)
            {
                // The same link setup as the config path, built from the selected screen's
                // transport.
                MainTools.InitCommunication(SelScreen, out Result, out Comm);
                ShowMessage(Result);

                if (Comm != null)
                {
                    CommonCardFunctions.SetCommunication(Comm);
                    CommonCardFunctions.CommonReadCfgComplete += CommonCardFunctions_CommonReadCfgComplete;
                    CommonCardFunctions.Connect(ref Result);

                    // Unlike the write path, any Connect message is shown before reading.
                    if (!string.IsNullOrEmpty(Result))
                    {
                        ShowMessage(Result);
                    }

                    // Reads by the screen's address, with the second argument true and the
                    // broadcast flag copied from the constructor.
                    CommonCardFunctions.CommReadCfg(SelScreen.ScreenBasicConfig.ScreenAddress, true, SelScreen.CommIsBroadcast);

                    // The form stays disabled until the read completion handler re-enables it.
                    EnableReadWriteControls(false);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Tools.GetMsgFunc("PleaseAddScreen"));
            }

        }

        /// <summary>
        /// Completion of the read started by CommuncationReadClick. It applies the returned
        /// configuration and display data to the matching screen, then reports and refreshes on the
        /// UI thread.
        /// </summary>
        void CommonCardFunctions_CommonReadCfgComplete(CommonGroupReadDataCompleteArgs obj)
        {
            string ErrMsg;

            // Detaches before anything else, as in the write handler.
            CommonCardFunctions.CommonReadCfgComplete -= CommonCardFunctions_CommonReadCfgComplete;

            CommonCardFunctions.Close(out ErrMsg);
            string result = null;
            StringBuilder sb = new StringBuilder();
            // configValid and displayValid hold the last ReadConfig and ReadDisplay outcome, and
            // selScreen is set only by a successful ReadConfig.
            bool configValid = false;
            bool displayValid = false;
            LEDScreen selScreen = null;

            foreach(CmdParsedData ParsedData in obj.Data)
            {
                switch (ParsedData.Cmd)
                {
                    case CommunicationOrderTypes.CheckCardOnlineFunc:
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("CheckOnline"), Tools.GetMsgFunc(ParsedData.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("CheckOnline"), Tools.GetMsgFunc(ParsedData.CommResult.Result.ToString()));
                        // The raw reply bytes are logged as hex for each command.
                        Logger.Log(string.Format("{0}:{1}", "CheckOnline", BITools.BytesToHex(ParsedData.CommResult.ResultData.Data)));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.AskInfoCardFunc:
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("ReadCardInfo"), Tools.GetMsgFunc(ParsedData.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("ReadCardInfo"), Tools.GetMsgFunc(ParsedData.CommResult.Result.ToString()));
                        Logger.Log(string.Format("{0}:{1}", "ReadCardInfo", BITools.BytesToHex(ParsedData.CommResult.ResultData.Data)));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.ReadConfigCardFunc:
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("ReadConfig"), Tools.GetMsgFunc(ParsedData.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("ReadConfig"), Tools.GetMsgFunc(ParsedData.CommResult.Result.ToString()));
                        Logger.Log(string.Format("{0}:{1}", "ReadConfig", BITools.BytesToHex(ParsedData.CommResult.ResultData.Data)));
                        sb.AppendLine();
                        // Only a ComSuccess result is applied to a screen.
                        configValid = ParsedData.CommResult.Result == LedCommunicationResult.ComSuccess;
                        if (configValid)
                        {
                            ScreenBasicConfiguration basicConfig = ParsedData.ParsedData as ScreenBasicConfiguration;
                            // The screen is found by the address in the reply, not by the
                            // selection, so any listed screen with that address is updated. With
                            // duplicate addresses, the first node in tree order is used.
                            selScreen = FindLEDScreenByAddress(basicConfig.ScreenAddress);
                            if (selScreen != null)
                            {
                                // Device data counts as an edit, so an Orgin screen becomes
                                // Modified.
                                ScreenStateModified(selScreen);
                                // Copies size, color, gray and network fields. Name, address and
                                // card type stay as they were.
                                selScreen.ScreenBasicConfig.ScreenWidth = basicConfig.ScreenWidth;
                                selScreen.ScreenBasicConfig.ScreenHeight = basicConfig.ScreenHeight;
                                selScreen.ScreenBasicConfig.ScreenColor = basicConfig.ScreenColor;
                                selScreen.ScreenBasicConfig.ScreenGray = basicConfig.ScreenGray;
                                selScreen.ScreenBasicConfig.ScreenIP = basicConfig.ScreenIP;
                                selScreen.ScreenBasicConfig.ScreenPort = basicConfig.ScreenPort;
                                selScreen.ScreenBasicConfig.ScreenNetMask = basicConfig.ScreenNetMask;
                                selScreen.ScreenBasicConfig.ScreenGateWay = basicConfig.ScreenGateWay;
                                selScreen.ScreenBasicConfig.ScreenServerIP = basicConfig.ScreenServerIP;
                                selScreen.ScreenBasicConfig.ScreenServerPort = basicConfig.ScreenServerPort;
                                selScreen.ScreenBasicConfig.ScreenMAC = basicConfig.ScreenMAC;

                                // Mirrors the network values into ScreenEthernetParameter, which
                                // is what the IP box and port spinner display.
                                selScreen.ScreenEthernetParameter.IP = selScreen.ScreenBasicConfig.ScreenIP;
                                selScreen.ScreenEthernetParameter.NetMask = selScreen.ScreenBasicConfig.ScreenNetMask;
                                selScreen.ScreenEthernetParameter.GateWay = selScreen.ScreenBasicConfig.ScreenGateWay;
                                selScreen.ScreenEthernetParameter.Port = selScreen.ScreenBasicConfig.ScreenPort;
                                selScreen.ScreenEthernetParameter.ServerIP = selScreen.ScreenBasicConfig.ScreenServerIP;
                                selScreen.ScreenEthernetParameter.ServerPort = selScreen.ScreenBasicConfig.ScreenServerPort;
                                selScreen.ScreenEthernetParameter.MAC = selScreen.ScreenBasicConfig.ScreenMAC;
                            }
                            else
                            {
                                // No listed screen has the returned address, so later display data
                                // in this reply has no screen to go to.
                                System.Windows.Forms.MessageBox.Show(Tools.GetMsgFunc("AddressScreenNotExistWarning")); 
                            }
                        }
                        break;
                    case CommunicationOrderTypes.ReadDisplayCardFunc:
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("ReadDisplay"), Tools.GetMsgFunc(ParsedData.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("ReadDisplay"), Tools.GetMsgFunc(ParsedData.CommResult.Result.ToString()));
                        Logger.Log(string.Format("{0}:{1}", "ReadDisplay", BITools.BytesToHex(ParsedData.CommResult.ResultData.Data)));
                        sb.AppendLine();
                        // Display data is only trusted on ComSuccess.
                        displayValid = ParsedData.CommResult.Result == LedCommunicationResult.ComSuccess;
                        if (displayValid)
                        {
                            DisplayConfiguration dc = ParsedData.ParsedData as DisplayConfiguration;
                            // Display data is applied only if an earlier ReadConfig entry in
                            // obj.Data found a screen, because entries are processed in list
                            // order.
                            if (selScreen != null)
                            {
                                // Copies the scan table and signal settings field by field into
                                // the screen's module_dc.
                                selScreen.ScreenGeneralModule.module_dc.st.ByNumOrIntelligence = dc.st.ByNumOrIntelligence;
                                selScreen.ScreenGeneralModule.module_dc.st.DisplayNumber = dc.st.DisplayNumber;
                                selScreen.ScreenGeneralModule.module_dc.st.ScanNumber = dc.st.ScanNumber;
                                selScreen.ScreenGeneralModule.module_dc.st.SnakeTime = dc.st.SnakeTime;
                                selScreen.ScreenGeneralModule.module_dc.st.ScanTableLength = dc.st.ScanTableLength;
                                selScreen.ScreenGeneralModule.module_dc.st.ScanTableData = dc.st.ScanTableData;
                                selScreen.ScreenGeneralModule.module_dc.datapolar = dc.datapolar;
                                selScreen.ScreenGeneralModule.module_dc.oepolar = dc.oepolar;
                                selScreen.ScreenGeneralModule.module_dc.colorsequence = dc.colorsequence;
                                selScreen.ScreenGeneralModule.module_dc.decode = dc.decode;
                                selScreen.ScreenGeneralModule.module_dc.shift = dc.shift;
                                selScreen.ScreenGeneralModule.module_dc.transport = dc.transport;
                                selScreen.ScreenGeneralModule.module_dc.frequency = dc.frequency;
                                selScreen.ScreenGeneralModule.module_dc.xytime = dc.xytime;
                            }
                        }
                        break;
                    // A command not expected in a read reply is logged and reported as an
                    // exception order.
                    default:
                        sb.AppendFormat("{0},{1}", Tools.GetMsgFunc("ExceptionOrder"), Tools.GetMsgFunc(ParsedData.CommResult.ResultData.Text));
                        result += string.Format("{0},{1}", Tools.GetMsgFunc("ExceptionOrder"), Tools.GetMsgFunc(ParsedData.CommResult.Result.ToString()));
                        Logger.Log(string.Format("{0}:{1}", "ExceptionOrder", BITools.BytesToHex(ParsedData.CommResult.ResultData.Data)));
                        sb.AppendLine();
                        break;
                }
            }

            if (Visible)
            {
                Invoke(new Action(
                    delegate()
                    {
                        MessageBox.Show(sb.ToString());
                        ShowMessage(result);
                        // Refreshes the controls for the screen that was updated, which may select
                        // a different node. ParameterToUI does nothing but re-enable Events when
                        // selScreen is null.
                        if (displayValid || configValid)
                        {
                            ParameterToUI(selScreen);
                        }
                        EnableReadWriteControls(true);
                    }));
            }
        }
        
        /// <summary>
        /// 通讯按钮操作后暂时禁止界面可操作，防止快速点击时异常
        /// 完成后重新使能
        /// </summary>
        /// <param name="enable"></param>
        private void EnableReadWriteControls(bool enable)
        {
            // Disabling the form disables every child control, blocking repeat clicks while a
            // transfer runs.
            this.Enabled = enable;
        }

        #endregion

        #region 以太网

        /// <summary>
        /// 以太网参数设置对话框
        /// </summary>
        private void IPParameterClick(object sender, EventArgs e)
        {
            // Passes the selected screen, which is null when no node is selected.
            Form formIPSetting = new FormIPSetting(GetSelScreen());
            formIPSetting.ShowDialog();
        }

        /// <summary>
        /// 开启服务器
        /// </summary>
        private void StartServerClick(object sender, EventArgs e)
        {
            bool listened = false;
            // Uses the TCP server held in Form1's static TcpServerComm. listened reports whether
            // it is listening after the call, and the caption then offers CloseServer while it
            // listens and OpenServer otherwise.
            Form1.TcpServerComm.Listen(out listened);
            if (listened)
            {
                (sender as Button).Text = Tools.GetMsgFunc("CloseServer");
            }
            else
            {
                (sender as Button).Text = Tools.GetMsgFunc("OpenServer");
            }

        }
        #endregion

        #region Wifi配置

        /// <summary>
        /// 连接wifi
        /// </summary>
        private void WifiSSIDClick(object sender, EventArgs e)
        {
            // The Wi-Fi dialog is opened modally and gets no screen.
            Form formConnectWifi = new FormConnectWifi();
            formConnectWifi.ShowDialog();
        }
        #endregion

        #region 增减当前屏

        /// <summary>
        /// 增加一个屏
        /// </summary>
        private void AddScreenClick(object sender, EventArgs e)
        {
            // With existing screens, the new one is cloned from the last node's screen. Size,
            // color, module, transport and broadcast flag carry over, and only the identity fields
            // below change.
            if (treeView1.Nodes.Count > 0)
            {
                // 若列表中已存在其他屏，则以末尾屏的表属性为基础生成以便加快录入
                LEDScreen newScreen = screenDictionary[treeView1.Nodes[treeView1.Nodes.Count - 1]].Screen.DeepClone();

                //更新显示屏的逻辑位置
                TreeNode NewNode = treeView1.Nodes.Add("");

                // 保存增加的显示列表
                newScreen.Node = NewNode;

                // Example: a last address of 3 gives 4.
                newScreen.ScreenBasicConfig.ScreenAddress = newScreen.ScreenBasicConfig.ScreenAddress + 1;

                // The IP and MAC are each advanced by the BITools helpers so the copy does not
                // repeat the source's network identity.
                newScreen.ScreenEthernetParameter.IP = BITools.IPAutoAddOne(newScreen.ScreenEthernetParameter.IP);
                newScreen.ScreenEthernetParameter.MAC = BITools.MACAutoAddOne(newScreen.ScreenEthernetParameter.MAC);

                // 自动命名
                newScreen.ChangeName();

                // 重置并更新卡号使用情况列表
                newScreen.ClearNumUsed();
                // Registers the new address with Project after ClearNumUsed has reset the clone's
                // own record.
                Project.MakeNumUsed(newScreen.ScreenBasicConfig.ScreenAddress);

                // 注册屏删除情况通知
                Project.AddScreenDeleteEvent(newScreen);

                // State New puts the screen in NewScreenList, and the Orgin fields record its
                // starting size, color and card.
                ScreenInfo info = new ScreenInfo(newScreen);
                info.State = ScreenState.New;      // 标记为新屏，以便获取
                // 屏幕的原始状态
                info.OrginWidth = newScreen.ScreenBasicConfig.ScreenWidth;
                info.OrginHeight = newScreen.ScreenBasicConfig.ScreenHeight;
                info.OrginClrType = newScreen.ScreenBasicConfig.ScreenColor;
                info.OrginCardName = newScreen.ScreenCardType;

                // The entry must be in screenDictionary before SelectedNode is set, because the
                // AfterSelect that follows reads it through GetSelScreen.
                screenDictionary.Add(NewNode, info);
                // Selecting the node fills the controls with the new screen's values.
                treeView1.SelectedNode = NewNode;
            }
            else
            {
                // First screen: a fresh LEDScreen is bound to this tree's node and takes the
                // broadcast flag from the constructor.
                TreeNode NewNode = treeView1.Nodes.Add("");
                // 新建的屏幕
                try
                {
                    LEDScreen NewScreen = new LEDScreen(NewNode);

                    // 自动命名
                    NewScreen.ChangeName();

                    // 重置并更新卡号使用情况列表
                    Project.MakeNumUsed(NewScreen.ScreenBasicConfig.ScreenAddress);

                    // 注册屏删除情况通知
                    Project.AddScreenDeleteEvent(NewScreen);

                    // Cloned screens inherit this flag from the screen they copy.
                    NewScreen.CommIsBroadcast = this.broadcast;

                    ScreenInfo info = new ScreenInfo(NewScreen);
                    info.State = ScreenState.New;      // 标记为新屏，以便获取
                    // 屏幕的原始状态
                    info.OrginWidth = NewScreen.ScreenBasicConfig.ScreenWidth;
                    info.OrginHeight = NewScreen.ScreenBasicConfig.ScreenHeight;
                    info.OrginClrType = NewScreen.ScreenBasicConfig.ScreenColor;
                    info.OrginCardName = NewScreen.ScreenCardType;

                    // The same order as the clone branch: dictionary entry first, then the
                    // selection.
                    screenDictionary.Add(NewNode, info);
                    treeView1.SelectedNode = NewNode;
                }
                catch (Exception ex)
				{
					// Shows the construction error; in this case no screen entry is added.
					MessageBox.Show(ex.Message);
				}
            }
        }

        /// <summary>
        /// 删除一个屏
        /// </summary>
        private void DelScreenClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // At least one screen always remains, which the clone branch of AddScreenClick
                // relies on.
                if (treeView1.Nodes.Count == 1)
                {
					MessageBox.Show(Tools.GetMsgFunc("AtLeastOneScreen"));
                }
                else
                {
                    try
                    {
                        TreeNode delNode = treeView1.SelectedNode;
                        // For a screen passed into the constructor, Node is the node it arrived
                        // with, so the next Remove takes it out of that tree at once. For a screen
                        // added here, Node is delNode itself.
                        LEDScreen delScreen = screenDictionary[delNode].Screen;

                        // 先移除屏幕关联的节点
                        delScreen.Node.Remove();
                        // 再删配置的显示列表和数据
                        screenDictionary.Remove(delNode);
                        // 最后删除treeview里的node
                        delNode.Remove();
                    }
                    catch (Exception ex)
                    {
                        // Any failure during the removal is shown to the user.
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 获取列表中选择屏，若失败则返回空
        /// </summary>
        private LEDScreen GetSelScreen()
        {
            // 返回  显示屏的结构信息
            if (treeView1.SelectedNode != null)
            {
                // Every node is added together with its dictionary entry, so the indexer finds the
                // selected node's screen.
                return screenDictionary[treeView1.SelectedNode].Screen;
            }
            else return null;
        }

        /// <summary>
        /// 在树状列表中查找屏幕地址相符的屏幕
        /// 若不存在，则返回空
        /// </summary>
        private LEDScreen FindLEDScreenByAddress(int address)
        {
            // Walks the nodes in tree order and returns the first screen with the address, or null
            // when none matches.
            foreach (TreeNode node in treeView1.Nodes)
            {
                if (screenDictionary[node].Screen.ScreenBasicConfig.ScreenAddress == address)
                {
                    return screenDictionary[node].Screen;
                }
            }

            return null;
        }
        #endregion

        #region 加载及保存
        /// <summary>
        /// 加载屏幕
        /// </summary>
        private void LoadScreens(IEnumerable<LEDScreen> screens)
        {
            //通过循环，获得屏幕的资源
            foreach (LEDScreen selScreen in screens)
            {
                // Each incoming screen gets a new node in this tree with its node's text. The
                // screen's own Node still points at its original node, which ParameterToUI and
                // DelScreenClick take into account.
                TreeNode newNode = treeView1.Nodes.Add(selScreen.Node.Text);
                // Overwrites the broadcast flag on the caller's screen objects.
                selScreen.CommIsBroadcast = this.broadcast;

                // Image 0 is the screen icon in the image list.
                newNode.ImageIndex = 0;
                newNode.SelectedImageIndex = 0;

                ScreenInfo info = new ScreenInfo(selScreen);
                // Orgin screens appear in neither output list until an edit promotes them to
                // Modified.
                info.State = ScreenState.Orgin;     //标记为原始屏幕，不需获取配置
                // 保存屏幕的原始状态
                info.OrginCardName = selScreen.ScreenCardType;
                info.OrginClrType = selScreen.ScreenBasicConfig.ScreenColor;
                info.OrginHeight = selScreen.ScreenBasicConfig.ScreenHeight;
                info.OrginWidth = selScreen.ScreenBasicConfig.ScreenWidth;

                // Keyed by this form's node, so later lookups use treeView1 nodes and never the
                // screen's own Node.
                screenDictionary.Add(newNode, info);
            }
        }

        /// <summary>
        /// 将指定的原始屏幕标记为已修改
        /// </summary>
        /// <param name="screen">指定要修改的屏幕</param>
        private void ScreenStateModified(LEDScreen screen)
        {
            // Linear search by reference. Orgin becomes Modified, New and Modified are left alone,
            // and the loop stops at the first match.
            foreach (ScreenInfo info in screenDictionary.Values)
            {
                if (info.Screen == screen)
                {
                    if (info.State == ScreenState.Orgin)
                    {
                        info.State = ScreenState.Modified;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 加载配置事件响应
        /// </summary>
        private void LoadConfigClick(object sender, EventArgs e)
        {
            OpenFileDialog OpenControllerInfo = new OpenFileDialog();
            // Offers XML files from the screen-configuration folder.
            OpenControllerInfo.Filter = "Configuration Files (*.xml)|*.xml";
            OpenControllerInfo.InitialDirectory = PathManager.ScreenBasicConfigurationPath;

            if (OpenControllerInfo.ShowDialog() == DialogResult.OK)
            {
                ScreenBasicConfiguration rsConfiguration = new ScreenBasicConfiguration();
                GeneralModules module = new GeneralModules();

                // Fills a fresh configuration and module from the file. This happens even when no
                // screen is selected, in which case the data is dropped.
                ScreenBasicConfigurationManage.OpenFromLocal(ref rsConfiguration, ref module, OpenControllerInfo.FileName);

                LEDScreen selScreen = GetSelScreen();
                if (selScreen != null)
                {
                    // Loading counts as an edit of an Orgin screen.
                    ScreenStateModified(selScreen);
                    // Name, address and card type are not taken from the file.
                    selScreen.ScreenBasicConfig.ScreenWidth = rsConfiguration.ScreenWidth;
                    selScreen.ScreenBasicConfig.ScreenHeight = rsConfiguration.ScreenHeight;
                    selScreen.ScreenBasicConfig.ScreenColor = rsConfiguration.ScreenColor;
                    selScreen.ScreenBasicConfig.ScreenGray = rsConfiguration.ScreenGray;
                    selScreen.ScreenBasicConfig.ScreenIP = rsConfiguration.ScreenIP;
                    selScreen.ScreenBasicConfig.ScreenPort = rsConfiguration.ScreenPort;
                    selScreen.ScreenBasicConfig.ScreenNetMask = rsConfiguration.ScreenNetMask;
                    selScreen.ScreenBasicConfig.ScreenGateWay = rsConfiguration.ScreenGateWay;
                    selScreen.ScreenBasicConfig.ScreenServerIP = rsConfiguration.ScreenServerIP;
                    selScreen.ScreenBasicConfig.ScreenServerPort = rsConfiguration.ScreenServerPort;
                    selScreen.ScreenBasicConfig.ScreenMAC = rsConfiguration.ScreenMAC;

                    // The network values are mirrored into the fields the IP box and port spinner
                    // show.
                    selScreen.ScreenEthernetParameter.IP = selScreen.ScreenBasicConfig.ScreenIP;
                    selScreen.ScreenEthernetParameter.NetMask = selScreen.ScreenBasicConfig.ScreenNetMask;
                    selScreen.ScreenEthernetParameter.GateWay = selScreen.ScreenBasicConfig.ScreenGateWay;
                    selScreen.ScreenEthernetParameter.Port = selScreen.ScreenBasicConfig.ScreenPort;
                    selScreen.ScreenEthernetParameter.ServerIP = selScreen.ScreenBasicConfig.ScreenServerIP;
                    selScreen.ScreenEthernetParameter.ServerPort = selScreen.ScreenBasicConfig.ScreenServerPort;
                    selScreen.ScreenEthernetParameter.MAC = selScreen.ScreenBasicConfig.ScreenMAC;

                    // The module, including its scan data, comes from the file.
                    GeneralModulesManage.CopyGeneralModules(selScreen.ScreenGeneralModule, module);
                    // ParameterToUI turns Events off while it writes the controls, so loading does
                    // not go through ScreenConfigurationChanged.
                    ParameterToUI(selScreen);
                }
            }
        }

        /// <summary>
        /// 存储配置事件响应
        /// </summary>
        private void SaveConfigClick(object sender, EventArgs e)
        {
            SaveFileDialog SaveControllerInfo = new SaveFileDialog();
            SaveControllerInfo.Filter = "Configuration Files (*.xml)|*.xml";
            SaveControllerInfo.InitialDirectory = PathManager.ScreenBasicConfigurationPath;
            // The suggested file name is the translated word Configuration plus ".xml".
            SaveControllerInfo.FileName = Tools.GetMsgFunc("Configuration") + ".xml";

            if (SaveControllerInfo.ShowDialog() == DialogResult.OK)
            {
                LEDScreen selScreen = GetSelScreen();
                if (selScreen != null)
                {
                    // Saves only the selected screen's basic configuration and module; with no
                    // selection, nothing is written after the dialog.
                    ScreenBasicConfigurationManage.SaveToLocal(selScreen.ScreenBasicConfig, selScreen.ScreenGeneralModule, SaveControllerInfo.FileName);
                }
            }
        }
        #endregion
        #endregion

        #region 私有函数，内部实现

        /// <summary>
        /// 配置窗口Parameter参数更新
        /// </summary>
        private void ParameterToUI(LEDScreen selScreen)
        {
            // Events is off for the whole refresh and is enabled at the end even when selScreen is
            // null.
            Events.TryDisable();

            if (selScreen != null)
            {
                // A screen loaded from the main tree keeps the main tree's node in Node, so this
                // list's node is looked up from the dictionary.
                foreach (var pair in screenDictionary) if (pair.Value.Screen == selScreen) this.treeView1.SelectedNode = pair.Key;
                
                // 颜色区分
                foreach (TreeNode node in treeView1.Nodes)
                {
                    // Clears every node's background; the selected node is then marked green.
                    node.BackColor = Color.Empty;
                }
                treeView1.SelectedNode.BackColor = Color.Green;

                this.textBoxScreenName.Text = selScreen.ScreenName;
                this.textBoxScreenAddress.Text = selScreen.ScreenBasicConfig.ScreenAddress.ToString();
                // Starts at the default entry and selects a product only on an exact text match
                // with ScreenCardType, so an unknown name shows as the default.
                this.comboBoxCardType.SelectedIndex = 0;
                for (int i = 0; i < comboBoxCardType.Items.Count; i++)
                {
                    if (comboBoxCardType.Items[i].ToString() == selScreen.ScreenCardType)
                    {
                        comboBoxCardType.SelectedIndex = i;
                        break;
                    }
                }

                // Width and height go straight into spinners whose range is 0 to int.MaxValue.
                this.numericUpDownScreenWidth.Value = selScreen.ScreenBasicConfig.ScreenWidth;
                this.numericUpDownScreenHeight.Value = selScreen.ScreenBasicConfig.ScreenHeight;
                // The color index is wrapped by the three items, so a stored value of 3 maps to
                // index 0.
                this.comboBoxScreenColor.SelectedIndex = (int)selScreen.ScreenBasicConfig.ScreenColor % this.comboBoxScreenColor.Items.Count;
                // The module list must be rebuilt for this color before the screen's module is
                // matched against it.
                LoadGeneralModulesComboBox((ScreenColorType)this.comboBoxScreenColor.SelectedIndex);
                // Stored gray 1 to 8 maps to index 0 to 7, and larger values wrap modulo 8. A
                // stored 0 gives -1, which leaves no gray selected.
                this.comboBoxScreenGray.SelectedIndex = (selScreen.ScreenBasicConfig.ScreenGray - 1) % this.comboBoxScreenGray.Items.Count;

                this.checkBoxIncludingDisplay.Checked = selScreen.ScreenIsFastConfig;

                // Cleared first so the match below starts from no selection and an empty info box.
                this.comboBoxGeneralModules.SelectedIndex = -1;
                this.textBoxGeneralModulesInfo.Clear();

                bool matched = false;
                if (this.comboBoxGeneralModules.Items.Count >= 2)
                {
                    // Same matching as AdvanceClick, except the outer loop does not stop after a
                    // match. When several entries have an equal module_dc, the last one in the
                    // list ends up selected.
                    for (int i = 0; i < this.comboBoxGeneralModules.Items.Count - 1; i++)
                    {
                        foreach (string key in screenGeneralModules.Keys)
                        {
                            if (Tools.GetMsgFunc(key) == this.comboBoxGeneralModules.Items[i].ToString())
                            {
                                if (screenGeneralModules[key].module_dc.Compare(selScreen.ScreenGeneralModule.module_dc))
                                {
                                    this.comboBoxGeneralModules.SelectedIndex = i;

                                    matched = true;
                                    GeneralModules copy;
                                    try
                                    {
                                        copy = screenGeneralModules[key];
                                    }
                                    catch
                                    {
                                        copy = new GeneralModules();
                                    }

                                    selScreen.ScreenGeneralModule.module_showpriority = copy.module_showpriority;
                                    selScreen.ScreenGeneralModule.module_color = copy.module_color;
                                    selScreen.ScreenGeneralModule.module_description = copy.module_description;
                                    selScreen.ScreenGeneralModule.module_height = copy.module_height;
                                    selScreen.ScreenGeneralModule.module_shortname = copy.module_shortname;
                                    selScreen.ScreenGeneralModule.module_width = copy.module_width;

                                    this.textBoxGeneralModulesInfo.Text = string.Format("{0},{1}", screenGeneralModules[key].module_dc.st.Location, Tools.GetMsgFunc(screenGeneralModules[key].module_description));
                                    selScreen.ScreenGeneralModule.module_width = (selScreen.ScreenGeneralModule.module_width == 0 ? 32 : selScreen.ScreenGeneralModule.module_width);
                                    selScreen.ScreenGeneralModule.module_height = (selScreen.ScreenGeneralModule.module_height == 0 ? 32 : selScreen.ScreenGeneralModule.module_height);

                                    labelWidth.Text = Tools.GetMsgFunc("Module");
                                    numericUpDownWidthModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenWidth / selScreen.ScreenGeneralModule.module_width;
                                    numericUpDownWidthModules.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5, numericUpDownWidthModules.Location.Y);
                                    labelWidth.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5 + numericUpDownWidthModules.Size.Width + 5, labelWidth.Location.Y);
                                    numericUpDownWidthModules.Visible = true;

                                    labelHeight.Text = Tools.GetMsgFunc("Module");
                                    numericUpDownHeightModules.Value = (decimal)selScreen.ScreenBasicConfig.ScreenHeight / selScreen.ScreenGeneralModule.module_height;
                                    numericUpDownHeightModules.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5, numericUpDownHeightModules.Location.Y);
                                    labelHeight.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5 + numericUpDownHeightModules.Size.Width + 5, labelHeight.Location.Y);
                                    numericUpDownHeightModules.Visible = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // No match selects "other" and switches the size display to pixels only.
                if (!matched)
                {
                    this.comboBoxGeneralModules.SelectedIndex = this.comboBoxGeneralModules.Items.Count - 1;

                    this.labelWidth.Text = Tools.GetMsgFunc("Pixel");
                    this.labelWidth.Location = new Point(numericUpDownScreenWidth.Location.X + numericUpDownScreenWidth.Width + 5, numericUpDownWidthModules.Location.Y);
                    this.numericUpDownWidthModules.Visible = false;

                    this.labelHeight.Text = Tools.GetMsgFunc("Pixel");
                    this.labelHeight.Location = new Point(numericUpDownScreenHeight.Location.X + numericUpDownScreenHeight.Width + 5, numericUpDownHeightModules.Location.Y);
                    this.numericUpDownHeightModules.Visible = false;
                }

                // Exactly one transport radio is checked when the stored mode is one of the four
                // values.
                this.radioButtonUDisk.Checked = (selScreen.ScreenCommunicationMode == CommunicationModeEnum.UDisk);
                this.radioButtonSerialPort.Checked = (selScreen.ScreenCommunicationMode == CommunicationModeEnum.SerialPort);
                this.radioButtonEthernet.Checked = (selScreen.ScreenCommunicationMode == CommunicationModeEnum.Ethernet);
                this.radioButtonWifi.Checked = (selScreen.ScreenCommunicationMode == CommunicationModeEnum.Wifi);

                // Shows the page of the checked transport.
                if (this.radioButtonUDisk.Checked) tabControl1.SelectedIndex = 0;
                if (this.radioButtonSerialPort.Checked) tabControl1.SelectedIndex = 1;
                if (this.radioButtonEthernet.Checked) tabControl1.SelectedIndex = 2;
                if (this.radioButtonWifi.Checked) tabControl1.SelectedIndex = 3;
                this.textBoxIP.Enabled = !radioButtonBroadcast.Checked;
                this.numericUpDownPort.Enabled = !radioButtonBroadcast.Checked;
                this.buttonStartServer.Enabled = radioButtonServer.Checked;

                // The serial index wraps by the item count, so a stored 3 with two items becomes 1
                // and a port list that shrank still gives a valid index.
                this.comboBoxSerialportNames.SelectedIndex = selScreen.SerialPortIndex % comboBoxSerialportNames.Items.Count;

                // The Ethernet submode radios are restored from the screen.
                this.radioButtonBroadcast.Checked = selScreen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.Broadcast;
                this.radioButtonFixedIP.Checked = selScreen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.FixedIP;
                this.radioButtonServer.Checked = selScreen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.Server;
                this.textBoxIP.Text = selScreen.ScreenEthernetParameter.IP;
                // The port spinner allows values up to 65536.
                this.numericUpDownPort.Value = selScreen.ScreenEthernetParameter.Port;
            }

            // Handlers run again once the controls match the screen.
            Events.Enable();
        }

        /// <summary>
        /// 显示状态
        /// </summary>
        private void ShowMessage(string s)
        {
            // Every status text goes through this single label.
            toolStripStatusLabelMessage.Text = s;
        }
        #endregion

        #region 调试
        /// <summary>
        /// 输出16进制数数据
        /// </summary>
        private string BytesToString(byte[] bts)
        {
            // Each byte becomes two uppercase hex digits and a space, so {0x01, 0xAB} gives "01 AB
            // ". Null or empty input returns null.
            string str = null;
            if (bts != null)
            {
                for (int i = 0; i < bts.Length; i++)
                {
                    str = str + bts[i].ToString("X2") + " ";
                }
            }
            return str;
        }
        #endregion
    }
}
