/*
 * Exposes LED card commands (config, display, program send, firmware update, screen power,
 * brightness, time, Wi-Fi and Ethernet settings) as static calls that forward to one shared
 * ICardFunction and report completion through static events. Every command method follows the same
 * order: it stores the function number and broadcast flag, subscribes a private handler to the
 * card function's completion event, swaps in the broadcast function number if asked, then starts
 * the operation. The handler removes its own subscription, parses the reply for read commands, and
 * raises the matching public event. GetICardFunction must run before any command, and results
 * arrive only through the events, never as return values. The file also builds package-count and
 * numbered-package byte frames, and assembles the U-disk play file by concatenating framed
 * commands.
 */
using LEDCommon;
using LEDCommunication;
using System;
using System.Collections.Generic;
using System.Configuration;
namespace LEDCardFunctions
{
    public static class CommonCardFunctions
    {
        /// <summary>
        /// Single card-function instance that every command and Parse call goes through; it stays
        /// null until GetICardFunction is called, so any command before that throws a
        /// NullReferenceException.
        /// </summary>
        static ICardFunction iCardFunction;
        /// <summary>
        /// Function number for the command in flight; each command method overwrites it, so it only
        /// describes the most recent call, and it holds CmdHelper.BroadcastFj instead of the
        /// caller's value when broadcasting.
        /// </summary>
        static int cacheFj;
        /// <summary>
        /// Broadcast flag of the most recent command; it is only read right after being set, to
        /// decide whether cacheFj is replaced by the broadcast function number.
        /// </summary>
        static bool broadcast;
        static int color;
        static private int width;
        static private int height;
        static private string cardNo;
        static private bool readBeforeConfig;
        static byte[] CodeBytes;
        /// <summary>
        /// Byte width used to encode the data-length field inside each package built by
        /// GeneratePackageData.
        /// </summary>
        static readonly int LenOfPackageDataLen = 2;
        /// <summary>
        /// Bytes per package when counting boot, program and font-area update packages in
        /// GetPackageCount.
        /// </summary>
        static readonly int PackageSize = 256;
        /// <summary>
        /// Completion events for each command; subscribers receive either raw communication results
        /// (write commands) or parsed data (read commands), and an event with no subscribers is
        /// skipped.
        /// </summary>
        public static event Action<CommonGroupWriteDataCompleteArgs> CommonWriteCfgComplete;
        public static event Action<CommonGroupReadDataCompleteArgs> CommonReadCfgComplete;
        public static event Action<CommonGroupWriteDataCompleteArgs> CommonSendProgramComplete;
        public static event Action<CommonGroupWriteDataCompleteArgs> CommonUpdateComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonReadDisplayConfigComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonWriteDisplayConfigComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonOpenScreenComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonCloseScreenComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonVerifyTimeComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonAdjustBrightnessComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonSetPowerPeriodComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonReadPowerPeriodComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonSetBrightnessPeriodComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonReadBrightnessPeriodComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonReadCardInfoComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonFindUserPWDComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonChangeUserPWDComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonChangeWifiSSIDComplete;
        public static event Action<CommonReadDataCompleteArgs> CommonReadEthernetComplete;
        public static event Action<CommonWriteDataCompleteArgs> CommonSetEthernetComplete;
        /// <summary>
        /// Progress events shared by program sending and firmware update: the first forwards the
        /// total package count, the second forwards the value reported as each package finishes.
        /// </summary>
        public static event Action<int> TotalPackageCountChange;
        public static event Action<int> PerPackageSent;
        /// <summary>
        /// Passes the communication channel straight to the card function, so GetICardFunction must
        /// already have been called.
        /// </summary>
        public static void SetCommunication(CommunicationBase comm)
        {
            iCardFunction.SetCommunication(comm);
        }
        /// <summary>
        /// Although error is a ref parameter, it is passed on as out, so whatever the caller put in
        /// it is always replaced by the card function's value.
        /// </summary>
        public static void Connect(ref string error)
        {
            iCardFunction.Connect(out error);
        }
        public static void Close(out string error)
        {
            iCardFunction.Close(out error);
        }
        /// <summary>
        /// Stores the given CardFunctions object as the shared ICardFunction; call this before
        /// SetCommunication, Connect or any command.
        /// </summary>
        public static void GetICardFunction(CardFunctions cardFunctions)
        {
            iCardFunction = cardFunctions;
        }
        /// <summary>
        /// Reads the card configuration, optionally including display settings; the result comes
        /// back parsed through CommonReadCfgComplete.
        /// </summary>
        public static void CommReadCfg(int fj, bool includingDisplay = false, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            // Subscribing before ReadCfg is started means a completion raised during the call is
            // still caught; the handler removes this subscription, so every call is matched by one
            // completion.
            iCardFunction.ReadCfgComplete += iCardFunction_ReadCfgComplete;
            // With broadcast on, the caller's fj is discarded and the broadcast function number is
            // sent instead; the same rule holds in every command method below.
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ReadCfg(cacheFj, includingDisplay);
        }
        /// <summary>
        /// Runs once per read: it unsubscribes first so a later CommReadCfg gets a fresh single
        /// subscription, then turns the raw group results into parsed data with ParseCfg before
        /// raising the public event.
        /// </summary>
        private static void iCardFunction_ReadCfgComplete(IEnumerable<CmdCommResult> obj)
        {
            iCardFunction.ReadCfgComplete -= iCardFunction_ReadCfgComplete;
            IEnumerable<CmdParsedData> parsedData = iCardFunction.ParseCfg(obj);
            OnCommonReadCfgComplete(new CommonGroupReadDataCompleteArgs(parsedData));
        }

