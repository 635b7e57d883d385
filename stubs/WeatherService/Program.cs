// Stands in for the weather web service behind pellania.WeatherHelper (the "WebXml" province,
// city and weather look-ups of the weather partition; app setting WeatherServiceUrl): an HTTP
// server on 127.0.0.1 that answers each look-up from a data file, read anew for every request.
//
//   mono WeatherService.exe PORT DATAFILE
//
// DATAFILE (UTF-8), one place a line, tab-separated:
//   province  city  area  weather  temperature  wind-direction  wind-info  humidity
// An empty area stands for the city as a whole.
//
// Requests (GET), each answered as <ArrayOfString xmlns="http://WebXml.com.cn/"><string>...</string>...</ArrayOfString>:
//   /getSupportProvince                                         the provinces, in file order
//   /getSupportCity?byProvinceName=P                            the cities of P
//   /getSupportArea?byProvinceName=P&byCityName=C               the areas of C
//   /getWeather?theProvinceName=P&theCityName=C&theAreaName=A   city (or area), weather, temperature,
//                                                               wind direction, wind info, humidity;
//                                                               no strings for a place not in the file
// Any other path: 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace WeatherService
{
    public class WeatherServer : IDisposable
    {
        private readonly string dataFile;
        private HttpListener listener;

        public WeatherServer(string dataFile)
        {
            this.dataFile = dataFile;
        }

        /// <summary>Serves http://127.0.0.1:port/ (port must be given; HttpListener cannot pick one).</summary>
        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch
                    {
                        return;
                    }
                    Answer(context);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string[][] places = File.ReadAllLines(dataFile, Encoding.UTF8)
                .Where(l => l.Trim().Length > 0)
                .Select(l => l.Split('\t'))
                .Where(f => f.Length >= 8)
                .ToArray();
            string province = request.QueryString["byProvinceName"] ?? request.QueryString["theProvinceName"];
            string city = request.QueryString["byCityName"] ?? request.QueryString["theCityName"];
            string area = request.QueryString["theAreaName"] ?? "";
            IEnumerable<string> answer;
            switch (request.Url.AbsolutePath.TrimEnd('/').Split('/').Last())
            {
                case "getSupportProvince":
                    answer = places.Select(f => f[0]).Distinct();
                    break;
                case "getSupportCity":
                    answer = places.Where(f => f[0] == province).Select(f => f[1]).Distinct();
                    break;
                case "getSupportArea":
                    answer = places.Where(f => f[0] == province && f[1] == city && f[2].Length > 0).Select(f => f[2]).Distinct();
                    break;
                case "getWeather":
                    string[] place = places.FirstOrDefault(f => f[0] == province && f[1] == city && f[2] == area);
                    answer = place == null
                        ? new string[0]
                        : new[] { area.Length > 0 ? area : city, place[3], place[4], place[5], place[6], place[7] };
                    break;
                default:
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
            }

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("ArrayOfString", "http://WebXml.com.cn/");
            doc.AppendChild(root);
            foreach (string s in answer)
            {
                root.AppendChild(doc.CreateElement("string", root.NamespaceURI)).InnerText = s;
            }
            byte[] body = Encoding.UTF8.GetBytes(doc.OuterXml);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: WeatherService.exe PORT DATAFILE");
                return 2;
            }
            new WeatherServer(args[1]).Start(port);
            Console.WriteLine("Weather service on http://127.0.0.1:{0}/, places from {1}", port, Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
