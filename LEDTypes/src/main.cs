/*
 * Holds LED display settings and module descriptions in memory and moves them to and from flat XML
 * files. DisplayConfiguration wraps a ScanTable with enumerated polarity, colour order and decode
 * settings plus four small integers, and its setters quietly replace out-of-range input with
 * defaults. GeneralModules adds screen size, colour type and naming fields on top of one
 * DisplayConfiguration. The two static manager classes read a file by element name under Root,
 * write all fields into a fresh document together with the save time, and copy one object onto
 * another field by field. Because loaded values go through the same setters, a file with
 * out-of-range numbers still loads, but one missing element or unparsable text makes the whole
 * load return null.
 */
using System;
using System.Xml;

using LEDCommon;

namespace LEDTypes
{
    //显示配置文件
    [Serializable]  // 支持序列化
    public class DisplayConfiguration
    {
        /// <summary>
        /// The constructor creates this scan table, and the load and copy methods fill its fields
        /// in place. GetFileName, Compare and the XML methods read it without a null check.
        /// </summary>
        private ScanTable _st;
        private DataPolar _datapolar;
        private OEPolar _oepolar;
        private ColorSequence _colorsequence;
        private Decode _decode;
        /// <summary>
        /// shift and transport accept values up to 4, and frequency and xytime up to 255. The
        /// property setters store anything larger as 0.
        /// </summary>
        private int _shift;
        private int _transport;
        private int _frequency;
        private int _xytime;

        #region Properties
        /// <summary>
        /// This is a plain pass-through with no check, unlike the other properties, so a null
        /// assigned here reaches every member that reads st.ScanNumber and the like.
        /// </summary>
        public ScanTable st
        {
            set
            {
                this._st = value;
            }

            get
            {
                return this._st;
            }
        }

        public DataPolar datapolar
        {
            set
            {
                // A value cast from an integer that names no DataPolar member is replaced by
                // Normal; for example, if 7 is not defined, (DataPolar)7 is stored as Normal. The
                // same pattern guards the next three enum properties, each with its own default.
                this._datapolar = Enum.IsDefined(typeof(DataPolar), value) ? value : DataPolar.Normal;
            }

            get
            {
                return this._datapolar;
            }
        }

        public OEPolar oepolar
        {
            set
            {
                this._oepolar = Enum.IsDefined(typeof(OEPolar), value) ? value : OEPolar.Normal;
            }

            get
            {
                return this._oepolar;
            }
        }

        public ColorSequence colorsequence
        {
            set
            {
                this._colorsequence = Enum.IsDefined(typeof(ColorSequence), value) ? value : ColorSequence.RGB;
            }

            get
            {
                return this._colorsequence;
            }
        }

        public Decode decode
        {
            set
            {
                this._decode = Enum.IsDefined(typeof(Decode), value) ? value : Decode.decode138;
            }

            get
            {
                return this._decode;
            }
        }

        public int shift
        {
            set
            {
                // Only the upper bound is checked: 5 becomes 0, while 4 and 3 are kept as they
                // are. transport uses the same rule.
                this._shift = ((value > 4) ? 0 : value);
            }

            get
            {
                return this._shift;
            }
        }

        public int transport
        {
            set
            {
                this._transport = ((value > 4) ? 0 : value);
            }

            get
            {
                return this._transport;
            }
        }

        public int frequency
        {
            set
            {
                // Values above 255 fall back to 0, so 255 is kept and 256 becomes 0. xytime
                // follows the same rule.
                this._frequency = ((value > 255) ? 0 : value);

            }

            get
            {
                return this._frequency;
            }
        }

        public int xytime
        {
            set
            {
                this._xytime = ((value > 255) ? 0 : value);
            }

            get
            {
                return this._xytime;
            }
        }

        #endregion


        #region Method
        public String GetFileName()
        {
            // Builds the name from the scan number, the location and the four enum names joined
            // without separators. With ScanNumber 16, Location L and Normal, Normal, RGB,
            // decode138 the result is C16_L_NormalNormalRGBdecode138.xml. shift, transport,
            // frequency and xytime are left out, so configurations that differ only there share a
            // file name.
            return ("C" + st.ScanNumber.ToString() + "_" + st.Location + "_" + datapolar.ToString() + oepolar.ToString() + colorsequence.ToString() + decode.ToString() + ".xml");
        }

