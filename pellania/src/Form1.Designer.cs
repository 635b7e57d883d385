namespace pellania
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Creates every control Form1.cs declares. The handlers are attached in RegControls, except
        /// Copy and Paste, which are attached here. Each property page is Controls[0] of the tab page
        /// whose index its object returns from GetPropertyPageIndex, because TreeViewAfterSelect
        /// casts SelectedTab.Controls[0] to IReceiveObj.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDirtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitAppToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.subtitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richtextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.watchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lunarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weatherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.industryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.screenConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCommDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verifyTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustBrightnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.powerPeriodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brightnessPeriodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.inquiryProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.wifiManageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.startServertoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.productEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.uplaySendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.simleChineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traditionalChineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.koreanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.firewareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suggestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonProgram = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSubtitle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRichtext = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMagic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBackG = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDateTime = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWatch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLunar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCount = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWeather = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonIndustry = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWifi = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUdisk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSend = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panelTools = new System.Windows.Forms.Panel();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHeight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFull = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.toolStripAdjust = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelUpDown = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStretch = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelStretch = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonPress = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.navigator1 = new pellania.Navigator();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.picture_panelEx = new System.Windows.Forms.Panel();
            this.panelExFrame = new System.Windows.Forms.Panel();
            this.hScrollBarAdv1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBarAdv1 = new System.Windows.Forms.VScrollBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.page_Screen = new pellania.Page_Screen();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.page_Program = new pellania.Page_Program();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.page_SubTitle = new pellania.Page_SubTitle();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.page_Richview = new pellania.Page_Richview();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.page_Movie = new pellania.Page_Movie();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.page_Background = new pellania.Page_Background();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.page_DateTime = new pellania.Page_DateTime();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.page_Watch = new pellania.page_Watch();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.page_Lunar = new pellania.Page_Lunar();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.page_Count = new pellania.Page_Count();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.page_Weather = new pellania.Page_Weather();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.page_Industry = new pellania.Page_Industry();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelLocal = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelRemote = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelWifi = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelWeather = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUpdate = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStripScreen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.configToolStripMenuItemScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.programToolStripMenuItemScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.subtitleToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.richtextToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.magicToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.backGToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.dateTimeToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.watchToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.lunarToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.countToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.weatherToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.industryToolStripMenuItemProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPartition = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItemPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItemPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItemPartition = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripCopy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RtfCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RtfCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RtfPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RtfSelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RtfRightToLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelTools.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStripAdjust.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.picture_panelEx.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStripScreen.SuspendLayout();
            this.contextMenuStripProgram.SuspendLayout();
            this.contextMenuStripPartition.SuspendLayout();
            this.contextMenuStripCopy.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.configToolStripMenuItem,
            this.advanceToolStripMenuItem,
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1280, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.openDirtoolStripMenuItem,
            this.toolStripSeparator1,
            this.exitAppToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(40, 21);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.newToolStripMenuItem.Text = "New";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveToolStripMenuItem.Text = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveAsToolStripMenuItem.Text = "SaveAs";
            // 
            // openDirtoolStripMenuItem
            // 
            this.openDirtoolStripMenuItem.Name = "openDirtoolStripMenuItem";
            this.openDirtoolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openDirtoolStripMenuItem.Text = "OpenDirectory";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // exitAppToolStripMenuItem
            // 
            this.exitAppToolStripMenuItem.Name = "exitAppToolStripMenuItem";
            this.exitAppToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitAppToolStripMenuItem.Text = "Exit";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator12,
            this.programToolStripMenuItem,
            this.toolStripSeparator28,
            this.subtitleToolStripMenuItem,
            this.richtextToolStripMenuItem,
            this.magicToolStripMenuItem,
            this.backGToolStripMenuItem,
            this.dateTimeToolStripMenuItem,
            this.watchToolStripMenuItem,
            this.lunarToolStripMenuItem,
            this.countToolStripMenuItem,
            this.weatherToolStripMenuItem,
            this.industryToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(40, 21);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyClick);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteClick);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(177, 6);
            // 
            // programToolStripMenuItem
            // 
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            this.programToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.programToolStripMenuItem.Text = "Program";
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(177, 6);
            // 
            // subtitleToolStripMenuItem
            // 
            this.subtitleToolStripMenuItem.Name = "subtitleToolStripMenuItem";
            this.subtitleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.subtitleToolStripMenuItem.Text = "Subtitle";
            // 
            // richtextToolStripMenuItem
            // 
            this.richtextToolStripMenuItem.Name = "richtextToolStripMenuItem";
            this.richtextToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.richtextToolStripMenuItem.Text = "Richtext";
            // 
            // magicToolStripMenuItem
            // 
            this.magicToolStripMenuItem.Name = "magicToolStripMenuItem";
            this.magicToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.magicToolStripMenuItem.Text = "Magic";
            // 
            // backGToolStripMenuItem
            // 
            this.backGToolStripMenuItem.Name = "backGToolStripMenuItem";
            this.backGToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.backGToolStripMenuItem.Text = "Background";
            // 
            // dateTimeToolStripMenuItem
            // 
            this.dateTimeToolStripMenuItem.Name = "dateTimeToolStripMenuItem";
            this.dateTimeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.dateTimeToolStripMenuItem.Text = "DateTime";
            // 
            // watchToolStripMenuItem
            // 
            this.watchToolStripMenuItem.Name = "watchToolStripMenuItem";
            this.watchToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.watchToolStripMenuItem.Text = "Watch";
            // 
            // lunarToolStripMenuItem
            // 
            this.lunarToolStripMenuItem.Name = "lunarToolStripMenuItem";
            this.lunarToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.lunarToolStripMenuItem.Text = "Lunar";
            // 
            // countToolStripMenuItem
            // 
            this.countToolStripMenuItem.Name = "countToolStripMenuItem";
            this.countToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.countToolStripMenuItem.Text = "Count";
            // 
            // weatherToolStripMenuItem
            // 
            this.weatherToolStripMenuItem.Name = "weatherToolStripMenuItem";
            this.weatherToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.weatherToolStripMenuItem.Text = "Weather";
            // 
            // industryToolStripMenuItem
            // 
            this.industryToolStripMenuItem.Name = "industryToolStripMenuItem";
            this.industryToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.industryToolStripMenuItem.Text = "Industry";
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.screenConfigToolStripMenuItem,
            this.iPConfigToolStripMenuItem,
            this.showCommDataToolStripMenuItem});
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            this.configToolStripMenuItem.Size = new System.Drawing.Size(54, 21);
            this.configToolStripMenuItem.Text = "Config";
            // 
            // screenConfigToolStripMenuItem
            // 
            this.screenConfigToolStripMenuItem.Name = "screenConfigToolStripMenuItem";
            this.screenConfigToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.screenConfigToolStripMenuItem.Text = "ScreenConfig";
            // 
            // iPConfigToolStripMenuItem
            // 
            this.iPConfigToolStripMenuItem.Name = "iPConfigToolStripMenuItem";
            this.iPConfigToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.iPConfigToolStripMenuItem.Text = "IPConfig";
            // 
            // showCommDataToolStripMenuItem
            // 
            this.showCommDataToolStripMenuItem.Name = "showCommDataToolStripMenuItem";
            this.showCommDataToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showCommDataToolStripMenuItem.Text = "CommunicationData";
            // 
            // advanceToolStripMenuItem
            // 
            this.advanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verifyTimeToolStripMenuItem,
            this.openScreenToolStripMenuItem,
            this.closeScreenToolStripMenuItem,
            this.adjustBrightnessToolStripMenuItem,
            this.toolStripSeparator13,
            this.powerPeriodToolStripMenuItem,
            this.brightnessPeriodToolStripMenuItem,
            this.toolStripSeparator14,
            this.inquiryProductToolStripMenuItem,
            this.toolStripSeparator15,
            this.wifiManageToolStripMenuItem,
            this.toolStripSeparator29,
            this.startServertoolStripMenuItem,
            this.toolStripSeparator16,
            this.productEditToolStripMenuItem,
            this.toolStripSeparator17,
            this.uplaySendToolStripMenuItem,
            this.systemConfigToolStripMenuItem});
            this.advanceToolStripMenuItem.Name = "advanceToolStripMenuItem";
            this.advanceToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.advanceToolStripMenuItem.Text = "Advance";
            // 
            // verifyTimeToolStripMenuItem
            // 
            this.verifyTimeToolStripMenuItem.Name = "verifyTimeToolStripMenuItem";
            this.verifyTimeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.verifyTimeToolStripMenuItem.Text = "VerifyTime";
            // 
            // openScreenToolStripMenuItem
            // 
            this.openScreenToolStripMenuItem.Name = "openScreenToolStripMenuItem";
            this.openScreenToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openScreenToolStripMenuItem.Text = "OpenScreen";
            // 
            // closeScreenToolStripMenuItem
            // 
            this.closeScreenToolStripMenuItem.Name = "closeScreenToolStripMenuItem";
            this.closeScreenToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.closeScreenToolStripMenuItem.Text = "CloseScreen";
            // 
            // adjustBrightnessToolStripMenuItem
            // 
            this.adjustBrightnessToolStripMenuItem.Name = "adjustBrightnessToolStripMenuItem";
            this.adjustBrightnessToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.adjustBrightnessToolStripMenuItem.Text = "AdjustBrightness";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(177, 6);
            // 
            // powerPeriodToolStripMenuItem
            // 
            this.powerPeriodToolStripMenuItem.Name = "powerPeriodToolStripMenuItem";
            this.powerPeriodToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.powerPeriodToolStripMenuItem.Text = "PowerPeriod";
            // 
            // brightnessPeriodToolStripMenuItem
            // 
            this.brightnessPeriodToolStripMenuItem.Name = "brightnessPeriodToolStripMenuItem";
            this.brightnessPeriodToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.brightnessPeriodToolStripMenuItem.Text = "BrightnessPeriod";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(177, 6);
            // 
            // inquiryProductToolStripMenuItem
            // 
            this.inquiryProductToolStripMenuItem.Name = "inquiryProductToolStripMenuItem";
            this.inquiryProductToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.inquiryProductToolStripMenuItem.Text = "InquiryProduct";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(177, 6);
            // 
            // wifiManageToolStripMenuItem
            // 
            this.wifiManageToolStripMenuItem.Name = "wifiManageToolStripMenuItem";
            this.wifiManageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.wifiManageToolStripMenuItem.Text = "WifiManage";
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(177, 6);
            // 
            // startServertoolStripMenuItem
            // 
            this.startServertoolStripMenuItem.Name = "startServertoolStripMenuItem";
            this.startServertoolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.startServertoolStripMenuItem.Text = "StartServer";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(177, 6);
            // 
            // productEditToolStripMenuItem
            // 
            this.productEditToolStripMenuItem.Name = "productEditToolStripMenuItem";
            this.productEditToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.productEditToolStripMenuItem.Text = "ProductEdit";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(177, 6);
            // 
            // uplaySendToolStripMenuItem
            // 
            this.uplaySendToolStripMenuItem.Name = "uplaySendToolStripMenuItem";
            this.uplaySendToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.uplaySendToolStripMenuItem.Text = "UPlaySend";
            // 
            // systemConfigToolStripMenuItem
            // 
            this.systemConfigToolStripMenuItem.Name = "systemConfigToolStripMenuItem";
            this.systemConfigToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.systemConfigToolStripMenuItem.Text = "SystemConfig";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoToolStripMenuItem,
            this.toolStripSeparator21,
            this.simleChineseToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.traditionalChineseToolStripMenuItem,
            this.russianToolStripMenuItem,
            this.koreanToolStripMenuItem,
            this.japaneseToolStripMenuItem,
            this.germanToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(68, 21);
            this.toolStripMenuItem1.Text = "Language";
            // 
            // autoToolStripMenuItem
            // 
            this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            this.autoToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.autoToolStripMenuItem.Text = "Auto";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(177, 6);
            // 
            // simleChineseToolStripMenuItem
            // 
            this.simleChineseToolStripMenuItem.Name = "simleChineseToolStripMenuItem";
            this.simleChineseToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.simleChineseToolStripMenuItem.Text = "SimpleChinese";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.englishToolStripMenuItem.Text = "English";
            // 
            // traditionalChineseToolStripMenuItem
            // 
            this.traditionalChineseToolStripMenuItem.Name = "traditionalChineseToolStripMenuItem";
            this.traditionalChineseToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.traditionalChineseToolStripMenuItem.Text = "TraditionalChinese";
            // 
            // russianToolStripMenuItem
            // 
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            this.russianToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.russianToolStripMenuItem.Text = "Russian";
            // 
            // koreanToolStripMenuItem
            // 
            this.koreanToolStripMenuItem.Name = "koreanToolStripMenuItem";
            this.koreanToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.koreanToolStripMenuItem.Text = "Korean";
            // 
            // japaneseToolStripMenuItem
            // 
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            this.japaneseToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.japaneseToolStripMenuItem.Text = "Japanese";
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            this.germanToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.germanToolStripMenuItem.Text = "German";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.toolStripSeparator20,
            this.firewareToolStripMenuItem,
            this.toolStripSeparator19,
            this.downloadtoolStripMenuItem,
            this.suggestionToolStripMenuItem,
            this.toolStripSeparator18,
            this.updateToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 21);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.manualToolStripMenuItem.Text = "Manual";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(177, 6);
            // 
            // firewareToolStripMenuItem
            // 
            this.firewareToolStripMenuItem.Name = "firewareToolStripMenuItem";
            this.firewareToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.firewareToolStripMenuItem.Text = "FirmwareUpdate";
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(177, 6);
            // 
            // downloadtoolStripMenuItem
            // 
            this.downloadtoolStripMenuItem.Name = "downloadtoolStripMenuItem";
            this.downloadtoolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.downloadtoolStripMenuItem.Text = "Download";
            // 
            // suggestionToolStripMenuItem
            // 
            this.suggestionToolStripMenuItem.Name = "suggestionToolStripMenuItem";
            this.suggestionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.suggestionToolStripMenuItem.Text = "Suggestion";
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(177, 6);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.updateToolStripMenuItem.Text = "CheckUpdate";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // panelMenu
            // 
            this.panelMenu.Controls.Add(this.toolStrip1);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Location = new System.Drawing.Point(0, 25);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(1280, 50);
            this.panelMenu.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator2,
            this.toolStripButtonProgram,
            this.toolStripSeparator9,
            this.toolStripButtonSubtitle,
            this.toolStripButtonRichtext,
            this.toolStripButtonMagic,
            this.toolStripButtonBackG,
            this.toolStripButtonDateTime,
            this.toolStripButtonWatch,
            this.toolStripButtonLunar,
            this.toolStripButtonCount,
            this.toolStripSeparator3,
            this.toolStripButtonWeather,
            this.toolStripButtonIndustry,
            this.toolStripSeparator4,
            this.toolStripButtonDelete,
            this.toolStripSeparator5,
            this.toolStripButtonConfig,
            this.toolStripSeparator6,
            this.toolStripButtonWifi,
            this.toolStripSeparator7,
            this.toolStripButtonUdisk,
            this.toolStripSeparator8,
            this.toolStripButtonSend});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1280, 50);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = global::pellania.Properties.Resources.buttonItemNew;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.Image = global::pellania.Properties.Resources.buttonItemOpen;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Image = global::pellania.Properties.Resources.buttonItemSave;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonProgram
            // 
            this.toolStripButtonProgram.Image = global::pellania.Properties.Resources.buttonItemAddprogram;
            this.toolStripButtonProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonProgram.Name = "toolStripButtonProgram";
            this.toolStripButtonProgram.Size = new System.Drawing.Size(49, 44);
            this.toolStripButtonProgram.Text = "Program";
            this.toolStripButtonProgram.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonSubtitle
            // 
            this.toolStripButtonSubtitle.Image = global::pellania.Properties.Resources.buttonItemAddsubtitle;
            this.toolStripButtonSubtitle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSubtitle.Name = "toolStripButtonSubtitle";
            this.toolStripButtonSubtitle.Size = new System.Drawing.Size(56, 44);
            this.toolStripButtonSubtitle.Text = "Subtitle";
            this.toolStripButtonSubtitle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonRichtext
            // 
            this.toolStripButtonRichtext.Image = global::pellania.Properties.Resources.buttonItemAddImgText_Image;
            this.toolStripButtonRichtext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRichtext.Name = "toolStripButtonRichtext";
            this.toolStripButtonRichtext.Size = new System.Drawing.Size(56, 44);
            this.toolStripButtonRichtext.Text = "Richtext";
            this.toolStripButtonRichtext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonMagic
            // 
            this.toolStripButtonMagic.Image = global::pellania.Properties.Resources.buttonItemAddAnimation_Image;
            this.toolStripButtonMagic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMagic.Name = "toolStripButtonMagic";
            this.toolStripButtonMagic.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonMagic.Text = "Magic";
            this.toolStripButtonMagic.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonBackG
            // 
            this.toolStripButtonBackG.Image = global::pellania.Properties.Resources.buttonItemAddBkImage_Image;
            this.toolStripButtonBackG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBackG.Name = "toolStripButtonBackG";
            this.toolStripButtonBackG.Size = new System.Drawing.Size(70, 44);
            this.toolStripButtonBackG.Text = "Background";
            this.toolStripButtonBackG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonDateTime
            // 
            this.toolStripButtonDateTime.Image = global::pellania.Properties.Resources.buttonItemAddTime;
            this.toolStripButtonDateTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDateTime.Name = "toolStripButtonDateTime";
            this.toolStripButtonDateTime.Size = new System.Drawing.Size(56, 44);
            this.toolStripButtonDateTime.Text = "DateTime";
            this.toolStripButtonDateTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonWatch
            // 
            this.toolStripButtonWatch.Image = global::pellania.Properties.Resources.buttonItemAddDial_Image;
            this.toolStripButtonWatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWatch.Name = "toolStripButtonWatch";
            this.toolStripButtonWatch.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonWatch.Text = "Watch";
            this.toolStripButtonWatch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonLunar
            // 
            this.toolStripButtonLunar.Image = global::pellania.Properties.Resources.buttonItemAddLunar_Image;
            this.toolStripButtonLunar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLunar.Name = "toolStripButtonLunar";
            this.toolStripButtonLunar.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonLunar.Text = "Lunar";
            this.toolStripButtonLunar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonCount
            // 
            this.toolStripButtonCount.Image = global::pellania.Properties.Resources.buttonItemAddCounting_Image;
            this.toolStripButtonCount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCount.Name = "toolStripButtonCount";
            this.toolStripButtonCount.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonCount.Text = "Count";
            this.toolStripButtonCount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonWeather
            // 
            this.toolStripButtonWeather.Image = global::pellania.Properties.Resources.buttonItemAddWeather;
            this.toolStripButtonWeather.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWeather.Name = "toolStripButtonWeather";
            this.toolStripButtonWeather.Size = new System.Drawing.Size(49, 44);
            this.toolStripButtonWeather.Text = "Weather";
            this.toolStripButtonWeather.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButtonIndustry
            // 
            this.toolStripButtonIndustry.Image = global::pellania.Properties.Resources.buttonItemAddHumiture_Image;
            this.toolStripButtonIndustry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonIndustry.Name = "toolStripButtonIndustry";
            this.toolStripButtonIndustry.Size = new System.Drawing.Size(56, 44);
            this.toolStripButtonIndustry.Text = "Industry";
            this.toolStripButtonIndustry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = global::pellania.Properties.Resources.buttonItemDelete_Image;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(42, 44);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonConfig
            // 
            this.toolStripButtonConfig.Image = global::pellania.Properties.Resources.buttonItemScreenConfig_Image;
            this.toolStripButtonConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConfig.Name = "toolStripButtonConfig";
            this.toolStripButtonConfig.Size = new System.Drawing.Size(42, 44);
            this.toolStripButtonConfig.Text = "Config";
            this.toolStripButtonConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonWifi
            // 
            this.toolStripButtonWifi.Image = global::pellania.Properties.Resources.buttonItemwifi32;
            this.toolStripButtonWifi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWifi.Name = "toolStripButtonWifi";
            this.toolStripButtonWifi.Size = new System.Drawing.Size(77, 44);
            this.toolStripButtonWifi.Text = "ConnectWifi";
            this.toolStripButtonWifi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonUdisk
            // 
            this.toolStripButtonUdisk.Image = global::pellania.Properties.Resources.buttonItemSaveToUflash_Image;
            this.toolStripButtonUdisk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUdisk.Name = "toolStripButtonUdisk";
            this.toolStripButtonUdisk.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonUdisk.Text = "UDisk";
            this.toolStripButtonUdisk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripButtonSend
            // 
            this.toolStripButtonSend.Image = global::pellania.Properties.Resources.buttonItemSend_Image;
            this.toolStripButtonSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSend.Name = "toolStripButtonSend";
            this.toolStripButtonSend.Size = new System.Drawing.Size(36, 44);
            this.toolStripButtonSend.Text = "Send";
            this.toolStripButtonSend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 75);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1280, 703);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(200, 703);
            this.treeView1.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // The order is the TreeImgIndex of each node: 0 screen (configuration tree), 1 program,
            // 2..11 the zones in property page order, 12 screen (this tree, LEDScreen.TreeImgIndex).
            this.imageList1.Images.Add("screen", global::pellania.Properties.Resources.buttonItemScreenConfig_Image);
            this.imageList1.Images.Add("program", global::pellania.Properties.Resources.buttonItemAddprogram);
            this.imageList1.Images.Add("subtitle", global::pellania.Properties.Resources.buttonItemAddsubtitle);
            this.imageList1.Images.Add("richtext", global::pellania.Properties.Resources.buttonItemAddImgText_Image);
            this.imageList1.Images.Add("magic", global::pellania.Properties.Resources.buttonItemAddAnimation_Image);
            this.imageList1.Images.Add("background", global::pellania.Properties.Resources.buttonItemAddBkImage_Image);
            this.imageList1.Images.Add("datetime", global::pellania.Properties.Resources.buttonItemAddTime);
            this.imageList1.Images.Add("watch", global::pellania.Properties.Resources.buttonItemAddDial_Image);
            this.imageList1.Images.Add("lunar", global::pellania.Properties.Resources.buttonItemAddLunar_Image);
            this.imageList1.Images.Add("count", global::pellania.Properties.Resources.buttonItemAddCounting_Image);
            this.imageList1.Images.Add("weather", global::pellania.Properties.Resources.buttonItemAddWeather);
            this.imageList1.Images.Add("industry", global::pellania.Properties.Resources.buttonItemAddHumiture_Image);
            this.imageList1.Images.Add("screen2", global::pellania.Properties.Resources.buttonItemScreenConfig_Image);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer2.Size = new System.Drawing.Size(1076, 703);
            this.splitContainer2.SplitterDistance = 439;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.panelTools);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.Size = new System.Drawing.Size(1076, 439);
            this.splitContainer3.SplitterDistance = 30;
            this.splitContainer3.TabIndex = 0;
            // 
            // panelTools
            // 
            this.panelTools.Controls.Add(this.splitContainer5);
            this.panelTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTools.Location = new System.Drawing.Point(0, 0);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(1076, 30);
            this.panelTools.TabIndex = 0;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            this.splitContainer5.Size = new System.Drawing.Size(1076, 30);
            this.splitContainer5.SplitterDistance = 330;
            this.splitContainer5.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLeft,
            this.toolStripButtonRight,
            this.toolStripButtonTop,
            this.toolStripButtonBottom,
            this.toolStripButtonWidth,
            this.toolStripButtonHeight,
            this.toolStripButtonFull,
            this.toolStripSeparator10,
            this.toolStripButtonStart,
            this.toolStripButtonStop,
            this.toolStripSeparator11,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(330, 30);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButtonLeft
            // 
            this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLeft.Image = global::pellania.Properties.Resources.toolStripButtonAlignLeft_Image;
            this.toolStripButtonLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLeft.Name = "toolStripButtonLeft";
            this.toolStripButtonLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLeft.Text = "AlignLeft";
            // 
            // toolStripButtonRight
            // 
            this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRight.Image = global::pellania.Properties.Resources.toolStripButtonAlignRight_Image;
            this.toolStripButtonRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRight.Name = "toolStripButtonRight";
            this.toolStripButtonRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRight.Text = "AlignRight";
            // 
            // toolStripButtonTop
            // 
            this.toolStripButtonTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTop.Image = global::pellania.Properties.Resources.toolStripButtonAlignTop_Image;
            this.toolStripButtonTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTop.Name = "toolStripButtonTop";
            this.toolStripButtonTop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTop.Text = "AlignTop";
            // 
            // toolStripButtonBottom
            // 
            this.toolStripButtonBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBottom.Image = global::pellania.Properties.Resources.toolStripButtonAlignBottom_Image;
            this.toolStripButtonBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBottom.Name = "toolStripButtonBottom";
            this.toolStripButtonBottom.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBottom.Text = "AlignBottom";
            // 
            // toolStripButtonWidth
            // 
            this.toolStripButtonWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWidth.Image = global::pellania.Properties.Resources.toolStripButtonMaxWidth_Image;
            this.toolStripButtonWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWidth.Name = "toolStripButtonWidth";
            this.toolStripButtonWidth.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWidth.Text = "MaxWidth";
            // 
            // toolStripButtonHeight
            // 
            this.toolStripButtonHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHeight.Image = global::pellania.Properties.Resources.toolStripButtonMaxHeight_Image;
            this.toolStripButtonHeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHeight.Name = "toolStripButtonHeight";
            this.toolStripButtonHeight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHeight.Text = "MaxHeight";
            // 
            // toolStripButtonFull
            // 
            this.toolStripButtonFull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFull.Image = global::pellania.Properties.Resources.toolStripButtonMaxSize_Image;
            this.toolStripButtonFull.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFull.Name = "toolStripButtonFull";
            this.toolStripButtonFull.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFull.Text = "MaxSize";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Image = global::pellania.Properties.Resources.toolStripButtonPreview_Image;
            this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStart.Text = "StartPreview";
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Image = global::pellania.Properties.Resources.toolStripButtonStopPreview_Image;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStop.Text = "StopPreview";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = global::pellania.Properties.Resources.buttonItemZoomIn_Image;
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomIn.Text = "ZoomIn";
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = global::pellania.Properties.Resources.buttonItemZoomOut_Image;
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomOut.Text = "ZoomOut";
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.toolStripAdjust);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.navigator1);
            this.splitContainer6.Size = new System.Drawing.Size(742, 30);
            this.splitContainer6.SplitterDistance = 260;
            this.splitContainer6.TabIndex = 0;
            // 
            // toolStripAdjust
            // 
            this.toolStripAdjust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripAdjust.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripAdjust.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator23,
            this.toolStripButtonUp,
            this.toolStripLabelUpDown,
            this.toolStripButtonDown,
            this.toolStripSeparator22,
            this.toolStripButtonStretch,
            this.toolStripLabelStretch,
            this.toolStripButtonPress,
            this.toolStripSeparator24,
            this.toolStripButtonPage,
            this.toolStripSeparator27});
            this.toolStripAdjust.Location = new System.Drawing.Point(0, 0);
            this.toolStripAdjust.Name = "toolStripAdjust";
            this.toolStripAdjust.Size = new System.Drawing.Size(260, 30);
            this.toolStripAdjust.TabIndex = 0;
            this.toolStripAdjust.Text = "toolStripAdjust";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUp.Image = global::pellania.Properties.Resources.toolStripButtonup;
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUp.Text = "MoveUp";
            // 
            // toolStripLabelUpDown
            // 
            this.toolStripLabelUpDown.Name = "toolStripLabelUpDown";
            this.toolStripLabelUpDown.Size = new System.Drawing.Size(15, 22);
            this.toolStripLabelUpDown.Text = "0";
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDown.Image = global::pellania.Properties.Resources.toolStripButtondown;
            this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDown.Text = "MoveDown";
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonStretch
            // 
            this.toolStripButtonStretch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStretch.Image = global::pellania.Properties.Resources.toolStripButtonstretch;
            this.toolStripButtonStretch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStretch.Name = "toolStripButtonStretch";
            this.toolStripButtonStretch.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStretch.Text = "Stretch";
            // 
            // toolStripLabelStretch
            // 
            this.toolStripLabelStretch.Name = "toolStripLabelStretch";
            this.toolStripLabelStretch.Size = new System.Drawing.Size(15, 22);
            this.toolStripLabelStretch.Text = "0";
            // 
            // toolStripButtonPress
            // 
            this.toolStripButtonPress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPress.Image = global::pellania.Properties.Resources.toolStripButtoncompress;
            this.toolStripButtonPress.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPress.Name = "toolStripButtonPress";
            this.toolStripButtonPress.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPress.Text = "Press";
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonPage
            // 
            this.toolStripButtonPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPage.Image = global::pellania.Properties.Resources.toolStripButtonpage;
            this.toolStripButtonPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPage.Name = "toolStripButtonPage";
            this.toolStripButtonPage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPage.Text = "FullPreview";
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 25);
            // 
            // navigator1
            // 
            this.navigator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator1.Location = new System.Drawing.Point(0, 0);
            this.navigator1.Name = "navigator1";
            this.navigator1.Size = new System.Drawing.Size(478, 30);
            this.navigator1.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.picture_panelEx);
            this.splitContainer4.Panel1.Controls.Add(this.hScrollBarAdv1);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.vScrollBarAdv1);
            this.splitContainer4.Panel2MinSize = 17;
            this.splitContainer4.SplitterWidth = 1;
            this.splitContainer4.Size = new System.Drawing.Size(1076, 408);
            this.splitContainer4.SplitterDistance = 1058;
            this.splitContainer4.TabIndex = 0;
            // 
            // picture_panelEx
            // 
            this.picture_panelEx.BackColor = System.Drawing.SystemColors.ControlDark;
            this.picture_panelEx.Controls.Add(this.panelExFrame);
            this.picture_panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picture_panelEx.Location = new System.Drawing.Point(0, 0);
            this.picture_panelEx.Name = "picture_panelEx";
            this.picture_panelEx.Size = new System.Drawing.Size(1058, 391);
            this.picture_panelEx.TabIndex = 0;
            // 
            // panelExFrame
            // 
            this.panelExFrame.BackColor = System.Drawing.Color.Black;
            this.panelExFrame.Location = new System.Drawing.Point(379, 120);
            this.panelExFrame.Name = "panelExFrame";
            this.panelExFrame.Size = new System.Drawing.Size(300, 150);
            this.panelExFrame.TabIndex = 0;
            // 
            // hScrollBarAdv1
            // 
            this.hScrollBarAdv1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBarAdv1.Location = new System.Drawing.Point(0, 391);
            this.hScrollBarAdv1.Name = "hScrollBarAdv1";
            this.hScrollBarAdv1.Size = new System.Drawing.Size(1058, 17);
            this.hScrollBarAdv1.TabIndex = 1;
            // 
            // vScrollBarAdv1
            // 
            this.vScrollBarAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vScrollBarAdv1.Location = new System.Drawing.Point(0, 0);
            this.vScrollBarAdv1.Name = "vScrollBarAdv1";
            this.vScrollBarAdv1.Size = new System.Drawing.Size(17, 408);
            this.vScrollBarAdv1.TabIndex = 0;
            // 
            // tabControl1
            // 
            // Page order = GetPropertyPageIndex: 0 Screen, 1 Program, 2 SubTitle, 3 Richview, 4 Movie,
            // 5 Background, 6 DateTime, 7 Watch, 8 Lunar, 9 Count, 10 Weather, 11 Industry.
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Controls.Add(this.tabPage12);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1076, 260);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.page_Screen);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1068, 234);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Screen";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // page_Screen
            // 
            this.page_Screen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Screen.Location = new System.Drawing.Point(3, 3);
            this.page_Screen.Name = "page_Screen";
            this.page_Screen.Size = new System.Drawing.Size(1062, 228);
            this.page_Screen.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.page_Program);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1068, 234);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Program";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // page_Program
            // 
            this.page_Program.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Program.Location = new System.Drawing.Point(3, 3);
            this.page_Program.Name = "page_Program";
            this.page_Program.Size = new System.Drawing.Size(1062, 228);
            this.page_Program.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.page_SubTitle);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1068, 234);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Subtitle";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // page_SubTitle
            // 
            this.page_SubTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_SubTitle.Location = new System.Drawing.Point(3, 3);
            this.page_SubTitle.Name = "page_SubTitle";
            this.page_SubTitle.Size = new System.Drawing.Size(1062, 228);
            this.page_SubTitle.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.page_Richview);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1068, 234);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Richtext";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // page_Richview
            // 
            this.page_Richview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Richview.Location = new System.Drawing.Point(3, 3);
            this.page_Richview.Name = "page_Richview";
            this.page_Richview.Size = new System.Drawing.Size(1062, 228);
            this.page_Richview.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.page_Movie);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1068, 234);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Magic";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // page_Movie
            // 
            this.page_Movie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Movie.Location = new System.Drawing.Point(3, 3);
            this.page_Movie.Name = "page_Movie";
            this.page_Movie.Size = new System.Drawing.Size(1062, 228);
            this.page_Movie.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.page_Background);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(1068, 234);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Background";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // page_Background
            // 
            this.page_Background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Background.Location = new System.Drawing.Point(3, 3);
            this.page_Background.Name = "page_Background";
            this.page_Background.Size = new System.Drawing.Size(1062, 228);
            this.page_Background.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.page_DateTime);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(1068, 234);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "DateTime";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // page_DateTime
            // 
            this.page_DateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_DateTime.Location = new System.Drawing.Point(3, 3);
            this.page_DateTime.Name = "page_DateTime";
            this.page_DateTime.Size = new System.Drawing.Size(1062, 228);
            this.page_DateTime.TabIndex = 0;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.page_Watch);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(1068, 234);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Watch";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // page_Watch
            // 
            this.page_Watch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Watch.Location = new System.Drawing.Point(3, 3);
            this.page_Watch.Name = "page_Watch";
            this.page_Watch.Size = new System.Drawing.Size(1062, 228);
            this.page_Watch.TabIndex = 0;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.page_Lunar);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(1068, 234);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "Lunar";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // page_Lunar
            // 
            this.page_Lunar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Lunar.Location = new System.Drawing.Point(3, 3);
            this.page_Lunar.Name = "page_Lunar";
            this.page_Lunar.Size = new System.Drawing.Size(1062, 228);
            this.page_Lunar.TabIndex = 0;
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.page_Count);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(1068, 234);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "Count";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // page_Count
            // 
            this.page_Count.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Count.Location = new System.Drawing.Point(3, 3);
            this.page_Count.Name = "page_Count";
            this.page_Count.Size = new System.Drawing.Size(1062, 228);
            this.page_Count.TabIndex = 0;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.page_Weather);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(1068, 234);
            this.tabPage11.TabIndex = 10;
            this.tabPage11.Text = "Weather";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // page_Weather
            // 
            this.page_Weather.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Weather.Location = new System.Drawing.Point(3, 3);
            this.page_Weather.Name = "page_Weather";
            this.page_Weather.Size = new System.Drawing.Size(1062, 228);
            this.page_Weather.TabIndex = 0;
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.page_Industry);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(1068, 234);
            this.tabPage12.TabIndex = 11;
            this.tabPage12.Text = "Industry";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // page_Industry
            // 
            this.page_Industry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page_Industry.Location = new System.Drawing.Point(3, 3);
            this.page_Industry.Name = "page_Industry";
            this.page_Industry.Size = new System.Drawing.Size(1062, 228);
            this.page_Industry.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelLocal,
            this.toolStripStatusLabelRemote,
            this.toolStripStatusLabelStatus,
            this.toolStripStatusLabelWifi,
            this.toolStripStatusLabelWeather,
            this.toolStripStatusLabelUpdate});
            this.statusStrip1.Location = new System.Drawing.Point(0, 778);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1280, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelLocal
            // 
            this.toolStripStatusLabelLocal.Name = "toolStripStatusLabelLocal";
            this.toolStripStatusLabelLocal.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLabelLocal.Text = "ready";
            // 
            // toolStripStatusLabelRemote
            // 
            this.toolStripStatusLabelRemote.Name = "toolStripStatusLabelRemote";
            this.toolStripStatusLabelRemote.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLabelRemote.Text = "ready";
            // 
            // toolStripStatusLabelStatus
            // 
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLabelStatus.Spring = true;
            this.toolStripStatusLabelStatus.Text = "ready";
            this.toolStripStatusLabelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelWifi
            // 
            this.toolStripStatusLabelWifi.Name = "toolStripStatusLabelWifi";
            this.toolStripStatusLabelWifi.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelWeather
            // 
            this.toolStripStatusLabelWeather.Name = "toolStripStatusLabelWeather";
            this.toolStripStatusLabelWeather.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabelUpdate
            // 
            this.toolStripStatusLabelUpdate.Name = "toolStripStatusLabelUpdate";
            this.toolStripStatusLabelUpdate.Size = new System.Drawing.Size(0, 17);
            // 
            // contextMenuStripScreen
            // 
            this.contextMenuStripScreen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configToolStripMenuItemScreen,
            this.programToolStripMenuItemScreen});
            this.contextMenuStripScreen.Name = "contextMenuStripScreen";
            this.contextMenuStripScreen.Size = new System.Drawing.Size(153, 48);
            // 
            // configToolStripMenuItemScreen
            // 
            this.configToolStripMenuItemScreen.Name = "configToolStripMenuItemScreen";
            this.configToolStripMenuItemScreen.Size = new System.Drawing.Size(152, 22);
            this.configToolStripMenuItemScreen.Text = "Config";
            // 
            // programToolStripMenuItemScreen
            // 
            this.programToolStripMenuItemScreen.Name = "programToolStripMenuItemScreen";
            this.programToolStripMenuItemScreen.Size = new System.Drawing.Size(152, 22);
            this.programToolStripMenuItemScreen.Text = "Program";
            // 
            // contextMenuStripProgram
            // 
            this.contextMenuStripProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItemProgram,
            this.pasteToolStripMenuItemProgram,
            this.deleteToolStripMenuItemProgram,
            this.toolStripSeparator25,
            this.subtitleToolStripMenuItemProgram,
            this.richtextToolStripMenuItemProgram,
            this.magicToolStripMenuItemProgram,
            this.backGToolStripMenuItemProgram,
            this.dateTimeToolStripMenuItemProgram,
            this.watchToolStripMenuItemProgram,
            this.lunarToolStripMenuItemProgram,
            this.countToolStripMenuItemProgram,
            this.toolStripSeparator26,
            this.weatherToolStripMenuItemProgram,
            this.industryToolStripMenuItemProgram});
            this.contextMenuStripProgram.Name = "contextMenuStripProgram";
            this.contextMenuStripProgram.Size = new System.Drawing.Size(153, 302);
            // 
            // copyToolStripMenuItemProgram
            // 
            this.copyToolStripMenuItemProgram.Name = "copyToolStripMenuItemProgram";
            this.copyToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItemProgram.Text = "Copy";
            this.copyToolStripMenuItemProgram.Click += new System.EventHandler(this.CopyClick);
            // 
            // pasteToolStripMenuItemProgram
            // 
            this.pasteToolStripMenuItemProgram.Name = "pasteToolStripMenuItemProgram";
            this.pasteToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.pasteToolStripMenuItemProgram.Text = "Paste";
            this.pasteToolStripMenuItemProgram.Click += new System.EventHandler(this.PasteClick);
            // 
            // deleteToolStripMenuItemProgram
            // 
            this.deleteToolStripMenuItemProgram.Name = "deleteToolStripMenuItemProgram";
            this.deleteToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItemProgram.Text = "Delete";
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(152, 6);
            // 
            // subtitleToolStripMenuItemProgram
            // 
            this.subtitleToolStripMenuItemProgram.Name = "subtitleToolStripMenuItemProgram";
            this.subtitleToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.subtitleToolStripMenuItemProgram.Text = "Subtitle";
            // 
            // richtextToolStripMenuItemProgram
            // 
            this.richtextToolStripMenuItemProgram.Name = "richtextToolStripMenuItemProgram";
            this.richtextToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.richtextToolStripMenuItemProgram.Text = "Richtext";
            // 
            // magicToolStripMenuItemProgram
            // 
            this.magicToolStripMenuItemProgram.Name = "magicToolStripMenuItemProgram";
            this.magicToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.magicToolStripMenuItemProgram.Text = "Magic";
            // 
            // backGToolStripMenuItemProgram
            // 
            this.backGToolStripMenuItemProgram.Name = "backGToolStripMenuItemProgram";
            this.backGToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.backGToolStripMenuItemProgram.Text = "Background";
            // 
            // dateTimeToolStripMenuItemProgram
            // 
            this.dateTimeToolStripMenuItemProgram.Name = "dateTimeToolStripMenuItemProgram";
            this.dateTimeToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.dateTimeToolStripMenuItemProgram.Text = "DateTime";
            // 
            // watchToolStripMenuItemProgram
            // 
            this.watchToolStripMenuItemProgram.Name = "watchToolStripMenuItemProgram";
            this.watchToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.watchToolStripMenuItemProgram.Text = "Watch";
            // 
            // lunarToolStripMenuItemProgram
            // 
            this.lunarToolStripMenuItemProgram.Name = "lunarToolStripMenuItemProgram";
            this.lunarToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.lunarToolStripMenuItemProgram.Text = "Lunar";
            // 
            // countToolStripMenuItemProgram
            // 
            this.countToolStripMenuItemProgram.Name = "countToolStripMenuItemProgram";
            this.countToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.countToolStripMenuItemProgram.Text = "Count";
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(152, 6);
            // 
            // weatherToolStripMenuItemProgram
            // 
            this.weatherToolStripMenuItemProgram.Name = "weatherToolStripMenuItemProgram";
            this.weatherToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.weatherToolStripMenuItemProgram.Text = "Weather";
            // 
            // industryToolStripMenuItemProgram
            // 
            this.industryToolStripMenuItemProgram.Name = "industryToolStripMenuItemProgram";
            this.industryToolStripMenuItemProgram.Size = new System.Drawing.Size(152, 22);
            this.industryToolStripMenuItemProgram.Text = "Industry";
            // 
            // contextMenuStripPartition
            // 
            this.contextMenuStripPartition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItemPartition,
            this.pasteToolStripMenuItemPartition,
            this.deleteToolStripMenuItemPartition});
            this.contextMenuStripPartition.Name = "contextMenuStripPartition";
            this.contextMenuStripPartition.Size = new System.Drawing.Size(153, 70);
            // 
            // copyToolStripMenuItemPartition
            // 
            this.copyToolStripMenuItemPartition.Name = "copyToolStripMenuItemPartition";
            this.copyToolStripMenuItemPartition.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItemPartition.Text = "Copy";
            this.copyToolStripMenuItemPartition.Click += new System.EventHandler(this.CopyClick);
            // 
            // pasteToolStripMenuItemPartition
            // 
            this.pasteToolStripMenuItemPartition.Name = "pasteToolStripMenuItemPartition";
            this.pasteToolStripMenuItemPartition.Size = new System.Drawing.Size(152, 22);
            this.pasteToolStripMenuItemPartition.Text = "Paste";
            this.pasteToolStripMenuItemPartition.Click += new System.EventHandler(this.PasteClick);
            // 
            // deleteToolStripMenuItemPartition
            // 
            this.deleteToolStripMenuItemPartition.Name = "deleteToolStripMenuItemPartition";
            this.deleteToolStripMenuItemPartition.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItemPartition.Text = "Delete";
            // 
            // contextMenuStripCopy
            // 
            this.contextMenuStripCopy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RtfCopyToolStripMenuItem,
            this.RtfCutToolStripMenuItem,
            this.RtfPasteToolStripMenuItem,
            this.RtfSelectAllToolStripMenuItem,
            this.RtfRightToLeftToolStripMenuItem});
            this.contextMenuStripCopy.Name = "contextMenuStripCopy";
            this.contextMenuStripCopy.Size = new System.Drawing.Size(153, 114);
            // 
            // RtfCopyToolStripMenuItem
            // 
            this.RtfCopyToolStripMenuItem.Image = global::pellania.Properties.Resources.cpy;
            this.RtfCopyToolStripMenuItem.Name = "RtfCopyToolStripMenuItem";
            this.RtfCopyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.RtfCopyToolStripMenuItem.Text = "Copy";
            // 
            // RtfCutToolStripMenuItem
            // 
            this.RtfCutToolStripMenuItem.Image = global::pellania.Properties.Resources.cut;
            this.RtfCutToolStripMenuItem.Name = "RtfCutToolStripMenuItem";
            this.RtfCutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.RtfCutToolStripMenuItem.Text = "Cut";
            // 
            // RtfPasteToolStripMenuItem
            // 
            this.RtfPasteToolStripMenuItem.Image = global::pellania.Properties.Resources.paste;
            this.RtfPasteToolStripMenuItem.Name = "RtfPasteToolStripMenuItem";
            this.RtfPasteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.RtfPasteToolStripMenuItem.Text = "Paste";
            // 
            // RtfSelectAllToolStripMenuItem
            // 
            this.RtfSelectAllToolStripMenuItem.Name = "RtfSelectAllToolStripMenuItem";
            this.RtfSelectAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.RtfSelectAllToolStripMenuItem.Text = "SelectAll";
            // 
            // RtfRightToLeftToolStripMenuItem
            // 
            this.RtfRightToLeftToolStripMenuItem.Name = "RtfRightToLeftToolStripMenuItem";
            this.RtfRightToLeftToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.RtfRightToLeftToolStripMenuItem.Text = "RightToLeft";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelMenu);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = global::pellania.Properties.Resources.WLPIcon;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.panelTools.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel1.PerformLayout();
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStripAdjust.ResumeLayout(false);
            this.toolStripAdjust.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.picture_panelEx.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStripScreen.ResumeLayout(false);
            this.contextMenuStripProgram.ResumeLayout(false);
            this.contextMenuStripPartition.ResumeLayout(false);
            this.contextMenuStripCopy.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
