// Stands in for the LED controller card: it keeps the card's settings in memory and answers the
// frames the PC software sends, the way the card does on its serial, UDP and TCP links.
// Wire format (both directions): AA 99 55 | 00 00 | address(2) | cmd(1) | len(2) | data | check(2) | 0A 0D,
// integers little-endian, check = minus the byte sum of reserved..data. A reply carries the card's
// own address, the request's command and data = [status][payload]. Command codes and status values
// come from the one table in LEDCommon (CommunicationOrderTypes, LedCmdParseResult).
using System;
using System.Collections.Generic;
using System.IO;
using LEDCommon;

namespace CardSimulator
{
    /// <summary>
    /// Card state and frame handling. Handle takes one whole request frame and returns the reply
    /// frame, or null when the card stays silent (bad checksum, another card's address, fault "silent").
    /// </summary>
    public class Card
    {
        public static readonly byte[] Header = { 0xAA, 0x99, 0x55 };
        public const int BroadcastAddress = 0xFFFF;
        public const int PackageSize = 256;

        private readonly object syncRoot = new object();

        /// <summary>The card's own address (FJ).</summary>
        public int Address { get; set; }
        /// <summary>Each completed program, firmware or font transfer is written to this file.</summary>
        public string OutFile { get; set; }
        /// <summary>"silent", "bad-checksum" or "wrong-address"; null answers normally.</summary>
        public string Fault { get; set; }
        /// <summary>Receives one line per frame in and out; null logs nothing.</summary>
        public TextWriter Log { get; set; }

        // Kept state; a read returns what was last written, or the default set in Reset.
        public byte[] Config;            // 68 bytes, ReadConfig / OnlineConfig
        public byte[] Display;           // ReadDisplayConfig / SetDisplayConfig
        public byte[] PowerPeriods;      // 17 bytes
        public byte[] BrightnessPeriods; // 13 bytes
        public byte[] Ethernet;          // 67 bytes
        public byte[] CardInfo;          // 19 bytes: agent(2) card no.(8) version(4) serial(5)
        public byte[] WifiSSID;
        public byte[] WifiPassword;
        public byte[] UserPassword;
        public byte[] WifiSTA;
        public int Brightness;
        public bool ScreenOn;
        public TimeSpan ClockOffset;     // card clock = host clock + offset
        public byte[] LastTransfer;      // bytes of the last completed transfer

        private int transferCmd = -1;    // TotalBags command of the transfer in progress
        private byte[] transferData;
        private int transferCount;
        private int transferNext;        // index of the next package expected

        public Card(int address, int udpPort, int serverPort)
        {
            Address = address;
            Reset(udpPort, serverPort);
        }

