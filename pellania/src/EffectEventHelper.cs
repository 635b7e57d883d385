using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 特技下拉框与清屏方式下拉框。
    /// The effects come from Language/Effect, whose child elements are named after Effect members
    /// (e.g. &lt;MoveUp&gt;Move up&lt;/MoveUp&gt;) in display order; without that node every Effect code is
    /// listed under its first declared name. ContinuousLeft takes the ShiftOut exit types, every
    /// other effect the ClearType ones; the exit type stored is the clear-type box's index.
    /// </summary>
    public static class EffectEventHelper
    {
        const string ClearTypeLabel = "ClearType";
        const string ShiftOutLabel = "ShiftOut";

        /// <summary>
        /// The child names of each exit-type node, in index order.
        /// </summary>
        static readonly Dictionary<string, string[]> exitTypeKeys = new Dictionary<string, string[]>
        {
            { ClearTypeLabel, new[] { "Clear", "WithOutClear" } },
            { ShiftOutLabel, new[] { "ShiftOutAll", "ShiftOut34", "ShiftOut12", "ShiftOut14", "WidthOutShiftOut" } },
        };

        static List<EffectCboItem> effects = new List<EffectCboItem>();

        /// <summary>
        /// Runs at start-up and again after a language change, so the texts follow the language.
        /// </summary>
        public static void LoadEffects()
        {
            effects.Clear();
            XmlNode node = MultiLanguage.GetXmlNode("Effect");
            if (node != null)
            {
                foreach (XmlNode item in node.ChildNodes)
                {
                    Effect code;
                    if (item.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    if (Enum.TryParse(item.Name, out code) && Enum.IsDefined(typeof(Effect), code))
                    {
                        AddEffect((int)code, item.InnerText);
                    }
                    else
                    {
                        Logger.Log(string.Format("EffectEventHelper unknown effect {0}", item.Name));
                    }
                }
            }
            if (effects.Count == 0)
            {
                // Fields come in declaration order, so each code is named by its first name.
                foreach (FieldInfo field in typeof(Effect).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    AddEffect((int)(Effect)field.GetValue(null), field.Name);
                }
            }
        }

        static void AddEffect(int code, string text)
        {
            if (effects.Any(e => e.Code == code))
            {
                return;
            }
            string exitTypeLabel = code == (int)Effect.ContinuousLeft ? ShiftOutLabel : ClearTypeLabel;
            effects.Add(new EffectCboItem(code, text, exitTypeLabel));
        }

        /// <summary>
        /// The code of the effect shown under this text; the first effect's code when no text
        /// matches, 0 (Random) when nothing is loaded.
        /// </summary>
        public static int GetEffectCboCodeByText(string text)
        {
            EffectCboItem item = effects.FirstOrDefault(e => e.Text == text) ?? effects.FirstOrDefault();
            return item == null ? 0 : item.Code;
        }

        /// <summary>
        /// Refills the clear-type box with the exit types of the chosen effect, keeping the index
        /// when the new list is long enough.
        /// </summary>
        public static void EffectCboIndexChanged(ComboBox effectBox, ComboBox clearTypeBox)
        {
            EffectCboItem item = effects.FirstOrDefault(e => e.Text == effectBox.Text);
            if (item == null)
            {
                return;
            }
            int old = Math.Max(0, clearTypeBox.SelectedIndex);
            clearTypeBox.Items.Clear();
            XmlNode node = MultiLanguage.GetXmlNode(item.ExitTypeLabel);
            foreach (string key in exitTypeKeys[item.ExitTypeLabel])
            {
                XmlElement el = node == null ? null : node[key];
                clearTypeBox.Items.Add(el != null ? el.InnerText : key);
            }
            clearTypeBox.SelectedIndex = Math.Min(old, clearTypeBox.Items.Count - 1);
        }

        /// <summary>
        /// Lists the effects the zone supports (all of them when it gives none) and selects the
        /// given code, or the first item when that code is not listed.
        /// </summary>
        public static void ReloadAndSetEffect(ComboBox effectBox, int[] supportedEffects, byte effect)
        {
            effectBox.Items.Clear();
            foreach (var item in effects)
            {
                if (supportedEffects == null || supportedEffects.Contains(item.Code))
                {
                    effectBox.Items.Add(item.Text);
                }
            }
            SelectEffect(effectBox, effect);
        }

        public static void ReloadAndSetEffectAndClearTypeCboIndex(ComboBox effectBox, int[] supportedEffects, byte effect, ComboBox clearTypeBox, byte exitType)
        {
            ReloadAndSetEffect(effectBox, supportedEffects, effect);
            SetClearType(effectBox, clearTypeBox, exitType);
        }

        /// <summary>
        /// Selects the effect and exit type in boxes already filled; raises the boxes' change
        /// events like a user choice.
        /// </summary>
        public static void SetEffectAndClearTypeCboIndex(ComboBox effectBox, int effect, ComboBox clearTypeBox, int exitType)
        {
            SelectEffect(effectBox, effect);
            SetClearType(effectBox, clearTypeBox, exitType);
        }

        static void SelectEffect(ComboBox effectBox, int effect)
        {
            EffectCboItem item = effects.FirstOrDefault(e => e.Code == effect);
            int index = item == null ? -1 : effectBox.Items.IndexOf(item.Text);
            if (index < 0 && effectBox.Items.Count > 0)
            {
                index = 0;
            }
            effectBox.SelectedIndex = index;
        }

        static void SetClearType(ComboBox effectBox, ComboBox clearTypeBox, int exitType)
        {
            EffectCboIndexChanged(effectBox, clearTypeBox);
            if (exitType >= 0 && exitType < clearTypeBox.Items.Count)
            {
                clearTypeBox.SelectedIndex = exitType;
            }
        }
    }
}
