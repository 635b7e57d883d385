/*
 * Treats one or more serial ports as a single transport. Init stores port names, and Connect opens
 * each of them, or every port the system reports when none were given. Send writes the same bytes
 * to every open port, and bytes arriving on any port are passed up through OnDataReceived. Close
 * detaches and closes the ports and forgets them. Status text goes to the callback given to the
 * constructor.
 */
using LEDCommon;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace LEDCommunication
{
    public class SerialportCommunication : CommunicationBase
    {
        public bool IsConnect { get { return isConnect; } private set { isConnect = value; } }
        /// <summary>
        /// Ports created by the last Connect; Send and Close iterate this list.
        /// </summary>
        private System.Collections.Generic.List<SerialPort> myserialport = new System.Collections.Generic.List<SerialPort>();
        /// <summary>
        /// Names given to Init; when it is empty, Connect uses the system's port list instead.
        /// </summary>
        private System.Collections.Generic.List<string> PortNames = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> PortNamesDefault = new System.Collections.Generic.List<string>();
        private bool isConnect = false;
        /// <summary>
        /// Callback taking three message parts; its return value is ignored, and a null callback
        /// drops the messages.
        /// </summary>
        private Func<object, object, object, object> outFunc;
        public SerialportCommunication(Func<object, object, object, object> func)
        {
            outFunc = func;
        }
        /// <summary>
        /// Replaces the stored names rather than adding to them; an empty array makes the next
        /// Connect use every system port.
        /// </summary>
        public void Init(string[] coms)
        {
            PortNames.Clear();
            foreach (string com in coms)
            {
                PortNames.Add(com);
            }

        }
        /// <summary>
        /// Serial ports have no listening mode: this only reports IsConnect, shows a not-supported
        /// message and returns true.
        /// </summary>
        public override bool Listen(out bool isconnect)
        {
            isconnect = IsConnect;
            ShowMessage("SerialPort Not Support Yet...", " ", " ");
            return true;
        }
        /// <summary>
        /// Returns false if any port failed to open, but ports that did open stay open and listed.
        /// error joins the failure messages with no separator, or is "no com" when there are no
        /// names at all, in which case the result is still true.
        /// </summary>
        public override bool Connect(out string error)
        {
            bool resault = true;
            error = null;
            List<string> portList = new List<string>();
            portList.Clear();
            if (PortNames.Count == 0)
            {
                PortNamesDefault.Clear();
                string[] names = SerialPort.GetPortNames();
                for (int i = 0; i < names.Length; i++)
                {
                    string each = names[i];
                    PortNamesDefault.Add(each);
                }
                portList.AddRange(PortNamesDefault.ToArray());
            }
            else
            {
                portList.AddRange(PortNames.ToArray());
            }
            myserialport.Clear();
            if (portList.Count == 0)
            {
                error = ("no com");
            }
            else
            {
                foreach (string portname in portList)
                {
                    // The match is case-sensitive, so a name such as "com3" is skipped without any
                    // message.
                    if (portname.Contains("COM"))
                    {
                        // No baud rate, parity or other settings are set, so the SerialPort
                        // defaults apply.
                        SerialPort serialPort = new SerialPort();
                        serialPort.PortName = portname;
                        serialPort.DataReceived += serialPort_DataReceived;
                        // The port is listed even if Open then fails; Send and Close skip it
                        // because IsOpen is false.
                        myserialport.Add(serialPort);
                        if (!serialPort.IsOpen)
                        {
                            try
                            {
                                serialPort.Open();
                                Logger.Log(string.Format("{0} Open Success", portname));
                            }
                            catch (Exception e)
                            {
                                error += (e.Message);
                                Logger.Log(string.Format("{0} Open Fail:{1}", portname, e.Message));
                                resault = false;
                            }

                        }

                    }
                }
            }
            return resault;
        }



        /// <summary>
        /// Closes only ports that are open, detaching the receive handler first, then empties the
        /// list. With no ports, error is "no com" yet the result stays true.
        /// </summary>
        public override bool Close(out string error)
        {
            bool resault = true;
            error = null;
            if (myserialport.Count > 0)
            {
                foreach (SerialPort port in myserialport)
                {
                    if (port.IsOpen)
                    {
                        port.DataReceived -= serialPort_DataReceived;
                        try
                        {
                            port.Close();
                            Logger.Log(string.Format("{0} Close Success", port.PortName));
                        }
                        catch (Exception e)
                        {
                            Logger.Log(string.Format("{0} Close Fail:{1}", port.PortName, e.Message));
                            error += (e.Message);
                            resault = false;
                        }

                    }
                }
                myserialport.Clear();
            }
            else
            {
                error = "no com";
            }
            return resault;
        }

        /// <summary>
        /// Runs on a SerialPort worker thread, so DataReceived subscribers are called on that
        /// thread too. It hands up whatever bytes are buffered at that moment, which may be part of
        /// a message or several messages. Failures are logged, not rethrown.
        /// </summary>
        public void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
            try
            {
                byte[] buf = new byte[sp.BytesToRead];
                sp.Read(buf, 0, sp.BytesToRead);
                if (buf != null)
                {
                    OnDataReceived(buf);
                }
                else
                {
                    Logger.Log(string.Format("{0} Receive Empty Package", sp.PortName));
                }

            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("{0} Error->{1}", sp.PortName, ex.Message));
            }
        }

        /// <summary>
        /// Null data is ignored; otherwise the block is logged with destination "COM" and then
        /// written.
        /// </summary>
        public override void Send(byte[] data)
        {
            if (data == null)
            {
                return;
            }
            if (CommLog != null) CommLog.WriteLine("COM", data);
            myserialport_send(data);

        }
        /// <summary>
        /// Writes synchronously to each open port in turn; a failure on one port is logged and the
        /// remaining ports still receive the data.
        /// </summary>
        public void myserialport_send(byte[] bt)
        {
            if (myserialport.Count > 0)
            {
                foreach (SerialPort port in myserialport)
                {
                    if (port.IsOpen)
                    {
                        try
                        {
                            port.Write(bt, 0, bt.Length);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(string.Format("{0} Error->{1}", port.PortName, ex.Message));
                        }


                    }
                }
            }
        }


        private void ShowMessage(object objMaster, object objSlave, object objStatus)
        {
            if (outFunc != null)
            {
                outFunc(objMaster, objSlave, objStatus);
            }
        }
    }
}