        /// <summary>
        /// Sets every field through its property so the validation runs. Each enum gets member 0,
        /// or the setter's default if 0 is not defined, and the four numbers start at 0.
        /// </summary>
        public DisplayConfiguration()
        {
            st = new ScanTable();
            datapolar = (DataPolar)0;
            oepolar = (OEPolar)0;
            colorsequence = (ColorSequence)0;
            decode = (Decode)0;
            shift = 0;
            transport = 0;
            frequency = 0;
            xytime = 0;
        }

        /// <summary>
        /// Combines the field checks with &amp;= rather than returning early, so every listed
        /// comparison runs. The scan table part is handed to ScanTable.Compare. frequency and
        /// xytime are not among the compared fields, and a null argument gives false.
        /// </summary>
        public bool Compare(DisplayConfiguration obj)
        {
            if (obj != null)
            {
                bool eq = true;

                eq &= this.st.Compare(obj.st);
                eq &= (this.datapolar == obj.datapolar);
                eq &= (this.oepolar == obj.oepolar);
                eq &= (this.colorsequence == obj.colorsequence);
                eq &= (this.decode == obj.decode);
                eq &= (this.shift == obj.shift);
                eq &= (this.transport == obj.transport);

                return eq;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }


    //static manage DisplayConfiguration
    public static class DisplayConfigurationManage
    {
        /*
          <Root>
            <Configuration>
              <ByNumOrIntelligence>0</ByNumOrIntelligence>
              <Location>DriveMain-253.253.253.253</Location>
              <Infomation></Infomation>
              <DisplayNumber>1</DisplayNumber>
              <ScanNumber>16</ScanNumber>
              <SnakeTime>2</SnakeTime>
              <ScanTableLength>12</ScanTableLength>
              <ScanTableData>4,27,0,0,0,0,5,25,0,0,0,0</ScanTableData>
              <SaveTime>2012-3-27 11:00:20</SaveTime>
              <DataPolar></DataPolar>
              <OEPolar></OEPolar>
              <ColorSequence></ColorSequence>
              <Decode></Decode>
              <Shift></Shift>
              <Transport></Transport>
              <Frequency></Frequency>
              <XyTime></XyTime>
            </Configuration>
          </Root>
        */

        public static DisplayConfiguration OpenDisplayConfiguration(String filename)
        {
            // success turns true only after the last field is read. Any exception from loading, a
            // missing element or a bad conversion leaves it false, so the method returns null
            // instead of a partly filled object.
            bool success = false;

            DisplayConfiguration dc = new DisplayConfiguration();

            XmlDocument xmldoc = new XmlDocument();
            try
            {
                // Load throws for a missing file or malformed XML, and the catch below turns that
                // into a null result.
                xmldoc.Load(filename);

                // SelectSingleNode returns null when the document element is not named Root, and
                // rootnode["Configuration"] returns null when that child is absent. Either case
                // throws on the next dereference and ends in the catch.
                XmlNode rootnode = xmldoc.SelectSingleNode("Root");
                XmlNode node = rootnode["Configuration"];

                // Convert.ToBoolean accepts only True or False text, in any case and with
                // surrounding whitespace. That matches what bool.ToString writes on save, while
                // text such as 0 throws FormatException and fails the load.
                dc.st.ByNumOrIntelligence = Convert.ToBoolean(node["ByNumOrIntelligence"].InnerText);
                dc.st.Location = node["Location"].InnerText;
                dc.st.Infomation = node["Infomation"].InnerText;
                // Convert.ToInt32 throws on empty or non-numeric text, so each integer element
                // must hold a number.
                dc.st.DisplayNumber = Convert.ToInt32(node["DisplayNumber"].InnerText);
                dc.st.ScanNumber = Convert.ToInt32(node["ScanNumber"].InnerText);
                dc.st.SnakeTime = Convert.ToInt32(node["SnakeTime"].InnerText);
                dc.st.ScanTableLength = Convert.ToInt32(node["ScanTableLength"].InnerText);
                // SaveTime is not read. Elements are looked up by name, so their order and any
                // extra elements do not matter.
                dc.st.ScanTableData = node["ScanTableData"].InnerText;

                // Enum.Parse throws on empty text or an unknown name but accepts a numeric string
                // such as 7. The property setter then maps an undefined number to its default, so
                // only the name form has to match a member.
                dc.datapolar = (DataPolar)Enum.Parse(typeof(DataPolar), node["DataPolar"].InnerText);
                dc.oepolar = (OEPolar)Enum.Parse(typeof(OEPolar), node["OEPolar"].InnerText);
                dc.colorsequence = (ColorSequence)Enum.Parse(typeof(ColorSequence), node["ColorSequence"].InnerText);
                dc.decode = (Decode)Enum.Parse(typeof(Decode), node["Decode"].InnerText);

                // Numbers outside the setter ranges load without error; for example, a Shift of 9
                // is stored as 0.
                dc.shift = Convert.ToInt32(node["Shift"].InnerText);
                dc.transport = Convert.ToInt32(node["Transport"].InnerText);
                dc.frequency = Convert.ToInt32(node["Frequency"].InnerText);
                dc.xytime = Convert.ToInt32(node["XyTime"].InnerText);

                success = true;
            }
            catch (Exception e)
            {
                // Only the exception message is passed to Logger.Log, and the caller sees just the
                // null return.
                Logger.Log(e.Message);
            }

            if (success)
                return dc;
            else
                return null;
        }

        public static bool SaveDisplayConfiguration(DisplayConfiguration dc, String filename)
        {
            // Only Save sits in the try block. An exception while building the document, such as
            // one from a null dc or dc.st, reaches the caller instead of producing false.
            bool success = false;

            XmlDocument xmldoc = new XmlDocument();
            // The declaration is appended before Root so that it is written at the top of the
            // file.
            XmlNode xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmldoc.AppendChild(xmlnode);
            XmlElement xmlelem = xmldoc.CreateElement("", "Root", "");
            xmldoc.AppendChild(xmlelem);

            // Finds the element just appended, which is the same object as xmlelem.
            XmlNode rootnode = xmldoc.SelectSingleNode("Root");

            XmlElement node1 = xmldoc.CreateElement("Configuration");

            // These element names must match the ones OpenDisplayConfiguration reads, since
            // loading finds them by name; their order is free.
            XmlElement node1_1 = xmldoc.CreateElement("ByNumOrIntelligence");
            // bool.ToString writes True or False, which is the form Convert.ToBoolean reads back.
            node1_1.InnerText = dc.st.ByNumOrIntelligence.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Location");
            node1_1.InnerText = dc.st.Location;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Infomation");
            node1_1.InnerText = dc.st.Infomation;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("DisplayNumber");
            node1_1.InnerText = dc.st.DisplayNumber.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ScanNumber");
            node1_1.InnerText = dc.st.ScanNumber.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("SnakeTime");
            node1_1.InnerText = dc.st.SnakeTime.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ScanTableLength");
            node1_1.InnerText = dc.st.ScanTableLength.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ScanTableData");
            node1_1.InnerText = dc.st.ScanTableData;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("SaveTime");
            // The save time uses the current culture's default format and is for information only,
            // since the loader never reads it.
            node1_1.InnerText = System.DateTime.Now.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("DataPolar");
            // Enum values are written by name, or as a number if the value names no member, and
            // Enum.Parse reads either form back.
            node1_1.InnerText = dc.datapolar.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("OEPolar");
            node1_1.InnerText = dc.oepolar.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ColorSequence");
            node1_1.InnerText = dc.colorsequence.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Decode");
            node1_1.InnerText = dc.decode.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Shift");
            node1_1.InnerText = dc.shift.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Transport");
            node1_1.InnerText = dc.transport.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Frequency");
            node1_1.InnerText = dc.frequency.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("XyTime");
            node1_1.InnerText = dc.xytime.ToString();
            node1.AppendChild(node1_1);

            rootnode.AppendChild(node1);

            try
            {
                // Save replaces an existing file. Write errors such as a denied path are logged
                // and reported as false.
                xmldoc.Save(filename);
                success = true;
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }

            return success;
        }

        public static void CopyDisplayConfiguration(DisplayConfiguration dest, DisplayConfiguration source)
        {
            // Copies the scan table into dest's existing ScanTable object, which stays the same
            // instance and is not shared with source. dest, source and both st members must be
            // non-null.
            ScanTableManage.CopyScanTable(dest.st, source.st);

            // Each value passes through dest's setters again. Since source already holds checked
            // values, they arrive unchanged.
            dest.colorsequence = source.colorsequence;
            dest.datapolar = source.datapolar;
            dest.decode = source.decode;
            dest.frequency = source.frequency;
            dest.oepolar = source.oepolar;
            dest.shift = source.shift;
            dest.transport = source.transport;
            dest.xytime = source.xytime;
        }

    }


    //常用模组文件
    [Serializable]  //支持序列化
    public class GeneralModules
    {
        /// <summary>
        /// The constructor creates this configuration, and the load and copy methods fill it in
        /// place. Its fields are saved as flat elements next to the module's own fields.
        /// </summary>
        private DisplayConfiguration module_Dc;     //显示配置文件
        private string module_ShowPriority;     //显示优先级
        /// <summary>
        /// SaveGeneralModules does not write this flag, OpenGeneralModules does not read it and
        /// CopyGeneralModules does not copy it, so it keeps the constructor's false unless set
        /// directly.
        /// </summary>
        private bool module_Isgeneral;          //是否允许通用
        private ScreenColorType module_Color;   //颜色类型
        private int module_Width;               //屏幕宽
        private int module_Height;              //屏幕高
        private string module_Shortname;        //简称（仅限字母）
        private string module_Description;      //描述（仅限字母，数字，下划线）

        #region Propertis
        public DisplayConfiguration module_dc
        {
            set
            {
                this.module_Dc = value;
            }
            get
            {
                return this.module_Dc;
            }
        }


        public string module_showpriority
        {
            set
            {
                this.module_ShowPriority = value;
            }
            get
            {
                return this.module_ShowPriority;
            }
        }


        public bool module_isgeneral
        {
            set
            {
                this.module_Isgeneral = value;
            }
            get
            {
                return this.module_Isgeneral;
            }
        }


        public ScreenColorType module_color
        {
            set
            {
                // Values above 2 fall back to Single; for example, (ScreenColorType)3 becomes
                // Single, while 0 to 2 are kept.
                this.module_Color = ((int)value > 2) ? ScreenColorType.Single : value;
            }
            get
            {
                return this.module_Color;
            }
        }


        public int module_width
        {
            set
            {
                // Values outside 8 to 128 become 32: both 200 and 4 give 32, while 64 stays 64.
                // Height follows the same rule.
                this.module_Width = (value < 8 || value > 128) ? 32 : value;
            }
            get
            {
                return this.module_Width;
            }
        }


        public int module_height
        {
            set
            {
                this.module_Height = (value < 8 || value > 128) ? 32 : value;
            }
            get
            {
                return this.module_Height;
            }
        }


        public string module_shortname
        {
            set
            {
                // Null or empty text falls back to default. No check is made for the letters-only
                // rule noted on the field.
                this.module_Shortname = (value == null || value == "") ? "default" : value;
            }
            get
            {
                return this.module_Shortname;
            }
        }


        public string module_description
        {
            set
            {
                // Null or empty text falls back to new, and any other text is stored as given.
                this.module_Description = (value == null || value == "") ? "new" : value;
            }
            get
            {
                return this.module_Description;
            }
        }

        #endregion

        #region Method
        public String GetFilename()
        {
            // With the constructor defaults this gives Single_X_F375.xml. module_showpriority has
            // no check, so a null value adds nothing between the underscores.
            return (this.module_color.ToString() + "_" + this.module_showpriority + "_" + this.module_shortname + ".xml");
        }

        public override string ToString()
        {
            // Anything that shows the object through ToString displays its short name.
            return this.module_shortname;
        }

        public GeneralModules()
        {
            // Each default goes through its setter. 64 and 32 lie inside the accepted 8 to 128
            // range, so they are kept.
            this.module_dc = new DisplayConfiguration();
            this.module_showpriority = "X";
            this.module_isgeneral = false;
            this.module_color = ScreenColorType.Single;
            this.module_width = 64;
            this.module_height = 32;
            this.module_shortname = "F375";
            this.module_description = "ScanXSnakeDriveXChangeX";
        }

        #endregion
    }


    //static manage GeneralModules
    public static class GeneralModulesManage
    {

        /*
         * <Root>
    <GeneralModules>

        <ByNumOrIntelligence>0</ByNumOrIntelligence>
        <Location>DriveMain-253.253.253.254</Location>
        <Infomation></Infomation>
        <DisplayNumber>1</DisplayNumber>
        <ScanNumber>16</ScanNumber>
        <SnakeTime>2</SnakeTime>
        <ScanTableLength>12</ScanTableLength>
        <ScanTableData>4,27,0,0,0,0,5,25,0,0,0,0</ScanTableData>
        <SaveTime>2012-3-30 17:49:52</SaveTime>
        <DataPolar>Normal</DataPolar>
        <OEPolar>Normal</OEPolar>
        <ColorSequence>RGB</ColorSequence>
        <Decode>decode138</Decode>
        <Shift>0</Shift>
        <Transport>0</Transport>
        <Frequency>0</Frequency>
        <XyTime>0</XyTime>

      <ShowPriority>X</ShowPriority>
      <Color>Single</Color>
      <Width>48</Width>
      <Height>32</Height>
      <ShortName>F375</ShortName>
      <Description>ScanXSnakeDriveXChangeX</Description>

     </GeneralModules>
  </Root>
         */

        //打开
        public static GeneralModules OpenGeneralModules(string filename)
        {
            // Follows the same pattern as OpenDisplayConfiguration, but the fields sit in a
            // GeneralModules element. A file saved as a display configuration therefore fails here
            // and returns null.
            bool success = false;

            GeneralModules gm = new GeneralModules();

            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.Load(filename);

                XmlNode rootnode = xmldoc.SelectSingleNode("Root");
                XmlNode node = rootnode["GeneralModules"];

                // The display settings are written into the DisplayConfiguration that the
                // GeneralModules constructor created.
                gm.module_dc.st.ByNumOrIntelligence = Convert.ToBoolean(node["ByNumOrIntelligence"].InnerText);
                gm.module_dc.st.Location = node["Location"].InnerText;
                gm.module_dc.st.Infomation = node["Infomation"].InnerText;
                gm.module_dc.st.DisplayNumber = Convert.ToInt32(node["DisplayNumber"].InnerText);
                gm.module_dc.st.ScanNumber = Convert.ToInt32(node["ScanNumber"].InnerText);
                gm.module_dc.st.SnakeTime = Convert.ToInt32(node["SnakeTime"].InnerText);
                gm.module_dc.st.ScanTableLength = Convert.ToInt32(node["ScanTableLength"].InnerText);
                gm.module_dc.st.ScanTableData = node["ScanTableData"].InnerText;

                gm.module_dc.datapolar = (DataPolar)Enum.Parse(typeof(DataPolar), node["DataPolar"].InnerText);
                gm.module_dc.oepolar = (OEPolar)Enum.Parse(typeof(OEPolar), node["OEPolar"].InnerText);
                gm.module_dc.colorsequence = (ColorSequence)Enum.Parse(typeof(ColorSequence), node["ColorSequence"].InnerText);
                gm.module_dc.decode = (Decode)Enum.Parse(typeof(Decode), node["Decode"].InnerText);

                gm.module_dc.shift = Convert.ToInt32(node["Shift"].InnerText);
                gm.module_dc.transport = Convert.ToInt32(node["Transport"].InnerText);
                gm.module_dc.frequency = Convert.ToInt32(node["Frequency"].InnerText);
                gm.module_dc.xytime = Convert.ToInt32(node["XyTime"].InnerText);

                // ShowPriority is stored as read, empty text included, because its setter has no
                // check.
                gm.module_showpriority = node["ShowPriority"].InnerText;
                // Color may be a name or a number, and the setter turns a number above 2 into
                // Single.
                gm.module_color = (LEDCommon.ScreenColorType)Enum.Parse(typeof(LEDCommon.ScreenColorType), node["Color"].InnerText);
                // A Width or Height of 200 loads as 32 rather than failing.
                gm.module_width = Convert.ToInt32(node["Width"].InnerText);
                gm.module_height = Convert.ToInt32(node["Height"].InnerText);
                // Empty ShortName and Description become default and new through their setters.
                gm.module_shortname = node["ShortName"].InnerText;
                gm.module_description = node["Description"].InnerText;

                success = true;
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }

            if (success)
                return gm;
            else
                return null;
        }


        //保存
        public static bool SaveGeneralModules(GeneralModules gm, string filename)
        {
            // Builds the document like SaveDisplayConfiguration and adds the module fields. Only
            // the write is guarded, so a null gm or module_dc throws to the caller.
            bool success = false;

            XmlDocument xmldoc = new XmlDocument();
            XmlNode xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmldoc.AppendChild(xmlnode);
            XmlElement xmlelem = xmldoc.CreateElement("", "Root", "");
            xmldoc.AppendChild(xmlelem);

            XmlNode rootnode = xmldoc.SelectSingleNode("Root");

            XmlElement node1 = xmldoc.CreateElement("GeneralModules");

            XmlElement node1_1 = xmldoc.CreateElement("ByNumOrIntelligence");
            node1_1.InnerText = gm.module_dc.st.ByNumOrIntelligence.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Location");
            node1_1.InnerText = gm.module_dc.st.Location;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Infomation");
            node1_1.InnerText = gm.module_dc.st.Infomation;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("DisplayNumber");
            node1_1.InnerText = gm.module_dc.st.DisplayNumber.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ScanNumber");
            node1_1.InnerText = gm.module_dc.st.ScanNumber.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("SnakeTime");
            node1_1.InnerText = gm.module_dc.st.SnakeTime.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ScanTableLength");
            node1_1.InnerText = gm.module_dc.st.ScanTableLength.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ScanTableData");
            node1_1.InnerText = gm.module_dc.st.ScanTableData;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("SaveTime");
            node1_1.InnerText = System.DateTime.Now.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("DataPolar");
            node1_1.InnerText = gm.module_dc.datapolar.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("OEPolar");
            node1_1.InnerText = gm.module_dc.oepolar.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ColorSequence");
            node1_1.InnerText = gm.module_dc.colorsequence.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Decode");
            node1_1.InnerText = gm.module_dc.decode.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Shift");
            node1_1.InnerText = gm.module_dc.shift.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Transport");
            node1_1.InnerText = gm.module_dc.transport.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Frequency");
            node1_1.InnerText = gm.module_dc.frequency.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("XyTime");
            node1_1.InnerText = gm.module_dc.xytime.ToString();
            node1.AppendChild(node1_1);

            // The module fields follow the display fields inside the same GeneralModules element,
            // and module_isgeneral is not written.
            node1_1 = xmldoc.CreateElement("ShowPriority");
            node1_1.InnerText = gm.module_showpriority;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Color");
            node1_1.InnerText = gm.module_color.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Width");
            node1_1.InnerText = gm.module_width.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Height");
            node1_1.InnerText = gm.module_height.ToString();
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("ShortName");
            node1_1.InnerText = gm.module_shortname;
            node1.AppendChild(node1_1);

            node1_1 = xmldoc.CreateElement("Description");
            node1_1.InnerText = gm.module_description;
            node1.AppendChild(node1_1);

            rootnode.AppendChild(node1);

            try
            {
                // Errors while writing the file are logged and reported as false.
                xmldoc.Save(filename);
                success = true;
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }

            return success;
        }


        // copy
        public static void CopyGeneralModules(GeneralModules dest, GeneralModules source)
        {
            // Copies the display settings into dest's existing DisplayConfiguration, which stays
            // the same instance.
            DisplayConfigurationManage.CopyDisplayConfiguration(dest.module_dc, source.module_dc);

            // module_isgeneral is not copied, so dest keeps its own value.
            dest.module_showpriority = source.module_showpriority;
            dest.module_color = source.module_color;
            dest.module_description = source.module_description;
            dest.module_height = source.module_height;
            dest.module_shortname = source.module_shortname;
            dest.module_width = source.module_width;
        }

    }
}
