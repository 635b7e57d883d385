/*
 * Holds a product's capability profile (names, hardware ranges, feature switches and autofit speed
 * tables) and stores it as XML. ProductInfoManage walks ProductInfo's public properties by
 * reflection in both directions. Saving writes one child element per property under Root/Product,
 * holding the value's ToString text. Loading starts from a default-constructed ProductInfo and
 * overwrites each property from the element with the same name. Saving catches only errors from
 * writing the file, while loading catches any error from reading, lookup or assignment; each logs
 * the message through Logger.Log and reports failure by its return value, false from saving and
 * null from loading.
 */
using System;
using System.Reflection;
using System.Xml;

using LEDCommon;

namespace LEDTypes
{
    /// <summary>
    /// Marked Serializable, so runtime serialization copies the backing fields, while the XML path
    /// in ProductInfoManage reads and writes through the public properties instead.
    /// </summary>
    [Serializable]
    public class ProductInfo
    {
        #region Property Begin
        /// <summary>
        /// String backing fields start as String.Empty rather than null, so SaveProductToLocal can
        /// call ToString on every property value; assigning null to any string property makes that
        /// save throw.
        /// </summary>
        private string _product_name = String.Empty;
        /// <summary>
        /// The property name, not the field name, becomes the XML element name used by
        /// ProductInfoManage, so renaming a property makes files saved under the old name fail to
        /// load.
        /// </summary>
        public string product_name
        {
            get { return _product_name; }
            set { _product_name = value; }
        }

        private string _product_version = String.Empty;
        public string product_version
        {
            get { return _product_version; }
            set { _product_version = value; }
        }

        private string _product_addtime = String.Empty;
        public string product_addtime
        {
            get { return _product_addtime; }
            set { _product_addtime = value; }
        }

        private string _product_directory = String.Empty;
        public string product_directory
        {
            get { return _product_directory; }
            set { _product_directory = value; }
        }

        private string _range_mcu = String.Empty;
        public string range_mcu
        {
            get { return _range_mcu; }
            set { _range_mcu = value; }
        }

        /// <summary>
        /// Numeric and boolean backing fields take their type defaults (0 and false) until the
        /// constructor sets them.
        /// </summary>
        private int _range_clock;
        public int range_clock
        {
            get { return _range_clock; }
            set { _range_clock = value; }
        }

        private int _range_romsize;
        public int range_romsize
        {
            get { return _range_romsize; }
            set { _range_romsize = value; }
        }

        private int _range_ramsize;
        public int range_ramsize
        {
            get { return _range_ramsize; }
            set { _range_ramsize = value; }
        }

        private int _range_maxport;
        public int range_maxport
        {
            get { return _range_maxport; }
            set { _range_maxport = value; }
        }

        private bool _issupport_single;
        public bool issupport_single
        {
            get { return _issupport_single; }
            set { _issupport_single = value; }
        }

        private bool _issupport_double;
        public bool issupport_double
        {
            get { return _issupport_double; }
            set { _issupport_double = value; }
        }

        private bool _issupport_triple;
        public bool issupport_triple
        {
            get { return _issupport_triple; }
            set { _issupport_triple = value; }
        }

        private int _range_graylevel;
        public int range_graylevel
        {
            get { return _range_graylevel; }
            set { _range_graylevel = value; }
        }

        private bool _issupport_intelligence;
        public bool issupport_intelligence
        {
            get { return _issupport_intelligence; }
            set { _issupport_intelligence = value; }
        }

        private bool _issupport_mirrorby_scantable;
        public bool issupport_mirrorby_scantable
        {
            get { return _issupport_mirrorby_scantable; }
            set { _issupport_mirrorby_scantable = value; }
        }

        private bool _issupport_m10;
        public bool issupport_m10
        {
            get { return _issupport_m10; }
            set { _issupport_m10 = value; }
        }

        private bool _issupport_5s;
        public bool issupport_5s
        {
            get { return _issupport_5s; }
            set { _issupport_5s = value; }
        }

        private bool _issupport_udisk;
        public bool issupport_udisk
        {
            get { return _issupport_udisk; }
            set { _issupport_udisk = value; }
        }

        private bool _issupport_serial;
        public bool issupport_serial
        {
            get { return _issupport_serial; }
            set { _issupport_serial = value; }
        }

        private bool _issupport_ethernetbroadcast;
        public bool issupport_ethernetbroadcast
        {
            get { return _issupport_ethernetbroadcast; }
            set { _issupport_ethernetbroadcast = value; }
        }

        private bool _issupport_ethernetclient;
        public bool issupport_ethernetclient
        {
            get { return _issupport_ethernetclient; }
            set { _issupport_ethernetclient = value; }
        }

        private bool _issupport_ethernetserver;
        public bool issupport_ethernetserver
        {
            get { return _issupport_ethernetserver; }
            set { _issupport_ethernetserver = value; }
        }

        private bool _issupport_wifissid;
        public bool issupport_wifissid
        {
            get { return _issupport_wifissid; }
            set { _issupport_wifissid = value; }
        }