        /// <summary>
        /// Factory defaults. The card reports 127.0.0.1 endpoints, so a config read copied into the
        /// PC's screen keeps it talking to this simulator.
        /// </summary>
        public void Reset(int udpPort, int serverPort)
        {
            var cfg = new List<byte>();
            cfg.AddRange(Int(Address, 2));
            cfg.AddRange(Int(256, 2));               // width
            cfg.AddRange(Int(64, 2));                // height
            cfg.Add(0);                              // colour: single
            cfg.Add(1);                              // gray
            cfg.AddRange(new byte[2]);               // reserved
            cfg.AddRange(new byte[] { 127, 0, 0, 1 });
            cfg.AddRange(Int(udpPort, 2));
            cfg.AddRange(new byte[] { 255, 255, 255, 0 });
            cfg.AddRange(new byte[] { 127, 0, 0, 1 }); // gateway
            cfg.AddRange(new byte[] { 127, 0, 0, 1 }); // server IP
            cfg.AddRange(Int(serverPort, 2));
            cfg.AddRange(new byte[] { 0x00, 0x0E, 0x1E, 0x2E, 0x00, 0x01 });
            cfg.AddRange(new byte[3 + 29]);          // baud rate, reserved
            Config = cfg.ToArray();

            var display = new List<byte> { 0, 0, 0, 0, 0, 0, 0 };
            display.AddRange(Int(1, 2));             // display number
            display.AddRange(new byte[] { 0, 0 });   // shift, transport
            display.AddRange(new byte[5]);           // reserved
            display.AddRange(new byte[] { 16, 0, 10 }); // scan number, snake time, table length
            display.AddRange(new byte[] { 0x00, 0x00, 0xFF, 0x00, 0x01, 0x00, 0x01, 0xFF, 0x00, 0x02 });
            Display = display.ToArray();

            PowerPeriods = new byte[17];
            BrightnessPeriods = new byte[] { 0, 0, 0, 31, 0, 0, 31, 0, 0, 31, 0, 0, 31 };

            var eth = new List<byte> { 0x55, 0, 0 };
            eth.AddRange(new byte[] { 127, 0, 0, 1 });
            eth.AddRange(new byte[] { 255, 255, 255, 0 });
            eth.AddRange(new byte[] { 127, 0, 0, 1 });
            eth.AddRange(new byte[] { 127, 0, 0, 1 });
            eth.AddRange(new byte[] { 0x00, 0x0E, 0x1E, 0x2E, 0x00, 0x01 });
            eth.AddRange(Int(udpPort, 2));
            eth.Add(0);                              // client
            eth.AddRange(new byte[] { 127, 0, 0, 1 });
            eth.AddRange(Int(serverPort, 2));
            eth.Add(20);                             // heartbeat
            eth.AddRange(Ascii("WLPNET_0000_0001"));
            eth.AddRange(new byte[16]);
            Ethernet = eth.ToArray();

            var info = new List<byte>();
            info.AddRange(Ascii("01"));
            info.AddRange(Ascii("SIM00001"));
            info.AddRange(Ascii("V1.0"));
            info.AddRange(Ascii("00001"));
            CardInfo = info.ToArray();

            WifiSSID = Ascii("LED-001");
            WifiPassword = Ascii("12345678");
            UserPassword = Ascii("12345678");
            WifiSTA = new byte[0];
            Brightness = 32;
            ScreenOn = true;
            ClockOffset = TimeSpan.Zero;
            transferCmd = -1;
        }

        /// <summary>
        /// Takes the first whole frame out of a receive buffer. Bytes before a header, and frames
        /// whose ender is wrong, are dropped. Returns null while the frame is still incomplete.
        /// </summary>
        public static byte[] TakeFrame(List<byte> buffer)
        {
            while (true)
            {
                int start = IndexOfHeader(buffer);
                if (start < 0)
                {
                    // Keep the last two bytes; they may be the start of a header.
                    if (buffer.Count > 2) buffer.RemoveRange(0, buffer.Count - 2);
                    return null;
                }
                buffer.RemoveRange(0, start);
                if (buffer.Count < 10) return null;
                int len = buffer[8] | (buffer[9] << 8);
                int total = 14 + len;
                if (buffer.Count < total) return null;
                if (buffer[total - 2] == 0x0A && buffer[total - 1] == 0x0D)
                {
                    byte[] frame = buffer.GetRange(0, total).ToArray();
                    buffer.RemoveRange(0, total);
                    return frame;
                }
                buffer.RemoveAt(0);
            }
        }

        private static int IndexOfHeader(List<byte> buffer)
        {
            for (int i = 0; i + 2 < buffer.Count; i++)
            {
                if (buffer[i] == Header[0] && buffer[i + 1] == Header[1] && buffer[i + 2] == Header[2]) return i;
            }
            return -1;
        }

