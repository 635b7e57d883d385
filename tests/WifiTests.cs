/*
 * Each test builds a fresh WifiManager from a temporary data file named by the NATIVEWIFI_DATA
 * environment variable, waits for its scan to produce descriptions, then checks listing,
 * connecting and disconnecting. ConnectionChanged raises are counted through a shared integer, so
 * tests can poll for them across threads. Every message is its key wrapped in brackets, so
 * expected text is built with Msg rather than written out.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LEDTools;
using LEDWifi;
using Xunit;

namespace Tests
{
    /// <summary>
    /// WifiManager as Form1 starts it, on the NativeWifi stand-in: one adapter that sees two card
    /// access points (prefix "LED-" from App.config) and one other network.
    /// </summary>
    public class WifiTests
    {
        /// <summary>
        /// The adapter named in the data file; every listed access point must report it as its
        /// adapterName.
        /// </summary>
        const string Adapter = "wlan-test";

        static WifiManager StartManager(out Func<int> changes)
        {
            // A random name gives each call its own data file.
            var file = Path.Combine(Path.GetTempPath(), "wifi" + Path.GetRandomFileName());
            // Pipe-separated records: one adapter, then networks with name, a number and a
            // password. The list test expects LED-B2 (85) ahead of LED-A1 (40).
            File.WriteAllLines(file, new[] {
                "adapter|" + Adapter + "|02-00-00-00-00-01",
                "network|LED-A1|40|12345678",
                "network|Home|95|homepass",
                "network|LED-B2|85|87654321" });
            // Must be set before Start, which reads the networks.
            Environment.SetEnvironmentVariable("NATIVEWIFI_DATA", file);

            // Form1 sets MultiLanguage.GetString; the keys themselves stand in for the language file
            Tools.GetMsgFunc = key => "[" + key + "]";
            // A one-element array lets the event handler and the returned closure share one
            // counter; Interlocked guards increments raised from another thread.
            var count = new int[1];
            var mgr = new WifiManager();
            mgr.ConnectionChanged += () => Interlocked.Increment(ref count[0]);
            string err;
            Assert.True(mgr.Start(out err));
            // Start can return before the first scan finishes, so this waits for a non-empty list.
            Assert.True(WaitFor(() => mgr.GetWifiDescription().Any()));
            changes = () => count[0];
            return mgr;
        }

        static bool WaitFor(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                // Polls every 50 ms for up to 5 seconds; returning false makes the caller's
                // Assert.True fail instead of hanging.
                if (sw.ElapsedMilliseconds > 5000) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        static string Msg(string key)
        {
            return Tools.GetMsgFunc(key);
        }

        [Fact]
        public void StartListsOnlyCardAccessPointsStrongestFirst()
        {
            Func<int> changes;
            var mgr = StartManager(out changes);

            var items = mgr.GetWifiDescription().ToList();
            // Home lacks the card prefix and is left out; the two card networks come strongest
            // first.
            Assert.Equal(new[] { "LED-B2", "LED-A1" }, items.Select(i => i.hotSpotName));
            Assert.All(items, i => Assert.Equal(Adapter, i.adapterName));
            Assert.All(items, i => Assert.Equal("", i.status));
            Assert.False(mgr.Connected);
            Assert.Equal(Msg("WifiStatusDisconnect"), mgr.WifiState);
            // Starting alone must not raise ConnectionChanged.
            Assert.Equal(0, changes());
        }

        [Fact]
        public void ConnectNeedsTheRightPasswordAndRaisesConnectionChanged()
        {
            Func<int> changes;
            var mgr = StartManager(out changes);
            string error;

            // A non-card network is refused as not found even with its correct password.
            Assert.False(mgr.ConnectToSSID("Home", Adapter, out error, "homepass"));
            Assert.Equal(Msg("HotSpotNotFound"), error);

            Assert.False(mgr.ConnectToSSID("LED-B2", Adapter, out error, "wrong-key"));
            Assert.NotNull(error);

            // Called without a password argument, yet expected to succeed.
            Assert.True(mgr.ConnectToSSID("LED-A1", Adapter, out error));
            // Exactly one change is expected, because the two failed attempts raise none.
            Assert.True(WaitFor(() => changes() == 1 && mgr.Connected));
            Assert.Equal(string.Format(Msg("WifiStatusConnect"), "LED-A1"), mgr.WifiState);
            // the profile of the failed attempt stays saved
            Assert.Equal(new[] { Msg("Saved"), Msg("Saved") + "(" + Msg("Connected") + ")" },
                mgr.GetWifiDescription().Select(i => i.status));
        }

        [Fact]
        public void DisconnectClearsTheConnection()
        {
            Func<int> changes;
            var mgr = StartManager(out changes);
            string error;
            Assert.True(mgr.ConnectToSSID("LED-B2", Adapter, out error, "87654321"));
            Assert.True(WaitFor(() => mgr.Connected));

            mgr.Disconnect("LED-B2");

            // Connecting and disconnecting each raise one change, so the count reaches 2.
            Assert.True(WaitFor(() => changes() == 2 && !mgr.Connected));
            Assert.Equal(Msg("WifiStatusDisconnect"), mgr.WifiState);
            // First() is LED-B2, the strongest, which keeps its saved profile after disconnecting.
            Assert.Equal(Msg("Saved"), mgr.GetWifiDescription().First().status);
        }
    }
}
