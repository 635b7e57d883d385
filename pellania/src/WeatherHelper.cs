using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Xml;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 天气Web服务客户端：省份、城市、地区及天气查询。
    /// The service's base address is the app setting WeatherServiceUrl; each look-up is an HTTP GET
    /// of that address plus the method name and returns the strings of an ArrayOfString document.
    /// A failed look-up (no setting, no service, bad answer) is logged and gives null.
    /// </summary>
    public static class WeatherHelper
    {
        /// <summary>
        /// 获取支持的省份
        /// </summary>
        public static string[] WebXmlGetSupportProvice()
        {
            return Query("getSupportProvince");
        }

        /// <summary>
        /// 获取省份支持的城市
        /// </summary>
        public static string[] WebXmlGetSupportCity(string province)
        {
            return Query("getSupportCity?byProvinceName=" + Uri.EscapeDataString(province ?? ""));
        }

        /// <summary>
        /// 获取城市下的地区
        /// </summary>
        public static string[] WebXmlGetSupportArea(string province, string city)
        {
            return Query(string.Format("getSupportArea?byProvinceName={0}&byCityName={1}",
                Uri.EscapeDataString(province ?? ""), Uri.EscapeDataString(city ?? "")));
        }

        /// <summary>
        /// 获取天气：城市、天气、温度、风向、风力、湿度
        /// </summary>
        public static string[] WebXmlGetWeather(string province, string city, string area)
        {
            return Query(string.Format("getWeather?theProvinceName={0}&theCityName={1}&theAreaName={2}",
                Uri.EscapeDataString(province ?? ""), Uri.EscapeDataString(city ?? ""), Uri.EscapeDataString(area ?? "")));
        }

        private static string[] Query(string method)
        {
            try
            {
                string url = ConfigurationManager.AppSettings["WeatherServiceUrl"];
                if (string.IsNullOrEmpty(url))
                {
                    Logger.Log("WeatherServiceUrl not set");
                    return null;
                }
                if (!url.EndsWith("/"))
                {
                    url += "/";
                }
                string xml;
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    xml = client.DownloadString(url + method);
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                List<string> list = new List<string>();
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.LocalName == "string")
                    {
                        list.Add(node.InnerText);
                    }
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Weather {0} Exception:{1}", method, ex.Message));
                return null;
            }
        }
    }
}
