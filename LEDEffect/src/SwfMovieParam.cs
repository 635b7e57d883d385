using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml;

namespace LEDEffect
{
    /// <summary>
    /// The parameters a swf movie is played with (text, colours, speed ...), as name/value pairs
    /// in the order the movie's parameter file gives them. In XML each parameter is a child
    /// element of the given element: &lt;AnimationNew&gt;&lt;Text&gt;...&lt;/Text&gt;&lt;/AnimationNew&gt;.
    /// </summary>
    [Serializable]
    public class SwfMovieParam
    {
        private List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Writes every parameter into element, replacing what it held, and returns it.
        /// </summary>
        public XmlElement GetXmlValue(XmlElement element)
        {
            element.RemoveAll();
            foreach (var item in items)
            {
                var child = element.OwnerDocument.CreateElement(item.Key);
                child.InnerText = item.Value;
                element.AppendChild(child);
            }
            return element;
        }

        /// <summary>
        /// Takes the value of each child element of element; a name not held yet is added.
        /// </summary>
        public void SetXmlValue(XmlElement element)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;

                var index = items.FindIndex(i => i.Key == node.Name);
                var item = new KeyValuePair<string, string>(node.Name, node.InnerText);
                if (index < 0)
                    items.Add(item);
                else
                    items[index] = item;
            }
        }

        public SwfMovieParam Clone()
        {
            var ret = new SwfMovieParam();
            ret.items.AddRange(items);
            return ret;
        }

        internal IEnumerable<KeyValuePair<string, string>> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The parameters as the Flash player takes them: "name=value&amp;name=value".
        /// </summary>
        internal string ToFlashVars()
        {
            var ret = new StringBuilder();
            foreach (var item in items)
            {
                if (ret.Length > 0) ret.Append('&');
                ret.Append(HttpUtility.UrlEncode(item.Key)).Append('=').Append(HttpUtility.UrlEncode(item.Value));
            }
            return ret.ToString();
        }
    }
}