        /// <summary>
        /// Copying the event into a local before the null check means the delegate that is tested
        /// is the one invoked, even if a subscriber detaches in between; every On method here uses
        /// this pattern.
        /// </summary>
        private static void OnCommonReadCfgComplete(CommonGroupReadDataCompleteArgs args)
        {
            var handler = CommonReadCfgComplete;
            if (handler != null)
            {
                handler(args);
            }
        }


        /// <summary>
        /// Reads display settings only; the single reply is parsed with ParseDisplayConfig and
        /// delivered through CommonReadDisplayConfigComplete.
        /// </summary>
        public static void CommReadDisplay(int fj, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ReadDisplayConfigCompleted += iCardFunction_ReadDisplayConfigCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ReadDisplayConfig(cacheFj);
        }
        /// <summary>
        /// Unsubscribes itself, parses the single reply, and wraps the parsed data for the public
        /// event.
        /// </summary>
        private static void iCardFunction_ReadDisplayConfigCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ReadDisplayConfigCompleted -= iCardFunction_ReadDisplayConfigCompleted;
            CmdParsedData parsedData = iCardFunction.ParseDisplayConfig(obj);
            OnCommonReadDisplayConfigComplete(new CommonReadDataCompleteArgs(parsedData));
        }

        private static void OnCommonReadDisplayConfigComplete(CommonReadDataCompleteArgs args)
        {
            var handler = CommonReadDisplayConfigComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// Writes raw display-setting bytes; the caller must already have encoded data in the
        /// card's format, because it is passed on untouched.
        /// </summary>
        public static void CommWriteDisplay(int fj, byte[] data, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.WriteDisplayConfigCompleted += iCardFunction_WriteDisplayConfigCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.WriteDisplayConfig(cacheFj, data);
        }
        /// <summary>
        /// Write commands skip parsing: the raw communication result is wrapped and raised, so
        /// subscribers check success from that result.
        /// </summary>
        private static void iCardFunction_WriteDisplayConfigCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.WriteDisplayConfigCompleted -= iCardFunction_WriteDisplayConfigCompleted;
            OnCommonWriteDisplayConfigComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonWriteDisplayConfigComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonWriteDisplayConfigComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// Writes the card configuration, and the display settings too when includingDisplay is
        /// true; the cfg and display arguments are passed as plain objects, and their expected
        /// types depend on the card function.
        /// </summary>
        public static void CommnWriteCfg(int fj, string CardNoArg, object getCfgArg, bool includingDisplay, object getDisplayArg, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.WriteCfgComplete += iCardFunction_WriteCfgComplete;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.WriteCfg(cacheFj, CardNoArg, getCfgArg, includingDisplay, getDisplayArg);
        }
        /// <summary>
        /// Unsubscribes and forwards the group of results unparsed through CommonWriteCfgComplete.
        /// </summary>
        private static void iCardFunction_WriteCfgComplete(IEnumerable<CmdCommResult> obj)
        {
            iCardFunction.WriteCfgComplete -= iCardFunction_WriteCfgComplete;
            OnCommonWriteCfgComplete(new CommonGroupWriteDataCompleteArgs(obj));
        }

        private static void OnCommonWriteCfgComplete(CommonGroupWriteDataCompleteArgs args)
        {
            var handler = CommonWriteCfgComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// The width, height and color parameters hide the static fields of the same names, so
        /// these values are passed through to GroupSendProgram and never stored.
        /// </summary>
        public static void CommnSendProgram(int fj, bool broadcastArg, string cardNoArg, int gray, ScreenColorType color,
            int width, int height, byte[] timedata, byte[] data, int startBagnumber, bool checkCfg, bool verifyTime)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            // Three subscriptions are made here: two progress forwarders and the completion
            // handler, which is the only place all three are removed, so progress keeps flowing to
            // the public events until the send completes.
            iCardFunction.TotalPackageCountChange += iCardFunction_TotalPackageCountChange;
            iCardFunction.PackageSendFinished += iCardFunction_PackageSendFinished;
            iCardFunction.GroupSendProgramComplete += iCardFunction_GroupSendProgramComplete;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            // startBagnumber sets the package number the send starts from, and checkCfg and
            // verifyTime are passed on as given; this method adds no checks of its own.
            iCardFunction.GroupSendProgram(cacheFj, cardNoArg, gray, color, width, height, timedata, data, startBagnumber, checkCfg, verifyTime);

        }


        /// <summary>
        /// Shared by program sending and updating, so a subscriber to TotalPackageCountChange
        /// cannot tell which operation raised it from this value alone.
        /// </summary>
        private static void iCardFunction_TotalPackageCountChange(int obj)
        {
            if (TotalPackageCountChange != null)
                TotalPackageCountChange(obj);
        }

        /// <summary>
        /// Forwards the card function's per-package notification unchanged to PerPackageSent.
        /// </summary>
        private static void iCardFunction_PackageSendFinished(int obj)
        {
            if (PerPackageSent != null)
                PerPackageSent(obj);
        }
        /// <summary>
        /// Removes both progress forwarders together with itself, so progress events stop once the
        /// completion event has been raised.
        /// </summary>
        private static void iCardFunction_GroupSendProgramComplete(IEnumerable<CmdCommResult> obj)
        {
            iCardFunction.TotalPackageCountChange -= iCardFunction_TotalPackageCountChange;
            iCardFunction.PackageSendFinished -= iCardFunction_PackageSendFinished;
            iCardFunction.GroupSendProgramComplete -= iCardFunction_GroupSendProgramComplete;
            OnCommnSendProgramComplete(new CommonGroupWriteDataCompleteArgs(obj));
        }

        private static void OnCommnSendProgramComplete(CommonGroupWriteDataCompleteArgs args)
        {
            var handler = CommonSendProgramComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 执行升级
        /// </summary>
        /// <param name="fj">功能号</param>
        /// <param name="data">升级数据</param>
        public static void CommonUpdate(int fj, byte[] data, bool broadcastArg = false)
        {
            // Update uses the same progress forwarders as program sending; running both at once
            // would send each progress value to the public events twice.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.TotalPackageCountChange += iCardFunction_TotalPackageCountChange;
            iCardFunction.PackageSendFinished += iCardFunction_PackageSendFinished;
            iCardFunction.GroupSendUpdateComplete += iCardFunction_GroupSendUpdateComplete;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            // The whole update image is handed to the card function in one call, which splits and
            // sends it; completion arrives in iCardFunction_GroupSendUpdateComplete.
            iCardFunction.Update(cacheFj, data);
        }

        /// <summary>
        /// Mirrors the program-send completion: detaches all three handlers, then raises
        /// CommonUpdateComplete with the unparsed group results.
        /// </summary>
        private static void iCardFunction_GroupSendUpdateComplete(IEnumerable<CmdCommResult> obj)
        {
            iCardFunction.TotalPackageCountChange -= iCardFunction_TotalPackageCountChange;
            iCardFunction.PackageSendFinished -= iCardFunction_PackageSendFinished;
            iCardFunction.GroupSendUpdateComplete -= iCardFunction_GroupSendUpdateComplete;
            OnCommnSendUpdateComplete(new CommonGroupWriteDataCompleteArgs(obj));
        }

        private static void OnCommnSendUpdateComplete(CommonGroupWriteDataCompleteArgs args)
        {
            var handler = CommonUpdateComplete;
            if (handler != null)
            {
                handler(args);
            }
        }


        /// <summary>
        /// 升级引导区，程序区，字库区时用来获取数据包总数
        /// </summary>
        public static int GetPackageCount(byte[] data)
        {
            // Ceiling division: 600 bytes gives (600 + 255) / 256 = 3 packages, exactly 512 bytes
            // gives 2, and an empty array gives 0; a null array throws.
            return (data.Length + PackageSize - 1) / PackageSize;
        }

        /// <summary>
        /// 获取数据包个数数据
        /// </summary>
        public static byte[] GetPackageCountData(int count)
        {
            // Frame layout is one leading zero byte followed by the count in
            // CmdHelper.LenOfJmPackageCout bytes, as encoded by the IntToBytes extension.
            byte[] result = new byte[1 + CmdHelper.LenOfJmPackageCout];
            result[0] = 0;
            Buffer.BlockCopy(count.IntToBytes(CmdHelper.LenOfJmPackageCout), 0, result, 1, CmdHelper.LenOfJmPackageCout);
            return result;
        }
        /// <summary>
        /// 生成引导区，程序区，字库区数据包的各个数据包
        /// </summary>
        public static byte[] GeneratePackageData(int packageNum, byte[] packageData, int startIndex, int len)
        {
            // Package layout is [package number][data length][data]; the returned array is sized
            // from CmdHelper's field lengths plus len.
            byte[] result = new byte[CmdHelper.LenOfPackageNum + CmdHelper.LenOfPackageDataLen + len];
            byte[] packBytes = packageNum.IntToBytes(CmdHelper.LenOfPackageNum);
            // The length field is encoded with this class's 2-byte width, and the copies below
            // place fields by the lengths actually produced, not by CmdHelper's constants.
            byte[] packLenBytes = len.IntToBytes(LenOfPackageDataLen);
            Buffer.BlockCopy(packBytes, 0, result, 0, packBytes.Length);
            Buffer.BlockCopy(packLenBytes, 0, result, packBytes.Length, packLenBytes.Length);
            // Copies len bytes starting at startIndex; for the third 256-byte slice of a 600-byte
            // image pass startIndex 512 and len 88, and a range beyond packageData makes BlockCopy
            // throw ArgumentException.
            Buffer.BlockCopy(packageData, startIndex, result, packBytes.Length + packLenBytes.Length, len);
            return result;
        }

        /// <summary>
        /// Turns the screen on; the result arrives unparsed through CommonOpenScreenComplete.
        /// </summary>
        public static void CommonOpenScreen(int fj, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.OpenScreenCompleted += iCardFunction_OpenScreenCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.OpenScreen(cacheFj);
        }
        /// <summary>
        /// Detaches itself before raising, so each OpenScreen call produces at most one public
        /// event.
        /// </summary>
        private static void iCardFunction_OpenScreenCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.OpenScreenCompleted -= iCardFunction_OpenScreenCompleted;
            OnCommonOpenScreenComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonOpenScreenComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonOpenScreenComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// Turns the screen off, using the same subscribe, broadcast-swap and call order as the
        /// other commands.
        /// </summary>
        public static void CommonCloseScreen(int fj, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.CloseScreenCompleted += iCardFunction_CloseScreenCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.CloseScreen(cacheFj);
        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonCloseScreenComplete.
        /// </summary>
        private static void iCardFunction_CloseScreenCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.CloseScreenCompleted -= iCardFunction_CloseScreenCompleted;
            OnCommonCloseScreenComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonCloseScreenComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonCloseScreenComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 手动亮度调节命令
        /// </summary>
        public static void CommonAdjustBrightness(int fj, int bright, bool broadcastArg = false)
        {
            // The brightness value goes to the card function as given; no range check is made
            // here.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.AdjustBrightnessCompleted += iCardFunction_AdjustBrightnessCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.AdjustBrightness(cacheFj, bright);

        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonAdjustBrightnessComplete.
        /// </summary>
        private static void iCardFunction_AdjustBrightnessCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.AdjustBrightnessCompleted -= iCardFunction_AdjustBrightnessCompleted;
            OnCommonAdjustBrightnessComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonAdjustBrightnessComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonAdjustBrightnessComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 校对时间命令
        /// </summary>
        public static void CommonVerifyTime(int fj, byte[] data, bool broadcastArg = false)
        {
            // data must already hold the encoded time; this method does not read the clock itself.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.VerifyTimeCompleted += iCardFunction_VerifyTimeCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.VerifyTime(cacheFj, data);
        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonVerifyTimeComplete.
        /// </summary>
        private static void iCardFunction_VerifyTimeCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.VerifyTimeCompleted -= iCardFunction_VerifyTimeCompleted;
            OnCommonVerifyTimeComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonVerifyTimeComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonVerifyTimeComplete;
            if (handler != null)
            {
                handler(args);
            }
        }


        /// <summary>
        /// 设置时段关机
        /// </summary>
        public static void CommonSetPowerPeriod(int fj, byte[] data, bool broadcastArg = false)
        {
            // data holds the pre-encoded power-off schedule and is passed through untouched.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.SetPowerPeriodCompleted += iCardFunction_SetPowerPeriodCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.SetPowerPeriod(cacheFj, data);
        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonSetPowerPeriodComplete.
        /// </summary>
        private static void iCardFunction_SetPowerPeriodCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.SetPowerPeriodCompleted -= iCardFunction_SetPowerPeriodCompleted;
            OnCommonSetPowerPeriodComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonSetPowerPeriodComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonSetPowerPeriodComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 查询时段关机
        /// </summary>
        public static void CommonReadPowerPeriod(int fj, bool broadcastArg = false)
        {
            // Reads the power-off schedule; the reply is parsed with ParsePeriodPower.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ReadPowerPeriodCompleted += iCardFunction_ReadPowerPeriodCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ReadPowerPeriod(cacheFj);
        }
        /// <summary>
        /// Parses the schedule reply before raising, so subscribers get CmdParsedData and not raw
        /// bytes.
        /// </summary>
        private static void iCardFunction_ReadPowerPeriodCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ReadPowerPeriodCompleted -= iCardFunction_ReadPowerPeriodCompleted;
            CmdParsedData parsedData = iCardFunction.ParsePeriodPower(obj);
            OnCommonReadPowerPeriodComplete(new CommonReadDataCompleteArgs(parsedData));
        }

        private static void OnCommonReadPowerPeriodComplete(CommonReadDataCompleteArgs args)
        {
            var handler = CommonReadPowerPeriodComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 查询时段亮度
        /// </summary>
        public static void CommonReadBrightnessPeriod(int fj, bool broadcastArg = false)
        {
            // Reads the brightness schedule; the reply is parsed with ParsePeriodBrightness.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ReadBrightnessPeriodCompleted += iCardFunction_ReadBrightnessPeriodCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ReadBrightnessPeriod(cacheFj);
        }
        /// <summary>
        /// Detaches itself, parses the schedule reply, and raises
        /// CommonReadBrightnessPeriodComplete.
        /// </summary>
        private static void iCardFunction_ReadBrightnessPeriodCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ReadBrightnessPeriodCompleted -= iCardFunction_ReadBrightnessPeriodCompleted;
            CmdParsedData parsedData = iCardFunction.ParsePeriodBrightness(obj);
            OnCommonReadBrightnessPeriodComplete(new CommonReadDataCompleteArgs(parsedData));
        }

        private static void OnCommonReadBrightnessPeriodComplete(CommonReadDataCompleteArgs args)
        {
            var handler = CommonReadBrightnessPeriodComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 设置时段亮度 寄存器需要100ms之间发一次
        /// </summary>
        public static void CommonSetBrightnessPeriod(int fj, byte[] data, bool broadcastArg = false)
        {
            // Any pacing between register writes is left to the card function; this method issues
            // a single call.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.SetBrightnessPeriodCompleted += iCardFunction_SetBrightnessPeriodCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.SetBrightnessPeriod(cacheFj, data);
        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonSetBrightnessPeriodComplete.
        /// </summary>
        private static void iCardFunction_SetBrightnessPeriodCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.SetBrightnessPeriodCompleted -= iCardFunction_SetBrightnessPeriodCompleted;
            OnCommonSetBrightnessPeriodComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonSetBrightnessPeriodComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonSetBrightnessPeriodComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// Reads card information; the reply is parsed with ParseReadCardInfo.
        /// </summary>
        public static void CommonReadCardInfo(int fj, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ReadCardInfoCompleted += iCardFunction_ReadCardInfoCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ReadCardInfo(cacheFj);
        }
        /// <summary>
        /// Detaches itself, parses the card-info reply, and raises CommonReadCardInfoComplete.
        /// </summary>
        private static void iCardFunction_ReadCardInfoCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ReadCardInfoCompleted -= iCardFunction_ReadCardInfoCompleted;
            CmdParsedData parsedData = iCardFunction.ParseReadCardInfo(obj);
            OnCommonReadCardInfoComplete(new CommonReadDataCompleteArgs(parsedData));
        }

        private static void OnCommonReadCardInfoComplete(CommonReadDataCompleteArgs args)
        {
            var handler = CommonReadCardInfoComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// Queries the Wi-Fi user password; the reply is parsed with ParseWifiUserPassword before
        /// CommonFindUserPWDComplete is raised.
        /// </summary>
        public static void CommonFindUserPWD(int fj, bool broadcastArg = false)
        {
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.FindUserPWDCompleted += iCardFunction_FindUserPWDCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.FindUserPWD(cacheFj);
        }
        /// <summary>
        /// Detaches itself first so a repeated query gets a single fresh subscription.
        /// </summary>
        private static void iCardFunction_FindUserPWDCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.FindUserPWDCompleted -= iCardFunction_FindUserPWDCompleted;
            CmdParsedData parsedData = iCardFunction.ParseWifiUserPassword(obj);
            OnCommonFindUserPWDComplete(new CommonReadDataCompleteArgs(parsedData));
        }

        private static void OnCommonFindUserPWDComplete(CommonReadDataCompleteArgs args)
        {
            var handler = CommonFindUserPWDComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public static void CommonChangeUserPWD(int fj, byte[] data, bool broadcastArg = false)
        {
            // data must already hold the encoded new password; it is forwarded unchanged.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ChangeUserPWDCompleted += iCardFunction_ChangeUserPWDCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ChangeUserPWD(cacheFj, data);
        }


        /// <summary>
        /// Detaches itself and forwards the raw result through CommonChangeUserPWDComplete.
        /// </summary>
        private static void iCardFunction_ChangeUserPWDCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ChangeUserPWDCompleted -= iCardFunction_ChangeUserPWDCompleted;
            OnCommonChangeUserPWDComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonChangeUserPWDComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonChangeUserPWDComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        public static void CommonChangeWifiSSID(int fj, byte[] data, bool broadcastArg = false)
        {
            // data must already hold the encoded SSID; it is forwarded unchanged.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ChangeWifiSSIDCompleted += iCardFunction_ChangeWifiSSIDCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ChangeWifiSSID(cacheFj, data);
        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonChangeWifiSSIDComplete.
        /// </summary>
        private static void iCardFunction_ChangeWifiSSIDCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ChangeWifiSSIDCompleted -= iCardFunction_ChangeWifiSSIDCompleted;
            OnCommonChangeWifiSSIDComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonChangeWifiSSIDComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonChangeWifiSSIDComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        public static void CommonReadEthernet(int fj, bool broadcastArg = false)
        {
            // Reads the Ethernet settings; the reply is parsed with ParseEthernet.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.ReadEthernetCompleted += iCardFunction_ReadEthernetCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.ReadEthernet(cacheFj);
        }
        /// <summary>
        /// Detaches itself, parses the reply, and raises CommonReadEthernetComplete.
        /// </summary>
        private static void iCardFunction_ReadEthernetCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.ReadEthernetCompleted -= iCardFunction_ReadEthernetCompleted;
            CmdParsedData parsedData = iCardFunction.ParseEthernet(obj);
            OnCommonReadEthernetComplete(new CommonReadDataCompleteArgs(parsedData));
        }

        private static void OnCommonReadEthernetComplete(CommonReadDataCompleteArgs args)
        {
            var handler = CommonReadEthernetComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        public static void CommonSetEthernet(int fj, byte[] data, bool broadcastArg = false)
        {
            // data holds the pre-encoded Ethernet settings and is forwarded unchanged.
            cacheFj = fj;
            broadcast = broadcastArg;
            iCardFunction.SetEthernetCompleted += iCardFunction_SetEthernetCompleted;
            if (broadcast)
            {
                cacheFj = CmdHelper.BroadcastFj;
            }
            iCardFunction.SetEthernet(cacheFj, data);
        }
        /// <summary>
        /// Detaches itself and forwards the raw result through CommonSetEthernetComplete.
        /// </summary>
        private static void iCardFunction_SetEthernetCompleted(LedCommunicationResultArgs obj)
        {
            iCardFunction.SetEthernetCompleted -= iCardFunction_SetEthernetCompleted;
            OnCommonSetEthernetComplete(new CommonWriteDataCompleteArgs(obj));
        }

        private static void OnCommonSetEthernetComplete(CommonWriteDataCompleteArgs args)
        {
            var handler = CommonSetEthernetComplete;
            if (handler != null)
            {
                handler(args);
            }
        }

        #region u盘相关

        /// <summary>
        /// 播放文件名称
        /// </summary>
        public static string UPlayFileName
        {
            get
            {
                // Fixed file name; unlike the root folder name it cannot be changed through
                // configuration.
                return "U6PLAY.DAT";

            }
        }
        /// <summary>
        /// 节目根目录名称
        /// </summary>
        public static string UPlayFileRoot
        {
            get
            {
                // An UPlayFileRoot app setting overrides the folder name, and the built-in name is
                // used only when the key is absent.
                return ConfigurationManager.AppSettings["UPlayFileRoot"] ?? "U6PLAY.VILP";
            }
        }

        /// <summary>
        /// 获取数据包总数
        /// </summary>
        public static int GetUPackageCount(byte[] data)
        {
            // The package size comes from the UPackageSize app setting, defaulting to 1024; a
            // non-numeric value makes int.Parse throw FormatException and a value of 0 causes
            // DivideByZeroException below.
            int size = int.Parse(ConfigurationManager.AppSettings["UPackageSize"] ?? "1024");
            // Ceiling division again: 2500 bytes at 1024 per package gives (2500 + 1023) / 1024 =
            // 3.
            return (data.Length + size - 1) / size;
        }


        /// <summary>
        /// 播放时数据
        /// </summary>
        public static byte[] GetUPlayData(int address, byte[] verifyTimeData, byte[] parameterData, byte[] displayData,
            byte[] periodPowerData, byte[] periodBrightnessData, byte[] programData)
        {
            List<byte> result = new List<byte>();
            // The count written to the play file uses the U-disk package size, not the 256-byte
            // update size, so it must agree with how programData was split.
            int packageCount = GetUPackageCount(programData);
            byte[] packageCountData = GetPackageCountData(packageCount);
            // The six framed commands are added in a fixed order (time, config, display, power
            // schedule, brightness schedule, package count), each framed with the same address;
            // any null input array throws when its Length is read.
            result.AddRange(CmdHelper.GenerateCmd(address, verifyTimeData, 0, verifyTimeData.Length, CommunicationOrderTypes.VerifyTime));
            result.AddRange(CmdHelper.GenerateCmd(address, parameterData, 0, parameterData.Length, CommunicationOrderTypes.WriteAndReadCfg));
            result.AddRange(CmdHelper.GenerateCmd(address, displayData, 0, displayData.Length, CommunicationOrderTypes.WriteAndReadDisplay));
            result.AddRange(CmdHelper.GenerateCmd(address, periodPowerData, 0, periodPowerData.Length, CommunicationOrderTypes.WriteAndReadTimeConfig));
            result.AddRange(CmdHelper.GenerateCmd(address, periodBrightnessData, 0, periodBrightnessData.Length, CommunicationOrderTypes.WriteAndReadScreenBrightnessTimeSchedule));
            result.AddRange(CmdHelper.GenerateCmd(address, packageCountData, 0, packageCountData.Length, CommunicationOrderTypes.WriteAndReadProgramJM));
            // programData is appended raw, without a command frame, so it must already be split
            // into packages by the caller.
            result.AddRange(programData);
            return result.ToArray();
        }
        #endregion

    }
}
