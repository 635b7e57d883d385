/*
 * Holds basic screen settings (address, size, colour type, gray level, network endpoint and MAC)
 * behind setters that clamp or reject bad values. It saves and loads them with a GeneralModules
 * object in one XML file. SaveToLocal writes every public property by reflection, then the scan
 * table, the module_dc settings and the custom module fields, all as children of
 * Root/ScreenBasicConfiguration. OpenFromLocal reads those same element names back through the
 * setters, so loaded values are normalized like assigned ones. Any property added to the class
 * must also be present in every file that is loaded.
 */
using System;

//must have an especial namespace
using LEDCommon;
using System.Xml;
using System.Reflection;//需要引用System.Reflection命名空间


namespace LEDTypes
{
    /// <summary>
    /// 播放参数
    /// </summary>
    [Serializable]
    public class ScreenBasicConfiguration
    {
        //initial every value as a private type
        private int screenAddress;
        private int screenWidth;
        private int screenHeight;
        private ScreenColorType screenColor;
        private int screenGray;
        private int validReservedLength;
        private string screenIP;
        private int screenPort;
        private string screenNetMask;
        private string screenGateWay;
        private string screenServerIP;
        private int screenServerPort;
        private string screenMAC;
        private int screenBaudLength;
        private int invalidReservedLength;

        //beautiful the object using controller and valification
        /// <summary>
        /// 控制器被寻址的LED屏显地址，相当于控制器的ID号，1---65535
        /// </summary>
        public int ScreenAddress
        {
            get { return screenAddress; }
            // Only 0 is replaced, by 1; every other value is kept, including negatives and values
            // above 65535.
            set { screenAddress = value == 0 ? 1 : value; }
        }
        /// <summary>
        /// 屏长
        /// </summary>
        public int ScreenWidth
        {
            get { return screenWidth; }
            // Widths below 8 become 8, so 0 and 5 both store 8; there is no upper bound.
            set { screenWidth = value < 8 ? 8 : value; }
        }
        /// <summary>
        /// 屏宽
        /// </summary>
        public int ScreenHeight
        {
            get { return screenHeight; }
            // Same floor of 8 as ScreenWidth.
            set { screenHeight = value < 8 ? 8 : value; }
        }
        /// <summary>
        /// 颜色类型：单色、双色、三基色
        /// </summary>
        public ScreenColorType ScreenColor
        {
            get { return screenColor; }
            set { screenColor = value; }
        }
        /// <summary>
        /// 灰度等级
        /// </summary>
        public int ScreenGray
        {
            get { return screenGray; }
            // Gray levels outside 1..8 fall back to 1, so 0 and 16 both store 1.
            set { screenGray = (value >= 1 && value <= 8) ? value : 1; }
        }
        /// <summary>
        /// 以太网配置中有效保留字长度
        /// </summary>
        public int ValidReservedLength
        {
            // This getter and those of ScreenBaudLength and InvalidReservedLength return constants
            // (2, 3 and 29). Their XML values are therefore always those numbers, whatever was
            // assigned.
            get { return 2; }
            set { validReservedLength = value; }
        }
        /// <summary>
        /// 静态IP地址，上电时设定的IP地址，与网络模式255:0:0:0配合使用
        /// </summary>
        public string ScreenIP
        {
            get { return screenIP; }
            // An address that BITools.CheckIPLegal rejects is dropped and the previous value
            // stays. The net mask, gateway and server IP setters follow the same rule, and so does
            // the MAC setter with CheckMACLegal.
            set { if (BITools.CheckIPLegal(value)) { screenIP = value; } }
        }
        /// <summary>
        /// 控制器设定的端口号，0---65535
        /// </summary>
        public int ScreenPort
        {
            get { return screenPort; }
            // Ports outside 1000..65535 become 4612, the same value as the constructor's 0x1204;
            // for example, 80 stores 4612.
            set { screenPort = (value >= 1000 && value <= 65535) ? value : 4612; }
        }
        /// <summary>
        /// 子网掩码，上电时设定的子网掩码，与云服务器模式255:0:0:0配合使用
        /// </summary>
        public string ScreenNetMask
        {
            get { return screenNetMask; }
            set { if (BITools.CheckIPLegal(value)) { screenNetMask = value; } }
        }
        /// <summary>
        /// 默认网关，上电时设定的默认网关地址
        /// </summary>
        public string ScreenGateWay
        {
            get { return screenGateWay; }
            set { if (BITools.CheckIPLegal(value)) { screenGateWay = value; } }
        }
        /// <summary>
        /// 服务器IP，与网云服务器
        /// </summary>
        public string ScreenServerIP
        {
            get { return screenServerIP; }
            set { if (BITools.CheckIPLegal(value)) { screenServerIP = value; } }
        }
        /// <summary>
        /// 与网云服务器信息交互的端口号 
        /// </summary>
        public int ScreenServerPort
        {
            get { return screenServerPort; }
            // Out-of-range ports become 6666, which equals the constructor's 0x1a0a.
            set { screenServerPort = (value >= 1000 && value <= 65535) ? value : 6666; }
        }
        /// <summary>
        /// MAC地址
        /// </summary>
        public string ScreenMAC
        {
            get { return screenMAC; }
            set { if (BITools.CheckMACLegal(value)) { screenMAC = value; } }
        }
        /// <summary> 
        /// 串口通讯波特率所占字节数
        /// </summary>
        public int ScreenBaudLength
        {
            get { return 3; }
            set { screenBaudLength = value; }
        }
        /// <summary>
        /// 参数设置无效保留字长度
        /// </summary>
        public int InvalidReservedLength
        {
            get { return 29; }
            set { invalidReservedLength = value; }
        }

