/*
 * Drives the card commands of CommonCardFunctions end to end against an in-process card simulator,
 * the same way the forms subscribe to completion events and start requests. One shared Simulator
 * serves UDP and TCP for the whole class. Each test gets a fresh Card and a newly opened UDP link,
 * and Dispose closes that link. Every request goes through Wait, which attaches a handler to the
 * matching static completion event, starts the call and blocks until the event fires. The tests
 * then check both the reported results and the state the simulated card ended up in.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using CardSimulator;
using LEDCardFunctions;
using LEDCommon;
using LEDCommunication;
using LEDTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The card jobs through CommonCardFunctions, as the forms call them, against the card simulator
    /// on 127.0.0.1. Endpoints come from the app settings the program reads (UdpBroadcastIP/Port,
    /// WifiCardIP/Port, ServerListenIP/Port), all pointed at 127.0.0.1 in App.config.
    /// </summary>
    public class CardLinkTests : IDisposable
    {
        /// <summary>
        /// Card address used both when building the simulated card and in every request; ReadCfg
        /// checks that the card reports it back as ScreenAddress.
        /// </summary>
        const int Address = 3;
        /// <summary>
        /// Static initializers run in textual order, so UdpPort must stay above Sim: StartSimulator
        /// reads UdpPort, and it would still be 0 if Sim were initialised first.
        /// </summary>
        static readonly int UdpPort = int.Parse(ConfigurationManager.AppSettings["UdpBroadcastPort"]);
        /// <summary>
        /// Started once per test class and never stopped here; tests only swap its Card, so the
        /// ports stay bound across tests.
        /// </summary>
        static readonly Simulator Sim = StartSimulator();
        static readonly CardFunctions Functions = new CardFunctions();
        /// <summary>
        /// Path.GetTempFileName creates an empty file, and the simulated card writes received
        /// program or firmware bytes into it; each test instance has its own file, removed in
        /// Dispose.
        /// </summary>
        readonly string outFile = Path.GetTempFileName();
        UdpclientCommunication comm;

        static Simulator StartSimulator()
        {
            var sim = new Simulator(null);
            sim.ServeUdp(UdpPort);
            sim.ServeTcp(int.Parse(ConfigurationManager.AppSettings["WifiCardPort"]));
            return sim;
        }

        public CardLinkTests()
        {
            // A new Card per test resets brightness, screen state, faults and configuration left
            // by earlier tests, because Sim itself is shared.
            Sim.Card = new Card(Address, UdpPort, 6666) { OutFile = outFile };
            // Hands the CardFunctions instance to CommonCardFunctions before any link is set or
            // request made.
            CommonCardFunctions.GetICardFunction(Functions);
            // As MainTools.InitCommunication does for a UDP screen, bound to the loopback address only.
            comm = new UdpclientCommunication(null);
            // The remote end point comes from UdpBroadcastIP and the same port the simulator
            // serves, so requests reach Sim.
            comm.RemoteEp = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["UdpBroadcastIP"]), UdpPort);
            comm.Init(new List<string> { "127.0.0.1" });
            Open(comm);
        }

        public void Dispose()
        {
            string error;
            // Closes whichever link the test last opened (UDP, or the TCP link Open switched to)
            // before the card's output file is deleted.
            CommonCardFunctions.Close(out error);
            File.Delete(outFile);
        }

        static void Open(CommunicationBase link)
        {
            // Connect takes its message by ref; the text is not checked here, so a connect failure
            // only shows up in the later request results.
            string msg = null;
            CommonCardFunctions.SetCommunication(link);
            CommonCardFunctions.Connect(ref msg);
        }

        /// <summary>Subscribes like the forms do, starts the request and waits for its completion.</summary>
        static T Wait<T>(Action<Action<T>> add, Action<Action<T>> remove, Action start)
        {
            // Completion events may fire on another thread; BlockingCollection hands the argument
            // across and lets the test thread wait with a timeout.
            var done = new BlockingCollection<T>();
            Action<T> handler = done.Add;
            add(handler);
            try
            {
                start();
                T result;
                // After 15000 ms without the event the test fails with "no completion" instead of
                // hanging; the silent-card case must therefore report TimeOut within that time.
                Assert.True(done.TryTake(out result, 15000), "no completion");
                return result;
            }
            finally
            {
                // The events are static, so the handler is removed even on failure; otherwise a
                // stale handler from one test would keep receiving later tests' completions.
                remove(handler);
            }
        }

        static LedCommunicationResultArgs Brightness(int level)
        {
            return Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonAdjustBrightnessComplete += h, h => CommonCardFunctions.CommonAdjustBrightnessComplete -= h,
                () => CommonCardFunctions.CommonAdjustBrightness(Address, level, false)).WriteDataResult;
        }

        static List<CmdParsedData> ReadCfg()
        {
            return Wait<CommonGroupReadDataCompleteArgs>(h => CommonCardFunctions.CommonReadCfgComplete += h, h => CommonCardFunctions.CommonReadCfgComplete -= h,
                () => CommonCardFunctions.CommReadCfg(Address, true, false)).Data.ToList();
        }

        [Fact]
        public void ReadConfigurationChecksOnlineAndReadsProductInfo()
        {
            var results = ReadCfg();
            // A read of configuration is a group of four replies in this order, so later code can
            // index results by position: 1 is card info, 2 basic configuration, 3 display
            // configuration.
            Assert.Equal(new[] { CommunicationOrderTypes.CheckOnline, CommunicationOrderTypes.ReadCardInfo, CommunicationOrderTypes.ReadConfig, CommunicationOrderTypes.ReadDisplayConfig }, results.Select(r => r.Cmd).ToArray());
            Assert.All(results, r => Assert.Equal(LedCommunicationResult.Success, r.CommResult.Result));
            var info = (CardHardwareInfo)results[1].ParsedData;
            Assert.Equal("SIM00001", System.Text.Encoding.ASCII.GetString(info.CardNo));
            var cfg = (ScreenBasicConfiguration)results[2].ParsedData;
            // 256 by 64 and the loopback end point are the simulator card's default configuration,
            // as this assertion expects.
            Assert.Equal(new object[] { Address, 256, 64, "127.0.0.1", UdpPort }, new object[] { cfg.ScreenAddress, cfg.ScreenWidth, cfg.ScreenHeight, cfg.ScreenIP, cfg.ScreenPort });

            // A reply whose checked bytes sum past 32768 (a long scan table of 0xFF) is accepted too.
            Sim.Card.Display = Sim.Card.Display.Take(18).Concat(new byte[] { 130 }).Concat(Enumerable.Repeat((byte)0xFF, 130)).ToArray();
            // The 130 bytes of 0xFF add 130 × 255 = 33150 to the checked sum, which is past 32768,
            // and every reply must still parse as Success.
            Assert.All(ReadCfg(), r => Assert.Equal(LedCommunicationResult.Success, r.CommResult.Result));
        }

        [Fact]
        public void WrittenConfigurationIsReadBack()
        {
            // Width and height differ from the card's 256 by 64 default, so reading them back
            // proves the write took effect.
            var sbc = new ScreenBasicConfiguration { ScreenAddress = Address, ScreenWidth = 128, ScreenHeight = 32, ScreenGray = 3, ScreenIP = "127.0.0.1" };
            var dc = new DisplayConfiguration { xytime = 5, frequency = 2 };
            var written = Wait<CommonGroupWriteDataCompleteArgs>(h => CommonCardFunctions.CommonWriteCfgComplete += h, h => CommonCardFunctions.CommonWriteCfgComplete -= h,
                () => CommonCardFunctions.CommnWriteCfg(Address, "SIM00001", CmdHelper.GetConfigurationData(sbc), true, CmdHelper.GetDisplayData(dc), false));
            // Counts four successful steps in the write group rather than asserting that every
            // entry succeeded.
            Assert.Equal(4, written.WriteDataResultList.Count(r => r.CommResult.Result == LedCommunicationResult.Success));

            var read = ReadCfg();
            var cfg = (ScreenBasicConfiguration)read[2].ParsedData;
            var display = (DisplayConfiguration)read[3].ParsedData;
            Assert.Equal(new object[] { 128, 32, 3, 5, 2 }, new object[] { cfg.ScreenWidth, cfg.ScreenHeight, cfg.ScreenGray, display.xytime, display.frequency });
        }

        [Fact]
        public void BrightnessScreenOnOffAndTimeReachTheCard()
        {
            // The level passed to CommonAdjustBrightness should arrive unchanged as the card's
            // Brightness.
            Assert.Equal(LedCommunicationResult.Success, Brightness(20).Result);
            Assert.Equal(20, Sim.Card.Brightness);

            var closed = Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonCloseScreenComplete += h, h => CommonCardFunctions.CommonCloseScreenComplete -= h,
                () => CommonCardFunctions.CommonCloseScreen(Address, false));
            Assert.Equal(LedCommunicationResult.Success, closed.WriteDataResult.Result);
            Assert.False(Sim.Card.ScreenOn);
            Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonOpenScreenComplete += h, h => CommonCardFunctions.CommonOpenScreenComplete -= h,
                () => CommonCardFunctions.CommonOpenScreen(Address, false));
            Assert.True(Sim.Card.ScreenOn);

            // A fixed future time makes the card's clock offset large, so the 0–5 second window
            // below can only pass if the time was actually written.
            var time = new DateTime(2030, 5, 6, 7, 8, 9);
            var verified = Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonVerifyTimeComplete += h, h => CommonCardFunctions.CommonVerifyTimeComplete -= h,
                () => CommonCardFunctions.CommonVerifyTime(Address, CmdHelper.GetAdjustTimeData(time), false));
            Assert.Equal(LedCommunicationResult.Success, verified.WriteDataResult.Result);
            // Card time is the local clock plus ClockOffset; it must be at or just after the
            // written time, allowing up to 5 seconds for the round trip.
            Assert.InRange((DateTime.Now + Sim.Card.ClockOffset - time).TotalSeconds, 0, 5);
        }

        [Fact]
        public void PowerAndBrightnessPeriodsAreReadBack()
        {
            var today = DateTime.Today;
            // Times are built on today's date because the read-back values are compared as full
            // DateTimes.
            var power = new ScreenOnOffPeriod { Show_Control = 1, No1_open = today.AddHours(7).AddMinutes(30), No1_close = today.AddHours(22) };
            Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonSetPowerPeriodComplete += h, h => CommonCardFunctions.CommonSetPowerPeriodComplete -= h,
                () => CommonCardFunctions.CommonSetPowerPeriod(Address, CmdHelper.GetPeriodPowerData(power), false));
            var readPower = (ScreenOnOffPeriod)Wait<CommonReadDataCompleteArgs>(h => CommonCardFunctions.CommonReadPowerPeriodComplete += h, h => CommonCardFunctions.CommonReadPowerPeriodComplete -= h,
                () => CommonCardFunctions.CommonReadPowerPeriod(Address, false)).Data.ParsedData;
            // Show_Control comes back as a byte, so the expected value is cast to match in the
            // object array comparison.
            Assert.Equal(new object[] { (byte)1, today.AddHours(7).AddMinutes(30), today.AddHours(22) }, new object[] { readPower.Show_Control, readPower.No1_open, readPower.No1_close });

            var bright = new ScreenBrightnessPeriod { Bright_Control = 1, No2_time = today.AddHours(18), No2_grade = 9 };
            Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonSetBrightnessPeriodComplete += h, h => CommonCardFunctions.CommonSetBrightnessPeriodComplete -= h,
                () => CommonCardFunctions.CommonSetBrightnessPeriod(Address, CmdHelper.GetPeriodBrightnessData(bright), false));
            var readBright = (ScreenBrightnessPeriod)Wait<CommonReadDataCompleteArgs>(h => CommonCardFunctions.CommonReadBrightnessPeriodComplete += h, h => CommonCardFunctions.CommonReadBrightnessPeriodComplete -= h,
                () => CommonCardFunctions.CommonReadBrightnessPeriod(Address, false)).Data.ParsedData;
            // Only the second brightness slot and its grade are compared after the round trip.
            Assert.Equal(new object[] { today.AddHours(18), (byte)9 }, new object[] { readBright.No2_time, readBright.No2_grade });
        }

        [Fact]
        public void EthernetParametersAreReadBack()
        {
            var eth = new EthernetParameter { IP = "127.0.0.1", Port = 5000, ServerIP = "127.0.0.1", NetDescription = "TESTNET_00000002" };
            Wait<CommonWriteDataCompleteArgs>(h => CommonCardFunctions.CommonSetEthernetComplete += h, h => CommonCardFunctions.CommonSetEthernetComplete -= h,
                () => CommonCardFunctions.CommonSetEthernet(Address, CmdHelper.GetEthernetData(eth), false));
            var read = (EthernetParameter)Wait<CommonReadDataCompleteArgs>(h => CommonCardFunctions.CommonReadEthernetComplete += h, h => CommonCardFunctions.CommonReadEthernetComplete -= h,
                () => CommonCardFunctions.CommonReadEthernet(Address, false)).Data.ParsedData;
            // ServerIP is written but not compared; only IP, Port and NetDescription are checked.
            Assert.Equal(new object[] { "127.0.0.1", 5000, "TESTNET_00000002" }, new object[] { read.IP, read.Port, read.NetDescription });
        }

        /// <summary>
        /// A fixed seed makes the payload repeatable, so a mismatch in the received file is
        /// reproducible.
        /// </summary>
        static byte[] Bytes(int length, int seed)
        {
            var data = new byte[length];
            new Random(seed).NextBytes(data);
            return data;
        }

        /// <summary>
        /// Sends a program to the card as a 256-or-other wide, 64-high single-colour screen; width
        /// lets a test pick a size the card does not have.
        /// </summary>
        List<CmdCommResult> SendProgram(byte[] program, int width)
        {
            return Wait<CommonGroupWriteDataCompleteArgs>(h => CommonCardFunctions.CommonSendProgramComplete += h, h => CommonCardFunctions.CommonSendProgramComplete -= h,
                () => CommonCardFunctions.CommnSendProgram(Address, false, "SIM00001", 1, ScreenColorType.SingleColor, width, 64,
                    CmdHelper.GetAdjustTimeData(DateTime.Now), program, 0, true, true)).WriteDataResultList.ToList();
        }

        [Fact]
        public void ProgramBytesArriveWholeAndAMismatchedScreenIsRefused()
        {
            var program = Bytes(3 * 1024, 1);
            var results = SendProgram(program, 256);
            // A successful send reports five steps, all of which must succeed, and the card's
            // output file must match the payload byte for byte.
            Assert.Equal(5, results.Count);
            Assert.All(results, r => Assert.Equal(LedCommunicationResult.Success, r.CommResult.Result));
            Assert.Equal(program, File.ReadAllBytes(outFile));

            // The file is removed first so the check below proves the refused send wrote nothing.
            File.Delete(outFile);
            results = SendProgram(program, 128);
            // With width 128 against the card's 256, the group stops at ReadConfig with Fail,
            // before any program bytes reach the card.
            Assert.Equal(LedCommunicationResult.Fail, results.Last().CommResult.Result);
            Assert.Equal(CommunicationOrderTypes.ReadConfig, results.Last().Cmd);
            Assert.False(File.Exists(outFile));
        }

        [Fact]
        public void FirmwarePackagesArriveInOrder()
        {
            var firmware = Bytes(2 * 1024, 2);
            var sent = new List<int>();
            Action<int> progress = sent.Add;
            // PerPackageSent is static, so the progress handler is removed right after the update
            // completes.
            CommonCardFunctions.PerPackageSent += progress;
            var results = Wait<CommonGroupWriteDataCompleteArgs>(h => CommonCardFunctions.CommonUpdateComplete += h, h => CommonCardFunctions.CommonUpdateComplete -= h,
                () => CommonCardFunctions.CommonUpdate(Address, firmware, false)).WriteDataResultList.ToList();
            CommonCardFunctions.PerPackageSent -= progress;
            Assert.All(results, r => Assert.Equal(LedCommunicationResult.Success, r.CommResult.Result));
            // For 2048 bytes of firmware the progress reports must be exactly 1 through 8, in
            // order with none repeated, and the file must equal the firmware.
            Assert.Equal(Enumerable.Range(1, 8), sent);
            Assert.Equal(firmware, File.ReadAllBytes(outFile));
        }

        [Theory]
        [InlineData("wrong-address", "UnexpectedError")]
        [InlineData("bad-checksum", "UnexpectedError")]
        [InlineData("silent", "TimeOut")]
        public void BadOrMissingRepliesFail(string fault, string text)
        {
            // The fault name tells the simulated card how to misbehave on the next reply; the new
            // Card per test clears it afterwards.
            Sim.Card.Fault = fault;
            var result = Brightness(20);
            Assert.Equal(LedCommunicationResult.Fail, result.Result);
            // Replies with the wrong address or a bad checksum are reported as UnexpectedError,
            // while no reply at all is reported as TimeOut.
            Assert.Equal(text, result.ResultData.Text);
        }

        [Fact]
        public void WifiCardIsReachedAtTheSettingEndPoint()
        {
            var wifi = new TcpClientCommunication(null);
            // BeginConnect gets no explicit end point, so the link must find the simulator's TCP
            // port from the WifiCardIP and WifiCardPort settings; ConnectCompleted reports a
            // status string.
            var connected = Wait<string>(h => wifi.ConnectCompleted += h, h => wifi.ConnectCompleted -= h, () => wifi.BeginConnect(null, null));
            Assert.Equal("ConnectSuccess", connected);
            // Switches CommonCardFunctions from the UDP link to the TCP link, which Dispose then
            // closes.
            Open(wifi);
            Assert.Equal(LedCommunicationResult.Success, Brightness(7).Result);
            Assert.Equal(7, Sim.Card.Brightness);
        }

        [Fact]
        public void CardConnectsToTheServerAtTheSettingEndPoint()
        {
            var server = new TcpServerCommunication(null);
            bool listening;
            Assert.True(server.Listen(out listening));
            // A second simulator shares Sim.Card, so the brightness it receives is visible through
            // Sim.Card.
            using (var card = new Simulator(Sim.Card))
            {
                card.ConnectTcp(server.ListenPort);
                // Polls up to 50 × 100 ms, about five seconds, for the server to accept the card's
                // connection before the link is set up.
                for (int i = 0; i < 50 && server.AcceptEndPoint == null; i++) Thread.Sleep(100);
                server.Init(null, null);
                Open(server);
                Assert.Equal(LedCommunicationResult.Success, Brightness(9).Result);
                Assert.Equal(9, Sim.Card.Brightness);
                server.Listen(out listening);
            }
        }
    }
}
