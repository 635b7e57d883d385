using System;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// Fills a combo box with a list from the language file, e.g. Language/BorderPlayType, whose
    /// child elements are the item texts in enum order; the caller reads SelectedIndex as the value.
    /// </summary>
    public static class ComboBoxItemsHelper
    {
        /// <summary>
        /// The previous index is kept (cut to the new list), so reloading after a language change
        /// keeps the choice. A missing node leaves the box empty.
        /// </summary>
        public static void Load(string key, ComboBox box)
        {
            var old = Math.Max(0, box.SelectedIndex);
            box.Items.Clear();
            XmlNode node = MultiLanguage.GetXmlNode(key);
            if (node != null)
            {
                foreach (XmlNode item in node.ChildNodes)
                {
                    if (item.NodeType == XmlNodeType.Element)
                    {
                        box.Items.Add(item.InnerText);
                    }
                }
            }
            else
            {
                Logger.Log(string.Format("ComboBoxItemsHelper no language node {0}", key));
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Min(old, box.Items.Count - 1);
            }
        }
    }
}
