using System;
using System.IO;
using System.Windows.Forms;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 天气分区的省份、城市、地区列表和天气获取。
    /// Provinces and cities come from weather.xml (through WeatherFormatHelper), or from the web
    /// service when the file has none; areas and the weather always come from the service.
    /// </summary>
    public static class WeatherBackgroundWorker
    {
        /// <summary>
        /// 开始获取天气
        /// </summary>
        public static event Action ObjectParsing;
        /// <summary>
        /// 获取天气结束
        /// </summary>
        public static event Action ParseComplete;

        /// <summary>
        /// 加载天气配置
        /// </summary>
        public static void Load(string xmlPath)
        {
            // WeatherFormatHelper.Load leaves its document empty when it had to build the file from
            // the web service, so the file it built is read here.
            if (WeatherFormatHelper.doc.DocumentElement == null && File.Exists(xmlPath))
            {
                try
                {
                    WeatherFormatHelper.doc.Load(xmlPath);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.Message);
                }
            }
        }

        public static void InitProvinceComboBox(ComboBox box)
        {
            WeatherFormatHelper.InitProvinceComboBox(box);
        }

        public static void InitCityComboBox(ComboBox box, string province)
        {
            Fill(box, WeatherFormatHelper.GetCitysFromProvince(province));
        }

        public static void InitAreaComboBox(ComboBox box, string province, string city)
        {
            Fill(box, WeatherHelper.WebXmlGetSupportArea(province, city));
        }

        /// <summary>
        /// 获取天气
        /// </summary>
        /// <returns>城市、天气、温度、风向、风力、湿度；失败为null</returns>
        public static string[] GetWeather(string province, string city, string area)
        {
            Raise(ObjectParsing);
            try
            {
                string[] weather = WeatherHelper.WebXmlGetWeather(province, city, area);
                return weather != null && weather.Length >= 6 ? weather : null;
            }
            finally
            {
                Raise(ParseComplete);
            }
        }

        private static void Fill(ComboBox box, string[] items)
        {
            box.Items.Clear();
            if (items != null)
            {
                box.Items.AddRange(items);
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        private static void Raise(Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