        private bool _issupport_wificlient;
        public bool issupport_wificlient
        {
            get { return _issupport_wificlient; }
            set { _issupport_wificlient = value; }
        }


        private bool _issupport_gprs;
        public bool issupport_gprs
        {
            get { return _issupport_gprs; }
            set { _issupport_gprs = value; }
        }

        private bool _issupport_gsm;
        public bool issupport_gsm
        {
            get { return _issupport_gsm; }
            set { _issupport_gsm = value; }
        }

        private bool _issupport_picture;
        public bool issupport_picture
        {
            get { return _issupport_picture; }
            set { _issupport_picture = value; }
        }

        private bool _issupport_background;
        public bool issupport_background
        {
            get { return _issupport_background; }
            set { _issupport_background = value; }
        }

        private bool _issupport_time;
        public bool issupport_time
        {
            get { return _issupport_time; }
            set { _issupport_time = value; }
        }

        private bool _issupport_watch;
        public bool issupport_watch
        {
            get { return _issupport_watch; }
            set { _issupport_watch = value; }
        }

        private bool _issupport_counttime;
        public bool issupport_counttime
        {
            get { return _issupport_counttime; }
            set { _issupport_counttime = value; }
        }

        private bool _issupport_lunar;
        public bool issupport_lunar
        {
            get { return _issupport_lunar; }
            set { _issupport_lunar = value; }
        }

        private bool _issupport_programrim;
        public bool issupport_programrim
        {
            get { return _issupport_programrim; }
            set { _issupport_programrim = value; }
        }

        private bool _issupport_subarearim;
        public bool issupport_subarearim
        {
            get { return _issupport_subarearim; }
            set { _issupport_subarearim = value; }
        }

        private bool _issupport_weather;
        public bool issupport_weather
        {
            get { return _issupport_weather; }
            set { _issupport_weather = value; }
        }

        private bool _issupport_video;
        public bool issupport_video
        {
            get { return _issupport_video; }
            set { _issupport_video = value; }
        }

        private bool _issupport_industry;
        public bool issupport_industry
        {
            get { return _issupport_industry; }
            set { _issupport_industry = value; }
        }

        private bool _autofit_enable;
        public bool autofit_enable
        {
            get { return _autofit_enable; }
            set { _autofit_enable = value; }
        }

        private int _autofit_level;
        public int autofit_level
        {
            get { return _autofit_level; }
            set { _autofit_level = value; }
        }

        private bool _autofit_bywidth;
        public bool autofit_bywidth
        {
            get { return _autofit_bywidth; }
            set { _autofit_bywidth = value; }
        }

        private bool _autofit_byheight;
        public bool autofit_byheight
        {
            get { return _autofit_byheight; }
            set { _autofit_byheight = value; }
        }

        private bool _autofit_bydot;
        public bool autofit_bydot
        {
            get { return _autofit_bydot; }
            set { _autofit_bydot = value; }
        }

        private string _autofit_reference = String.Empty;
        public string autofit_reference
        {
            get { return _autofit_reference; }
            set { _autofit_reference = value; }
        }

        private string _autofit_frequency = String.Empty;
        public string autofit_frequency
        {
            get { return _autofit_frequency; }
            set { _autofit_frequency = value; }
        }

        private string _autofit_xytime = String.Empty;
        public string autofit_xytime
        {
            get { return _autofit_xytime; }
            set { _autofit_xytime = value; }
        }

        private string _autofit_picturespeed = String.Empty;
        public string autofit_picturespeed
        {
            get { return _autofit_picturespeed; }
            set { _autofit_picturespeed = value; }
        }

        private string _autofit_rimspeed = String.Empty;
        public string autofit_rimspeed
        {
            get { return _autofit_rimspeed; }
            set { _autofit_rimspeed = value; }
        }
        #endregion Property End

        /// <summary>
        /// 构造默认的产品信息
        /// </summary>
        public ProductInfo()
        {
            // Every property gets a value here; OpenProductFromLocal builds its result from this
            // instance but replaces every value from the file, so these defaults remain only in
            // products that were created rather than loaded.
            this.product_name = "default";
            this.product_version = "V60";
            this.product_addtime = "2016-12-12 08:00:00";
            this.product_directory = @"\res\product\";

            // 范围相关
            this.range_mcu = "ARM";
            this.range_clock = 100;
            this.range_romsize = 9999;  // 0:9999
            this.range_ramsize = 9999;
            this.range_maxport = 32;

            // 功能相关
            this.issupport_single = true;
            this.issupport_double = true;
            this.issupport_triple = true;
            this.range_graylevel = 8;
            this.issupport_intelligence = true;
            this.issupport_mirrorby_scantable = false;
            this.issupport_m10 = true;
            this.issupport_5s = true;
            this.issupport_udisk = true;
            this.issupport_serial = true;
            this.issupport_ethernetbroadcast = true;
            this.issupport_ethernetclient = true;
            this.issupport_ethernetserver = true;
            this.issupport_wifissid = true;
            this.issupport_wificlient = true;
            this.issupport_gprs = true;
            this.issupport_gsm = true;
            this.issupport_picture = true;
            this.issupport_background = true;
            this.issupport_time = true;
            this.issupport_watch = true;
            this.issupport_counttime = true;
            this.issupport_lunar = true;
            this.issupport_programrim = true;
            this.issupport_subarearim = true;
            this.issupport_weather = true;
            this.issupport_video = true;
            this.issupport_industry = true;

            // 转换速度计算相关
            this.autofit_enable = true;
            // autofit_level 4 matches the four comma-separated entries in each of the five autofit
            // list strings below; the lists are kept as text, so saving and loading copy each one
            // as a single element without parsing it.
            this.autofit_level = 4;
            this.autofit_bywidth = true;
            this.autofit_byheight = false;
            this.autofit_bydot = false;
            this.autofit_reference = "0,1024,1536,2048";
            this.autofit_frequency = "0,1,2,2";
            this.autofit_xytime = "0,10,20,30";
            this.autofit_picturespeed = "3,3,2,1";
            this.autofit_rimspeed = "3,3,2,1";
        }