        public override string ToString()
        {
            string s;
            s = "Screen-" + ScreenAddress.ToString();
            // A default instance prints as "Screen-1".
            return s;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ScreenBasicConfiguration()
        {
            // Every default is assigned through its setter, so each one passes the same clamps and
            // address checks as later assignments. The three fixed-length properties are not set
            // here because their getters return constants.
            ScreenAddress = 1;
            ScreenWidth = 256;
            ScreenHeight = 64;
            ScreenColor = ScreenColorType.Single;
            ScreenGray = 1;
            ScreenIP = "192.168.0.3";
            ScreenPort = 0x1204;
            ScreenNetMask = "255.255.255.0";
            ScreenGateWay = "192.168.0.1";
            ScreenServerIP = "192.168.0.68";
            ScreenServerPort = 0x1a0a;
            ScreenMAC = "00:0E:1E:2E:00:01";
        }
    }


    /// <summary>
    /// 播放参数文件管理
    /// </summary>
    public static class ScreenBasicConfigurationManage
    {
        /// <summary>
        /// 保存控制卡配置到XML文件，文件名自选，后缀是xml即可，播放参数+通用参数+XY参数
        /// </summary>
        /// <param name="sbc">播放参数</param>
        /// <param name="gm">站点，屏参</param>
        /// <param name="filename">XML文件名</param>
        /// <returns></returns>
        public static bool SaveToLocal(ScreenBasicConfiguration sbc, GeneralModules gm,string filename)
        {
            bool BRet = false;
            XmlDocument xd = new XmlDocument();
            XmlNode xnf = xd.CreateNode(XmlNodeType.XmlDeclaration,"","");
            xd.AppendChild(xnf);
            XmlElement xeRoot = xd.CreateElement("", "Root", "");
            xd.AppendChild(xeRoot);
            XmlNode xnRoot = xd.SelectSingleNode("Root");
            //播放参数
            XmlElement xeSBC = xd.CreateElement("ScreenBasicConfiguration");
            XmlElement xetmpSbc;
            PropertyInfo pi;
            // One element is written per public property and named after it.
            // GetValue(...).ToString() runs before the try, so a property holding null throws to
            // the caller instead of returning false. Enum values are written by name, for example
            // Single.
            PropertyInfo[] pis = sbc.GetType().GetProperties();
            for (int i = 0; i < pis.Length; i++)
            {
                pi = pis[i];
                xetmpSbc = xd.CreateElement(pi.Name);
                xetmpSbc.InnerText = pi.GetValue(sbc, null).ToString();
                xeSBC.AppendChild(xetmpSbc);
            }
            //通用参数st
            xetmpSbc = xd.CreateElement("ByNumOrIntelligence");
            xetmpSbc.InnerText = gm.module_dc.st.ByNumOrIntelligence.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Location");
            xetmpSbc.InnerText = gm.module_dc.st.Location;
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Infomation");
            xetmpSbc.InnerText = gm.module_dc.st.Infomation;
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("DisplayNumber");
            xetmpSbc.InnerText = gm.module_dc.st.DisplayNumber.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("ScanNumber");
            xetmpSbc.InnerText = gm.module_dc.st.ScanNumber.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("SnakeTime");
            xetmpSbc.InnerText = gm.module_dc.st.SnakeTime.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("ScanTableLength");
            xetmpSbc.InnerText = gm.module_dc.st.ScanTableLength.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("ScanTableData");
            xetmpSbc.InnerText = gm.module_dc.st.ScanTableData;
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("SaveTime");
            // This records when the file was written; OpenFromLocal does not read it back.
            xetmpSbc.InnerText = System.DateTime.Now.ToString();
            xeSBC.AppendChild(xetmpSbc);
            //通用参数dc
            xetmpSbc = xd.CreateElement("DataPolar");
            // Enum fields are written with ToString, which gives member names that Enum.Parse in
            // OpenFromLocal turns back into values.
            xetmpSbc.InnerText = gm.module_dc.datapolar.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("OEPolar");
            xetmpSbc.InnerText = gm.module_dc.oepolar.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("ColorSequence");
            xetmpSbc.InnerText = gm.module_dc.colorsequence.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Decode");
            xetmpSbc.InnerText = gm.module_dc.decode.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Shift");
            xetmpSbc.InnerText = gm.module_dc.shift.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Transport");
            xetmpSbc.InnerText = gm.module_dc.transport.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Frequency");
            xetmpSbc.InnerText = gm.module_dc.frequency.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("XyTime");
            xetmpSbc.InnerText = gm.module_dc.xytime.ToString();
            xeSBC.AppendChild(xetmpSbc);
            //自定义模式参数
            xetmpSbc = xd.CreateElement("ShowPriority");
            xetmpSbc.InnerText = gm.module_showpriority;
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Color");
            xetmpSbc.InnerText = gm.module_color.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Width");
            xetmpSbc.InnerText = gm.module_width.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Height");
            xetmpSbc.InnerText = gm.module_height.ToString();
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("ShortName");
            xetmpSbc.InnerText = gm.module_shortname;
            xeSBC.AppendChild(xetmpSbc);
            xetmpSbc = xd.CreateElement("Description");
            xetmpSbc.InnerText = gm.module_description;
            xeSBC.AppendChild(xetmpSbc);
            xnRoot.AppendChild(xeSBC);
            try
            {
                // Only the file write is guarded. An IO failure is logged and returns false, while
                // errors while building the document reach the caller.
                xd.Save(filename);
                BRet = true;
            }
            catch (System.Exception e)
            {
                Logger.Log(e.Message);
            }
            return BRet;
        }
        /// <summary>
        /// 从文件中读取控制卡配置到参数，播放参数+通用参数+XY参数
        /// </summary>
        /// <param name="sbc">播放参数</param>
        /// <param name="gm">站点，屏参</param>
        /// <param name="filename">XML文件名</param>
        /// <returns></returns>
        public static bool OpenFromLocal(ref ScreenBasicConfiguration sbc, ref GeneralModules gm, string filename)
        {
            bool BRet = false;
            XmlDocument xDoc = new XmlDocument();
            // External resources referenced by the file are not resolved during Load.
            xDoc.XmlResolver = null;
            try
            {
                xDoc.Load(filename);
                XmlNode xn = xDoc.SelectSingleNode("Root");
                // The whole read sits in one try, so a missing element or an unparsable value
                // stops reading and returns false. sbc and gm are changed in place as reading
                // proceeds, so after a failure they keep every value assigned before the failing
                // element.
                XmlNode xnSbc = xn["ScreenBasicConfiguration"];

                //播放参数
                PropertyInfo pi;
                PropertyInfo[] pis = sbc.GetType().GetProperties();
                for (int i = 0; i < pis.Length; i++)
                {
                    pi = pis[i];
                    // Each property's element is found by name, converted with BITools.ChangeType
                    // and assigned through the setter, so a stored ScreenGray of 12 loads as 1.
                    // The order GetProperties returns does not matter because every lookup is by
                    // name.
                    pi.SetValue(sbc, BITools.ChangeType(xnSbc[pi.Name].InnerText, pi.PropertyType), null);
                }
                //通用参数st
                gm.module_dc.st.ByNumOrIntelligence = System.Convert.ToBoolean(xnSbc["ByNumOrIntelligence"].InnerText);
                gm.module_dc.st.Location = xnSbc["Location"].InnerText;
                gm.module_dc.st.Infomation = xnSbc["Infomation"].InnerText;
                gm.module_dc.st.DisplayNumber = System.Convert.ToInt32(xnSbc["DisplayNumber"].InnerText);
                gm.module_dc.st.ScanNumber = System.Convert.ToInt32(xnSbc["ScanNumber"].InnerText);
                gm.module_dc.st.SnakeTime = System.Convert.ToInt32(xnSbc["SnakeTime"].InnerText);
                gm.module_dc.st.ScanTableLength = System.Convert.ToInt32(xnSbc["ScanTableLength"].InnerText);
                gm.module_dc.st.ScanTableData = xnSbc["ScanTableData"].InnerText;
                //通用参数dc
                gm.module_dc.datapolar = (DataPolar)System.Enum.Parse(typeof(DataPolar), xnSbc["DataPolar"].InnerText);
                gm.module_dc.oepolar = (OEPolar)System.Enum.Parse(typeof(OEPolar), xnSbc["OEPolar"].InnerText);
                gm.module_dc.colorsequence = (ColorSequence)System.Enum.Parse(typeof(ColorSequence), xnSbc["ColorSequence"].InnerText);
                gm.module_dc.decode = (Decode)System.Enum.Parse(typeof(Decode), xnSbc["Decode"].InnerText);
                gm.module_dc.shift = System.Convert.ToInt32(xnSbc["Shift"].InnerText);
                gm.module_dc.transport = System.Convert.ToInt32(xnSbc["Transport"].InnerText);
                gm.module_dc.frequency = System.Convert.ToInt32(xnSbc["Frequency"].InnerText);
                gm.module_dc.xytime = System.Convert.ToInt32(xnSbc["XyTime"].InnerText);
                //自定义模式参数
                gm.module_showpriority = xnSbc["ShowPriority"].InnerText;
                gm.module_color = (ScreenColorType)System.Enum.Parse(typeof(ScreenColorType),xnSbc["Color"].InnerText);
                gm.module_width = System.Convert.ToInt32(xnSbc["Width"].InnerText);
                gm.module_height = System.Convert.ToInt32(xnSbc["Height"].InnerText);
                gm.module_shortname = xnSbc["ShortName"].InnerText;
                gm.module_description = xnSbc["Description"].InnerText;
                // Reached only when every element above was present and parsed.
                BRet = true;
            }
            catch (System.Exception e)
            {
                Logger.Log(e.Message);
            }
            return BRet;
        }
    }
}
