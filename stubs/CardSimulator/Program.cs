// Stands in for the LED controller card on 127.0.0.1: the links the card offers (UDP, the Wi-Fi
// card's TCP server, a TCP client to the PC's server, a serial line) all feed one Card.
//
//   mono CardSimulator.exe [--udp PORT] [--tcp-server PORT] [--tcp-client PORT] [--serial PATH]
//                          [--address N] [--out FILE] [--fault silent|bad-checksum|wrong-address]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CardSimulator
{
    /// <summary>
    /// The card's links. Every socket is bound to or connects to 127.0.0.1 only.
    /// </summary>
    public class Simulator : IDisposable
    {
        /// <summary>The card the links answer for; may be replaced while they run.</summary>
        public Card Card { get; set; }
        private readonly List<IDisposable> links = new List<IDisposable>();
        private volatile bool stopped;

        public Simulator(Card card)
        {
            Card = card;
        }

        /// <summary>
        /// Answers datagrams on 127.0.0.1:port (0 picks a free port) and returns the port bound.
        /// Replies go to the sender of the request.
        /// </summary>
        public int ServeUdp(int port)
        {
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Add(udp);
            Run(() =>
            {
                byte[] last = null;
                IPEndPoint lastFrom = null;
                DateTime lastTime = DateTime.MinValue;
                while (!stopped)
                {
                    IPEndPoint from = null;
                    byte[] datagram;
                    try { datagram = udp.Receive(ref from); }
                    catch (Exception) { if (stopped) return; continue; }
                    var buffer = new List<byte>(datagram);
                    byte[] frame;
                    while ((frame = Card.TakeFrame(buffer)) != null)
                    {
                        // The PC sends each frame once from every local address it bound. The same
                        // bytes from another sender within 150 ms are one request; genuine resends
                        // come from the same socket and at least 200 ms apart.
                        bool copy = last != null && !from.Equals(lastFrom) && (DateTime.Now - lastTime).TotalMilliseconds < 150 && Same(frame, last);
                        last = frame;
                        lastFrom = from;
                        lastTime = DateTime.Now;
                        if (copy) continue;
                        byte[] reply = Card.Handle(frame);
                        if (reply != null) udp.Send(reply, reply.Length, from);
                    }
                }
            });
            return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// Listens on 127.0.0.1:port like the Wi-Fi card (the PC connects for each operation) and
        /// returns the port bound.
        /// </summary>
        public int ServeTcp(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Add(listener.Server);
            Run(() =>
            {
                while (!stopped)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    Add(client);
                    Run(() => { Serve(client.GetStream()); client.Close(); });
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Connects to the PC's server on 127.0.0.1:port and serves the connection; when it is
        /// refused or closed, tries again every second. Sends nothing of its own.
        /// </summary>
        public void ConnectTcp(int port)
        {
            Run(() =>
            {
                while (!stopped)
                {
                    var client = new TcpClient();
                    Add(client);
                    try
                    {
                        client.Connect(IPAddress.Loopback, port);
                        Serve(client.GetStream());
                    }
                    catch (Exception) { }
                    client.Close();
                    if (!stopped) Thread.Sleep(1000);
                }
            });
        }

        /// <summary>
        /// Serves a serial line on a device path, e.g. the card end of a pty pair. The line is put
        /// in raw mode with stty first.
        /// </summary>
        public void ServeSerial(string path)
        {
            try
            {
                Process.Start(new ProcessStartInfo("stty", "-F " + path + " raw -echo") { UseShellExecute = false }).WaitForExit();
            }
            catch (Exception) { }
            var line = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Add(line);
            Run(() => Serve(line));
        }

        /// <summary>
        /// Reads a byte stream, answers every whole frame in it and skips anything else (such as
        /// the PC server's greeting). Each reply goes out in one write.
        /// </summary>
        private void Serve(Stream stream)
        {
            var buffer = new List<byte>();
            var chunk = new byte[4096];
            while (!stopped)
            {
                int n;
                try { n = stream.Read(chunk, 0, chunk.Length); }
                catch (Exception) { return; }
                if (n <= 0) return;
                for (int i = 0; i < n; i++) buffer.Add(chunk[i]);
                byte[] frame;
                while ((frame = Card.TakeFrame(buffer)) != null)
                {
                    byte[] reply = Card.Handle(frame);
                    if (reply == null) continue;
                    try
                    {
                        stream.Write(reply, 0, reply.Length);
                        stream.Flush();
                    }
                    catch (Exception) { return; }
                }
            }
        }

        public void Dispose()
        {
            stopped = true;
            lock (links)
            {
                foreach (var link in links)
                {
                    try { link.Dispose(); } catch (Exception) { }
                }
                links.Clear();
            }
        }

        private void Add(IDisposable link)
        {
            lock (links) links.Add(link);
        }

        private static void Run(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private static bool Same(byte[] a, byte[] b)
        {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++) if (a[i] != b[i]) return false;
            return true;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int udp = -1, tcpServer = -1, tcpClient = -1, address = 1;
            string serial = null, outFile = null, fault = null;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string value = i + 1 < args.Length ? args[i + 1] : null;
                    switch (args[i])
                    {
                        case "--udp": udp = int.Parse(value); i++; break;
                        case "--tcp-server": tcpServer = int.Parse(value); i++; break;
                        case "--tcp-client": tcpClient = int.Parse(value); i++; break;
                        case "--serial": serial = value; i++; break;
                        case "--address": address = int.Parse(value); i++; break;
                        case "--out": outFile = value; i++; break;
                        case "--fault": fault = value; i++; break;
                        default: throw new ArgumentException(args[i]);
                    }
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine("usage: CardSimulator [--udp PORT] [--tcp-server PORT] [--tcp-client PORT] [--serial PATH] [--address N] [--out FILE] [--fault silent|bad-checksum|wrong-address]");
                return 2;
            }
            var card = new Card(address, udp > 0 ? udp : 4612, tcpClient > 0 ? tcpClient : 6666) { OutFile = outFile, Fault = fault, Log = Console.Out };
            var simulator = new Simulator(card);
            if (udp >= 0) Console.WriteLine("udp 127.0.0.1:{0}", simulator.ServeUdp(udp));
            if (tcpServer >= 0) Console.WriteLine("tcp server 127.0.0.1:{0}", simulator.ServeTcp(tcpServer));
            if (tcpClient >= 0)
            {
                simulator.ConnectTcp(tcpClient);
                Console.WriteLine("tcp client to 127.0.0.1:{0}", tcpClient);
            }
            if (serial != null)
            {
                simulator.ServeSerial(serial);
                Console.WriteLine("serial {0}", serial);
            }
            Console.WriteLine("card address {0}", address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
