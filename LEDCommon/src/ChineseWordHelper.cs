/*
 * Keeps the words used to build lunar calendar and time text as replaceable static tables, filled
 * with romanized defaults until Load runs. Load reads an XML file whose Root element holds a Word
 * element, and overwrites each table from the child element of the same name. Single words take
 * the element's text as is. Lists take that text split on commas. The public setters let callers
 * read or replace any table directly, and Load writes through those same setters.
 */
using System;
using System.Xml;

namespace LEDCommon
{
    public static class ChineseWordHelper
    {
        static string year = "Nian";
        static string month = "Yue";
        static string day = "Ri";
        static string hour = "Shi";
        static string minute = "Fen";
        static string second = "Miao";
        static string today = "JinTian";
        static string leap = "Run";
        static string ten = "ChuShi";
        static string twenty = "ErShi";
        static string thirty = "SanShi";
        /// <summary>
        /// Twelve entries by default; nothing here checks the length of a list set later, through
        /// the setter or through Load.
        /// </summary>
        static string[] animals = new[] { "Shu", "Niu", "Hu", "Tu", "Long", "She", "Ma", "Yang", "Hou", "Ji", "Gou", "Zhu" };
        /// <summary>
        /// Eleven default entries, so valid indexes run from 0 to 10; dayStr2 below has five
        /// entries and chinaMonthName has twelve.
        /// </summary>
        static string[] daystr1 = new[] { "Ri", "Yi", "Er", "San", "Si", "Ww", "Liu", "Qi", "Ba", "Jiu", "Shi" };
        static string[] daystr2 = new[] { "Chu", "Shi", "ErShi", "SanShi", "SiShi" };
        static string[] chinamonthname = new[] { "ZhengYue", "ErYue", "SanYue", "SiYue", "WuYue", "LiuYue", "QiYue", "BaYue", "JiuYue", "ShiYue", "DongYue", "NaYue" };
        /// <summary>
        /// Ten default entries in Gan and twelve in Zhi; the solar term list below has twenty-four.
        /// </summary>
        static string[] gan = new[] { "Jia", "Yi", "Bing", "Ding", "Wu", "Ji", "Geng", "Xin", "Ren", "Gui" };
        static string[] zhi = new[] { "Zi", "Chou", "Yin", "Mao", "Chen", "Si", "Wu", "Wei", "Shen", "You", "Xu", "Hai" };
        static string[] solartermname = new[] { "XiaoHan", "DaHan", "LiChun", "YuShui", "JingZhe", "ChunFen", "QingMing", "GuYu", "LiXia", "XiaoMan", "MangZhong", "XiaZhi", "XiaoShu", "DaShu", "LiQiu", "ChuShu", "BaiLu", "QiuFen", "HanLu", "ShuangJiang", "LiDong", "XiaoXue", "DaXue", "DongZhi" };
        static string[] lunarwordlib = new[] { "Nian", "Yue", "Geng", "Xin", "Ren", "Gui", "Jia", "Yi", "Bing", "Ding", "Wu", "Ji", "Shen", "You", "Xu", "Hai", "Zi", "Chou", "Yin", "Mao", "Chen", "Si", "Wu", "Wei", "Chu", "Yi", "Er", "San", "Si", "Ww", "Liu", "Qi", "Ba", "Jiu", "Shi", "ErShi", "Xiao", "Han", "Da", "Han", "Li", "Chun", "Yu", "Shui", "Jing", "Zhe", "Chun", "Fen", "Qing", "Ming", "Gu", "Yu", "Li", "Xia", "Xiao", "Man", "Mang", "Zhong", "Xia", "Zhi", "Xiao", "Shu", "Da", "Shu", "Li", "Qiu", "Chu", "Shu", "Bai", "Lu", "Qiu", "Fen", "Han", "Lu", "Shuang", "Jiang", "Li", "Dong", "Xiao", "Xue", "Da", "Xue", "Dong", "Zhi", "Jin", "Tian" };