        /// <summary>
        /// Answers one frame as returned by TakeFrame (starting at the header).
        /// </summary>
        public byte[] Handle(byte[] frame)
        {
            lock (syncRoot)
            {
                int len = frame[8] | (frame[9] << 8);
                int fj = frame[5] | (frame[6] << 8);
                int cmd = frame[7];
                int sum = 0;
                for (int i = 3; i < 10 + len; i++) sum += frame[i];
                int check = frame[10 + len] | (frame[11 + len] << 8);
                if (((sum + check) & 0xFFFF) != 0)
                {
                    Write("drop cmd=0x{0:X2}: bad checksum", cmd);
                    return null;
                }
                if (fj != Address && fj != BroadcastAddress)
                {
                    Write("drop cmd=0x{0:X2}: address {1} is not mine ({2})", cmd, fj, Address);
                    return null;
                }
                byte[] data = new byte[len];
                Array.Copy(frame, 10, data, 0, len);
                byte[] payload;
                LedCmdParseResult status = Execute(cmd, data, out payload);
                Write("in cmd=0x{0:X2} fj={1} len={2} -> status=0x{3:X2} payload={4}", cmd, fj, len, (int)status, payload.Length);
                if (Fault == "silent") return null;
                byte[] reply = BuildReply(Fault == "wrong-address" ? Address + 1 : Address, cmd, status, payload);
                if (Fault == "bad-checksum") reply[reply.Length - 4] ^= 0x01;
                return reply;
            }
        }

        /// <summary>
        /// Applies one command to the state; the status byte and payload of the reply come back.
        /// </summary>
        private LedCmdParseResult Execute(int cmd, byte[] data, out byte[] payload)
        {
            payload = new byte[0];
            switch ((CommunicationOrderTypes)cmd)
            {
                case CommunicationOrderTypes.CheckOnline:
                case CommunicationOrderTypes.TestDisplay:
                case CommunicationOrderTypes.AbnormalRecover:
                    break;
                case CommunicationOrderTypes.ReadConfig: payload = Config; break;
                case CommunicationOrderTypes.OnlineConfig: return Store(ref Config, data, 68);
                case CommunicationOrderTypes.FactoryConfig:
                    Reset(Int(Config, 14), Int(Config, 28));
                    break;
                case CommunicationOrderTypes.ReadDisplayConfig: payload = Display; break;
                case CommunicationOrderTypes.SetDisplayConfig: return Store(ref Display, data, 19);
                case CommunicationOrderTypes.ReadScreenOnOffPeriod: payload = PowerPeriods; break;
                case CommunicationOrderTypes.ScreenOnOffTiming: return Store(ref PowerPeriods, data, 17);
                case CommunicationOrderTypes.ReadScreenBrightnessPeriod: payload = BrightnessPeriods; break;
                case CommunicationOrderTypes.ScreenBrightnessTiming: return Store(ref BrightnessPeriods, data, 13);
                case CommunicationOrderTypes.ReadEthernetParameter: payload = Ethernet; break;
                case CommunicationOrderTypes.SetEthernetParameter: return Store(ref Ethernet, data, 51);
                case CommunicationOrderTypes.ReadCardInfo: payload = CardInfo; break;
                case CommunicationOrderTypes.WriteCardInfo: return Store(ref CardInfo, data, 19);
                case CommunicationOrderTypes.SetWifiSSID: return Store(ref WifiSSID, data, 1);
                case CommunicationOrderTypes.SetWifiPWD: return Store(ref WifiPassword, data, 1);
                case CommunicationOrderTypes.SetUserPWD: return Store(ref UserPassword, data, 1);
                case CommunicationOrderTypes.FindUserPWD:
                case CommunicationOrderTypes.ReadUserPWD: payload = UserPassword; break;
                case CommunicationOrderTypes.SetWifiSTA: return Store(ref WifiSTA, data, 1);
                case CommunicationOrderTypes.ReadWifiSTA: payload = WifiSTA; break;
                case CommunicationOrderTypes.OpenScreen: ScreenOn = true; break;
                case CommunicationOrderTypes.CloseScreen: ScreenOn = false; break;
                case CommunicationOrderTypes.AdjustBrightness:
                    if (data.Length != 1) return LedCmdParseResult.Fail;
                    Brightness = data[0];
                    break;
                case CommunicationOrderTypes.VerifyTime:
                    {
                        DateTime time;
                        if (!TryReadTime(data, out time)) return LedCmdParseResult.Fail;
                        ClockOffset = time - DateTime.Now;
                        break;
                    }
                case CommunicationOrderTypes.ReadTime: payload = TimeBytes(DateTime.Now + ClockOffset); break;
                case CommunicationOrderTypes.ProgramTotalBags:
                case CommunicationOrderTypes.CodeUpdateTotalBags:
                case CommunicationOrderTypes.DownloadZikuTotalBags:
                    if (data.Length != 4) return LedCmdParseResult.Fail;
                    transferCmd = cmd;
                    transferCount = Int(data, 1, 3);
                    transferData = new byte[transferCount * PackageSize];
                    transferNext = 0;
                    break;
                case CommunicationOrderTypes.ProgramPerBag:
                case CommunicationOrderTypes.CodeUpdatePerBag:
                case CommunicationOrderTypes.DownloadZikuPerBag:
                    return Package(cmd, data, out payload);
                default:
                    return LedCmdParseResult.Fail;
            }
            return LedCmdParseResult.Ok;
        }

