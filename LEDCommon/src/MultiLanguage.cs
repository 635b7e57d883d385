/*
 * Chooses a language file by the name stored in language.txt, loads it into one shared XmlDocument
 * and keeps its Root/Language element as languageXml. Every string lookup reads that element.
 * GetString(label) returns the text of the child element named by the label, or the label itself
 * when there is none. GetUIString builds a key from the enclosing Form or UserControl name and the
 * control name, and remembers the control's first label under that key. Later calls then translate
 * from that label even after Text shows the translated word. Load must run first; until it does,
 * lookups return labels unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace LEDCommon
{
    public static class MultiLanguage
    {
        static readonly string languageIniFilename = "language.txt";
        private static string languageIniPath
        {
            get
            {
                // The two parts are joined with no separator added, so LanguagePath must already
                // end with one.
                return PathManager.LanguagePath + languageIniFilename;
            }
        }
        static XmlDocument doc = new XmlDocument();
        static XmlNode root;
        static XmlElement languageXml;
        static Dictionary<string, string> controlsDictionary = new Dictionary<string, string>();

        public static string GetCurrentLanguage
        {
            get
            {
                // Returns null when no language has been saved. Otherwise it returns the whole
                // file lowercased with no trimming, so any whitespace in the file becomes part of
                // the file name Load builds.
                if (File.Exists(languageIniPath))
                {
                    string lang = File.ReadAllText(languageIniPath);
                    return lang.ToLower();
                }

                return null;
            }
        }

        public static void SetCurrentLanguage(string lang)
        {
            try
            {
                // Overwrites the file with the bare name. A failed write is logged and not
                // rethrown.
                File.WriteAllText(languageIniPath, lang);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Save Current Language {0} Exception:{1}", lang, ex.Message));
            }
        }

        public static string[] SupportLanguages
        {
            get
            {
                List<string> list = new List<string>();
                list.Clear();
                // Directory.GetFiles throws if the folder does not exist, and nothing here catches
                // it.
                string[] languageFile = Directory.GetFiles(PathManager.LanguagePath, "*.xml");
                if (languageFile != null)
                {
                    foreach (string item in languageFile)
                    {
                        list.Add(BITools.GetFilename(item));
                    }
                }
                return list.ToArray();
            }
        }

        public static void Load()
        {
            try
            {
                Logger.Log(string.Format("SystemDefaultLanguage:{0}", CultureInfo.CurrentCulture.Name));
                //default
                string fileName;
                string currentLanguage = GetCurrentLanguage;
                if (!string.IsNullOrEmpty(currentLanguage))
                {
                    fileName = PathManager.LanguagePath + currentLanguage + ".xml";
                }
                else
                {
                    fileName = PathManager.LanguagePath + "chinese.xml";
                    // Recording the default means the next start reads "chinese" from the file
                    // instead of taking this branch again.
                    SetCurrentLanguage("chinese");//save default
                }

                // If this throws, the dictionary is not cleared and languageXml keeps the element
                // from the previous load.
                doc.Load(fileName);
                root = (XmlElement)doc.SelectSingleNode("Root");
                // After the clear, the next GetUIString for a control takes the control's current
                // Text as its label again.
                controlsDictionary.Clear();
                // If the file has no Root element, root is null and this line throws. The
                // dictionary has already been cleared, and the error is caught below.
                languageXml = root["Language"];
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("MultiLanguage Load Exception:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds an empty Root/Language skeleton in the shared document. An XmlDocument allows
        /// only one document element, so this works only on a document that has none yet. The local
        /// root hides the static field, which stays as Load left it, and languageXml becomes an
        /// empty element, so every GetString(label) falls back to its label.
        /// </summary>
        public static void Create()
        {
            XmlNode xmldecl = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(xmldecl);

            XmlElement root = doc.CreateElement("", "Root", "");
            doc.AppendChild(root);

            XmlNode xn = doc.SelectSingleNode("Root");

            languageXml = doc.CreateElement("Language");
            xn.AppendChild(languageXml);
        }



        public static void Save()
        {
            if (doc != null)
            {
                try
                {
                }
                catch { }
            }
        }

        public static XmlNode GetXmlNode(string name)
        {
            try
            {
                if (languageXml != null)
                {
                    // The first child element with that name, or null if there is none.
                    return languageXml[name];
                }
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("GetXmlNode Exception:{0}", ex.Message));
            }
            return null;
        }

        /// <summary>
        /// InnerText joins the text of all descendants. A null node throws and gives null here.
        /// </summary>
        public static string GetString(XmlNode node)
        {
            try
            {
                return node.InnerText;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The key is "FormName_ControlName"; for example, button "btnSave" on form "MainForm"
        /// gives "MainForm_btnSave". On the first call the dictionary lookup throws, the catch
        /// stores the control's Text ("Save") under the key and translates it. Later calls find
        /// "Save" and translate it again, even though the control now shows the translation.
        /// </summary>
        public static string GetUIString(Control parent, Control control)
        {
            string retString = null;
            string str3 = null;
            string name = null;
            name = GetParentName(parent) + "_" + control.Name;
            // A key rejected by BITools.CheckXmlNodeName skips both the cache and the translation.
            if (BITools.CheckXmlNodeName(name))
            {
                try
                {
                    str3 = controlsDictionary[name];
                    retString = MultiLanguage.GetString(str3);
                }
                catch
                {
                    retString = control.Text;
                    if (BITools.CheckXmlNodeName(retString))
                    {
                        if (!string.IsNullOrEmpty(retString))
                        {
                            // Always true here: the lookup threw before str3 was assigned, so str3
                            // is still null.
                            if (string.IsNullOrEmpty(str3))
                            {
                                controlsDictionary.Add(name, retString);
                            }
                            // Without a loaded language the label is still cached but returned
                            // untranslated.
                            if (languageXml != null)
                            {
                                str3 = retString;
                                retString = MultiLanguage.GetString(str3);
                            }
                        }
                    }
                }
            }
            else
            {
                retString = control.Text;
            }
            return retString;
        }

        /// <summary>
        /// Same steps as the Control overload. Both share one dictionary, so an item and a control
        /// with the same name under the same Form or UserControl share one key.
        /// </summary>
        public static string GetUIString(Control parent, ToolStripItem item)
        {
            string retString = null;
            string str3 = null;
            string name = null;
            name = GetParentName(parent) + "_" + item.Name;
            if (BITools.CheckXmlNodeName(name))
            {
                try
                {
                    str3 = controlsDictionary[name];
                    retString = MultiLanguage.GetString(str3);
                }
                catch
                {
                    retString = item.Text;
                    if (BITools.CheckXmlNodeName(retString))
                    {
                        if (!string.IsNullOrEmpty(retString))
                        {
                            if (string.IsNullOrEmpty(str3))
                            {
                                controlsDictionary.Add(name, retString);
                            }
                            if (languageXml != null)
                            {
                                str3 = retString;
                                retString = MultiLanguage.GetString(str3);
                            }
                        }
                    }
                }
            }
            else
            {
                retString = item.Text;
            }
            return retString;
        }
        /// <summary>
        /// Walks up Parent until a UserControl or Form is found, which may be the argument itself.
        /// A control with neither above it reaches a null parent and throws NullReferenceException.
        /// </summary>
        public static string GetParentName(Control parent)
        {
            if (parent is UserControl)
                return parent.Name;
            else if (parent is Form)
                return parent.Name;
            else
                return GetParentName(parent.Parent);
        }

        public static void HandleAllControls(Control control)
        {
            // Also runs on every recursive call, so Panels and SplitContainers get their own Text
            // translated here. A Form's own key repeats its name, as in "MainForm_MainForm".
            control.Text = GetUIString(control, control);
            foreach (Control control2 in control.Controls)
            {
                // Only Panel, SplitContainer (whose SplitterPanels are Panels) and GroupBox are
                // entered. Children of any other container type are not visited.
                if (control2 is Panel)
                {
                    HandleAllControls(control2);
                    continue;
                }
                else if (control2 is SplitContainer)
                {
                    HandleAllControls(control2);
                    continue;
                }
                else if (control2 is GroupBox)
                {
                    control2.Text = GetUIString(control, control2);
                    HandleAllControls(control2);
                    continue;
                }
                control2.Text = GetUIString(control, control2);
            }
        }

        public static string GetString(string label)
        {
            try
            {
                if (null != languageXml)
                {
                    // An element that is absent makes the indexer return null, and the resulting
                    // exception is caught, so the label itself comes back as the fallback text.
                    // The element's own text is the word: a list node (Brightness, Effect, ...)
                    // gives the word before its items, not the items run together.
                    return languageXml[label].SelectSingleNode("text()").Value;
                }
                // Reached when no language is loaded, so the text passes through unchanged.
                return label;
            }
            catch (Exception)
            {
                return label;
            }
        }

        /// <summary>
        /// Reads Root/first/second. It returns null rather than the name when either element is
        /// missing or no Root has been loaded.
        /// </summary>
        public static string GetString(string fisrtnode, string secondnode)
        {
            try
            {
                XmlElement xe = (XmlElement)root[fisrtnode];
                return xe[secondnode].InnerText;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
