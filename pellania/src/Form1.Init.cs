/*
 * Builds the main editor window and drives editing through the project tree. The constructor runs
 * InitControls, which loads in order, behind a splash form: language strings, system config, the
 * communication channels, Wi-Fi, the working directories, resource tables, the editor pages and
 * the last project, and then sets the UI language and the title. Screens, programs and partitions
 * sit in treeView1 at levels 0, 1 and 2. Selecting a node switches tabControl1 to that object's
 * property page, hands the object to the page and the navigator, and updates which program preview
 * is visible and which partition is highlighted. lastSelectNode is shared by TreeViewAfterSelect
 * and NodeSelectChange, and it must still hold the previous node while NodeSelectChange runs.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using pellania.Properties;
using LEDTypes;
using LEDEffect;
using LEDEntity;
using LEDCommunication;
using LEDCommon;
using LEDLib;
using LEDCardFunctions;
using LEDWifi;
using LEDTools;
using System.Drawing.Imaging;
using System.Configuration;
using System.Diagnostics;

namespace pellania
{
    public partial class Form1 : Form,ILanguage,IReceiveObj
    {
        #region 变量声明

        #region 与界面相关的变量
        #region 私有变量
        /// <summary>
        /// 当前选择节点的背景颜色改变
        /// </summary>
        private TreeNode lastSelectNode = null;

        /// <summary>
        /// panelFrame中可视区域自动切换
        /// </summary>
        EventSwitchEx panelFrameClientSwitch = new EventSwitchEx();

        /// <summary>
        /// 进入panelFrame时自动缩放
        /// </summary>
        bool panelExFrameNeedZoom = false;

        /// <summary>
        /// 从set bitmap返回到edit page时需要重新激活bitmap
        /// </summary>
        int tabpageIndexOfTabControl = 0;
        #endregion

        #region internal变量
        /// <summary>
        /// 数据交换日志
        /// </summary>
        private FormShowCommData CommDataForm
        {
            // The log window is created on first access and then reused. Because of this,
            // InitControls can take its Box for CommunicationLog before the window has ever been
            // shown.
            get
            {
                if (commDataForm == null)
                {
                    commDataForm = new FormShowCommData();
                }
                return commDataForm;
            }
        }

        /// <summary>
        /// Static, so other classes can reach the copy menu through Form1.RtfMenu without a form
        /// reference. Only Form1 can assign it, which the constructor does once.
        /// </summary>
        internal static ContextMenuStrip RtfMenu
        {
            get { return bz; }
            private set { bz = value; }
        }

        #endregion

        /// <summary>
        /// 事件开关
        /// </summary>
        EventSwitchEx eventSwitch = new EventSwitchEx();
        #endregion

        #endregion

        #region 公共方法

        /// <summary>
        /// InitializeComponent must run first, because InitControls and RegControls both use the
        /// designer-created controls such as the pages, the tree and the status labels.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            InitControls();
            RegControls();

            // Publishes the same menu that InitSubtitlePage binds to the subtitle page, so every
            // user of RtfMenu gets one shared instance.
            RtfMenu = contextMenuStripCopy;
        }

        #endregion
        #region 系统加载配置，设置
        /// <summary>
        /// 窗体控件初始化<para />
        /// Step1：缓存语言至内存<para />
        /// Step2：Project初始化操作<para />
        /// Step3：加载节目及其它相关配置<para />
        /// Step4：设置界面显示首选语言<para />
        /// Step5：设置窗体显示标题内容<para />
        /// Step6：清理更新的记录文件
        /// </summary>
        private void InitControls()
        {
            // The splash form stays up for the whole startup. Each ShowMessage below names the
            // next stage, so a stall can be traced to one stage.
            splashForm.Show();
            //为了能在启动过程中显示splashForm
            Application.DoEvents();

            //Step1：缓存语言至内存
            splashForm.ShowMessage = "LoadLanguage";
            // Languages must be loaded before GetMsgFunc is bound below, since that function reads
            // strings from the loaded language data.
            // A language with no file falls back to the default chinese.xml, as Load does when
            // none is chosen: the pages' lists come from the language file.
            if (!File.Exists(PathManager.LanguagePath + MultiLanguage.GetCurrentLanguage + ".xml"))
            {
                MultiLanguage.SetCurrentLanguage(LanguageCode.chinese.ToString());
            }
            // The existence check above leaves a valid current language before Load runs. With no
            // file for the stored code, chinese.xml is loaded instead.
            MultiLanguage.Load();

            #region Construct UI classes

            //将读取配置文件中某一标识字符串的Func注入，避免程序集耦合
            Tools.GetMsgFunc = MultiLanguage.GetString;

            //Step2：Project初始化操作
            Project.Create();

            #endregion


            //Step3：加载节目及其它相关配置
            splashForm.ShowMessage = "LoadSystemconfig";
            // System config must be loaded before the communication objects and the project are
            // built below, since they are created after it.
            SystemConfigHelper.Load(PathManager.SystemconfigPath + SystemConfigHelper.systemconfigFilename);

            splashForm.ShowMessage = "LoadCommunication";
            // The first call that relies on GetMsgFunc, so it has to follow the binding above. It
            // fills all three status fields with the same "ready" text.
            ShowMessage(Tools.GetMsgFunc("ready"), Tools.GetMsgFunc("ready"), Tools.GetMsgFunc("ready"));

            // OnStatusMessageChanged is passed by value to the four communicators below. A
            // delegate value is immutable, so each one keeps the invocation list as it is at
            // construction. This subscription must come first, or their status messages would
            // never reach ShowMessage.
            MainTools.OnStatusMessageChanged += ShowMessage;

            // Every channel is built at startup whether or not it is used. Each gets the same
            // status callback, so messages from serial, UDP and TCP end up in the same status bar.
            serialPortComm = new SerialportCommunication(MainTools.OnStatusMessageChanged);//串口通讯
            UdpClientComm = new UdpclientCommunication(MainTools.OnStatusMessageChanged);//UDP通讯
            TcpServerComm = new TcpServerCommunication(MainTools.OnStatusMessageChanged);//Tcp服务器通讯
            TcpClientComm = new TcpClientCommunication(MainTools.OnStatusMessageChanged);// Tcp客户端通讯
            // One CommunicationLog writes into the log window's box, and the chained assignment on
            // the next line gives that single instance to all four channels.
            CommLog = new CommunicationLog(CommDataForm.Box);
            serialPortComm.CommLog = UdpClientComm.CommLog = TcpServerComm.CommLog = TcpClientComm.CommLog = CommLog;

            // The card-function implementation is created here and handed to CommonCardFunctions,
            // so code that only sees the shared interface can reach it.
            cardFunctions = new CardFunctions();
            CommonCardFunctions.GetICardFunction(cardFunctions);

            Tools.Init(); 
            
            splashForm.ShowMessage = "LoadWifiConfig";
            WifiMgr = new WifiManager();
            string err;
            // If Wi-Fi fails to start, the error is only logged and startup goes on.
            // WifiConnectionChanged later shows whatever state the manager reports.
            if (!WifiMgr.Start(out err))
            {
                Logger.Log(err);
            }

            splashForm.ShowMessage = "LoadDirectory";
            // Directories have to exist before fonts, effects and the last project are loaded from
            // them. This call also empties the temp directory.
            InitDirs();

            // Called after the language data is loaded, so the menu item tags can rely on it.
            InitLanguageMenuItemTag();

            //显示wifi状态
            WifiConnectionChanged();

            // The loaders below fill in-memory tables from files under PathManager. Pages built in
            // InitPages and the project loaded after them read those tables.
            splashForm.ShowMessage = "LoadResources";
            //预加载字体配置表至内存
            FontXmlHelper.LoadXml(PathManager.FontReplace + "fonts.xml");
            //缓存背景特技资源配置
            SwfBackgroundResourceManager.LoadBackgroundMovies(PathManager.SWFBackgroundPath);
            // Each effect resource loader is followed by its language helper, so the effect names
            // can be shown in the chosen language.
            BackgroundEffectLanguageHelper.Load();
            //缓存文本特技资源配置
            SwfTextResourceManager.LoadSwfTextMovies(PathManager.SWFTextPath);
            SwfTextLanguageHelper.Load();
            //缓存固定特技配置
            FixedFlashHelper.Load(PathManager.FixedFlashPath);
            SwfTextLanguageHelper.Load();

            EffectEventHelper.LoadEffects();

            DateFormatHelper.Load();
            TimeFormatHelper.Load();
            WeekFormatHelper.Load();
            CountFormatHelper.Load();
            WeatherFormatHelper.Load();
            //各种区域控件限制
            CardLimitedHelper.Load();

            //中文库字模加载
            ChineseWordHelper.Load(PathManager.ChineseWordPath + "word.xml");

            //天气aSyncwork加载配置
            WeatherBackgroundWorker.Load(PathManager.WeatherPath + "weather.xml");
            
            // Pages must be built before the last project loads, because selecting tree nodes
            // hands objects to these pages.
            splashForm.ShowMessage = "LoadPagesOfAll";
            InitPages();//仅从树控件生成节点，其它与界面相关的初始化都不在这里

            //载入节目
            splashForm.ShowMessage = "LoadLastProject";
            // Loads after the pages exist. ChangeUILanguage follows, so the project's tree and
            // pages are translated in one pass.
            LoadLastProject();

            //Step4：设置界面显示首选语言
            //载入完节目了才显示界面
            ChangeUILanguage();


            //Step5：设置窗体显示标题内容
            ShowFormTitle();


            //Step6：清理更新的记录文件
            RemoveLastUpdateRecord();

            // The last stage reported before the form itself starts running.
            splashForm.ShowMessage = "LoadApplicationRun";
        }

        /// <summary>
        /// 显示窗口标题
        /// </summary>
        private void ShowFormTitle()
        {
            // Title shows the software name, the version, a run of spaces, then the last save
            // path. With no save path yet, only the name and version appear.
            this.Text = string.Format("{0} {1}       {2}", Resources.SoftName, Resources.CurrentVersion, Project.LastSavePath);
        }

        /// <summary>
        /// Used to hide the tab headers, so pages are switched only by setting SelectedIndex from
        /// code, as TreeViewAfterSelect does.
        /// </summary>
        private void InitTabControl()
        {
            // A 1×1 item size shrinks the header strip to almost nothing.
            this.tabControl1.ItemSize = new Size(1, 1);
            // Clips the whole control to tabPage1's rectangle, so the remaining header pixels are
            // cut off and only the page area is drawn.
            this.tabControl1.Region = new Region(new RectangleF(this.tabPage1.Left, this.tabPage1.Top, this.tabPage1.Width, this.tabPage1.Height));
        }

        /// <summary>
        /// 等待Block初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlockInit(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Timer).Enabled = false;
        }



        /// <summary>
        /// 显示Wifi状态和颜色
        /// </summary>
        private void WifiConnectionChanged()
        {
            // WifiMgr may raise changes on a worker thread. Invoke marshals the label update onto
            // the UI thread and blocks until it is done. On the UI thread the same two assignments
            // run directly.
            if (this.InvokeRequired)
            {
                Action a = () =>
                {
                    this.toolStripStatusLabelWifi.Text = WifiMgr.WifiState;
                    this.toolStripStatusLabelWifi.BackColor = WifiMgr.WifiSateColor;
                };
                this.Invoke(a);
            }
            else
            {
                this.toolStripStatusLabelWifi.Text = WifiMgr.WifiState;
                this.toolStripStatusLabelWifi.BackColor = WifiMgr.WifiSateColor;
            }
        }
        public void Init()
        {

        }

        /// <summary>
        /// 将node下的最下层node选中
        /// </summary>
        /// <param name="node"></param>
        private void SetSubNodeSelected(TreeNode node)
        {
            // Always takes the last child at each level until it reaches a leaf. For a screen with
            // programs A and B, where B holds partitions p1 and p2, p2 is selected. A node with no
            // children selects itself.
            TreeNode treeNode = node;
            for (; treeNode.Nodes.Count > 0; )
            {
                treeNode = treeNode.Nodes[treeNode.Nodes.Count - 1];
            }
            // Setting SelectedNode raises AfterSelect, so TreeViewAfterSelect runs for the leaf
            // before the zoom flag is set.
            treeNode.TreeView.SelectedNode = treeNode;
            // Tells the frame panel to zoom the next time it is entered.
            panelExFrameNeedZoom = true;
        }

        /// <summary>
        /// 初始化工作目录(config,project,temp) 
        /// 如果config目录不存在，则从运行目录复制一份
        /// </summary>
        private void InitDirs()
        {
            // Creates config and animation directories if missing. When LEDCfg reports the
            // configured path absent, the default project is copied after the config directory
            // exists.
            if (!Directory.Exists(Tools.GetConfigFileDir()))
            {
                Directory.CreateDirectory(Tools.GetConfigFileDir());
            }
            if (!Directory.Exists(PathManager.AnimationPath))
            {
                Directory.CreateDirectory(PathManager.AnimationPath);
            }
            if (!LEDCfg.PathExisted)
            {
                CopyDefaultProject();
            }
            //project
            if (!Directory.Exists(Tools.GetProjectDir()))
            {
                // The project directory is created if missing but never cleared, so saved projects
                // survive restarts.
                Directory.CreateDirectory(Tools.GetProjectDir());
            }

            //temp
            if (!Directory.Exists(Tools.GetTempDir()))
            {
                Directory.CreateDirectory(Tools.GetTempDir());
            }
            else
            {
                // An existing temp directory is emptied of files on every start, but its
                // subdirectories are left. A file that cannot be deleted throws out of
                // InitControls.
                string[] tempFile = Directory.GetFiles(Tools.GetTempDir());

                foreach (string file in tempFile)
                {
                    File.Delete(file);
                }
            }



        }
        /// <summary>
        /// 改变全局UI资源语言
        /// </summary>
        private void ChangeUILanguage()
        {
            // Each line of languages.txt that contains a language code's name sets that menu
            // item's text to everything after the first '='. A line with no '=' gives IndexOf -1,
            // so the whole line is used. For example, a line "English=English" labels
            // englishToolStripMenuItem "English".
            string[] langs = File.ReadAllLines(PathManager.LanguagePath + "languages.txt");
            foreach (string str in langs)
            {
                // Contains is a substring test, so one line can label more than one item if it
                // holds several code names.
                if (str.Contains(LanguageCode.simplified.ToString()))
                {
                    simleChineseToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }

                if (str.Contains(LanguageCode.English.ToString()))
                {
                    englishToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }

                if (str.Contains(LanguageCode.tradictional.ToString()))
                {
                    traditionalChineseToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }

                if (str.Contains(LanguageCode.Russion.ToString()))
                {
                    russianToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }

                if (str.Contains(LanguageCode.Korean.ToString()))
                {
                    koreanToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }

                if (str.Contains(LanguageCode.Japanese.ToString()))
                {
                    japaneseToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }

                if (str.Contains(LanguageCode.German.ToString()))
                {
                    germanToolStripMenuItem.Text = str.Substring(str.IndexOf('=') + 1);
                }
            }

            // Resources are applied after the menu labels, so the rest of the UI takes its text
            // from the language loaded in InitControls.
            ApplyResource();
        }
        #endregion

        #region 多语言及控件重绘
        /// <summary>
        /// ILanguage的成员
        /// </summary>
        public void ChangeLanguage()
        {
        }

        /// <summary>
        /// Form1's IReceiveObj entry. TreeViewAfterSelect calls it with the selected node's object,
        /// so the navigator follows the selection.
        /// </summary>
        public void ReceiveObj(object obj)
        {
            UpdateNavigation(obj);
        }
        public void UpdateObjParamToControls()
        {

        }



        /// <summary>
        /// ILanguage的成员
        /// </summary>
        public void ChangeColor()
        {
        }




        /// <summary>
        /// Takes the language code from the operating system, stores it on the project, then runs
        /// ChangeLanguage.
        /// </summary>
        private void AutoLanguage()
        {
            Project.LangCode = Tools.GetOsLanguage();
            ChangeLanguage();
        }
        #endregion

        #region 节目涉及的内容

        /// <summary>
        /// 更新树节点文本的语言
        /// </summary>
        private void ChangeTreeNodesTextLanguage()
        {
            //第一层是每个通道节点 
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                // Walks exactly three levels: screens, their programs, and the programs'
                // partitions. It descends only below a node whose Tag implements IChangeName, so a
                // node without it hides its whole subtree from renaming.
                IChangeName screenName = treeView1.Nodes[i].Tag as IChangeName;
                if (screenName != null)
                {
                    // GetXmlString is passed as the lookup, so each object builds its new name
                    // from the currently loaded language.
                    screenName.ChangeName(GetXmlString);
                    for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                    {
                        IChangeName programName = treeView1.Nodes[i].Nodes[j].Tag as IChangeName;
                        if (programName != null)
                        {
                            programName.ChangeName(GetXmlString);
                            for (int t = 0; t < treeView1.Nodes[i].Nodes[j].Nodes.Count; t++)
                            {
                                IChangeName partitionName = treeView1.Nodes[i].Nodes[j].Nodes[t].Tag as IChangeName;
                                if (partitionName != null)
                                {
                                    partitionName.ChangeName(GetXmlString);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A static wrapper over Tools.GetMsgFunc, so it can be passed as a method group to
        /// ChangeName, IsPartitionOverlapped and similar calls, and be called without a form
        /// instance.
        /// </summary>
        internal static string GetXmlString(string label)
        {
            return Tools.GetMsgFunc(label);
        }

        /// <summary>
        /// 更新到子控件
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void UpdateSubtitlePosAndSizeToTextBox(int x, int y, int width, int height)
        {

            // Each UpdateXxxPosAndSize method only forwards x, y, width and height to the matching
            // page. PartitionPosAndSizeToTextBoxDelegates collects them.
            page_SubTitle.UpdateSubtitlePosAndSizeToTextBox(x, y, width, height);
        }
        private void UpdateImgTxtPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            page_Richview.UpdateImgTxtPosAndSizeToTextBox(x, y, width, height);
        }

        private void UpdateAnimationPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            page_Movie.UpdateAnimationPosAndSizeToTextBox(x, y, width, height);
        }
        private void UpdateDateTimePosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_DateTime.UpdateDateTimePosAndSizeToTextBox(x, y, width, height);
        }
        private void UpdateWatchPosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_Watch.UpdateDialPosAndSizeToTextBox(x, y, width, height);
        }

        private void UpdateLunarPosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_Lunar.UpdateLunarPosAndSizeToTextBox(x, y, width, height);
        }
        

        private void UpdateCountPosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_Count.UpdateCountPosAndSizeToTextBox(x, y, width, height);
        }
        private void UpdateIndustryPosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_Industry.UpdateIndustryPosAndSizeToTextBox(x, y, width, height);
        }
        private void UpdateWeatherPosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_Weather.UpdateWeatherPosAndSizeToTextBox(x, y, width, height);
        }
        private void UpdateBackgroundPosAndSizeToTextbox(int x, int y, int width, int height)
        {
            page_Background.UpdateBackgroundPosAndSizeToTextBox(x, y, width, height);
        }
        /// <summary>
        /// 遍历某文件夹下指定格式文件并添加到box中
        /// </summary>
        /// <param name="borderBmpPath"></param>
        /// <param name="box"></param>
        private void UpdateBorderComboBox(string borderBmpPath, BmpComboBox box)
        {
            // Fills box with every .bmp in the folder, sorted by height from smallest to largest,
            // and selects the first, which is the smallest.
            try
            {
                string[] bmpFiles = null;
                // A failed listing, such as a missing folder, shows the message and leaves
                // bmpFiles null, so the box keeps its old items.
                try
                {
                    bmpFiles = Directory.GetFiles(borderBmpPath, "*.bmp");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }

                // An empty folder also leaves the box as it was.
                if (bmpFiles != null && bmpFiles.Length > 0)
                {
                    // Items are cleared before any file is opened. If one bitmap fails to load,
                    // the outer catch leaves the box empty.
                    box.Items.Clear();
                    List<Bitmap> bmpForSort = new List<Bitmap>();
                    foreach (string bmpFile in bmpFiles)
                    {
                        Bitmap bmp = new Bitmap(bmpFile);
                        bmpForSort.Add(bmp);
                    }
                    //排序
                    bmpForSort.Sort(CompareBmpByHeight);
                    //添加到下拉列表中
                    foreach (Bitmap bmp in bmpForSort)
                    {
                        box.Items.Add(bmp);
                    }
                    box.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Only writes to the console, so the user sees nothing for a bitmap that fails to
                // load.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 高度自小到大排序比较方法
        /// </summary>
        /// <param name="bmp1"></param>
        /// <param name="bmp2"></param>
        /// <returns></returns>
        private static int CompareBmpByHeight(Bitmap bmp1, Bitmap bmp2)
        {
            // Nulls sort before any bitmap, and two nulls are equal. Otherwise heights decide: a
            // 16-pixel-high border against a 32-pixel one returns -1, so it comes first.
            if (bmp1 == null)
            {
                if (bmp2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (bmp2 == null)
                {
                    return 1;
                }
                else
                {
                    return bmp1.Height.CompareTo(bmp2.Height);
                }
            }
        }

        /// <summary>
        /// Refills clearTypeBox with the clear types of the effect selected in effectBox. With
        /// nothing selected (index -1), the box is left unchanged.
        /// </summary>
        private void UpdateClearTypeComboBox(ComboBox effectBox, ComboBox clearTypeBox)
        {
            int index = effectBox.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            clearTypeBox.Items.Clear();
            // Items must be S_Effects, as InitEffectComboBox adds them. For ContinuousLeft this
            // lists the five shift-out texts instead of the two clear texts.
            S_Effects selectedEffect = (S_Effects)effectBox.Items[index];
            foreach (string clearType in selectedEffect.clearTypes)
            {
                clearTypeBox.Items.Add(clearType);
            }
        }
        /// <summary>
        /// Tells each editor page to reload its texts from the current language.
        /// </summary>
        private void ChangePagesLanguage()
        {
            page_Screen.ChangeLanguage();
            page_Program.ChangeLanguage();
            page_SubTitle.ChangeLanguage();
            page_Richview.ChangeLanguage();
            page_DateTime.ChangeLanguage();
            page_Movie.ChangeLanguage();
            page_Watch.ChangeLanguage();
            page_Lunar.ChangeLanguage();
            page_Count.ChangeLanguage();
            page_Industry.ChangeLanguage();
            page_Weather.ChangeLanguage();
            page_Background.ChangeLanguage();
        }


        /// <summary>
        /// Binds the navigator to sender when sender is an IBmpNavigation. Otherwise it unbinds it,
        /// so a node with no bitmap view shows nothing.
        /// </summary>
        public void UpdateNavigation(object sender)
        {

            IBmpNavigation bmpNavigationForm = sender as IBmpNavigation;
            if(bmpNavigationForm!=null)
            {
                // The source is cleared before the new one is set, so the old source is always
                // released first, even when sender is the same object.
                navigator1.DataSource = null;
                navigator1.DataSource = bmpNavigationForm;
            }
            else
            {
                navigator1.DataSource = null;
            }
        }

        /// <summary>
        /// Only calls each page's control setup, page by page. No tree nodes or project data are
        /// needed here, so it can run before LoadLastProject.
        /// </summary>
        private void InitPages()
        {
            //程序页
            InitProgramPage();
            //字幕页
            InitSubtitlePage();
            //图文页
            InitImgTxtPage();
            //日期时间页
            InitDateTimePage();
            //背景页
            InitBackGroundPage();
            //农历页
            InitLunarPage();
            //计数页
            InitCountPage();
            //物联信息
            InitIndustryPage();
            //天气
            InitWeatherPage();
            
            //仿钟表
            InitWatchPage();
            //动画

            InitAnimationPage();
        }

        /// <summary>
        /// 初始化程序页
        /// </summary>
        private void InitProgramPage()
        {

            page_Program.InitCtrols();
        }



        /// <summary>
        /// 初始化仿钟表页
        /// </summary>
        private void InitWatchPage()
        {
            page_Watch.InitControls();
        }

        /// <summary>
        /// 初始化日期时间页
        /// </summary>
        private void InitDateTimePage()
        {
            page_DateTime.InitControls();
        }

        /// <summary>
        /// 初始化文件动画页
        /// </summary>
        private void InitAnimationPage()
        {

            page_Movie.InitCtrols();
        }

        /// <summary>
        /// 初始化图文页
        /// </summary>
        private void InitImgTxtPage()
        {

            // The image-text page gets UpdateNavigation as its callback, so it can rebind the
            // navigator itself.
            page_Richview.InitCtrols(UpdateNavigation);
        }


        private void InitSubtitlePage()
        {
            // The menu is bound before InitCtrols, so the page's setup can attach it to its
            // controls.
            page_SubTitle.BindMenu(contextMenuStripCopy);
            page_SubTitle.InitCtrols();
        }

        private void InitBackGroundPage()
        {
           
            page_Background.InitCtrls();
        }

        private void InitLunarPage()
        {


            page_Lunar.InitControls();
        }

        private void InitCountPage()
        {

            page_Count.InitControls();
        }
        private void InitIndustryPage()
        {

            page_Industry.InitCtrls();
        }


        private void InitWeatherPage()
        {

            page_Weather.InitCtrols();

        }



        /// <summary>
        /// 给下拉列表提供数据
        /// </summary>
        private void InitEffectComboBox(string wlpCardName, ComboBox box)
        {
            // Clears the box, then adds every effect built by InitEffectStructArrays. The box
            // stays empty if that has not yet run.
            box.Items.Clear();
            if (null == effectAll)
            {
                return;
            }
            foreach (S_Effects temp in effectAll)
            {
                box.Items.Add(temp);
            }
        }
        /// <summary>
        /// Adds the inner text of each child of the first EffectSpeedStr element, in document
        /// order. That element must exist, because SelectSingleNode returns null for a missing node
        /// and the loop would then throw.
        /// </summary>
        private void InitEffectSpeedComboBox(XmlDocument xmlLang, ComboBox box)
        {
            box.Items.Clear();
            for (int i = 0; i < xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectSpeedStr).ChildNodes.Count; i++)
            {
                box.Items.Add(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectSpeedStr).ChildNodes[i].InnerText);
            }
        }

        /// <summary>
        /// 初始化特技数组
        /// </summary>
        private void InitEffectStructArrays(XmlDocument xmlLang)
        {
            // Effect names come from the language XML, so changing language means calling this
            // again. The first descendant ClearType, ShiftOut and EffectStr elements must hold the
            // named children, or the indexer returns null and InnerText throws.
            string[] clearTypes = new string[] { 
        xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ClearType)["Clear"].InnerText,
        xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ClearType)["WithOutClear"].InnerText};

            // Five shift-out options, used only by ContinuousLeft below. Every other effect gets
            // the two clear options.
            string[] shiftOutTypes = new string[]{
         xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ShiftOut)["ShiftOutAll"].InnerText,
         xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ShiftOut)["ShiftOut34"].InnerText ,
         xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ShiftOut)["ShiftOut12"].InnerText  ,
         xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ShiftOut)["ShiftOut14"].InnerText  ,
         xmlLang.SelectSingleNode("descendant::" + XmlNodeText.ShiftOut)["WidthOutShiftOut"].InnerText };
            // Nine effects, each a translated name, a numeric code and its clear-type list. The
            // codes are passed as they stand, so the combo box order is Random first and
            // ContinuousUp last, not sorted by code.
            effectAll =
        new S_Effects[]{
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["Random"].InnerText ,0,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["Static"].InnerText   ,254 ,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["MoveUp"].InnerText    ,1 ,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["MoveDown"].InnerText  ,2  ,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["MoveLeft"].InnerText  ,3  ,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["MoveRight"].InnerText ,4 ,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["ContinuousLeft"].InnerText ,255 ,shiftOutTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["ContinuousRight"].InnerText ,252,clearTypes),
        new S_Effects(xmlLang.SelectSingleNode("descendant::" + XmlNodeText.EffectStr)["ContinuousUp"].InnerText   ,250 ,clearTypes)
    };
        }



        #region 帮助菜单
        private void AboutClick(object sender, EventArgs e)
        {
            FormAbout about = new FormAbout();
            about.ShowDialog();
        }
        private void ManualClick(object sender, EventArgs e)
        {
            // The help file is looked up in the download target folder, not the program folder.
            string filename = string.Format("{0}{1}", PathManager.DownloadTargetPath, helpFileName);
            if (File.Exists(filename))
            {
                try
                {
                    // Process.Start opens the file with the shell's associated viewer. A failure
                    // is logged rather than shown to the user.
                    Process.Start(filename);//打开帮助文档
                }
                catch (Exception ex)
                {
                    Logger.Log(string.Format("Open help.chm Exception:{0}", ex.Message));
                }
            }
            else
            {
                MessageBox.Show(Tools.GetMsgFunc("HelpFileNotFound"));
            }

        }
        private void UpdateCardClick(object sender, EventArgs e)
        {
            // Does nothing when no screen is selected.
            LEDEntity.LEDScreen screen = GetSelectedScreen();
            if (screen != null)
            {
                // The ShowPassword app setting must be present and read "true" or "false".
                // bool.Parse throws on a missing or other value.
                bool needPassword = bool.Parse(ConfigurationManager.AppSettings["ShowPassword"]);
                if (needPassword)
                {
                    // Any result other than OK cancels the firmware update.
                    FormPassword frmPasswd = new FormPassword();
                    if (DialogResult.OK == frmPasswd.ShowDialog())
                    {

                    }
                    else
                    {
                        return;
                    }
                }

                FormFirmwareUpdate fuUpdate = new FormFirmwareUpdate(screen);
                fuUpdate.ShowDialog();
            }
        }

        private void DownloadClick(object sender, EventArgs e)
        {
            FormDownload frmDownload = new FormDownload();
            frmDownload.ShowDialog();
        }

        private void SuggestionClick(object sender, EventArgs e)
        {
            FormSuggestion frmSuggestion = new FormSuggestion();
            frmSuggestion.ShowDialog();
        }

        #endregion

        /// <summary>
        /// 保存节目到U盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveToUDiskClick(object sender, EventArgs e)
        {
            // Finds the screen node from the selected node's level: the node itself for a screen,
            // its parent for a program, its grandparent for a partition.
            TreeNode screenNode = null;
            if (treeView1.SelectedNode != null)
            {
                switch (treeView1.SelectedNode.Level)
                {
                    case 0:
                        screenNode = treeView1.SelectedNode;
                        break;
                    case 1:
                        screenNode = treeView1.SelectedNode.Parent;
                        break;
                    case 2:
                        screenNode = treeView1.SelectedNode.Parent.Parent;//节目节点的父节点的父节点
                        break;
                }
                // Every program of the screen is checked, not just the selected one. The first
                // overlap or bad size stops the save before the dialog opens.
                for (int i = 0; i < screenNode.Nodes.Count; i++)
                {
                    // Program node Tags must be LEDProgram. When the overlap check returns true,
                    // saving stops here without a message from this method.
                    if ((screenNode.Nodes[i].Tag as LEDProgram).IsPartitionOverlapped(GetXmlString))
                    {
                        return;
                    }
                    for (int j = 0; j < screenNode.Nodes[i].Nodes.Count; j++)
                    {
                        Partition partition = screenNode.Nodes[i].Nodes[j].Tag as Partition;
                        if (!partition.SizeValid())
                        {
                            // The message names the screen, program and partition, filled in order
                            // into the "SizeValid" format string.
                            string msg = string.Format(GetXmlString("SizeValid"), screenNode.Text, screenNode.Nodes[i].Text, screenNode.Nodes[i].Nodes[j].Text);
                            MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        
                        // Animations are generated now so the files exist before FormSavetoUdisk
                        // writes them. A partition that implements both interfaces generates both.
                        IAnimationable partition_Animation = partition as IAnimationable;
                        ISwfText partition_Movie = partition as ISwfText;
                        if (partition_Animation != null)
                        {
                            partition_Animation.GenerateAnimation();
                        }
                        if (partition_Movie != null)
                        {
                            partition_Movie.GenerateAnimation();
                        }
                    }
                }
                FormSavetoUdisk frmUdisk = new FormSavetoUdisk(GetSelectedScreen());
                frmUdisk.ShowDialog();
            }
        }

        /// <summary>
        /// Returns one entry per top-level node in tree order. A node whose Tag is not an LEDScreen
        /// gives a null entry.
        /// </summary>
        private IEnumerable<LEDScreen> GetSreens()
        {
            List<LEDScreen> screen = new List<LEDScreen>();

            foreach (TreeNode node in treeView1.Nodes)
            {
                screen.Add(node.Tag as LEDScreen);
            }
            return screen;
        }

        /// <summary>
        /// Ten forwarders in a fixed order: subtitle, image-text, animation, background, date-time,
        /// watch, lunar, count, weather, industry. Each call builds a new array.
        /// </summary>
        private UpdatePartitionPosAndSizeToTextBoxDelegate[] PartitionPosAndSizeToTextBoxDelegates()
        {
            //组件委托缓存位置大小更新
            UpdatePartitionPosAndSizeToTextBoxDelegate[] partitionDelegates ={
                                                                            UpdateSubtitlePosAndSizeToTextBox,//subtitle
                                                                            UpdateImgTxtPosAndSizeToTextBox,//ImgText
                                                                            UpdateAnimationPosAndSizeToTextBox,//Animation
                                                                            UpdateBackgroundPosAndSizeToTextbox,//Background
                                                                            UpdateDateTimePosAndSizeToTextbox,//DateTime
                                                                            UpdateWatchPosAndSizeToTextbox,//watch
                                                                            UpdateLunarPosAndSizeToTextbox,//lunar
                                                                            UpdateCountPosAndSizeToTextbox,//count
                                                                            UpdateWeatherPosAndSizeToTextbox, //weather
                                                                            UpdateIndustryPosAndSizeToTextbox//Industry
                                                                        };
            return partitionDelegates;
        }

        /// <summary>
        /// 通过treeview获取当前编辑的Screen
        /// </summary>
        /// <param name="screenObj"></param>
        /// <param name="programObj"></param>
        /// <param name="programNode"></param>
        private void GetCurrentSelectedScreenAndProgram(ref LEDScreen screenObj, ref LEDProgram programObj, ref TreeNode programNode)
        {
            // The ref arguments are left unchanged when nothing is selected or a screen node is
            // selected. For a program or partition node, all three are set.
            if (treeView1.SelectedNode == null)
            {
                return;
            }
            else
            {
                switch (treeView1.SelectedNode.Level)
                {
                    case 0://选择Screen节点
                        break;
                    case 1://选择Program节点
                        // A program node's parent is its screen, so the Tags must be LEDScreen and
                        // LEDProgram, or the casts throw.
                        screenObj = (LEDScreen)treeView1.SelectedNode.Parent.Tag;
                        programNode = treeView1.SelectedNode;
                        programObj = (LEDProgram)programNode.Tag;
                        break;
                    case 2://选择partition
                        // For a partition, the program is one level up and the screen two.
                        screenObj = (LEDScreen)treeView1.SelectedNode.Parent.Parent.Tag;
                        programNode = treeView1.SelectedNode.Parent;
                        programObj = (LEDProgram)programNode.Tag;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the subtitle page gets its maximums set here.
        /// </summary>
        private void SetPartitionPosAndSizeMaxValue()
        {
            page_SubTitle.SetMaxValue();
        }
        #endregion



        #region 以下代码为事件驱动函数集合

        #region 动菜单
        /// <summary>
        /// Clears the old node's green highlight, refreshes the toolbar and edit menus, and then
        /// does the page work only while eventSwitch is enabled. Code that changes the selection
        /// can turn it off to skip the page switching.
        /// </summary>
        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (lastSelectNode != null)
                lastSelectNode.BackColor = Color.Empty;

            Logger.Log("TreeViewAfterSelect");
            EnableToolbar();
            EnableCopyPasteCutMenu();
            if (treeView1.SelectedNode != null)
            {
                if (eventSwitch.Enabled)
                {
                    object page = treeView1.SelectedNode.Tag;
                    // Every node Tag must implement IGetPropertyPageIndex. The index it returns
                    // picks which tab page edits that object.
                    IGetPropertyPageIndex obj = (IGetPropertyPageIndex)page;

                    tabpageIndexOfTabControl = obj.GetPropertyPageIndex();
                    Logger.Log(string.Format("Set tabControl to tabpage:{0},{1}", tabpageIndexOfTabControl, treeView1.SelectedNode.Text));
                    tabControl1.SelectedIndex = tabpageIndexOfTabControl;
                    // The first control on each tab page must implement IReceiveObj, and it is
                    // handed the selected object.
                    IReceiveObj tabpageInterface = (IReceiveObj)tabControl1.SelectedTab.Controls[0];
                    tabpageInterface.ReceiveObj(page);
                    // Passes the same object to Form1's own ReceiveObj, which rebinds the
                    // navigator.
                    ReceiveObj(page);
                    // Must run before lastSelectNode is updated below, because NodeSelectChange
                    // reads it as the previous selection.
                    NodeSelectChange();
                }
            }
            // Only now does the new node become the previous one, and it is highlighted green.
            lastSelectNode = treeView1.SelectedNode;
            lastSelectNode.BackColor = Color.Green;

            // Picks the right-click menu for the node's level: screen, program or partition.
            switch (treeView1.SelectedNode.Level)
            {
                case 0:
                    treeView1.ContextMenuStrip = contextMenuStripScreen;
                    break;
                case 1:
                    treeView1.ContextMenuStrip = contextMenuStripProgram;
                    break;
                case 2:
                    treeView1.ContextMenuStrip = contextMenuStripPartition;
                    break;
            }
        }


        /// <summary>
        /// 当树的选中项发生变化时需要改变相应的界面状态
        /// </summary>
        private void NodeSelectChange()
        {

            // Compares the previous selection with the current one. The old partition is
            // deselected and redrawn, the new one is selected, raised and redrawn, and then the
            // preview frames are updated.
            Partition lastpartition = null;
            Partition currPartition = null;
            LEDProgram lastProgram = null;
            LEDProgram currProgram = null;
            LEDScreen lastScreen = null;
            LEDScreen currScreen = null;
            // lastSelectNode is null on the first selection, so there is nothing to deselect.
            if (lastSelectNode != null)
            {
                switch (lastSelectNode.Level)
                {
                    case 0:
                        if (lastSelectNode.Parent != null)
                            lastScreen = (LEDScreen)lastSelectNode.Tag;
                        break;
                    case 1:
                        lastProgram = (LEDProgram)lastSelectNode.Tag;
                        break;
                    case 2:
                        lastpartition = (Partition)lastSelectNode.Tag;
                        // Clearing Selected and redrawing removes the old partition's selection
                        // marking from the preview.
                        lastpartition.Selected = false;
                        lastpartition.Redraw();
                        lastProgram = (LEDProgram)lastSelectNode.Parent.Tag;
                        break;
                }
            }

            //TreeView刚生成时选中的节点为screencode
            switch (treeView1.SelectedNode.Level)
            {
                case 0:
                    currScreen = (LEDScreen)treeView1.SelectedNode.Tag;
                    break;
                case 1:
                    currProgram = (LEDProgram)treeView1.SelectedNode.Tag;
                    break;
                case 2:
                    // The partition's display control is brought to the front so it is not covered
                    // by its sibling partitions.
                    currPartition = (Partition)treeView1.SelectedNode.Tag;
                    currPartition.Selected = true;
                    currPartition.DisplayCtrl.BringToFront();
                    currPartition.Redraw();
                    currProgram = (LEDProgram)treeView1.SelectedNode.Parent.Tag;

                    break;
            }

            // When a screen node is selected, currScreen is set and lastScreen stays null here, so
            // all frames are hidden. For example, moving between two partitions of program A skips
            // the hiding, while moving from A to a partition of program B hides everything before
            // B is shown.
            if (lastScreen != currScreen || lastProgram != currProgram)
            {
                for (int i = 0; i < panelExFrame.Controls.Count; i++)
                {
                    panelExFrame.Controls[i].Visible = false;
                }
            }

            //设置当前Program的仿媒体机显示框可见
            if (currProgram != null)
            {
                // currProgram is set for both a program node and a partition node, so its whole
                // preview frame is shown and raised.
                currProgram.DisplayCtrl.Visible = true;
                currProgram.DisplayCtrl.BringToFront();
            }
            else
            {
                if (treeView1.SelectedNode.Nodes.Count > 0)
                {
                    // With a screen selected, its first program's preview is shown. A screen with
                    // no programs leaves every frame hidden.
                    LEDProgram tempProgram = (LEDProgram)treeView1.SelectedNode.Nodes[0].Tag;
                    tempProgram.DisplayCtrl.Visible = true;
                    tempProgram.DisplayCtrl.BringToFront();
                }
            }



        }
        #endregion
        #endregion

    }
}
