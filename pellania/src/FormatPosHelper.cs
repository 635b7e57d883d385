using System;
using LEDPlayData;

namespace pellania
{
    public static class FormatPosHelper
    {
        /// <summary>
        /// Parses "start,length" from the language file, e.g. "3,2" is the minutes of "12:23:30"
        /// and "0,-1" runs to the end of the text. Malformed text throws; the format loaders
        /// catch that and log it.
        /// </summary>
        public static FormatStringPos GetFormatStringPos(string text)
        {
            string[] parts = text.Split(',');
            if (parts.Length != 2)
            {
                throw new FormatException(string.Format("FormatPos \"{0}\" is not start,length", text));
            }
            return new FormatStringPos(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()));
        }
    }
}
