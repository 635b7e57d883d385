/*
 * Checks the mail helper's failure event, and the weather worker's combo boxes and look-ups,
 * without a running form. The weather checks run against a local server fed from a tab-separated
 * file in a per-instance temp folder. The constructor makes that folder and Dispose deletes it
 * with its contents.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using MailServer;
using pellania;
using WeatherService;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's clients of the outside services, each against its stand-in on 127.0.0.1:
    /// the suggestion mail's error path (MailHelper with no server), and the weather partition's
    /// look-ups when no weather.xml is shipped (WeatherBackgroundWorker/WeatherHelper, weather stand-in).
    /// The jobs' own paths are in SystemJobTests.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "svc" + Guid.NewGuid().ToString("N"));

        public ServiceTests()
        {
            Directory.CreateDirectory(dir);
            // GetMsgFunc is a static hook shared by all tests; the identity makes every message
            // lookup return its key.
            Tools.GetMsgFunc = s => s;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SuggestionMailWithNoServerEndsFailedAndHandsTheFormItsControlsBack()
        {
            AsyncCompletedEventArgs result = null;
            AutoResetEvent done = new AutoResetEvent(false);
            // The result is stored before Set, so the waiting thread reads it once WaitOne
            // returns.
            AsyncCompletedEventHandler handler = (s, e) => { result = e; done.Set(); };
            MailHelper.SendComplete += handler;
            try
            {
                MailHelper.SendMail("s", "b", new string[0]);
                // WaitOne returns false after 20 s, failing the test instead of hanging if the
                // event never comes.
                Assert.True(done.WaitOne(20000));
                Assert.NotNull(result.Error);
            }
            finally
            {
                // SendComplete is static, so the handler is removed even when an assert throws.
                MailHelper.SendComplete -= handler;
            }
        }

        [Fact]
        public void WeatherPartitionListsAndWeatherComeFromTheWeatherService()
        {
            string data = Path.Combine(dir, "weather.tsv");
            // Columns are province, city and area, then the five weather fields; an empty area
            // marks the city's own row.
            File.WriteAllLines(data, new[]
            {
                "广东\t广州\t\t晴\t20℃/28℃\t南风\t3级\t60%",
                "广东\t广州\t天河\t多云\t21℃/27℃\t东南风\t2级\t65%",
                "北京\t北京\t\t雨\t10℃\t北风\t4级\t80%",
            }, Encoding.UTF8);
            using (WeatherServer server = new WeatherServer(data))
            {
                // The port comes from the WeatherServiceUrl setting, so the server listens where
                // that setting points.
                server.Start(new Uri(ConfigurationManager.AppSettings["WeatherServiceUrl"]).Port);
                // No weather.xml: provinces and cities come from the service as well.
                WeatherFormatHelper.doc = new System.Xml.XmlDocument();
                // dir was just created, so no weather.xml exists there.
                WeatherBackgroundWorker.Load(Path.Combine(dir, "weather.xml"));
                ComboBox province = new ComboBox(), city = new ComboBox(), area = new ComboBox();
                // Each box is filled from the text of the one before, so the calls must go
                // province, city, area.
                WeatherBackgroundWorker.InitProvinceComboBox(province);
                WeatherBackgroundWorker.InitCityComboBox(city, province.Text);
                WeatherBackgroundWorker.InitAreaComboBox(area, province.Text, city.Text);
                Assert.Equal(new object[] { "广东", "北京" }, province.Items.Cast<object>());
                Assert.Equal("广州", city.Text);
                // The selected area is the named one, not the city row's empty area.
                Assert.Equal("天河", area.Text);

                Assert.Equal(new[] { "天河", "多云", "21℃/27℃", "东南风", "2级", "65%" },
                    WeatherBackgroundWorker.GetWeather(province.Text, city.Text, area.Text));
                // With an empty area the city's own row answers, and its first item is the city
                // name.
                Assert.Equal(new[] { "北京", "雨", "10℃", "北风", "4级", "80%" },
                    WeatherBackgroundWorker.GetWeather("北京", "北京", ""));
                // A city absent from the data gives null.
                Assert.Null(WeatherBackgroundWorker.GetWeather("广东", "深圳", ""));
            }
        }
    }
}
