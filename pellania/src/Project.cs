/*
 * Static helpers for an LED display editor. Project keeps the project's language code and
 * item-number counter, writes object properties into a cached XML file, and records the last save
 * path through LEDCfg. GroupSendHelper works through a set of screens one at a time, sending a
 * program or a control command to each and moving on only when that operation's completion event
 * fires. WeatherFormatHelper caches province and city names in an XML file and fills combo boxes
 * from it, falling back to WeatherHelper queries. BorderCboBoxHelper fills a bitmap combo box with
 * border images ordered by height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LEDEntity;
using System.Xml;
using System.Windows.Forms;
using LEDTools;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using System.IO;
using LEDPlayData;
using LEDTypes;
using System.Drawing;
using System.Collections;
using LEDCommon;
using LEDCommunication;
using LEDCardFunctions;
using LEDLib;



namespace pellania
{
    /// <summary>
    /// All state here is static, so one language code, one item-number counter and one XML project
    /// document are shared by the whole process.
    /// </summary>
    public static class Project
    {

        /// <summary>
        /// The counter is created with a capacity of MAX_SCREEN_COUNT (1000). Deserialize replaces
        /// this whole object with the saved one, so the numbers in use come from the loaded project
        /// and not from this initial instance.
        /// </summary>
        static SubItemCounting subItemCounting = new SubItemCounting(MAX_SCREEN_COUNT);
        /// <summary>
        /// Create and Save share this document. Create must run before Save, because Save appends
        /// under projectXml, which only Create assigns. If Create has not run, the first non-null
        /// property makes Save throw, and its catch block only logs the error.
        /// </summary>
        static XmlDocument doc = new XmlDocument();
        static XmlElement projectXml;

        static LanguageCode langCode;
        /// <summary>
        /// Written and read by Serialize and Deserialize together with the counter.
        /// </summary>
        public static LanguageCode LangCode
        {
            get
            {
                return langCode;
            }
            set
            {
                langCode = value;
            }
        }

        /// <summary>
        /// Used above as a const, so the static field initializer can read it even though it is
        /// declared later.
        /// </summary>
        const int MAX_SCREEN_COUNT = 1000;
        const string LAST_SAVE_FILE_NAME = "path.xml";
        const string EXTRACT_NAME = ".proj";

       

        /// <summary>
        /// Read-only here. SaveProjectPath and OpenProject set the value through LEDCfg, and
        /// EmptyLastSavePath clears it.
        /// </summary>
        public static string LastSavePath
        {
            get
            {
                return LEDCfg.LastSavePath;
            }
        }
        // 加载默认工程

        public static string LoadDefaultProject()
        {
            // Nothing is loaded here. If the default project file is missing, the user sees a
            // warning and the caller gets null. Otherwise the caller gets the path and must open
            // the file itself.
            if (!File.Exists(GetDefaultProjectPath()))
            {
                MessageBox.Show(Form1.GetXmlString("NoDefaultProject"), null, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return null;
            }
            return GetDefaultProjectPath();
        }

        /// <summary>
        /// 清空上次保存的路径
        /// </summary>
        public static void EmptyLastSavePath()
        {
            LEDCfg.EmptyLastSavePath();
        }

        /// <summary>
        /// Opening only records the path as the last save path. The file's contents are not read
        /// here.
        /// </summary>
        public static void OpenProject(string path)
        {
            SaveProjectPath(path);
        }

        /// <summary>
        /// Item numbers are handed out, returned and reserved only through subItemCounting. These
        /// three methods pass straight through to it.
        /// </summary>
        public static int GetNextItemNum()
        {
            return subItemCounting.GetNextItemNum();
        }

        public static void RecoverItemNum(int itemNum)
        {
            subItemCounting.RecoverItemNum(itemNum);
        }

        public static void MakeNumUsed(int itemNum)
        {
            subItemCounting.MakeNumUsed(itemNum);
        }

        /// <summary>
        /// Order matters: langCode is written first and then the counter. Deserialize reads in the
        /// same order and casts each value, so changing the order on one side only makes the casts
        /// fail when a file is loaded.
        /// </summary>
        public static void Serialize(FileStream fs, BinaryFormatter formatter)
        {
            formatter.Serialize(fs, langCode);
            formatter.Serialize(fs, subItemCounting);
        }

        public static void Deserialize(FileStream fs, BinaryFormatter formatter)
        {
            // The loaded values overwrite the static fields completely. Nothing from the previous
            // in-memory state is merged in.
            langCode = (LanguageCode)formatter.Deserialize(fs);
            subItemCounting = (SubItemCounting)formatter.Deserialize(fs);
        }

        /// <summary>
        /// Returns the result of LEDCfg.LoadCfg unchanged, so the caller learns whether the stored
        /// configuration could be loaded.
        /// </summary>
        public static bool LoadLastSaveInfo()
        {
            return LEDCfg.LoadCfg();
        }

        public static void SaveProjectPath(string path)
        {
            LEDCfg.SaveLastSavePath(path);
        }

        /// <summary>
        /// Links a screen to the counter: when the screen raises deleteEvent, the number it passes
        /// goes back through RecoverItemNum. Each call adds one more subscription, so calling it
        /// twice for the same screen recovers the number twice.
        /// </summary>
        public static void AddScreenDeleteEvent(LEDScreen screenObj)
        {
            screenObj.deleteEvent += RecoverItemNum;
        }

        #region 保存工程 {2012-8-1}

        /// <summary>
        /// The name is fixed and does not depend on any setting.
        /// </summary>
        public static string GetDefaultProjectName()
        {
            string name = null;
          
            name = "dft6.pj";

            return name;
        }

        public static string GetDefaultProjectPath()
        {
            // The two parts are joined by plain concatenation with no separator added, so
            // Tools.GetConfigFileDir must return a directory that ends in a separator.
            return Tools.GetConfigFileDir() + GetDefaultProjectName();
        } 

        /// <summary>
        /// Builds an XML declaration, a Root element and a Project element under Root, and keeps
        /// Project in projectXml for Save. The shared document is not reset first.
        /// </summary>
        public static void Create()
        {
            XmlNode xmlnode1 = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(xmlnode1);

            XmlElement xmlelem = doc.CreateElement("", "Root", "");
            doc.AppendChild(xmlelem);

            // Finds the Root element that was just appended, so Project becomes its child.
            XmlNode root = doc.SelectSingleNode("Root");
            projectXml = doc.CreateElement("Project");
            root.AppendChild(projectXml);
        }

        /// <summary>
        /// Reads every public property of obj through reflection. Each property with a non-null
        /// value becomes an element named after the property, holding its ToString text; null
        /// properties add nothing. For example, Name = "A", Width = 64 and Tag = null add
        /// &lt;Name&gt;A&lt;/Name&gt;&lt;Width&gt;64&lt;/Width&gt;. Earlier elements are not
        /// removed, so each saved file holds everything appended since Create.
        /// </summary>
        public static void Save(object obj,string filename)
        {
            if (doc != null)
            {
                try
                {
                    var properties=obj.GetType().GetProperties();
                    foreach (var prop in properties)
                    {
                        var elem = doc.CreateElement(prop.Name);
                        if (prop.GetValue(obj,null) != null)
                        {
                            elem.InnerText = prop.GetValue(obj, null).ToString();
                            projectXml.AppendChild(elem);
                        }
                    }
                    // The file path is PathManager.CachePath followed directly by filename, with
                    // no separator inserted.
                    doc.Save(PathManager.CachePath + filename);
                }
                catch (Exception ex)
                {
                    // Any failure, whether in reflection, ToString or writing the file, ends up
                    // here. It is only logged and the caller is not told.
                    Logger.Log(string.Format("ProjectSaveException:{0}",ex.Message));
                }
            }
        }
        #endregion

        
    }

    /// <summary>
    /// Runs one batch at a time. The enumerator, the command key and the time are shared static
    /// fields, so starting another group before GroupSent fires replaces them, and any completion
    /// handler still pending will advance the new enumerator.
    /// </summary>
    public static class GroupSendHelper
    {

        /// <summary>
        /// ItemSending fires before a reachable screen is contacted. ItemDataReady carries the
        /// length of the generated program. ItemSent carries each screen's result text, or the
        /// failure message. GroupSent fires once after the last screen.
        /// </summary>
        public static event Action<LEDScreen> ItemSending;
        public static event Action<int> ItemDataReady;
        public static event Action< LEDScreen,string> ItemSent;
        public static event Action GroupSent;
        /// <summary>
        /// Progress events for a program send. Each one carries the current screen together with
        /// the count passed on from CommonCardFunctions.
        /// </summary>
        public static event Action<LEDScreen, int> TotalPackgeCountChange;
        public static event Action<LEDScreen,int> PackageSent;

        static IEnumerator<LEDScreen> enumerator;

        /// <summary>
        /// These sentinel objects are compared by reference in SendNext to choose the command.
        /// Their contents are never used.
        /// </summary>
        static object KEY_PROGRAM = new object();
        static object KEY_OPENSCREEN = new object();
        static object KEY_CLOSESCREEN = new object();
        static object KEY_VERIFYTIME = new object();
        static object KEY_BRIGHTNESS = new object();

        static object key;

        /// <summary>
        /// Used only by the verify-time command. All screens in the group get this same value
        /// rather than the time at their own turn.
        /// </summary>
        static DateTime dateTime;

        /// <summary>
        /// All five Group methods follow the same pattern: take a fresh enumerator, set the command
        /// key and any argument, then call SendNext. The call returns after the first operation has
        /// started, not when the group has finished.
        /// </summary>
        public static void GroupVerifyTime(IEnumerable<LEDScreen> screenList,DateTime datetime)
        {
            enumerator = screenList.GetEnumerator();
            key = KEY_VERIFYTIME;
            dateTime = datetime;
            SendNext();
        }

        public static void GroupSendProgram(IEnumerable<LEDScreen> screenList)
        { 
            enumerator = screenList.GetEnumerator();
            key = KEY_PROGRAM;
            SendNext();
        }

        public static void GroupOpenScreen(IEnumerable<LEDScreen> screenList)
        {
            enumerator = screenList.GetEnumerator();
            key = KEY_OPENSCREEN;
            SendNext();
        }

        public static void GroupCloseScreen(IEnumerable<LEDScreen> screenList)
        {
            enumerator = screenList.GetEnumerator();
            key = KEY_CLOSESCREEN;
            SendNext();
        }

        public static void GroupAdjustBright(IEnumerable<LEDScreen> screenList)
        {
            enumerator = screenList.GetEnumerator();
            key = KEY_BRIGHTNESS;
            SendNext();
        }

        /// <summary>
        /// Takes one step of the chain. If the next screen's communication cannot be set up, its
        /// message is reported and SendNext recurses to the following screen right away. Otherwise
        /// the command's completion handler is subscribed and the operation started, and that
        /// handler later calls SendNext again. Once the enumerator is exhausted, GroupSent fires;
        /// with an empty list this happens on the first call.
        /// </summary>
        private static void SendNext()
        {
            if (enumerator.MoveNext())
            {
                LEDScreen screen = enumerator.Current;
                string msg;
                CommunicationBase comm;
                if (MainTools.InitCommunication(screen, out msg, out comm))
                {
                    if (comm != null)
                    {
                        OnItemSending();

                        // CommonCardFunctions is static, so the communication object set here is
                        // the one used by the command below and by the Close call in its
                        // completion handler.
                        CommonCardFunctions.SetCommunication(comm);
                        CommonCardFunctions.Connect(ref msg);

                        // Every completion handler removes itself when it runs, before calling
                        // SendNext. Subscribing again for the next screen therefore leaves one
                        // subscription instead of stacking them.
                        if (key == KEY_PROGRAM)
                        {
                            CommonCardFunctions.TotalPackageCountChange += CommonCardFunctions_TotalPackageCountChange;
                            CommonCardFunctions.PerPackageSent += CommonCardFunctions_PerPackageSent;
                            CommonCardFunctions.CommonSendProgramComplete += CommonCardFunctions_CommonSendProgramComplete;
                            
                            // The arguments are: address, broadcast flag, card type, gray level,
                            // color, width and height, then time-adjust data for the current
                            // moment, then the program bytes. GetProgramData is evaluated here, so
                            // ItemDataReady fires before the send starts.
                            CommonCardFunctions.CommnSendProgram(
                                  screen.ScreenBasicConfig.ScreenAddress, screen.CommIsBroadcast,
                                  screen.ScreenCardType, screen.ScreenBasicConfig.ScreenGray,
                                  screen.ScreenBasicConfig.ScreenColor, screen.ScreenBasicConfig.ScreenWidth, screen.ScreenBasicConfig.ScreenHeight,
                                   CmdHelper.GetAdjustTimeData(DateTime.Now), GetProgramData(),
                                   0, true,true
                                   );                          
                        }
                        else if (key == KEY_OPENSCREEN)
                        {
                            CommonCardFunctions.CommonOpenScreenComplete += CommonCardFunctions_CommonOpenScreenComplete;
                            CommonCardFunctions.CommonOpenScreen(screen.ScreenBasicConfig.ScreenAddress, false);
                        }
                        else if (key == KEY_CLOSESCREEN)
                        {
                            CommonCardFunctions.CommonCloseScreenComplete += CommonCardFunctions_CommonCloseScreenComplete;
                            CommonCardFunctions.CommonCloseScreen(screen.ScreenBasicConfig.ScreenAddress, false);
                        }
                        else if (key == KEY_VERIFYTIME)
                        {
                            CommonCardFunctions.CommonVerifyTimeComplete += CommonCardFunctions_CommonVerifyTimeComplete;
                            // Uses the time stored by GroupVerifyTime, not DateTime.Now as the
                            // program send does.
                            CommonCardFunctions.CommonVerifyTime(screen.ScreenBasicConfig.ScreenAddress, CmdHelper.GetAdjustTimeData(dateTime), false);
                        }
                        else if (key == KEY_BRIGHTNESS)
                        {
                            CommonCardFunctions.CommonAdjustBrightnessComplete += CommonCardFunctions_CommonAdjustBrightnessComplete;
                            // The brightness comes from each screen's own ScreenBrightness, so
                            // screens in one group can receive different levels.
                            CommonCardFunctions.CommonAdjustBrightness(screen.ScreenBasicConfig.ScreenAddress, screen.ScreenBrightness, false);
                        }
                    
                    }
                }
                else
                {
                    // On the failure path msg holds the message from InitCommunication, and no
                    // connection was opened, so there is nothing to close.
                    OnItemSent(enumerator.Current,msg);
                    SendNext();
                }
            }
            else
            {
                // Reached once per group, after the enumerator reports no more screens.
                OnGroupSent();
            }
        }

        private static void OnItemDataReady(int dataLen)
        {
           // The delegate is copied to a local before the null check, so a handler removed between
           // the check and the call cannot cause a null invocation. All the On* methods below use
           // the same pattern.
           Action<int>  tempEvent = ItemDataReady;
           if (tempEvent != null)
           {
               tempEvent(dataLen);
           }
        }

        /// <summary>
        /// The four single-command handlers share one order: unsubscribe, close the connection, log
        /// the result text, report it for the current screen, then advance. Unsubscribing has to
        /// come before SendNext, because SendNext may subscribe this same handler again for the
        /// next screen.
        /// </summary>
        static void CommonCardFunctions_CommonAdjustBrightnessComplete(CommonWriteDataCompleteArgs obj)
        {
            CommonCardFunctions.CommonAdjustBrightnessComplete -= new Action<CommonWriteDataCompleteArgs>(CommonCardFunctions_CommonAdjustBrightnessComplete);
            string msg;
            CommonCardFunctions.Close(out msg);

            string tempStr = obj.WriteDataResult.ResultData.Text;

            Logger.Log(tempStr);
            OnItemSent(enumerator.Current, tempStr);
            SendNext();
        }

        static void CommonCardFunctions_CommonVerifyTimeComplete(CommonWriteDataCompleteArgs obj)
        {
            CommonCardFunctions.CommonVerifyTimeComplete-=new Action<CommonWriteDataCompleteArgs>(CommonCardFunctions_CommonVerifyTimeComplete);
            string msg;
            CommonCardFunctions.Close(out msg);

            string tempStr = obj.WriteDataResult.ResultData.Text;
            Logger.Log(tempStr);
            OnItemSent(enumerator.Current, tempStr);
            SendNext();
        }

        static void CommonCardFunctions_CommonCloseScreenComplete(CommonWriteDataCompleteArgs obj)
        {
            CommonCardFunctions.CommonCloseScreenComplete-=new Action<CommonWriteDataCompleteArgs>(CommonCardFunctions_CommonCloseScreenComplete);
            string msg;
            CommonCardFunctions.Close(out msg);
            string tempStr = obj.WriteDataResult.ResultData.Text;
            
            Logger.Log(tempStr);
            OnItemSent(enumerator.Current,tempStr);
            SendNext();
        }

        static void CommonCardFunctions_CommonOpenScreenComplete(CommonWriteDataCompleteArgs obj)
        {
            CommonCardFunctions.CommonOpenScreenComplete-=new Action<CommonWriteDataCompleteArgs>(CommonCardFunctions_CommonOpenScreenComplete);
            string msg;
            CommonCardFunctions.Close(out msg);
            string tempStr = obj.WriteDataResult.ResultData.Text;
            Logger.Log(tempStr);

            OnItemSent(enumerator.Current, tempStr);
            SendNext();
        }

        /// <summary>
        /// Passes on the package number, and OnPackageSent attaches the screen currently being
        /// sent.
        /// </summary>
        static void CommonCardFunctions_PerPackageSent(int obj)
        {
            OnPackageSent(obj);
        }

        static void CommonCardFunctions_TotalPackageCountChange(int obj)
        {
            OnTotalPackageCountChange(obj);
        }


        /// <summary>
        /// Removes all three program-send subscriptions, including the progress relays, so the next
        /// screen starts with exactly one of each. Then it closes the connection and builds the
        /// report.
        /// </summary>
        static void CommonCardFunctions_CommonSendProgramComplete(CommonGroupWriteDataCompleteArgs obj)
        {
            CommonCardFunctions.CommonSendProgramComplete -= new Action<CommonGroupWriteDataCompleteArgs>(CommonCardFunctions_CommonSendProgramComplete);
            CommonCardFunctions.TotalPackageCountChange -= new Action<int>(CommonCardFunctions_TotalPackageCountChange);
            CommonCardFunctions.PerPackageSent -= new Action<int>(CommonCardFunctions_PerPackageSent);
            string msg;
            CommonCardFunctions.Close(out msg);
            string result=null;

            var sb = new StringBuilder();
            
            // Each command result becomes one line made of the localized command label and the
            // localized result text. For example, a CheckOnline result gives the CheckOnline
            // label, a comma, and the translation of that result's text.
            foreach (var item in obj.WriteDataResultList) {
                switch (item.Cmd) {
                    case CommunicationOrderTypes.CheckOnline:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("CheckOnline"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.ReadCardInfo:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("ReadCardInfo"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.ReadConfig:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("ReadConfig"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.VerifyTime:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("VerifyTime"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.SendPackageCount:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("ProgramTotalBags"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                    case CommunicationOrderTypes.SendPackageVerify:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("ProgramPerBag"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                    // Any command type not listed above is labeled with the ExceptionOrder
                    // message, so every result still gets a line.
                    default:
                        sb.AppendFormat("{0},{1}",Tools.GetMsgFunc("ExceptionOrder"),Tools.GetMsgFunc(item.CommResult.ResultData.Text));
                        sb.AppendLine();
                        break;
                }
            }
            result = sb.ToString();
            Logger.Log(result);

            OnItemSent(enumerator.Current, result);
            SendNext();
        }
        

        /// <summary>
        /// Generates the bytes from the screen currently under the enumerator. ItemDataReady fires
        /// only when data is produced. A null screen or null data reaches the program send as null.
        /// </summary>
        private static byte[] GetProgramData()
        {
            var scr = enumerator.Current;
            if (scr != null)
            { 
                var data=scr.GenerateData();
                if (data != null)
                {
                    OnItemDataReady(data.Length);                        
                }
                return data;
            }

            return null;
        }
        /// <summary>
        /// These relays always report against enumerator.Current, so they are only meaningful while
        /// a group is in progress.
        /// </summary>
        private static void OnTotalPackageCountChange(int count)
        {
            Action<LEDScreen, int> tempEvent = TotalPackgeCountChange;
            if (tempEvent != null)
            {
                tempEvent(enumerator.Current, count);
            }
        }

        private static void OnPackageSent(int num)
        {
            Action<LEDScreen, int> tempEvent = PackageSent;
            if (tempEvent != null)
            {
                tempEvent(enumerator.Current, num);
            }
        }

        private static void OnGroupSent()
        {
            Action tempEvent = GroupSent;
            if (tempEvent != null)
            {
                tempEvent();
            }
        }

        private static void OnItemSending()
        {
            Action<LEDScreen> tempEvent = ItemSending;
            if (tempEvent != null)
            {
                tempEvent(enumerator.Current);
            }
        }

        private static void OnItemSent(LEDScreen screen, string result)
        {
            Action<LEDScreen, string> tempEvent = ItemSent;
            if (tempEvent != null)
            {
                tempEvent(screen, result);
            }
        }
    }

    


    /// <summary>
    /// doc is public and is filled only by Load when the cache file already exists. The lookups
    /// below read it and fall back to WeatherHelper when it yields nothing.
    /// </summary>
    public static class WeatherFormatHelper
    {
        public static XmlDocument doc= new XmlDocument();
        static string filename;
        public static readonly string weathername = "weather.xml";

        /// <summary>
        /// If the cache file exists it is loaded into doc. If not, Make builds the file instead.
        /// </summary>
        public static void Load()
        {
            filename = System.IO.Path.Combine(PathManager.WeatherPath,weathername);
            if (!System.IO.File.Exists(filename))
            {
                Make();
            }
            else
            {
                doc.Load(filename);
            }
        }

        /// <summary>
        /// Does nothing when the file already exists. Otherwise it asks WeatherHelper for the
        /// provinces and, for each one, its cities. For province P with cities A and B it writes
        /// &lt;Provinces&gt;&lt;Province&gt;P&lt;/Province&gt;&lt;Citys&gt;&lt;City&gt;A&lt;/City&gt;&lt;City&gt;B&lt;/City&gt;&lt;/Citys&gt;&lt;/Provinces&gt;
        /// under Root. When the city list is null, Citys is left out. When the province list is
        /// null, nothing is saved.
        /// </summary>
        public static void Make()
        {   
            filename = System.IO.Path.Combine(PathManager.WeatherPath, weathername);
            if (!System.IO.File.Exists(filename))
            {
                XmlDocument doc = new XmlDocument();
                XmlNode xmlnode1 = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                doc.AppendChild(xmlnode1);

                XmlElement xmlelem = doc.CreateElement("", "Root", "");
                doc.AppendChild(xmlelem);

                XmlNode root = doc.SelectSingleNode("Root");
                var provinces = WeatherHelper.WebXmlGetSupportProvice();
                if (provinces != null)
                {
                    foreach (var province in provinces)
                    {
                        var provinceNode = doc.CreateElement("Provinces");
                        var node = doc.CreateElement("Province");
                        node.InnerText = province;
                        provinceNode.AppendChild(node);
                        var citys = WeatherHelper.WebXmlGetSupportCity(province);
                        
                        if (citys != null)
                        {
                            var citynode = doc.CreateElement("Citys");
                            foreach (var city in citys) { 
                                
                                var _node = doc.CreateElement("City");
                                _node.InnerText = city;
                                citynode.AppendChild(_node);
                            }
                            provinceNode.AppendChild(citynode);
                        }
                        root.AppendChild(provinceNode);
                    }

                    try
                    {
                        doc.Save(filename);
                    }
                    catch (Exception ex)
                    {
                        // A failed write is only logged, so the next Load finds no file and runs
                        // Make again.
                        Logger.Log(ex.Message);
                    }
                }
            }
        }        

        /// <summary>
        /// Only one source is offered, so index 0 is always selected.
        /// </summary>
        public static void InitWeatherSoure(ComboBox box)
        {
            box.Items.Clear();
            box.Items.Add(Tools.GetMsgFunc("ChinaWeather"));

            box.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 is the today entry and index 1 the future entry, in the order added.
        /// </summary>
        public static void InitPredictDays(ComboBox box)
        {
            box.Items.Clear();
            box.Items.Add(Tools.GetMsgFunc("Today"));
            box.Items.Add(Tools.GetMsgFunc("Future"));

            box.SelectedIndex = 0;
        } 
        
        /// <summary>
        /// Adds the Province text of each child of Root. An exception, for example a child with no
        /// Province element, stops the loop but keeps the items already added. Only when nothing
        /// was added does it ask WeatherHelper directly. The first item is selected only if the box
        /// is non-empty.
        /// </summary>
        public static void InitProvinceComboBox(ComboBox box)
        {
            box.Items.Clear();

            try
            {
                var root = doc["Root"];
                if(root!=null)
                if (root.ChildNodes != null)
                {
                    foreach (XmlNode provice in root.ChildNodes)
                    {
                            box.Items.Add(provice["Province"].InnerText);
                    }
                }
            }
            catch
            {
            }

            if (box.Items.Count == 0)
            {
                try
                {
                    var provices = WeatherHelper.WebXmlGetSupportProvice();
                    if (provices != null)
                    {
                        box.Items.Clear();
                        foreach (var province in provices)
                        {
                            box.Items.Add(province);
                        }
                    }
                }
                catch
                {
                }
            }

            if(box.Items.Count>0)
            box.SelectedIndex = 0;
        }

        /// <summary>
        /// Scans Root's children for the first province whose text matches exactly and collects its
        /// City texts. A missing Root or Citys element throws and is caught, which leaves the list
        /// empty. When the list is empty, the result of WeatherHelper.WebXmlGetSupportCity is
        /// returned as it is.
        /// </summary>
        public static string[] GetCitysFromProvince(string province)
        {
            List<string> list = new List<string>();
            list.Clear();
            try
            {
                var root = doc["Root"];
                if (root.ChildNodes != null)
                {
                    if (root.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            if (node["Province"].InnerText == province)
                            {
                                foreach (XmlNode cities in node["Citys"].ChildNodes)
                                {
                                    list.Add(cities.InnerText);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            
            if (list.Count == 0)
            {
                return WeatherHelper.WebXmlGetSupportCity(province);
            }
            else
                return list.ToArray();
        }
    }

    public static class BorderCboBoxHelper
    { 
        /// <summary>
        /// If the folder cannot be listed, files stays null. Then, as with an empty folder, the box
        /// gets only the built-in defaultBorder bitmap. Otherwise every *.bmp file is loaded, the
        /// bitmaps are sorted by height and added, and the first one is selected.
        /// </summary>
        public static void LoadBorders(string borderBmpPath,BmpComboBox box)
        {
            string[] files = null;
            try
            {
                files = Directory.GetFiles(borderBmpPath, "*.bmp");
            }
            catch
            { 
            }
            if (files != null && files.Length != 0)
            {
                box.Items.Clear();
                var list = new List<Bitmap>();
                foreach (var item in files)
                {
                    var bmp = new Bitmap(item);
                    list.Add(bmp);

                }

                // List.Sort is not stable, so bitmaps of equal height can appear in any order
                // relative to each other.
                list.Sort(CompareBmpByHeight);

                foreach (var item in list)
                {
                    var bmp = item;
                    box.Items.Add(bmp);
                }
                
                box.SelectedIndex = 0;
            }
            else
            {
                box.Items.Clear();
                var bmp = pellania.Properties.Resources.defaultBorder;
                box.Items.Add(bmp);
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Null sorts before any bitmap, and two bitmaps compare by height. For heights 8 and 16
        /// the result is negative, so the 8-pixel border comes first.
        /// </summary>
        static int CompareBmpByHeight(Bitmap bmp1,Bitmap bmp2)
        {
            if (bmp1 == null)
            {
                if (bmp2 == null)
                {
                    return 0;
                }
                else return -1;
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
    } 

    /// <summary>
    /// Pairs an effect with a set of UI texts. Both are fixed at construction: Effect has a private
    /// setter, and UITexts is private.
    /// </summary>
    class ImageCellEffectItem
    {
        IEnumerable<UITextItem> UITexts { get; set; }
        public ImageCellEffect Effect { get; private set; }
        public ImageCellEffectItem(IEnumerable<UITextItem> uiText, ImageCellEffect effect)
        {
            UITexts = uiText;
            Effect = effect;
        }

        public string Text
        {
            get
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Groups the border controls so they can be passed around as one value: an enable checkbox,
    /// three color-count radio buttons with matching bitmap combo boxes, and the play type and
    /// speed combo boxes. As a struct it is copied on assignment, but each copy still refers to the
    /// same control objects.
    /// </summary>
    public struct BorderControls
    {
        public CheckBox chkEnabled;
        public RadioButton chkSingleColor;
        public RadioButton chkDoubleColor;
        public RadioButton chkTripleColor;

        public BmpComboBox cboSingleColor;
        public BmpComboBox cboDoubleColor;
        public BmpComboBox cboTripleColor;

        public ComboBox cboPlayType;
        public ComboBox cboPlaySpeed;
    }
    enum PasswordEnum
    {
        Password168=168,
       Password888=888,
       Password666=666,
       Password111=111,
       Password685=685,
    }
    public delegate void ProgressSafe(int n);
}
