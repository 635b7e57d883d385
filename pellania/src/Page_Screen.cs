/*
 * Shows one LED screen's settings as text in a grid of labels on a panel that fills the control.
 * ReceiveObj stores the passed object as the current screen and at once writes its fields into the
 * value labels through UpdateObjParamToControls. ChangeLanguage repeats that write only once a
 * screen is stored, because the update reads the screen without checks. ApplyResource logs the
 * control's name and passes the whole control tree to MultiLanguage for translation. The screen
 * field is what links the receive path and the language path.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LEDEntity;
using LEDCommon;
using LEDTools;
using LEDCardFunctions;
using LEDTypes;

namespace pellania
{
    /// <summary>
    /// Read-only view of one LEDScreen's settings, refreshed on receive and on language change.
    /// </summary>
    public class Page_Screen : System.Windows.Forms.UserControl,IReceiveObj,ILanguage
    {
        /// <summary>
        /// Holds all sixteen labels and is docked to fill the control, so the labels keep their
        /// fixed positions inside it.
        /// </summary>
        private System.Windows.Forms.Panel attribute_panel;
        private System.Windows.Forms.Label labelX8;
        private System.Windows.Forms.Label labelX13;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX7;
        private System.Windows.Forms.Label labelXPortLabel;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label labelXOther;
        private System.Windows.Forms.Label labelXAddress;
        private System.Windows.Forms.Label labelXCardName;
        private System.Windows.Forms.Label labelXScan;
        private System.Windows.Forms.Label labelXHost;
        private System.Windows.Forms.Label labelXCommunication;
        private System.Windows.Forms.Label labelXCard;
        private System.Windows.Forms.Label labelXIpLabel;
        private System.Windows.Forms.Label labelXConfig;
        private System.Windows.Forms.Label labelX2;

        // 此变量为需要传值参数
        private LEDScreen screen;
        /// <summary>
        /// Lays out four rows at y 23, 67, 111 and 155. Each row has right-aligned captions at x 25
        /// and 482 and left-aligned value labels at x 189 and 646. The value texts set here stay
        /// visible until UpdateObjParamToControls overwrites them.
        /// </summary>
        private void InitializeComponent()
        {
            this.attribute_panel = new System.Windows.Forms.Panel();
            this.labelX8 = new System.Windows.Forms.Label();
            this.labelX13 = new System.Windows.Forms.Label();
            this.labelX1 = new System.Windows.Forms.Label();
            this.labelX7 = new System.Windows.Forms.Label();
            this.labelXPortLabel = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.labelXOther = new System.Windows.Forms.Label();
            this.labelXAddress = new System.Windows.Forms.Label();
            this.labelXCardName = new System.Windows.Forms.Label();
            this.labelXScan = new System.Windows.Forms.Label();
            this.labelXHost = new System.Windows.Forms.Label();
            this.labelXCommunication = new System.Windows.Forms.Label();
            this.labelXCard = new System.Windows.Forms.Label();
            this.labelXIpLabel = new System.Windows.Forms.Label();
            this.labelXConfig = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.attribute_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // attribute_panel
            // 
            this.attribute_panel.Controls.Add(this.labelX8);
            this.attribute_panel.Controls.Add(this.labelX13);
            this.attribute_panel.Controls.Add(this.labelX1);
            this.attribute_panel.Controls.Add(this.labelX7);
            this.attribute_panel.Controls.Add(this.labelXPortLabel);
            this.attribute_panel.Controls.Add(this.labelX3);
            this.attribute_panel.Controls.Add(this.labelXOther);
            this.attribute_panel.Controls.Add(this.labelXAddress);
            this.attribute_panel.Controls.Add(this.labelXCardName);
            this.attribute_panel.Controls.Add(this.labelXScan);
            this.attribute_panel.Controls.Add(this.labelXHost);
            this.attribute_panel.Controls.Add(this.labelXCommunication);
            this.attribute_panel.Controls.Add(this.labelXCard);
            this.attribute_panel.Controls.Add(this.labelXIpLabel);
            this.attribute_panel.Controls.Add(this.labelXConfig);
            this.attribute_panel.Controls.Add(this.labelX2);
            this.attribute_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attribute_panel.Location = new System.Drawing.Point(0, 0);
            this.attribute_panel.Name = "attribute_panel";
            this.attribute_panel.Size = new System.Drawing.Size(1035, 236);
            this.attribute_panel.TabIndex = 0;
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(482, 155);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(110, 16);
            this.labelX8.TabIndex = 35;
            this.labelX8.Text = "WebSite";
            this.labelX8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelX13
            // 
            this.labelX13.Location = new System.Drawing.Point(25, 155);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(110, 16);
            this.labelX13.TabIndex = 35;
            this.labelX13.Text = "Address";
            this.labelX13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(482, 111);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(110, 16);
            this.labelX1.TabIndex = 35;
            this.labelX1.Text = "CardType";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(25, 111);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(110, 16);
            this.labelX7.TabIndex = 35;
            this.labelX7.Text = "ScanInfo";
            this.labelX7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelXPortLabel
            // 
            this.labelXPortLabel.Location = new System.Drawing.Point(482, 67);
            this.labelXPortLabel.Name = "labelXPortLabel";
            this.labelXPortLabel.Size = new System.Drawing.Size(110, 16);
            this.labelXPortLabel.TabIndex = 35;
            this.labelXPortLabel.Text = "HostInfo";
            this.labelXPortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(25, 67);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(110, 16);
            this.labelX3.TabIndex = 35;
            this.labelX3.Text = "Communication";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelXOther
            // 
            this.labelXOther.Location = new System.Drawing.Point(646, 155);
            this.labelXOther.Name = "labelXOther";
            this.labelXOther.Size = new System.Drawing.Size(250, 16);
            this.labelXOther.TabIndex = 35;
            this.labelXOther.Text = "CompanyWebsite";
            this.labelXOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXAddress
            // 
            this.labelXAddress.Location = new System.Drawing.Point(189, 155);
            this.labelXAddress.Name = "labelXAddress";
            this.labelXAddress.Size = new System.Drawing.Size(250, 16);
            this.labelXAddress.TabIndex = 35;
            this.labelXAddress.Text = "1";
            this.labelXAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXCardName
            // 
            this.labelXCardName.Location = new System.Drawing.Point(646, 111);
            this.labelXCardName.Name = "labelXCardName";
            this.labelXCardName.Size = new System.Drawing.Size(250, 16);
            this.labelXCardName.TabIndex = 35;
            this.labelXCardName.Text = "default";
            this.labelXCardName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXScan
            // 
            this.labelXScan.Location = new System.Drawing.Point(189, 111);
            this.labelXScan.Name = "labelXScan";
            this.labelXScan.Size = new System.Drawing.Size(250, 16);
            this.labelXScan.TabIndex = 35;
            this.labelXScan.Text = "P10";
            this.labelXScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXHost
            // 
            this.labelXHost.Location = new System.Drawing.Point(646, 67);
            this.labelXHost.Name = "labelXHost";
            this.labelXHost.Size = new System.Drawing.Size(250, 16);
            this.labelXHost.TabIndex = 35;
            this.labelXHost.Text = "Host";
            this.labelXHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXCommunication
            // 
            this.labelXCommunication.Location = new System.Drawing.Point(189, 67);
            this.labelXCommunication.Name = "labelXCommunication";
            this.labelXCommunication.Size = new System.Drawing.Size(250, 16);
            this.labelXCommunication.TabIndex = 35;
            this.labelXCommunication.Text = "Ethernet";
            this.labelXCommunication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXCard
            // 
            this.labelXCard.Location = new System.Drawing.Point(646, 23);
            this.labelXCard.Name = "labelXCard";
            this.labelXCard.Size = new System.Drawing.Size(250, 16);
            this.labelXCard.TabIndex = 35;
            this.labelXCard.Text = "Card";
            this.labelXCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelXIpLabel
            // 
            this.labelXIpLabel.Location = new System.Drawing.Point(482, 23);
            this.labelXIpLabel.Name = "labelXIpLabel";
            this.labelXIpLabel.Size = new System.Drawing.Size(110, 16);
            this.labelXIpLabel.TabIndex = 35;
            this.labelXIpLabel.Text = "CardInfo";
            this.labelXIpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelXConfig
            // 
            this.labelXConfig.Location = new System.Drawing.Point(189, 23);
            this.labelXConfig.Name = "labelXConfig";
            this.labelXConfig.Size = new System.Drawing.Size(250, 16);
            this.labelXConfig.TabIndex = 35;
            this.labelXConfig.Text = "SizeColorGray";
            this.labelXConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(25, 23);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(110, 16);
            this.labelX2.TabIndex = 35;
            this.labelX2.Text = "ScreenConfig";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.attribute_panel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Screen";
            this.Size = new System.Drawing.Size(1035, 236);
            this.attribute_panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container only on an explicit dispose (disposing true), then lets the base
        /// UserControl release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 构造和初始件方件
        public Page_Screen()
        {
            InitializeComponent();
        }
        #endregion

        #region 公共接口
        #region IReceiveObj 成员

        public void ReceiveObj(object obj)
        {
            // Each call replaces the previously stored screen, and the labels are refreshed
            // straight away from the new one.
            this.screen = obj as LEDScreen;
            this.UpdateObjParamToControls();
        }

        #endregion
        #endregion
        #region 公共方法
        public void ApplyResource()
        {
            // Writes a line such as "multilanguage:Page_Screen", using the Name that
            // InitializeComponent assigns.
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
        }

        /// <summary>
        /// Reads screen without a null check, so call it only once ReceiveObj has stored an
        /// LEDScreen.
        /// </summary>
        public void UpdateObjParamToControls()
        {
            // The card type is shown as stored, without passing it through Tools.GetMsgFunc.
            labelXCardName.Text = screen.ScreenCardType;
            // Shown as width*height,colour,gray, e.g. 64 by 32 gives "64*32,<colour>,<gray>"; the
            // colour enum name is translated, the gray value is not.
            labelXConfig.Text     = string.Format("{0}*{1},{2},{3}", screen.ScreenBasicConfig.ScreenWidth, screen.ScreenBasicConfig.ScreenHeight, Tools.GetMsgFunc(screen.ScreenBasicConfig.ScreenColor.ToString()),screen.ScreenBasicConfig.ScreenGray);
            // There is no default case, so any other mode leaves the card, host and communication
            // labels with their previous text.
            switch (screen.ScreenCommunicationMode)
            {
                case CommunicationModeEnum.Ethernet:
                    // Shows the translated mode names, then "IP:Port,MAC" for the card and
                    // "ServerIP:ServerPort,NetDescription" for the host.
                    labelXCommunication.Text = string.Format("{0},{1}", Tools.GetMsgFunc("Ethernet"), Tools.GetMsgFunc(screen.ScreenCommunicationEthernetMode.ToString()));
                    labelXCard.Text     = string.Format("{0}:{1},{2}", screen.ScreenEthernetParameter.IP, screen.ScreenEthernetParameter.Port, screen.ScreenEthernetParameter.MAC);
                    labelXHost.Text = string.Format("{0}:{1},{2}", screen.ScreenEthernetParameter.ServerIP, screen.ScreenEthernetParameter.ServerPort, screen.ScreenEthernetParameter.NetDescription);
                    break;
                case CommunicationModeEnum.SerialPort:
                    labelXCommunication.Text = Tools.GetMsgFunc("SerialPort");
                    // The baud rate is always shown as 9600; it is not read from the screen.
                    labelXCard.Text = Tools.GetMsgFunc("Baudrate") +":9600";
                    // Port index 0 shows the translated "default" text instead of the port name.
                    labelXHost.Text = screen.SerialPortIndex == 0 ? Tools.GetMsgFunc("default") : screen.SerialPortName;

                    break;
                case CommunicationModeEnum.UDisk:
                    // All three texts are translated message keys; no screen values are shown for
                    // this mode.
                    labelXCommunication.Text = Tools.GetMsgFunc("UDisk");
                    labelXCard.Text = Tools.GetMsgFunc("FatfsLimit");
                    labelXHost.Text = Tools.GetMsgFunc("UDiskRequest");
                    break;
                case CommunicationModeEnum.Wifi:
                    labelXCommunication.Text = string.Format("Wifi,{0}", Tools.GetMsgFunc(screen.ScreenCommunicationEthernetMode.ToString()));
                    labelXCard.Text         = "192.168.4.1:4612"; //wifi模块固定ip
                    // Wifi status comes from the shared Form1.WifiMgr, not from the screen.
                    labelXHost.Text         = string.Format("{0},{1},{2}", Tools.GetMsgFunc(Form1.WifiMgr.Connected ? "Connect" : "Disconnect"), Form1.WifiMgr.ConnectedWifiName, Form1.WifiMgr.ConnectedAdapterName);
                    break;
            }

            // The scan number gets an "S" suffix, e.g. 16 gives "16S", followed by translated data
            // polarity, OE polarity and decode names.
            labelXScan.Text = string.Format("{0}S,{1},{2},{3}", screen.ScreenGeneralModule.module_dc.st.ScanNumber,Tools.GetMsgFunc(screen.ScreenGeneralModule.module_dc.datapolar.ToString()), Tools.GetMsgFunc(screen.ScreenGeneralModule.module_dc.oepolar.ToString()), Tools.GetMsgFunc(screen.ScreenGeneralModule.module_dc.decode.ToString()));
            // Shows the screen address as plain text; for example, an address of 1 gives "1".
            labelXAddress.Text = string.Format("{0}", screen.ScreenBasicConfig.ScreenAddress);
        }

        #endregion

        #region 实现ILanguage接口
        /// <summary>
        /// Has an empty body, so a colour change leaves every label unchanged.
        /// </summary>
        public void ChangeColor()
        {

        }
        public void ChangeLanguage()
        {
            ChangeLabelLanguage();
            // Re-run so that the texts passed through Tools.GetMsgFunc follow the new language;
            // skipped until a screen has been received.
            if(screen!=null) UpdateObjParamToControls();

        }
        /// <summary>
        /// Has an empty body, so ChangeLanguage's visible effect comes from re-running
        /// UpdateObjParamToControls.
        /// </summary>
        private void ChangeLabelLanguage()
        {
        }
        #endregion

    }
}