        /// <summary>
        /// One document shared by every call to Load; each load replaces what the previous one
        /// read.
        /// </summary>
        static XmlDocument doc = new XmlDocument();
        /// <summary>
        /// The Word element of the most recently loaded file, kept after Load returns.
        /// </summary>
        static XmlNode word;


        #region property
        public static string Year
        {
            get { return year; }
            set { year = value; }
        }
        public static string Month
        {
            get { return month; }
            set { month = value; }
        }
        public static string Day
        {
            get { return day; }
            set { day = value; }
        }
        public static string Hour
        {
            get { return hour; }
            set { hour = value; }
        }
        public static string Minute
        {
            get { return minute; }
            set { minute = value; }
        }
        public static string Second
        {
            get { return second; }
            set { second = value; }
        }
        public static string Today
        {
            get { return today; }
            set { today = value; }
        }
        public static string Leap
        {
            get { return leap; }
            set { leap = value; }
        }
        public static string Ten
        {
            get { return ten; }
            set { ten = value; }
        }
        public static string Twenty
        {
            get { return twenty; }
            set { twenty = value; }
        }
        public static string Thirty
        {
            get { return thirty; }
            set { thirty = value; }
        }
        public static string[] Animals
        {
            get { return animals; }
            set { animals = value; }
        }
        public static string[] dayStr1
        {
            get { return daystr1; }
            set { daystr1 = value; }
        }
        public static string[] dayStr2
        {
            get { return daystr2; }
            set { daystr2 = value; }
        }
        public static string[] chinaMonthName
        {
            get { return chinamonthname; }
            set { chinamonthname = value; }
        }
        public static string[] Gan
        {
            get { return gan; }
            set { gan = value; }
        }
        public static string[] Zhi
        {
            get { return zhi; }
            set { zhi = value; }
        }
        public static string[] solarTermName
        {
            get { return solartermname; }
            set { solartermname = value; }
        }
        public static string[] LunarWordLib
        {
            get { return lunarwordlib; }
            set { lunarwordlib = value; }
        }
        #endregion
        public static void Load(string path)
        {
            try
            {
                // Throws if the file is missing or is not well-formed XML, before any table is
                // changed.
                doc.Load(path);
                // The XmlNode indexer returns null for a missing child, so a file without Root or
                // Word fails on the next line with a NullReferenceException.
                word = doc["Root"]["Word"];
                //store into value array
                Year = word["Year"].InnerText;
                Month = word["Month"].InnerText;
                Day = word["Day"].InnerText;
                Hour = word["Hour"].InnerText;
                Minute = word["Minute"].InnerText;
                Second = word["Second"].InnerText;
                Today = word["Today"].InnerText;
                Leap = word["Leap"].InnerText;
                Ten = word["Ten"].InnerText;
                Twenty = word["Twenty"].InnerText;
                Thirty = word["Thirty"].InnerText;
                // Split does no trimming: "Shu, Niu" gives "Shu" and " Niu". Empty text gives a
                // one-element array holding an empty string, and a shorter list than the default
                // is accepted as it is.
                Animals = word["Animals"].InnerText.Split(',');
                dayStr1 = word["dayStr1"].InnerText.Split(',');
                dayStr2 = word["dayStr2"].InnerText.Split(',');
                chinaMonthName = word["chinaMonthName"].InnerText.Split(',');
                Gan = word["Gan"].InnerText.Split(',');
                Zhi = word["Zhi"].InnerText.Split(',');
                solarTermName = word["solarTermName"].InnerText.Split(',');
                LunarWordLib = word["LunarWordLib"].InnerText.Split(',');
            }
            catch (Exception ex)
            {
                // Every failure ends here and Load returns normally, so a caller cannot tell a
                // partial or failed load from a full one except through the log.
                Logger.Log(string.Format("Load Lunar Words Exception:{0}", ex.Message));
            }
        }
    }
}
