/*
 * Builds and parses the byte frames exchanged with an LED control card. Each Get…Data method
 * flattens one settings object into a payload. GenerateCmd wraps that payload as a preamble, the
 * header, two zero reserved bytes, a body from GetCmdBody (address, command, length, data,
 * checksum) and the ender. ParseReply checks a received frame against the same layout using the
 * offset helpers, then returns the card's result code and the rest of the payload. The Parse…Info
 * methods that mirror a Get…Data method read their fields in the order it writes them. No state is
 * kept between calls beyond the static readonly layout widths and marker arrays.
 */
using LEDCommon;
using LEDCommunication;
using LEDTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace LEDCardFunctions
{
    /// <summary>
    /// 发送控制卡指令处理类
    /// </summary>
    public static class CmdHelper
    {
        #region 常量

        //获取字节数组时的辅助类
        /// <summary>
        /// 辅助类：指令长度，1字节
        /// </summary>
        public const int CmdLength = 1;
        /// <summary>
        /// 辅助类：指令数据长度占用长度，2字节
        /// </summary>
        public const int LenOfDataLen = 2;
        /// <summary>
        /// 辅助类：数据校验和占用长度，2字节
        /// </summary>
        public const int LenOfDataCheck = 2;

        #endregion

        #region 辅助内部变量

        /// <summary>
        /// PreHeader is written only by GenerateCmd. ParseReply locates a reply by Header alone, so
        /// a reply does not need to carry the preamble; Header and Ender bound the region whose
        /// length ParseReply checks.
        /// </summary>
        public static readonly byte[] PreHeader = { 0xAA, 0xAA, 0xAA, 0xAA, 0xAA };
        public static readonly byte[] Header = { 0xAA, 0x99, 0x55 };
        public static readonly byte[] Ender = { 0x0A, 0x0D };
        /// <summary>
        /// These widths fix every offset in the frame and payload. The index helpers in the reply
        /// section add them up, so changing one width moves every later field in both building and
        /// parsing.
        /// </summary>
        public static readonly int LenOfFj = 2;   //辅助类：发送方地址占用长度，2字节
        public static readonly int LenOfReserved = 2; //辅助类：预留区长度，2字节
        public static readonly int LenOfPackageNum = 3; //辅助类：包号占用长度，3字节
        public static readonly int LenOfJmPackageCout = 3; //辅助类：节目包个数占用长度，3字节
        public static readonly int LenOfUpdatePackageCount = 3; //辅助类：节目包个数占用长度，3字节
        private static readonly int LenOfWH = 2;  //辅助类：宽高占用长度，2字节
        private static readonly int LenOfBaudRate = 3; //辅助类：波特率占用长度，3字节
        private static readonly int LenOfPort = 2; //辅助类：端口号占用长度，2字节
        private static readonly int LenOfMac = 6; //辅助类：MAC地址占用长度，6字节
        private static readonly int LenOfConfigReserved = 2; //辅助类：基本配置信息预留区占用长度，2字节
        /// <summary>
        /// Minimum payload length ParseConfigInfo accepts; shorter data makes it return null before
        /// any field is read.
        /// </summary>
        private static readonly int LenOfConfigLength = 68; //临时性辅助类：配置信息数据长度，68字节

        /// <summary>
        /// 状态位所占字节数(目前状态位一个字节)!!
        /// </summary>
        public static readonly int LenOfState = 1;

        /// <summary>
        /// 扫描分屏数所占字节数(目前2字节)!!
        /// </summary>
        public static readonly int LenOfDisplayScanNumber = 2;

        /// <summary>
        /// 包数据长度所占字节数!!
        /// </summary>
        public static readonly int LenOfPackageDataLen = 2;

        /// <summary>
        /// 广播ID(65535)
        /// </summary>
        public static readonly int BroadcastFj = 65535;

        /// <summary>
        /// 无效ID(0)
        /// </summary>
        public static readonly int InvalidFj = 0;
        #endregion

        #region 控制卡指令

        #region 校时

        /// <summary>
        /// 获取设置校时需要发送的数据
        /// </summary>
        public static byte[] GetAdjustTimeData(DateTime dt)
        {
            // Eight bytes in this order: the year split as Year/100 then Year%100 so each part
            // fits a byte, then month, day, hour, minute and second, then the day of week as .NET
            // numbers it, Sunday 0 through Saturday 6.
            byte[] data = new byte[8];
            data[0] = (byte)(dt.Year / 100);
            data[1] = (byte)(dt.Year % 100);
            data[2] = (byte)dt.Month;
            data[3] = (byte)dt.Day;
            data[4] = (byte)dt.Hour;
            data[5] = (byte)dt.Minute;
            data[6] = (byte)dt.Second;
            data[7] = (byte)dt.DayOfWeek;
            return data;
        }

        #endregion

        #region 基本配置

        /// <summary>
        /// 获取设置屏基本配置需要发送的数据
        /// </summary>
        public static byte[] GetConfigurationData(ScreenBasicConfiguration sbc)
        {
            // Field order must stay in step with ParseConfigInfo, which reads the same sequence up
            // to the MAC address. The two reserved blocks and the baud-rate field are written as
            // runs of zero bytes whose lengths come from the configuration object.
            List<byte> lstData = new List<byte>();
            //屏地址
            lstData.AddRange(BITools.IntToBytes(sbc.ScreenAddress, LenOfFj, DataType.Byte));
            //屏幕宽
            lstData.AddRange(BITools.IntToBytes(sbc.ScreenWidth, LenOfWH, DataType.Byte));
            //屏幕高
            lstData.AddRange(BITools.IntToBytes(sbc.ScreenHeight, LenOfWH, DataType.Byte));
            //颜色
            lstData.Add((byte)sbc.ScreenColor);
            //前景灰度
            lstData.Add((byte)sbc.ScreenGray);
            //预留区小
            lstData.AddRange(new byte[sbc.ValidReservedLength]);
            //IP地址
            lstData.AddRange(BITools.IPAddressToBytes(sbc.ScreenIP));
            //端口号
            lstData.AddRange(BITools.IntToBytes(sbc.ScreenPort, LenOfPort, DataType.Byte));
            //子网掩码
            lstData.AddRange(BITools.IPAddressToBytes(sbc.ScreenNetMask));
            //网关
            lstData.AddRange(BITools.IPAddressToBytes(sbc.ScreenGateWay));
            //服务器地址
            lstData.AddRange(BITools.IPAddressToBytes(sbc.ScreenServerIP));
            //服务器端口号
            lstData.AddRange(BITools.IntToBytes(sbc.ScreenServerPort, LenOfPort, DataType.Byte));
            //MAC地址
            lstData.AddRange(BITools.MACAddressToBytes(sbc.ScreenMAC));
            //串口波特率
            lstData.AddRange(new byte[sbc.ScreenBaudLength]);
            //预留区大
            lstData.AddRange(new byte[sbc.InvalidReservedLength]);
            return lstData.ToArray();
        }

        #endregion

        #region 显示设置

        /// <summary>
        /// 获取设置显示需要发送的数据
        /// </summary>
        public static byte[] GetDisplayData(DisplayConfiguration dc)
        {
            // Field order here is what ParseDisplayInfo reads back. The scan table comes last
            // because that parser takes everything left in the payload as the table.
            List<byte> lstData = new List<byte>();

            lstData.Add((byte)dc.oepolar);
            lstData.Add((byte)dc.datapolar);
            lstData.Add((byte)dc.colorsequence);
            lstData.Add((byte)dc.xytime);
            lstData.Add((byte)dc.frequency);
            lstData.Add((byte)dc.decode);
            // Split-mode byte: 1 when ByNumOrIntelligence is set, otherwise 2 when DisplayNumber
            // is 5 or more, else 0. For example, false with DisplayNumber 8 gives 2, and false
            // with 4 gives 0. ParseDisplayInfo turns only 1 back into true, so 0 and 2 both read
            // back as false.
            lstData.Add((byte)(dc.st.ByNumOrIntelligence ? 1 : (dc.st.DisplayNumber >= 5) ? 2 : 0));
            lstData.AddRange(BITools.IntToBytes(dc.st.DisplayNumber, LenOfDisplayScanNumber, DataType.Byte));
            lstData.Add((byte)dc.shift);
            lstData.Add((byte)dc.transport);
            // Reserved zero bytes. ParseDisplayInfo skips the same ReservedLength, so both sides
            // must agree on it for the later fields to line up.
            lstData.AddRange(new byte[dc.st.ReservedLength]);
            lstData.Add((byte)dc.st.ScanNumber);
            lstData.Add((byte)dc.st.SnakeTime);
            lstData.Add((byte)dc.st.ScanTableLength);
            lstData.AddRange(ScanTableManage.GetScanTableData(dc.st.ScanTableData));

            return lstData.ToArray();
        }

        #endregion

        #region 定时开关屏

        /// <summary>
        /// 获取定时开关屏需要发送的数据
        /// </summary>
        public static byte[] GetPeriodPowerData(ScreenOnOffPeriod spp)
        {
            // Seventeen bytes: the control byte, then four open/close pairs, each time sent as an
            // hour byte and a minute byte. Only the time of day is sent; the date part is dropped.
            List<byte> lstData = new List<byte>();
            lstData.Add((byte)spp.Show_Control);
            lstData.AddRange(new byte[] { (byte)spp.No1_open.Hour, (byte)spp.No1_open.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No1_close.Hour, (byte)spp.No1_close.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No2_open.Hour, (byte)spp.No2_open.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No2_close.Hour, (byte)spp.No2_close.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No3_open.Hour, (byte)spp.No3_open.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No3_close.Hour, (byte)spp.No3_close.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No4_open.Hour, (byte)spp.No4_open.Minute });
            lstData.AddRange(new byte[] { (byte)spp.No4_close.Hour, (byte)spp.No4_close.Minute });
            return lstData.ToArray();
        }

        #endregion

        #region 定时调亮度

        /// <summary>
        /// 获取定时调亮度需要发送的数据
        /// </summary>
        public static byte[] GetPeriodBrightnessData(ScreenBrightnessPeriod spb)
        {
            // Thirteen bytes: a control flag reduced to 0 or 1, so any nonzero value becomes 1,
            // then four entries of hour, minute and brightness grade.
            List<byte> lstData = new List<byte>();
            lstData.Add((byte)((spb.Bright_Control == 0) ? 0 : 1));
            lstData.AddRange(new byte[] { (byte)spb.No1_time.Hour, (byte)spb.No1_time.Minute });
            lstData.Add(spb.No1_grade);
            lstData.AddRange(new byte[] { (byte)spb.No2_time.Hour, (byte)spb.No2_time.Minute });
            lstData.Add(spb.No2_grade);
            lstData.AddRange(new byte[] { (byte)spb.No3_time.Hour, (byte)spb.No3_time.Minute });
            lstData.Add(spb.No3_grade);
            lstData.AddRange(new byte[] { (byte)spb.No4_time.Hour, (byte)spb.No4_time.Minute });
            lstData.Add(spb.No4_grade);
            return lstData.ToArray();
        }

        #endregion

        #region 设置网络通讯参数

        /// <summary>
        /// 获取设置网络通讯参数需要发送的数据
        /// </summary>
        public static byte[] GetEthernetData(EthernetParameter ethernet)
        {
            // Field order is what ParseEthernetCommResultInfo reads back. That parser reads four
            // bytes per address and six for the MAC, which puts the description at payload offset
            // 35; the reserved tail written after it is not read back.
            List<byte> lst = new List<byte>();
            lst.Add((byte)(ethernet.Sign));
            lst.Add((byte)ethernet.Dhcp);
            lst.Add((byte)ethernet.Protocol);
            lst.AddRange(BITools.IPAddressToBytes(ethernet.IP));
            lst.AddRange(BITools.IPAddressToBytes(ethernet.NetMask));
            lst.AddRange(BITools.IPAddressToBytes(ethernet.GateWay));
            lst.AddRange(BITools.IPAddressToBytes(ethernet.DNS));
            lst.AddRange(BITools.MACAddressToBytes(ethernet.MAC));
            // Port and ServerPort each take two bytes, matching the parser, which advances its
            // index by two after reading each one.
            lst.AddRange(BITools.IntToBytes(ethernet.Port, 2, DataType.Byte));
            lst.Add((byte)ethernet.Client);
            lst.AddRange(BITools.IPAddressToBytes(ethernet.ServerIP));
            lst.AddRange(BITools.IntToBytes(ethernet.ServerPort, 2, DataType.Byte));
            lst.Add((byte)ethernet.HeartBeat);
            // The description is encoded with the system code page, so its byte count depends on
            // the machine. ParseEthernetCommResultInfo reads exactly NetDescriptionLength bytes
            // here, so the encoded text is padded with zeros or cut to that length.
            byte[] desc = Encoding.Default.GetBytes(ethernet.NetDescription);
            Array.Resize(ref desc, EthernetParameter.NetDescriptionLength);
            lst.AddRange(desc);
            lst.AddRange(new byte[ethernet.ReservedLength]);

            return lst.ToArray();
        }

        #endregion
        #region 组包
        /// <param name="len">长度不含包头 包体 包尾</param>
        public static byte[] GenerateCmd(int fj, byte[] cmdData,
            int startIndex, int len,
            CommunicationOrderTypes cmd)
        {

            byte[] buffer;


            //预留区
            byte[] reserved = new byte[LenOfReserved];


            // For a payload of len 3 the frame is 5 + 3 + 2 + (2 + 1 + 2 + 3 + 2) + 2 = 22 bytes:
            // preamble, header, reserved, body, ender. The reserved bytes are zeros and sit
            // outside the checksum GetCmdBody computes.
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(PreHeader, 0, PreHeader.Length);
                //写入包头
                ms.Write(Header, 0, Header.Length);
                //写入预留区
                ms.Write(reserved, 0, reserved.Length);

                //写入包体，返回包体长度
                byte[] body = GetCmdBody(fj, cmdData, startIndex, len, cmd);
                // The body already ends with its own checksum, so only the ender follows it.
                ms.Write(body, 0, body.Length);
                ms.Write(Ender, 0, Ender.Length);

                // The stream is rewound so Read copies the whole frame from its first byte; a Read
                // at the end position would copy nothing.
                ms.Seek(0, SeekOrigin.Begin);

                buffer = new byte[ms.Length];
                ms.Read(buffer, 0, (int)ms.Length);

            }

            return buffer;
        }

        #endregion

        #region 获取数据校验

        /// <summary>
        /// 获取数据校验（字节和的取反+1）
        /// </summary>
        public static int GetDataCheck(byte[] source, int begin, int length)
        {
            // Sums length bytes starting at begin and returns the two's-complement negation of
            // that sum. For bytes 0x01 and 0x02 the sum is 3 and the result is -3, whose low 16
            // bits are 0xFFFD; adding 0xFFFD to the byte sum gives zero modulo 65536.
            int sum = 0;
            for (int i = begin; i < (begin + length); i++)
            {
                sum += source[i];
            }

            sum = ~sum + 1;
            return sum;
        }

        /// <summary>
        /// 获取数据校验（字节和的取反+1）
        /// </summary>
        public static int GetDataCheck(MemoryStream ms, int begin, int end)
        {
            // Saves the stream position, sums end - begin bytes read from begin, then restores the
            // position so a following Write continues where the caller left off. GetCmdBody relies
            // on this to append the checksum after the bytes it summed.
            long pos = ms.Position;
            ms.Position = begin;
            int sum = 0;
            for (int i = 0; i < (end - begin); i++)
            {
                sum += ms.ReadByte();
            }

            sum = ~sum + 1;

            ms.Position = pos;
            return sum;
        }

        #endregion

        #region 获取包体

        /// <summary>
        /// 获取发送数据包的指令体
        /// </summary>
        /// <param name="fj">收发方ID(2bytes)</param>
        /// <param name="cmd">指令(1byte)</param>
        /// <param name="cmdData">指令携带信息</param>
        private static byte[] GetCmdBody(int fj, byte[] cmdData, int startIndex, int len, CommunicationOrderTypes cmd)
        {
            // Body layout: the address (LenOfFj bytes), one command byte, the data length
            // (LenOfDataLen bytes), the data, then a LenOfDataCheck-byte checksum over everything
            // before it in the body.
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                //收发方ID
                byte[] fjData = BITools.IntToBytes(fj, LenOfFj, DataType.Byte);
                ms.Write(fjData, 0, fjData.Length);
                //指令
                ms.WriteByte((byte)cmd);
                //指令携带信息
                int dataLen;
                // A null cmdData sends a zero length field and no data, whatever len says.
                // Otherwise len bytes are copied starting at startIndex, so a slice of a larger
                // buffer can be sent.
                if (null == cmdData)
                {
                    dataLen = 0;
                }
                else
                {
                    dataLen = len;
                }

                byte[] dataLength = BITools.IntToBytes(dataLen, LenOfDataLen, DataType.Byte);
                ms.Write(dataLength, 0, dataLength.Length);
                if (cmdData != null)
                {
                    ms.Write(cmdData, startIndex, dataLen);
                }
                //数据校验
                int dataCheck = GetDataCheck(ms, 0, (int)ms.Length);
                // The checksum covers the whole stream so far: address, command, length and data.
                // The reserved bytes GenerateCmd writes before the body are not included.
                byte[] dcByte = BITools.IntToBytes(dataCheck, LenOfDataCheck, DataType.Byte);
                ms.Write(dcByte, 0, dcByte.Length);

                body = ms.ToArray();
            }
            return body;
        }
        #endregion



        #region 返回命令的辅助方法

        /// <summary>
        /// Distance from the header's first byte to the ender's first byte for a given data length.
        /// With dataLen 1 it is 3 + 2 + 2 + 1 + 2 + 1 + 2 = 13, and ParseReply rejects a reply
        /// whose ender is not exactly that far from the header.
        /// </summary>
        public static int GetLenFromHeaderToEnder(int dataLen)
        {
            return Header.Length + LenOfReserved + LenOfFj + 1 + LenOfDataLen + dataLen + LenOfDataCheck;
        }

        /// <summary>
        /// Offset of the command byte, which comes after the header, reserved bytes and address:
        /// headerIndex + 7 with the current widths.
        /// </summary>
        public static int GetCmdIndex(int headerIndex)
        {
            return headerIndex + Header.Length + LenOfReserved + LenOfFj;
        }

        /// <summary>
        /// First data byte, three bytes past the command byte (the command plus the two-byte length
        /// field), so headerIndex + 10. In a reply this byte holds the result code.
        /// </summary>
        public static int GetDataIndex(int headerIndex)
        {
            return headerIndex + Header.Length + LenOfReserved + LenOfFj + 1 + LenOfDataLen;
        }

        /// <summary>
        /// The checksum sits directly after the data, at headerIndex + 10 + dataLen.
        /// </summary>
        public static int GetDataCheckIndex(int headerIndex, int dataLen)
        {
            return headerIndex + Header.Length + LenOfReserved + LenOfFj + 1 + LenOfDataLen + dataLen;
        }

        /// <summary>
        /// Number of bytes the reply checksum covers, from the reserved bytes through the data: 7 +
        /// dataLen. Unlike the sum in GetCmdBody this includes the reserved bytes, which changes
        /// nothing when they are zero.
        /// </summary>
        public static int GetCheckedDataLen(int dataLen)
        {
            return LenOfReserved + LenOfFj + 1 + LenOfDataLen + dataLen;
        }

        /// <summary>
        /// 从返回数据的头部开始计算读取发送方Fj
        /// </summary>
        public static int GetReadFj(byte[] response, int headerIndex)
        {
            // The address follows the header and reserved bytes, at headerIndex + 5.
            return BITools.BytesToInt(response, headerIndex + Header.Length + LenOfReserved, LenOfFj, DataType.Byte);
        }

        /// <summary>
        /// 从返回数据的头部开始计算数据长度所在位置
        /// </summary>
        public static int GetDataLengthIndex(int headerIndex)
        {
            // The length field follows the command byte, at headerIndex + 8.
            return headerIndex + Header.Length + LenOfReserved + LenOfFj + 1;
        }

        /// <summary>
        /// 根据传入的请求数据的Fj和回复命令中的Fj判断是否可以接受该命令
        /// Fj等于广播或者相等时
        /// </summary>
        public static bool IsReadFjValid(int sendFj, int readFj)
        {
            // Sending to the broadcast address accepts a reply from any address; otherwise the
            // reply's address must equal the one sent to. For example, sent 65535 and read 12
            // passes, while sent 5 and read 12 does not.
            return (sendFj == BroadcastFj || sendFj == readFj);
        }

        /// <summary>
        /// 解析回复命令
        /// </summary>
        public static LedCmdParseResult ParseReply(int sendFj, byte[] response, CommunicationOrderTypes cmd, out byte[] outData, out int readFj)
        {
            // Checks run in a fixed order and the first failure decides the result: header and
            // ender present, length, address, command echo, checksum. readFj is set as soon as the
            // length matches, so callers see the reply's address even when a later check fails.
            // outData stays null unless the checksum passes and there is data beyond the status
            // byte.
            LedCmdParseResult result = LedCmdParseResult.Unknown_Error;
            outData = null; //输出数据，默认为Null
            readFj = InvalidFj; //输出的发送方Fj地址

            // The header is searched from the start but the ender from the end, so the last ender
            // in the buffer is used. The length check then confirms that the two belong to the
            // same frame.
            int headerIndex = BITools.IndexOf(response, Header, 0);
            int enderIndex = -1;
            if (-1 != headerIndex)
            {
                //存在包头
                enderIndex = BITools.LastIndexOf(response, Ender);
            }
            if (-1 != headerIndex && -1 != enderIndex)
            {
                //存在包头包尾
                int dataLen = BITools.BytesToInt(response, GetDataLengthIndex(headerIndex), LenOfDataLen, DataType.Byte); //数据长度
                if ((enderIndex - headerIndex) == GetLenFromHeaderToEnder(dataLen))
                {
                    readFj = GetReadFj(response, headerIndex);
                    if (IsReadFjValid(sendFj, readFj))
                    {
                        if (response[GetCmdIndex(headerIndex)] == (byte)cmd)
                        {
                            // Both sides are masked to 16 bits so that 0xFFFD compares equal to
                            // the negative sum -3.
                            if ((BITools.BytesToInt(response, GetDataCheckIndex(headerIndex, dataLen), LenOfDataCheck, DataType.Byte) & 0xFFFF) == (GetDataCheck(response, headerIndex + Header.Length, GetCheckedDataLen(dataLen)) & 0xFFFF))
                            {
                                int dataIndex = GetDataIndex(headerIndex);
                                // The first data byte is cast directly to LedCmdParseResult, so
                                // when all frame checks pass the card's own status code becomes
                                // the result.
                                result = (LedCmdParseResult)response[dataIndex];
                                // A reply whose data length is 1 carries only the status byte and
                                // leaves outData null. With dataLen 5, the four bytes after the
                                // status are copied out.
                                if (dataLen > LenOfState)
                                {
                                    int dLen = (dataLen - LenOfState); //数据本身长度，去掉结果码占用的第一个字节长度
                                    outData = new byte[dLen];
                                    Buffer.BlockCopy(response, dataIndex + LenOfState, outData, 0, dLen);
                                }

                            }
                            else
                            {
                                result = LedCmdParseResult.Check_Fail;
                            }
                        }
                        else
                        {
                            result = LedCmdParseResult.ReturnCommandMismatch;
                        }
                    }
                    else
                    {
                        result = LedCmdParseResult.Fj_Mismatch;
                    }
                }
                else
                {
                    result = LedCmdParseResult.DataLength_Error;
                }
            }
            else
            {
                result = LedCmdParseResult.Invalid_Data;
            }
            return result;
        }


        /// <summary>
        /// 解析卡状态信息（上下行一致）
        /// </summary>
        public static CardHardwareInfo ParseCardInfo(byte[] data)
        {
            // Needs at least 19 bytes: agent number 2, card number 8, version 4, serial number 5,
            // read in that order. Shorter data returns null and extra bytes are ignored. data must
            // not be null, since its Length is read first.
            int index = 0;
            List<byte> lst = new List<byte>();
            int lenOfAgentNo = 2;
            int lenOfCardNo = 8;
            int lenofVersion = 4;
            int lenofSerialNo = 5;
            if (data.Length < (lenOfAgentNo + lenOfCardNo + lenofVersion + lenofSerialNo))
            {
                //长度错误，数据无效，直接返回
                return null;
            }
            lst.Clear();
            for (int i = 0; i < lenOfAgentNo; i++)
            {
                lst.Add(data[index++]);
            }
            byte[] agentNo = lst.ToArray();
            lst.Clear();
            for (int i = 0; i < lenOfCardNo; i++)
            {
                lst.Add(data[index++]);
            }
            byte[] cardNo = lst.ToArray();
            lst.Clear();
            for (int i = 0; i < lenofVersion; i++)
            {
                lst.Add(data[index++]);
            }
            byte[] version = lst.ToArray();
            lst.Clear();
            for (int i = 0; i < lenofSerialNo; i++)
            {
                lst.Add(data[index++]);
            }
            byte[] serialNo = lst.ToArray();
            CardHardwareInfo chi = new CardHardwareInfo();
            chi.AgentNo = agentNo;
            chi.CardNo = cardNo;
            chi.SerialNo = serialNo;
            chi.Version = version;
            return chi;
        }

        /// <summary>
        /// 解析配置信息
        /// </summary>
        public static ScreenBasicConfiguration ParseConfigInfo(byte[] data)
        {
            // Reads fields in the order GetConfigurationData writes them but stops after the MAC
            // address, leaving the baud-rate and trailing reserved bytes unread. The colour byte
            // is reduced modulo 3 before the cast, so a 4 becomes 1.
            int index = 0;
            if (data.Length < LenOfConfigLength)
            {
                //长度错误，数据无效，直接返回
                return null;
            }
            //fj地址
            ScreenBasicConfiguration sbc = new ScreenBasicConfiguration();
            sbc.ScreenAddress = BITools.BytesToInt(data, index, LenOfFj, DataType.Byte);
            index += LenOfFj;
            //屏幕宽
            sbc.ScreenWidth = BITools.BytesToInt(data, index, LenOfWH, DataType.Byte);
            index += LenOfWH;
            //屏幕高
            sbc.ScreenHeight = BITools.BytesToInt(data, index, LenOfWH, DataType.Byte);
            index += LenOfWH;
            //颜色
            sbc.ScreenColor = (ScreenColorType)(data[index++] % 3);
            //前景灰度
            sbc.ScreenGray = (int)(data[index++]);
            //预留区小
            index += sbc.ValidReservedLength;
            //IP地址
            sbc.ScreenIP = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
            //端口号
            sbc.ScreenPort = BITools.BytesToInt(data, index, LenOfPort, DataType.Byte);
            index += LenOfPort;
            //子网掩码
            sbc.ScreenNetMask = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
            //网关
            sbc.ScreenGateWay = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
            //服务器地址
            sbc.ScreenServerIP = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
            //服务器端口号
            sbc.ScreenServerPort = BITools.BytesToInt(data, index, LenOfPort, DataType.Byte);
            index += LenOfPort;

            //MAC地址
            sbc.ScreenMAC = string.Format("{0}:{1}:{2}:{3}:{4}:{5}",
                                            data[index++].ToString("X2"), data[index++].ToString("X2"),
                                            data[index++].ToString("X2"), data[index++].ToString("X2"),
                                            data[index++].ToString("X2"), data[index++].ToString("X2"));
            return sbc;
        }

        /// <summary>
        /// 解析显示设置
        /// </summary>
        public static DisplayConfiguration ParseDisplayInfo(byte[] data)
        {
            // Reads the layout GetDisplayData writes, and takes the scan table as every byte left
            // after the fixed fields, joined by BtsToStr with commas. Any exception, for example
            // from a payload that is too short, is swallowed, so the caller gets a partly filled
            // object with the later fields left at their defaults.
            int index = 0;
            DisplayConfiguration dc = new DisplayConfiguration();
            try
            {
                //低电平消隐
                dc.oepolar = (OEPolar)data[index++];
                //数据锁存
                dc.datapolar = (DataPolar)data[index++];
                //彩色数据交换
                dc.colorsequence = (ColorSequence)data[index++];
                //扫描时间调整
                dc.xytime = (int)(data[index++]);
                //扫描频率
                dc.frequency = (int)(data[index++]);
                //译码方式
                dc.decode = (Decode)data[index++];
                //分屏方式
                dc.st.ByNumOrIntelligence = (data[index++] == 1) ? true : false;
                //扫描屏数
                dc.st.DisplayNumber = BITools.BytesToInt(data, index, LenOfDisplayScanNumber, DataType.Byte);
                index += LenOfDisplayScanNumber;
                //移位寄存器时钟
                dc.shift = (int)(data[index++]);
                //串行数据传输时钟
                dc.transport = (int)(data[index++]);
                //预留区
                index += dc.st.ReservedLength;
                //扫描模式
                dc.st.ScanNumber = (int)(data[index++]);
                //蛇形时间
                dc.st.SnakeTime = (int)(data[index++]);
                //地址跳转表项数
                dc.st.ScanTableLength = (int)(data[index++]);
                //地址跳转表数据
                dc.st.ScanTableData = BITools.BtsToStr(data, index, data.Length - index, ',');
            }
            catch (Exception)
            {

            }
            return dc;
        }

        /// <summary>
        /// 解析定时开关屏
        /// </summary>
        public static ScreenOnOffPeriod ParsePowerPeriodInfo(byte[] data)
        {
            // Reads the seventeen bytes GetPeriodPowerData writes, giving each time today's date.
            // Hours are taken modulo 24 and minutes modulo 60, so no byte value can make the
            // DateTime constructor throw; an hour byte of 25 becomes 1. A short payload stops at
            // the failing read and returns what was filled so far.
            int index = 0;
            ScreenOnOffPeriod spp = new ScreenOnOffPeriod();
            var now = DateTime.Now;
            try
            {
                spp.Show_Control = data[index++];
                spp.No1_open = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No1_close = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No2_open = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No2_close = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No3_open = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No3_close = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No4_open = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spp.No4_close = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
            }
            catch (Exception)
            {

            }
            return spp;
        }

        /// <summary>
        /// 解析定时调亮度
        /// </summary>
        public static ScreenBrightnessPeriod ParseBrightnessPeriodInfo(byte[] data)
        {
            // Mirrors GetPeriodBrightnessData, with the same modulo clamping and date handling as
            // ParsePowerPeriodInfo. Bright_Control keeps the raw byte rather than the 0 or 1 the
            // writer sends.
            int index = 0;
            ScreenBrightnessPeriod spb = new ScreenBrightnessPeriod();
            var now = DateTime.Now;
            try
            {
                spb.Bright_Control = data[index++];
                spb.No1_time = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spb.No1_grade = data[index++];
                spb.No2_time = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spb.No2_grade = data[index++];
                spb.No3_time = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spb.No3_grade = data[index++];
                spb.No4_time = new DateTime(now.Year, now.Month, now.Day, data[index++] % 24, data[index++] % 60, 0);
                spb.No4_grade = data[index++];
            }
            catch (Exception)
            {

            }
            return spb;
        }

        /// <summary>
        /// 解析修改密码得到的结果
        /// </summary>
        public static string ParseUserPasswordCommResultInfo(byte[] data)
        {
            // Null data gives null, which is what ParseReply leaves when the reply has no bytes
            // beyond the status. Otherwise the bytes are decoded with Encoding.Default, the same
            // encoding used for the network description.
            if (data != null)
            {
                return Encoding.Default.GetString(data);
            }
            return null;
        }

        /// <summary>
        /// 解析获取网络参数得到的结果
        /// </summary>
        public static EthernetParameter ParseEthernetCommResultInfo(byte[] data)
        {
            // Null data returns a default EthernetParameter. Offsets follow GetEthernetData: each
            // two-byte port is read with BytesToInt and then skipped by two increments, and the
            // description is the next NetDescriptionLength bytes. A short payload is caught and
            // leaves the later fields at their defaults.
            int index = 0;
            EthernetParameter ethernet = new EthernetParameter();
            if (data != null)
            {
                try
                {
                    ethernet.Sign = (int)(data[index++]);
                    ethernet.Dhcp = (int)(data[index++]);
                    ethernet.Protocol = (int)(data[index++]);
                    // C# evaluates string.Format arguments left to right, so the four
                    // data[index++] reads take consecutive bytes in order.
                    ethernet.IP = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
                    ethernet.NetMask = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
                    ethernet.GateWay = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
                    ethernet.DNS = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);

                    ethernet.MAC = string.Format("{0}:{1}:{2}:{3}:{4}:{5}",
                                            data[index++].ToString("X2"), data[index++].ToString("X2"),
                                            data[index++].ToString("X2"), data[index++].ToString("X2"),
                                            data[index++].ToString("X2"), data[index++].ToString("X2"));

                    ethernet.Port = BITools.BytesToInt(data, index, 2, DataType.Byte);
                    index++;
                    index++;
                    ethernet.Client = (int)(data[index++]);
                    ethernet.ServerIP = string.Format("{0}.{1}.{2}.{3}", data[index++], data[index++], data[index++], data[index++]);
                    ethernet.ServerPort = BITools.BytesToInt(data, index, 2, DataType.Byte);
                    index++;
                    index++;
                    ethernet.HeartBeat = (int)data[index++];
                    var temp = new byte[EthernetParameter.NetDescriptionLength];
                    for (int i = 0; i < EthernetParameter.NetDescriptionLength; i++)
                    {
                        temp[i] = data[index++];
                    }
                    ethernet.NetDescription = Encoding.Default.GetString(temp);
                }
                catch
                {
                }

            }
            return ethernet;
        }
        #endregion

        #endregion
    }
}
