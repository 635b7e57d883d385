namespace pellania
{
    partial class FormConfiguration
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfiguration));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonDelScreen = new System.Windows.Forms.Button();
            this.buttonAddScreen = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonUDiskSave = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.buttonSerialportRead = new System.Windows.Forms.Button();
            this.buttonSerialPortConfig = new System.Windows.Forms.Button();
            this.comboBoxSerialportNames = new System.Windows.Forms.ComboBox();
            this.labelSerialPort = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.buttonStartServer = new System.Windows.Forms.Button();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.buttonEthernetRead = new System.Windows.Forms.Button();
            this.buttonEthernetSet = new System.Windows.Forms.Button();
            this.buttonEthernetConfig = new System.Windows.Forms.Button();
            this.radioButtonServer = new System.Windows.Forms.RadioButton();
            this.radioButtonFixedIP = new System.Windows.Forms.RadioButton();
            this.radioButtonBroadcast = new System.Windows.Forms.RadioButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.labelSSID = new System.Windows.Forms.Label();
            this.buttonWifiRead = new System.Windows.Forms.Button();
            this.buttonConnectWifi = new System.Windows.Forms.Button();
            this.buttonWifiConfig = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonWifi = new System.Windows.Forms.RadioButton();
            this.checkBoxIncludingDisplay = new System.Windows.Forms.CheckBox();
            this.radioButtonEthernet = new System.Windows.Forms.RadioButton();
            this.radioButtonSerialPort = new System.Windows.Forms.RadioButton();
            this.buttonDisplay = new System.Windows.Forms.Button();
            this.radioButtonUDisk = new System.Windows.Forms.RadioButton();
            this.comboBoxGeneralModules = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxGeneralModulesInfo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.comboBoxScreenGray = new System.Windows.Forms.ComboBox();
            this.comboBoxScreenColor = new System.Windows.Forms.ComboBox();
            this.comboBoxCardType = new System.Windows.Forms.ComboBox();
            this.numericUpDownHeightModules = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWidthModules = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownScreenHeight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownScreenWidth = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxScreenAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxScreenName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScreenHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScreenWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add(this.buttonDelScreen);
            this.splitContainer1.Panel1.Controls.Add(this.buttonAddScreen);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer1.Size = new System.Drawing.Size(747, 627);
            this.splitContainer1.SplitterDistance = 195;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSave);
            this.groupBox2.Controls.Add(this.buttonLoad);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 532);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(195, 95);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(29, 10);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(131, 33);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "SaveToLocal";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(29, 56);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(131, 33);
            this.buttonLoad.TabIndex = 1;
            this.buttonLoad.Text = "LoadFromLocal";
            this.buttonLoad.UseVisualStyleBackColor = true;
            // 
            // buttonDelScreen
            // 
            this.buttonDelScreen.Location = new System.Drawing.Point(108, 468);
            this.buttonDelScreen.Name = "buttonDelScreen";
            this.buttonDelScreen.Size = new System.Drawing.Size(76, 33);
            this.buttonDelScreen.TabIndex = 1;
            this.buttonDelScreen.Text = "Delete";
            this.buttonDelScreen.UseVisualStyleBackColor = true;
            // 
            // buttonAddScreen
            // 
            this.buttonAddScreen.Location = new System.Drawing.Point(3, 468);
            this.buttonAddScreen.Name = "buttonAddScreen";
            this.buttonAddScreen.Size = new System.Drawing.Size(77, 33);
            this.buttonAddScreen.TabIndex = 1;
            this.buttonAddScreen.Text = "Add";
            this.buttonAddScreen.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(195, 460);
            this.treeView1.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "screen.ico");
            this.imageList1.Images.SetKeyName(1, "program.ico");
            this.imageList1.Images.SetKeyName(2, "subtitileTree.png");
            this.imageList1.Images.SetKeyName(3, "imageTextTree(1).png");
            this.imageList1.Images.SetKeyName(4, "animationTree.png");
            this.imageList1.Images.SetKeyName(5, "backgroundTree.png");
            this.imageList1.Images.SetKeyName(6, "dateTree.png");
            this.imageList1.Images.SetKeyName(7, "dialTree.png");
            this.imageList1.Images.SetKeyName(8, "lunarTree.png");
            this.imageList1.Images.SetKeyName(9, "countTimeTree.png");
            this.imageList1.Images.SetKeyName(10, "weathertreeimage.Png");
            this.imageList1.Images.SetKeyName(11, "humitureTree.png");
            this.imageList1.Images.SetKeyName(12, "screen.ico");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 605);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(548, 22);
            this.statusStrip1.TabIndex = 34;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            this.toolStripStatusLabelMessage.Size = new System.Drawing.Size(44, 17);
            this.toolStripStatusLabelMessage.Text = "Ready";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 417);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(548, 182);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 17);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(542, 162);
            this.tabControl1.TabIndex = 30;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonUDiskSave);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(534, 136);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "UDisk";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonUDiskSave
            // 
            this.buttonUDiskSave.Location = new System.Drawing.Point(159, 62);
            this.buttonUDiskSave.Name = "buttonUDiskSave";
            this.buttonUDiskSave.Size = new System.Drawing.Size(126, 33);
            this.buttonUDiskSave.TabIndex = 1;
            this.buttonUDiskSave.Text = "SaveAndExit";
            this.buttonUDiskSave.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.buttonSerialportRead);
            this.tabPage2.Controls.Add(this.buttonSerialPortConfig);
            this.tabPage2.Controls.Add(this.comboBoxSerialportNames);
            this.tabPage2.Controls.Add(this.labelSerialPort);
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(534, 136);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SerialPort";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // buttonSerialportRead
            // 
            this.buttonSerialportRead.Location = new System.Drawing.Point(293, 83);
            this.buttonSerialportRead.Name = "buttonSerialportRead";
            this.buttonSerialportRead.Size = new System.Drawing.Size(89, 33);
            this.buttonSerialportRead.TabIndex = 26;
            this.buttonSerialportRead.Text = "Read";
            this.buttonSerialportRead.UseVisualStyleBackColor = true;
            // 
            // buttonSerialPortConfig
            // 
            this.buttonSerialPortConfig.Location = new System.Drawing.Point(100, 83);
            this.buttonSerialPortConfig.Name = "buttonSerialPortConfig";
            this.buttonSerialPortConfig.Size = new System.Drawing.Size(89, 33);
            this.buttonSerialPortConfig.TabIndex = 25;
            this.buttonSerialPortConfig.Text = "Config";
            this.buttonSerialPortConfig.UseVisualStyleBackColor = true;
            // 
            // comboBoxSerialportNames
            // 
            this.comboBoxSerialportNames.FormattingEnabled = true;
            this.comboBoxSerialportNames.Location = new System.Drawing.Point(180, 38);
            this.comboBoxSerialportNames.Name = "comboBoxSerialportNames";
            this.comboBoxSerialportNames.Size = new System.Drawing.Size(202, 20);
            this.comboBoxSerialportNames.TabIndex = 24;
            // 
            // labelSerialPort
            // 
            this.labelSerialPort.Location = new System.Drawing.Point(65, 34);
            this.labelSerialPort.Name = "labelSerialPort";
            this.labelSerialPort.Size = new System.Drawing.Size(100, 24);
            this.labelSerialPort.TabIndex = 23;
            this.labelSerialPort.Text = "COM";
            this.labelSerialPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.buttonStartServer);
            this.tabPage3.Controls.Add(this.numericUpDownPort);
            this.tabPage3.Controls.Add(this.labelPort);
            this.tabPage3.Controls.Add(this.textBoxIP);
            this.tabPage3.Controls.Add(this.labelIP);
            this.tabPage3.Controls.Add(this.buttonEthernetRead);
            this.tabPage3.Controls.Add(this.buttonEthernetSet);
            this.tabPage3.Controls.Add(this.buttonEthernetConfig);
            this.tabPage3.Controls.Add(this.radioButtonServer);
            this.tabPage3.Controls.Add(this.radioButtonFixedIP);
            this.tabPage3.Controls.Add(this.radioButtonBroadcast);
            this.tabPage3.Location = new System.Drawing.Point(4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(534, 136);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Ethernet";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonStartServer
            // 
            this.buttonStartServer.Location = new System.Drawing.Point(373, 45);
            this.buttonStartServer.Name = "buttonStartServer";
            this.buttonStartServer.Size = new System.Drawing.Size(82, 33);
            this.buttonStartServer.TabIndex = 33;
            this.buttonStartServer.Text = "StartServer";
            this.buttonStartServer.UseVisualStyleBackColor = true;
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(253, 53);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(68, 21);
            this.numericUpDownPort.TabIndex = 32;
            this.numericUpDownPort.Value = new decimal(new int[] {
            4612,
            0,
            0,
            0});
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(199, 51);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(48, 24);
            this.labelPort.TabIndex = 31;
            this.labelPort.Text = "PORT";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(60, 53);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(130, 21);
            this.textBoxIP.TabIndex = 30;
            this.textBoxIP.Text = "192.168.0.3";
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(6, 51);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(48, 24);
            this.labelIP.TabIndex = 29;
            this.labelIP.Text = "IP";
            this.labelIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonEthernetRead
            // 
            this.buttonEthernetRead.Location = new System.Drawing.Point(357, 93);
            this.buttonEthernetRead.Name = "buttonEthernetRead";
            this.buttonEthernetRead.Size = new System.Drawing.Size(89, 33);
            this.buttonEthernetRead.TabIndex = 28;
            this.buttonEthernetRead.Text = "Read";
            this.buttonEthernetRead.UseVisualStyleBackColor = true;
            // 
            // buttonEthernetSet
            // 
            this.buttonEthernetSet.Location = new System.Drawing.Point(14, 93);
            this.buttonEthernetSet.Name = "buttonEthernetSet";
            this.buttonEthernetSet.Size = new System.Drawing.Size(112, 33);
            this.buttonEthernetSet.TabIndex = 27;
            this.buttonEthernetSet.Text = "EthernetConfig";
            this.buttonEthernetSet.UseVisualStyleBackColor = true;
            // 
            // buttonEthernetConfig
            // 
            this.buttonEthernetConfig.Location = new System.Drawing.Point(190, 93);
            this.buttonEthernetConfig.Name = "buttonEthernetConfig";
            this.buttonEthernetConfig.Size = new System.Drawing.Size(89, 33);
            this.buttonEthernetConfig.TabIndex = 27;
            this.buttonEthernetConfig.Text = "Config";
            this.buttonEthernetConfig.UseVisualStyleBackColor = true;
            // 
            // radioButtonServer
            // 
            this.radioButtonServer.AutoSize = true;
            this.radioButtonServer.Location = new System.Drawing.Point(398, 13);
            this.radioButtonServer.Name = "radioButtonServer";
            this.radioButtonServer.Size = new System.Drawing.Size(59, 16);
            this.radioButtonServer.TabIndex = 2;
            this.radioButtonServer.Text = "Server";
            this.radioButtonServer.UseVisualStyleBackColor = true;
            // 
            // radioButtonFixedIP
            // 
            this.radioButtonFixedIP.AutoSize = true;
            this.radioButtonFixedIP.Location = new System.Drawing.Point(202, 13);
            this.radioButtonFixedIP.Name = "radioButtonFixedIP";
            this.radioButtonFixedIP.Size = new System.Drawing.Size(65, 16);
            this.radioButtonFixedIP.TabIndex = 1;
            this.radioButtonFixedIP.Text = "FixedIP";
            this.radioButtonFixedIP.UseVisualStyleBackColor = true;
            // 
            // radioButtonBroadcast
            // 
            this.radioButtonBroadcast.AutoSize = true;
            this.radioButtonBroadcast.Checked = true;
            this.radioButtonBroadcast.Location = new System.Drawing.Point(6, 13);
            this.radioButtonBroadcast.Name = "radioButtonBroadcast";
            this.radioButtonBroadcast.Size = new System.Drawing.Size(77, 16);
            this.radioButtonBroadcast.TabIndex = 0;
            this.radioButtonBroadcast.TabStop = true;
            this.radioButtonBroadcast.Text = "Broadcast";
            this.radioButtonBroadcast.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.labelSSID);
            this.tabPage4.Controls.Add(this.buttonWifiRead);
            this.tabPage4.Controls.Add(this.buttonConnectWifi);
            this.tabPage4.Controls.Add(this.buttonWifiConfig);
            this.tabPage4.Location = new System.Drawing.Point(4, 4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(534, 136);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Wifi";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // labelSSID
            // 
            this.labelSSID.AutoSize = true;
            this.labelSSID.Location = new System.Drawing.Point(261, 45);
            this.labelSSID.Name = "labelSSID";
            this.labelSSID.Size = new System.Drawing.Size(119, 12);
            this.labelSSID.TabIndex = 32;
            this.labelSSID.Text = "ConnectToLED6WXXXXX";
            // 
            // buttonWifiRead
            // 
            this.buttonWifiRead.Location = new System.Drawing.Point(294, 90);
            this.buttonWifiRead.Name = "buttonWifiRead";
            this.buttonWifiRead.Size = new System.Drawing.Size(89, 33);
            this.buttonWifiRead.TabIndex = 31;
            this.buttonWifiRead.Text = "Read";
            this.buttonWifiRead.UseVisualStyleBackColor = true;
            // 
            // buttonConnectWifi
            // 
            this.buttonConnectWifi.Location = new System.Drawing.Point(127, 35);
            this.buttonConnectWifi.Name = "buttonConnectWifi";
            this.buttonConnectWifi.Size = new System.Drawing.Size(112, 33);
            this.buttonConnectWifi.TabIndex = 30;
            this.buttonConnectWifi.Text = "ConnectWifi";
            this.buttonConnectWifi.UseVisualStyleBackColor = true;
            // 
            // buttonWifiConfig
            // 
            this.buttonWifiConfig.Location = new System.Drawing.Point(127, 90);
            this.buttonWifiConfig.Name = "buttonWifiConfig";
            this.buttonWifiConfig.Size = new System.Drawing.Size(89, 33);
            this.buttonWifiConfig.TabIndex = 29;
            this.buttonWifiConfig.Text = "Config";
            this.buttonWifiConfig.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonWifi);
            this.groupBox3.Controls.Add(this.checkBoxIncludingDisplay);
            this.groupBox3.Controls.Add(this.radioButtonEthernet);
            this.groupBox3.Controls.Add(this.radioButtonSerialPort);
            this.groupBox3.Controls.Add(this.buttonDisplay);
            this.groupBox3.Controls.Add(this.radioButtonUDisk);
            this.groupBox3.Controls.Add(this.comboBoxGeneralModules);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textBoxGeneralModulesInfo);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 224);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(548, 193);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Display";
            // 
            // radioButtonWifi
            // 
            this.radioButtonWifi.AutoSize = true;
            this.radioButtonWifi.Location = new System.Drawing.Point(404, 170);
            this.radioButtonWifi.Name = "radioButtonWifi";
            this.radioButtonWifi.Size = new System.Drawing.Size(47, 16);
            this.radioButtonWifi.TabIndex = 0;
            this.radioButtonWifi.TabStop = true;
            this.radioButtonWifi.Text = "Wifi";
            this.radioButtonWifi.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludingDisplay
            // 
            this.checkBoxIncludingDisplay.AutoSize = true;
            this.checkBoxIncludingDisplay.Location = new System.Drawing.Point(145, 13);
            this.checkBoxIncludingDisplay.Name = "checkBoxIncludingDisplay";
            this.checkBoxIncludingDisplay.Size = new System.Drawing.Size(120, 16);
            this.checkBoxIncludingDisplay.TabIndex = 33;
            this.checkBoxIncludingDisplay.Text = "IncludingDisplay";
            this.checkBoxIncludingDisplay.UseVisualStyleBackColor = true;
            // 
            // radioButtonEthernet
            // 
            this.radioButtonEthernet.AutoSize = true;
            this.radioButtonEthernet.Location = new System.Drawing.Point(280, 170);
            this.radioButtonEthernet.Name = "radioButtonEthernet";
            this.radioButtonEthernet.Size = new System.Drawing.Size(71, 16);
            this.radioButtonEthernet.TabIndex = 0;
            this.radioButtonEthernet.TabStop = true;
            this.radioButtonEthernet.Text = "Ethernet";
            this.radioButtonEthernet.UseVisualStyleBackColor = true;
            // 
            // radioButtonSerialPort
            // 
            this.radioButtonSerialPort.AutoSize = true;
            this.radioButtonSerialPort.Location = new System.Drawing.Point(156, 170);
            this.radioButtonSerialPort.Name = "radioButtonSerialPort";
            this.radioButtonSerialPort.Size = new System.Drawing.Size(83, 16);
            this.radioButtonSerialPort.TabIndex = 0;
            this.radioButtonSerialPort.TabStop = true;
            this.radioButtonSerialPort.Text = "SerialPort";
            this.radioButtonSerialPort.UseVisualStyleBackColor = true;
            // 
            // buttonDisplay
            // 
            this.buttonDisplay.Location = new System.Drawing.Point(142, 126);
            this.buttonDisplay.Name = "buttonDisplay";
            this.buttonDisplay.Size = new System.Drawing.Size(202, 33);
            this.buttonDisplay.TabIndex = 31;
            this.buttonDisplay.Text = "Advance";
            this.buttonDisplay.UseVisualStyleBackColor = true;
            // 
            // radioButtonUDisk
            // 
            this.radioButtonUDisk.AutoSize = true;
            this.radioButtonUDisk.Checked = true;
            this.radioButtonUDisk.Location = new System.Drawing.Point(32, 170);
            this.radioButtonUDisk.Name = "radioButtonUDisk";
            this.radioButtonUDisk.Size = new System.Drawing.Size(53, 16);
            this.radioButtonUDisk.TabIndex = 0;
            this.radioButtonUDisk.TabStop = true;
            this.radioButtonUDisk.Text = "UDisk";
            this.radioButtonUDisk.UseVisualStyleBackColor = true;
            // 
            // comboBoxGeneralModules
            // 
            this.comboBoxGeneralModules.FormattingEnabled = true;
            this.comboBoxGeneralModules.Location = new System.Drawing.Point(142, 35);
            this.comboBoxGeneralModules.Name = "comboBoxGeneralModules";
            this.comboBoxGeneralModules.Size = new System.Drawing.Size(202, 20);
            this.comboBoxGeneralModules.TabIndex = 32;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(27, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 24);
            this.label8.TabIndex = 28;
            this.label8.Text = "Modules";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxGeneralModulesInfo
            // 
            this.textBoxGeneralModulesInfo.Location = new System.Drawing.Point(142, 61);
            this.textBoxGeneralModulesInfo.Multiline = true;
            this.textBoxGeneralModulesInfo.Name = "textBoxGeneralModulesInfo";
            this.textBoxGeneralModulesInfo.ReadOnly = true;
            this.textBoxGeneralModulesInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxGeneralModulesInfo.Size = new System.Drawing.Size(202, 59);
            this.textBoxGeneralModulesInfo.TabIndex = 30;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(27, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 24);
            this.label9.TabIndex = 29;
            this.label9.Text = "Info";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelHeight);
            this.groupBox4.Controls.Add(this.labelWidth);
            this.groupBox4.Controls.Add(this.comboBoxScreenGray);
            this.groupBox4.Controls.Add(this.comboBoxScreenColor);
            this.groupBox4.Controls.Add(this.comboBoxCardType);
            this.groupBox4.Controls.Add(this.numericUpDownHeightModules);
            this.groupBox4.Controls.Add(this.numericUpDownWidthModules);
            this.groupBox4.Controls.Add(this.numericUpDownScreenHeight);
            this.groupBox4.Controls.Add(this.numericUpDownScreenWidth);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.textBoxScreenAddress);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.textBoxScreenName);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(548, 224);
            this.groupBox4.TabIndex = 32;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Parameter";
            // 
            // labelHeight
            // 
            this.labelHeight.Location = new System.Drawing.Point(432, 132);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(68, 24);
            this.labelHeight.TabIndex = 44;
            this.labelHeight.Text = "Module";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWidth
            // 
            this.labelWidth.Location = new System.Drawing.Point(432, 101);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(68, 24);
            this.labelWidth.TabIndex = 43;
            this.labelWidth.Text = "Module";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxScreenGray
            // 
            this.comboBoxScreenGray.FormattingEnabled = true;
            this.comboBoxScreenGray.Location = new System.Drawing.Point(145, 196);
            this.comboBoxScreenGray.Name = "comboBoxScreenGray";
            this.comboBoxScreenGray.Size = new System.Drawing.Size(202, 20);
            this.comboBoxScreenGray.TabIndex = 41;
            // 
            // comboBoxScreenColor
            // 
            this.comboBoxScreenColor.FormattingEnabled = true;
            this.comboBoxScreenColor.Location = new System.Drawing.Point(145, 166);
            this.comboBoxScreenColor.Name = "comboBoxScreenColor";
            this.comboBoxScreenColor.Size = new System.Drawing.Size(202, 20);
            this.comboBoxScreenColor.TabIndex = 40;
            // 
            // comboBoxCardType
            // 
            this.comboBoxCardType.FormattingEnabled = true;
            this.comboBoxCardType.Location = new System.Drawing.Point(145, 74);
            this.comboBoxCardType.Name = "comboBoxCardType";
            this.comboBoxCardType.Size = new System.Drawing.Size(202, 20);
            this.comboBoxCardType.TabIndex = 42;
            // 
            // numericUpDownHeightModules
            // 
            this.numericUpDownHeightModules.Location = new System.Drawing.Point(362, 135);
            this.numericUpDownHeightModules.Name = "numericUpDownHeightModules";
            this.numericUpDownHeightModules.Size = new System.Drawing.Size(64, 21);
            this.numericUpDownHeightModules.TabIndex = 39;
            // 
            // numericUpDownWidthModules
            // 
            this.numericUpDownWidthModules.Location = new System.Drawing.Point(362, 104);
            this.numericUpDownWidthModules.Name = "numericUpDownWidthModules";
            this.numericUpDownWidthModules.Size = new System.Drawing.Size(64, 21);
            this.numericUpDownWidthModules.TabIndex = 38;
            // 
            // numericUpDownScreenHeight
            // 
            this.numericUpDownScreenHeight.Location = new System.Drawing.Point(145, 135);
            this.numericUpDownScreenHeight.Name = "numericUpDownScreenHeight";
            this.numericUpDownScreenHeight.Size = new System.Drawing.Size(202, 21);
            this.numericUpDownScreenHeight.TabIndex = 37;
            // 
            // numericUpDownScreenWidth
            // 
            this.numericUpDownScreenWidth.Location = new System.Drawing.Point(145, 104);
            this.numericUpDownScreenWidth.Name = "numericUpDownScreenWidth";
            this.numericUpDownScreenWidth.Size = new System.Drawing.Size(202, 21);
            this.numericUpDownScreenWidth.TabIndex = 36;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 24);
            this.label4.TabIndex = 33;
            this.label4.Text = "Height";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(30, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 24);
            this.label7.TabIndex = 27;
            this.label7.Text = "Gray";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxScreenAddress
            // 
            this.textBoxScreenAddress.Location = new System.Drawing.Point(145, 43);
            this.textBoxScreenAddress.Name = "textBoxScreenAddress";
            this.textBoxScreenAddress.Size = new System.Drawing.Size(202, 21);
            this.textBoxScreenAddress.TabIndex = 34;
            this.textBoxScreenAddress.Text = "1";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(30, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 24);
            this.label6.TabIndex = 28;
            this.label6.Text = "Color";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 24);
            this.label3.TabIndex = 31;
            this.label3.Text = "Width";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 24);
            this.label5.TabIndex = 32;
            this.label5.Text = "Type";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 24);
            this.label2.TabIndex = 30;
            this.label2.Text = "Address";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxScreenName
            // 
            this.textBoxScreenName.Location = new System.Drawing.Point(145, 12);
            this.textBoxScreenName.Name = "textBoxScreenName";
            this.textBoxScreenName.Size = new System.Drawing.Size(202, 21);
            this.textBoxScreenName.TabIndex = 35;
            this.textBoxScreenName.Text = "Screen-1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 24);
            this.label1.TabIndex = 29;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 627);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScreenHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScreenWidth)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonDelScreen;
        private System.Windows.Forms.Button buttonAddScreen;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonWifi;
        private System.Windows.Forms.CheckBox checkBoxIncludingDisplay;
        private System.Windows.Forms.RadioButton radioButtonEthernet;
        private System.Windows.Forms.RadioButton radioButtonSerialPort;
        private System.Windows.Forms.Button buttonDisplay;
        private System.Windows.Forms.RadioButton radioButtonUDisk;
        private System.Windows.Forms.ComboBox comboBoxGeneralModules;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxGeneralModulesInfo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button buttonUDiskSave;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonSerialportRead;
        private System.Windows.Forms.Button buttonSerialPortConfig;
        private System.Windows.Forms.ComboBox comboBoxSerialportNames;
        private System.Windows.Forms.Label labelSerialPort;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button buttonStartServer;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.Button buttonEthernetRead;
        private System.Windows.Forms.Button buttonEthernetSet;
        private System.Windows.Forms.Button buttonEthernetConfig;
        private System.Windows.Forms.RadioButton radioButtonServer;
        private System.Windows.Forms.RadioButton radioButtonFixedIP;
        private System.Windows.Forms.RadioButton radioButtonBroadcast;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label labelSSID;
        private System.Windows.Forms.Button buttonWifiRead;
        private System.Windows.Forms.Button buttonConnectWifi;
        private System.Windows.Forms.Button buttonWifiConfig;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.ComboBox comboBoxScreenGray;
        private System.Windows.Forms.ComboBox comboBoxScreenColor;
        private System.Windows.Forms.ComboBox comboBoxCardType;
        private System.Windows.Forms.NumericUpDown numericUpDownHeightModules;
        private System.Windows.Forms.NumericUpDown numericUpDownWidthModules;
        private System.Windows.Forms.NumericUpDown numericUpDownScreenHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownScreenWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxScreenAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxScreenName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
