/*
 * Holds one effect's data in a serializable container: type and name strings, animated and still
 * images, a raw byte payload and an XML string. Each property reads or writes its field directly,
 * with no checks.
 */
using System;
using System.Drawing;
using LEDCommon;

namespace LEDEffect
{
    [Serializable]
    public class EffectData
    {
        private string effectType;
        private string name;
        private Image gifImage, staticImage;
        private byte[] data;
        /// <summary>
        /// Starts as an empty string while the other reference fields start null, so Xml never
        /// returns null on a new instance.
        /// </summary>
        private string xml = "";

        public Image StaticImage
        {
            get { return staticImage; }
            set { staticImage = value; }
        }

        public string EffectType
        {
            get { return effectType; }
            set { effectType = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Image GifImage
        {
            get { return gifImage; }
            set { gifImage = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Xml
        {
            get { return xml; }
            set { xml = value; }
        }
    }
}