        /// <summary>
        /// Stores one package of the transfer in progress. Packages are taken in order: the reply
        /// acknowledges the index stored, and the PC sends the one after the index acknowledged.
        /// A package past the next expected one is answered with the last index taken, so the PC
        /// goes back to the missing one. The last package writes the whole transfer to OutFile.
        /// </summary>
        private LedCmdParseResult Package(int cmd, byte[] data, out byte[] payload)
        {
            payload = new byte[0];
            if (transferCmd + 1 != cmd || data.Length != 5 + PackageSize || Int(data, 3, 2) != PackageSize) return LedCmdParseResult.Fail;
            int index = Int(data, 0, 3);
            if (index >= transferCount) return LedCmdParseResult.Fail;
            if (index > transferNext)
            {
                if (transferNext == 0) return LedCmdParseResult.Fail;
                payload = Int(transferNext - 1, 3);
                return LedCmdParseResult.Ok;
            }
            Array.Copy(data, 5, transferData, index * PackageSize, PackageSize);
            if (index == transferNext) transferNext++;
            if (index == transferNext - 1 && transferNext == transferCount)
            {
                LastTransfer = transferData;
                if (OutFile != null) File.WriteAllBytes(OutFile, transferData);
                Write("transfer 0x{0:X2} complete: {1} bytes", transferCmd, transferData.Length);
            }
            payload = Int(index, 3);
            return LedCmdParseResult.Ok;
        }

        private LedCmdParseResult Store(ref byte[] field, byte[] data, int minLength)
        {
            if (data.Length < minLength) return LedCmdParseResult.Fail;
            field = data;
            return LedCmdParseResult.Ok;
        }

        public static byte[] BuildReply(int fj, int cmd, LedCmdParseResult status, byte[] payload)
        {
            var frame = new List<byte>(Header);
            frame.AddRange(new byte[2]);
            frame.AddRange(Int(fj, 2));
            frame.Add((byte)cmd);
            frame.AddRange(Int(1 + payload.Length, 2));
            frame.Add((byte)status);
            frame.AddRange(payload);
            int sum = 0;
            for (int i = 3; i < frame.Count; i++) sum += frame[i];
            frame.AddRange(Int(-sum & 0xFFFF, 2));
            frame.Add(0x0A);
            frame.Add(0x0D);
            return frame.ToArray();
        }

        private static bool TryReadTime(byte[] d, out DateTime time)
        {
            time = DateTime.MinValue;
            if (d.Length != 8) return false;
            try
            {
                time = new DateTime(d[0] * 100 + d[1], d[2], d[3], d[4], d[5], d[6]);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        public static byte[] TimeBytes(DateTime t)
        {
            return new byte[] { (byte)(t.Year / 100), (byte)(t.Year % 100), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second, (byte)t.DayOfWeek };
        }

        /// <summary>Little-endian, n bytes.</summary>
        public static byte[] Int(int value, int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n; i++) b[i] = (byte)(value >> (8 * i));
            return b;
        }

        public static int Int(byte[] data, int offset, int n = 2)
        {
            int value = 0;
            for (int i = n - 1; i >= 0; i--) value = (value << 8) | data[offset + i];
            return value;
        }

        private static byte[] Ascii(string s)
        {
            return System.Text.Encoding.ASCII.GetBytes(s);
        }

        private void Write(string format, params object[] args)
        {
            var log = Log;
            if (log != null) log.WriteLine(format, args);
        }
    }
}