        // 获取文件名
        public string GetFilename()
        {
            // Builds the file name from product_name alone, e.g. the default product gives
            // "default.xml"; no directory is prefixed.
            return product_name + ".xml";
        }
        /// <summary>
        /// Returns product_name so a ProductInfo shown as text appears by its name.
        /// </summary>
        public override string ToString()
        {
            return this.product_name;
        }
    }


    /// <summary>
    /// 产品信息管理
    /// </summary>
    public static class ProductInfoManage
    {
        /// <summary>
        /// 将产品信息保存到XML文件
        /// </summary>
        public static bool SaveProductToLocal(ProductInfo pi, string filename)
        {
            // success stays false unless xmldoc.Save returns without throwing.
            bool success = false;
            XmlDocument xmldoc = new XmlDocument();
            // The declaration node is appended before the root element so it is written first in
            // the file.
            XmlNode xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmldoc.AppendChild(xmlnode);
            // 创建根节点
            XmlElement xmlelem = xmldoc.CreateElement("", "Root", "");
            xmldoc.AppendChild(xmlelem);
            // 获取根节点
            XmlNode root = xmldoc.SelectSingleNode("Root");

            // 创建product
            XmlElement xmlElemProduct;
            XmlElement xmlElemItem;
            // The single Product element collects one child per property, giving a layout like
            // <Root><Product><product_name>default</product_name><range_clock>100</range_clock><issupport_single>True</issupport_single>...</Product></Root>;
            // booleans are written as True or False by bool.ToString.
            xmlElemProduct = xmldoc.CreateElement("Product");

            // GetProperties returns every public property, so any public property added to
            // ProductInfo is written here and, on load, must be both settable and present in the
            // file. Element order follows what GetProperties returns; loading looks elements up by
            // name, so order does not matter there.
            PropertyInfo[] properties = pi.GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                xmlElemItem = xmldoc.CreateElement(property.Name);
                // This loop runs outside the try block, so an exception here, such as ToString on
                // a null string property, reaches the caller instead of producing a false return.
                xmlElemItem.InnerText = property.GetValue(pi, null).ToString();
                xmlElemProduct.AppendChild(xmlElemItem);
            }
            //将子节点加入到根节点中
            root.AppendChild(xmlElemProduct);
            //保存文件
            try
            {
                // Only the write is guarded: an exception from Save, such as a missing directory
                // or denied access, is logged and turns into a false result.
                xmldoc.Save(filename);
                success = true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
            }

            return success;
        }

        /// <summary>
        /// 打开已存储的产品信息
        /// </summary>
        public static ProductInfo OpenProductFromLocal(string filename)
        {
            // success is set only after every property has been assigned, so any exception on the
            // way leaves it false.
            bool success = false;
            // Starts from the defaults, but every property is then overwritten, so a returned
            // object holds only values read from the file.
            ProductInfo pi = new ProductInfo();
            XmlDocument xmldoc = new XmlDocument();
            // With XmlResolver set to null, Load does not resolve external resources such as DTDs
            // or external entities referenced by the file.
            xmldoc.XmlResolver = null;
            try
            {
                // A missing file or malformed XML throws here and is caught below.
                xmldoc.Load(filename);
                XmlNode root = xmldoc.SelectSingleNode("Root");
                // If Root is absent, root is null and this indexer throws; if Product is absent,
                // product is null and the first property lookup throws. Both are caught below and
                // the method returns null.
                XmlNode product = root["Product"];

                PropertyInfo[] properties = pi.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    // A file that lacks the element for any one property makes
                    // product[property.Name] null, the InnerText access throws, and the whole load
                    // fails rather than keeping that property's default. The text and the
                    // property's type go to BITools.ChangeType and its result is assigned; an
                    // exception from that call or from SetValue is caught the same way.
                    property.SetValue(pi, BITools.ChangeType(product[property.Name].InnerText, property.PropertyType), null);
                }

                success = true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
            }
            // Returns the filled object only on full success; a partly assigned ProductInfo is
            // discarded and the caller gets null.
            return success ? pi : null;
        }
    }
}
