using System;
using System.Collections.Generic;

namespace LEDEffect
{
    /// <summary>
    /// One editable parameter of an effect.
    /// </summary>
    public class Property
    {
        private string name;
        private string displayName;
        private object value;
        private bool readOnly;
        private bool visible;

        public Property(string name, object value, bool readOnly, bool visible)
        {
            this.name = name;
            this.displayName = name;
            this.value = value;
            this.readOnly = readOnly;
            this.visible = visible;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The value a parameter text stands for: bool, int or double when it reads as one,
        /// otherwise the text itself.
        /// </summary>
        public static object GetValue(string text)
        {
            bool b;
            int i;
            double d;
            if (bool.TryParse(text, out b)) return b;
            if (int.TryParse(text, out i)) return i;
            if (double.TryParse(text, out d)) return d;
            return text;
        }
    }

    public class PropertyList : List<Property>
    {
    }
}
