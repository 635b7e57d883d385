/*
 * Models an LED scan table whose setters clamp values, compares two tables, converts the table
 * text into bytes, and saves or loads a table as a small XML file. ScanTableManage.SaveScanTable
 * writes one Root/Display element with one child per field and names the file with
 * ScanTable.GetFileName. OpenScanTable reads the same element names back through the setters, so
 * loaded values are clamped exactly like assigned ones. GetScanTableData works on ScanTableData
 * text alone and falls back to a fixed ten-byte table. CopyScanTable copies field by field through
 * the setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;//XML操作命名空间
using LEDCommon;


namespace LEDTypes
{
    /// <summary>
    /// 扫描信息表 configuration:扫描表，配置;等同displaymode显示模式，扫描表
    /// </summary>
    [Serializable]
    public class ScanTable
    {
        /// <summary>
        /// When this flag is true on both tables, Compare ignores DisplayNumber; the constructor
        /// starts it at true.
        /// </summary>
        private bool byNumOrIntelligence;//0名称,或者1编号什么的，类为开关量，教研是1
        private string location;//位置
        private string infomation; //简介
        private int displayNumber;//显示;显示码
        private int reservedLength;//保留
        private int scanNumber;//扫描个数
        private int snakeTime;//蛇形减速
        private int scanTableLength;//扫描表长度
        /// <summary>
        /// Kept as comma-separated hex text and turned into bytes only by
        /// ScanTableManage.GetScanTableData; Compare matches it without regard to case.
        /// </summary>
        private string scanTableData;//扫描表数据

        /// <summary>
        /// 地址
        /// </summary>
        public bool ByNumOrIntelligence
        {
            get { return byNumOrIntelligence; }
            set { byNumOrIntelligence = value; }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        /// <summary>
        /// 简介
        /// </summary>
        public string Infomation
        {
            get { return infomation; }
            set { infomation = value; }
        }
        /// <summary>
        /// 显示码 如果不存在 则用255，238等特定数值
        /// </summary>
        public System.Int32 DisplayNumber
        {
            get { return displayNumber; }
            set { displayNumber = value; }
        }
        /// <summary>
        /// 保留字
        /// </summary>
        public int ReservedLength
        {
            get { return 5; }
            set { reservedLength = value; }
        }
        /// <summary>
        /// 模块扫描数，16 对于32扫，32对于16扫，以此类推，因为扫描表长度之和即为屏的宽度，所以要提前设定16（默认）16扫的为基数，就会通过scanTableLength来定义算出屏的长度
        /// </summary>
        public System.Int32 ScanNumber
        {
            get { return scanNumber; }
            // Values up to 32 are kept as given, including 0 and negatives; anything larger
            // becomes 4, so assigning 64 stores 4.
            set { scanNumber = (value <= 32) ? value : 4; }
        }
        /// <summary>
        /// 行扫描时间，(蛇形时间?)，0~255,0最快，255最慢
        /// </summary>
        public System.Int32 SnakeTime
        {
            get { return snakeTime; }
            // Values up to 16 pass unchanged; 17 or more, for example 200, becomes 4.
            set { snakeTime = (value <= 16) ? value : 4; }
        }
        /// <summary>
        /// 扫描表长度，在这个表中出现的脚本才会播放
        /// </summary>
        public int ScanTableLength
        {
            get { return scanTableLength; }
            // Only multiples of 5 are kept, matching the byte count GetScanTableData accepts. So
            // 12 becomes 5, while 0 and negative multiples such as -10 pass.
            set { scanTableLength = (value % 5 == 0) ? value : 5; }
        }
        /// <summary>
        /// 扫描表 Byte[] 用byte取0单个字符 同时要求输入的字母小写不会被识别 加循环赋值过程中方便大小写转换
        /// </summary>
        public string ScanTableData
        {
            get { return scanTableData; }
            set { scanTableData = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ScanTable()
        {
            ByNumOrIntelligence = true;             //同上，默认屏幕为固定显示
            Location = "000";                       //本机地址
            Infomation = "default";                 //简介
            DisplayNumber = 0;                      //没有显示码的情况下默认用0;255
            ScanNumber = 16;                        //一开始不可以为0，默认为模块的长度值
            SnakeTime = 1;                          //一开始不可以为0，默认最快时间
            ScanTableLength = 10;                   //称之为固定值
            ScanTableData = "00,00,FF,00,01,00,01,FF,00,02";
        }
        private string languageInformation = null;
        public string LanguageInformation
        {
            get
            {
                // Falls back to Infomation while no text of its own is set, so a default table
                // prints as "000:default" through ToString.
                if (!String.IsNullOrEmpty(languageInformation))
                {
                    return languageInformation;
                }
                return Infomation;
            }

            set
            {
                languageInformation = value;
            }
        }

        public override string ToString()
        {
            return Location + ":" + LanguageInformation;
        }
        /// <summary>
        /// 进行对比(根据每一项数据)或者对比一个对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Compare(ScanTable obj)
        {
            if (obj != null)
            {
                bool ret = true;
                ret &= (ByNumOrIntelligence == obj.ByNumOrIntelligence);
                // DisplayNumber counts only when this table's flag is false or the flags already
                // differ. With both flags true, tables that differ only in DisplayNumber, such as
                // 0 and 255, still compare equal.
                if (!(ret == true && ByNumOrIntelligence == true))
                    ret &= (DisplayNumber == obj.DisplayNumber);
                ret &= (ScanNumber == obj.ScanNumber);
                ret &= (SnakeTime == obj.SnakeTime);
                ret &= (ScanTableLength == obj.ScanTableLength);
                // Case is ignored, so "ff" matches "FF", but spacing is not normalized, so "00,
                // 01" differs from "00,01". A null ScanTableData on either side throws
                // NullReferenceException.
                ret &= (ScanTableData.ToUpper() == obj.ScanTableData.ToUpper());
                return ret;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 文件名生成
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // With the defaults (ScanNumber 16, Location "000") this yields
            // \res\display\S16_000.xml. SaveScanTable appends it directly to its directory, so two
            // tables with the same scan count and location share one file.
            return @"\res\display\S" + ScanNumber.ToString() + "_" + Location + ".xml";
        }
    }

    /// <summary>
    /// 扫描表使用XML解析出来，读统一路径下的扫描表，同时进行保存，都是用基本类实现，XML更好
    /// </summary>
    public static class ScanTableManage
    {
        /// <summary>
        /// 格式化扫描表输入数据,正确返回；错误，默认返回扫描表：16扫
        /// 只有符合字符串长度、标识等条件后，才允许生成扫描表对应的字节数组。
        /// 生成字符串数据的同时，会计算出后三字节的数据长度
        /// </summary>
        /// <param name="s">扫描表的字符串，最后一行标识为“FF”的那一行表示扫描表的结束</param>
        /// <returns></returns>
        public static byte[] GetScanTableData(string s)
        {
            List<byte> lb = new List<byte>();
            string[] strs;
            bool isGetRight = false;
            // Spaces, carriage returns, newlines and tabs are removed first, so multi-line input
            // is parsed as one comma list. A null argument throws at the first Replace.
            string ts = s;//格式化输出，只接受英文半角输入
            ts = ts.Replace(" ", "");
            ts = ts.Replace("\r", "");
            ts = ts.Replace("\n", "");
            ts = ts.Replace("\t", "");

            if (BITools.IsEnglishString(ts))
            {
                // Only text containing the substring "02" is parsed at all. For example,
                // "00,01,FF,00,03" is replaced by the default table even though it holds five
                // bytes.
                if (ts.Contains("02"))
                {
                    strs = ts.Split(',');
                    foreach (string str in strs)
                    {
                        // Each token is parsed as hex. A non-hex token, a value above FF or an
                        // empty token from a stray comma makes Convert.ToByte throw, and the
                        // exception leaves this method because nothing here catches it.
                        lb.Add(Convert.ToByte(str, 16));//正确的数据是16进制编码的方式
                    }
                    isGetRight = true;
                }
            }
            // Parsed bytes are kept only if their count is a multiple of 5, so ten tokens pass and
            // seven are discarded. Otherwise the fixed ten bytes below are returned; they are the
            // same bytes as the constructor's default ScanTableData.
            if (lb.ToArray().Length % 5 != 0 || !isGetRight)//如果得到的数组长度不为5的整数倍或者读取数据失败
            {
                lb.Clear();
                //16扫的扫描表，用于普通id的解决方案
                lb.Add(0x00);
                lb.Add(0x00);
                lb.Add(0xFF);
                lb.Add(0x00);
                lb.Add(0x01);
                lb.Add(0x00);
                lb.Add(0x01);
                lb.Add(0xFF);
                lb.Add(0x00);
                lb.Add(0x02);
            }
            return lb.ToArray();
        }
        /// <summary>
        /// 读取扫描表
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        public static ScanTable OpenScanTable(string filename)
        {
            bool bRet = false;
            // This instance is returned only on success; any failure returns null rather than a
            // partly loaded table.
            ScanTable st = new ScanTable();
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            xDoc.XmlResolver = null;
            try
            {
                xDoc.Load(filename);
                // A missing Root, Display or child element gives null, and the next member access
                // throws into the catch, which returns null. Values pass through the setters, so a
                // stored ScanNumber of 40 loads as 4.
                XmlNode xn = xDoc.SelectSingleNode("Root");
                XmlNode xnDisplay = xn["Display"];
                st.ByNumOrIntelligence = System.Convert.ToBoolean(xnDisplay["ByNumOrIntelligence"].InnerText);
                st.Location = xnDisplay["Location"].InnerText;
                st.Infomation = xnDisplay["Infomation"].InnerText;
                st.DisplayNumber = System.Convert.ToInt32(xnDisplay["DisplayNumber"].InnerText);
                st.ScanNumber = System.Convert.ToInt32(xnDisplay["ScanNumber"].InnerText);
                st.SnakeTime = System.Convert.ToInt32(xnDisplay["SnakeTime"].InnerText);
                st.ScanTableLength = System.Convert.ToInt32(xnDisplay["ScanTableLength"].InnerText);
                st.ScanTableData = xnDisplay["ScanTableData"].InnerText;
                bRet = true;

            }
            catch (System.Exception e)
            {
                Logger.Log(e.Message);
            }
            return bRet ? st : null;
        }
        /// <summary>
        /// 保存扫描表
        /// </summary>
        /// <param name="st">扫描表信息</param>
        /// <param name="path">目录</param>
        /// <returns></returns>
        public static bool SaveScanTable(ScanTable st, string path)
        {
            bool BRet = false;
            XmlDocument xd = new XmlDocument();
            XmlNode xnf = xd.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xd.AppendChild(xnf);
            XmlElement xeRoot = xd.CreateElement("", "Root", "");
            xd.AppendChild(xeRoot);
            XmlNode xnRoot = xd.SelectSingleNode("Root");
            XmlElement xeSTD = xd.CreateElement("Display");
            XmlElement xetmp;
            // Element names here must match those OpenScanTable reads. Booleans are written as
            // "True" or "False", which Convert.ToBoolean accepts when loading.
            xetmp = xd.CreateElement("ByNumOrIntelligence");
            xetmp.InnerText = st.ByNumOrIntelligence.ToString();
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("Location");
            xetmp.InnerText = st.Location;
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("Infomation");
            xetmp.InnerText = st.Infomation;
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("DisplayNumber");
            xetmp.InnerText = st.DisplayNumber.ToString();
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("ScanNumber");
            xetmp.InnerText = st.ScanNumber.ToString();
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("SnakeTime");
            xetmp.InnerText = st.SnakeTime.ToString();
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("ScanTableLength");
            xetmp.InnerText = st.ScanTableLength.ToString();
            xeSTD.AppendChild(xetmp);
            xetmp = xd.CreateElement("ScanTableData");
            xetmp.InnerText = st.ScanTableData;
            xeSTD.AppendChild(xetmp);
            xnRoot.AppendChild(xeSTD);
            try
            {
                // The path is prefixed directly to GetFileName, so a directory "dir" gives
                // dir\res\display\S16_000.xml for a default table. A missing folder makes Save
                // throw, which is logged and reported as false.
                xd.Save(path + st.GetFileName());
                BRet = true;
            }
            catch (System.Exception e)
            {
                Logger.Log(e.Message);
            }
            return BRet;
        }

        /// <summary>
        /// Values are copied through the setters, so clamping is applied again, and null arguments
        /// throw. LanguageInformation is read through its getter. When the source has no text of
        /// its own, the destination stores the source's Infomation explicitly and keeps showing it
        /// even after its own Infomation changes.
        /// </summary>
        public static void CopyScanTable(ScanTable dest, ScanTable source)
        {
            dest.ByNumOrIntelligence = source.ByNumOrIntelligence;
            dest.DisplayNumber = source.DisplayNumber;
            dest.Infomation = source.Infomation;
            dest.LanguageInformation = source.LanguageInformation;
            dest.Location = source.Location;
            dest.ScanNumber = source.ScanNumber;
            dest.ScanTableData = source.ScanTableData;
            dest.ScanTableLength = source.ScanTableLength;
            dest.SnakeTime = source.SnakeTime;
        }
    }
}
