using System;

namespace LEDEntity
{
    /// <summary>
    /// 天气信息：一天的城市、天气、温度、风向、风力和指数。
    /// NextDay/ThirdDay hold the following days when they are wanted.
    /// </summary>
    [Serializable]
    public class WeatherData
    {
        public string City { get; set; }
        public string Weather { get; set; }
        public string Temperature { get; set; }
        public string Wind { get; set; }
        public string Report { get; set; }
        public string Index { get; set; }
        public WeatherData NextDay { get; set; }
        public WeatherData ThirdDay { get; set; }
    }
}
