/*
 * Drives one LED controller card over a pluggable communication link: each public command builds a
 * frame with CmdHelper, sends it, and waits for the reply on Comm.DataReceived, while timers
 * handle resends and timeouts. A reply goes to the parser attached for the command in progress,
 * which gathers the bytes, asks CmdHelper.ParseReply for a verdict, detaches itself and raises a
 * completion event keyed by the current command. Program and firmware transfers are a chain: a
 * total-package-count frame is acknowledged, then one 256-byte package at a time is sent, each
 * acknowledgement choosing the next package or a resend. Multi-step jobs such as reading or
 * writing the whole configuration are handed to GroupCmdHelper as lists of reflected method and
 * event pairs, and their combined results come back through the group events. The communication
 * object must be set before any command runs, and all per-command state lives in shared fields, so
 * commands on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Threading;
using System.ComponentModel;
using LEDCommon;
using LEDCommunication;
using LEDTypes;

namespace LEDCardFunctions
{
    /// <summary>
    /// Implements ICardFunction for one card connection. The in-flight command is held in
    /// currentCmd, sendFj, reSendData, readBuffer and PackageNum. Starting another command before
    /// the current one completes overwrites them, and a late reply is then parsed against the new
    /// command.
    /// </summary>
    public class CardFunctions : ICardFunction
    {
        /// <summary>
        /// Transport used for every send and for the DataReceived subscriptions. It must be
        /// assigned, directly or through SetCommunication, before Connect or any command, because
        /// every path dereferences it.
        /// </summary>
        public CommunicationBase Comm;
        /// <summary>
        /// Number of packages in the current program or update transfer. Transfer parsers compare
        /// the card's acknowledged index against TotalPackageCount - 1 to decide whether the
        /// transfer is finished.
        /// </summary>
        public int TotalPackageCount
        {
            get
            {
                return totalPackageCount;
            }
            set
            {
                totalPackageCount = value;
                // Fires TotalPackageCountChange on every assignment, even when the value is
                // unchanged, so listeners see the count at the start of each transfer.
                OnTotalPackageCountChange(totalPackageCount);
            }
        }
        #region members

        private Timer timer;            //一般超时计时器
        private Timer recoverTimer;     //恢复周期定时器
        private Timer reSendTimer;      //重发定时器
        private int TimeOut;            //一般超时时间，单位为毫秒
        private int RecoverPeriod;      //恢复工作时间，单位为毫秒
        private int ReSendPeriod;       //重发时间，单位为毫秒
        private int MaxReSendTimes;     //最大重发次数
        private int reSendTimes;        //重发次数
        /// <summary>
        /// Last frame sent, kept whole so ResendTimerTick can send it again without rebuilding it.
        /// Every command method overwrites it.
        /// </summary>
        private byte[] reSendData;
        private byte[] ProgramData;     //发送节目包的数据
        private byte[] UpdateData;      //发送更新包的数据
        /// <summary>
        /// Accumulates reply bytes across DataReceived callbacks, so a reply split over several
        /// reads is parsed as one. Every ending path clears it, so the next command starts empty.
        /// </summary>
        private List<byte> readBuffer;  //读缓冲
        private int sendFj;              //发送发节卡号
        private int readFj;           //返回发节卡号
        /// <summary>
        /// Index of the package being sent. It multiplied by PackageSize gives the byte offset into
        /// ProgramData or UpdateData, e.g. package 3 starts at byte 768.
        /// </summary>
        private int PackageNum;         //包数
        private int totalPackageCount;  //总包数
        /// <summary>
        /// Command whose reply is awaited. CommonComplete and CommonParse use it to pick the parser
        /// to detach and the event to raise.
        /// </summary>
        private CommunicationOrderTypes currentCmd;
        private ScreenColorType Color;  //颜色类型
        private int Width;              //宽度
        private int Height;             //高度
        private int GrayLevel;          //灰度等级
        private string CardNo;          //卡号
        private bool CheckCfg;          //检测配置文件标志
        /// <summary>
        /// Width in bytes of the length field that the local GeneratePackageData writes after the
        /// package index.
        /// </summary>
        private readonly int LenOfPackageDataLen = 2;
        /// <summary>
        /// Lock shared by Cancel and the four transfer parsers, so a cancel cannot run in the
        /// middle of handling a transfer reply.
        /// </summary>
        private object SyncRoot = new object();
        /// <summary>
        /// With 256 bytes per package, a 1000-byte program spans offsets 0, 256, 512 and 768, and
        /// the last package holds only 232 real bytes.
        /// </summary>
        private readonly int PackageSize = 256; //发送程序每包大小
        /// <summary>
        /// Created on first use by the Events property. Handlers are kept per key, so one list
        /// serves both the static keys below and the command-name keys.
        /// </summary>
        private EventHandlerList events;

        /// <summary>
        /// Fixed keys for the events not tied to a single command. Each is a distinct object, so
        /// handlers for different events never mix.
        /// </summary>
        private static readonly object EVENT_WRITE_CFG_COMPLETE = new object();
        private static readonly object EVENT_READ_CFG_COMPLETE = new object();
        private static readonly object EVENT_PACKAGE_SEND_COMPLETE = new object();
        private static readonly object EVENT_SENDPROGRAM_COMPLETE = new object();
        private static readonly object EVENT_GROUP_SENDPROGRAM_COMPLETE = new object();
        private static readonly object EVENT_SENDUPDATE_COMPLETE = new object();
        private static readonly object EVENT_GROUP_SENDUPDATE_COMPLETE = new object();
        private static readonly object EVENT_TOTAL_PACKAGE_COUNT_CHANGE = new object();
        #endregion


        #region ctors
        /// <summary>
        /// InitByAppSettings runs first because the timer periods passed below come from the fields
        /// it fills.
        /// </summary>
        public CardFunctions()
        {
            InitByAppSettings();
            // Each timer starts with an infinite due time, so nothing fires until a command or
            // parser arms it with Change.
            timer = new Timer(TimerTick, null, Timeout.Infinite, TimeOut);
            recoverTimer = new Timer(RecoverTimerTick, null, Timeout.Infinite, RecoverPeriod);
            reSendTimer = new Timer(ResendTimerTick, null, Timeout.Infinite, ReSendPeriod);
            readBuffer = new List<byte>();
        }
        #endregion

        #region Events
        /// <summary>
        /// Builds the handler list lazily, so add, remove and lookup all work before any handler
        /// has been attached.
        /// </summary>
        protected EventHandlerList Events
        {
            get
            {
                if (events == null) events = new EventHandlerList();
                return events;
            }
        }

        public event Action<IEnumerable<CmdCommResult>> ReadCfgComplete { add { Events.AddHandler(EVENT_READ_CFG_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_READ_CFG_COMPLETE, value); } }
        public event Action<IEnumerable<CmdCommResult>> WriteCfgComplete { add { Events.AddHandler(EVENT_WRITE_CFG_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_WRITE_CFG_COMPLETE, value); } }
        public event Action<IEnumerable<CmdCommResult>> GroupSendProgramComplete { add { Events.AddHandler(EVENT_GROUP_SENDPROGRAM_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_GROUP_SENDPROGRAM_COMPLETE, value); } }
        public event Action<IEnumerable<CmdCommResult>> GroupSendUpdateComplete { add { Events.AddHandler(EVENT_GROUP_SENDUPDATE_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_GROUP_SENDUPDATE_COMPLETE, value); } }
        /// <summary>
        /// The per-command events are stored under the command name from
        /// CommunicationOrderTypes.ToString(). CommonComplete and CommonParse rebuild that same key
        /// from currentCmd to find the handler.
        /// </summary>
        public event Action<LedCommunicationResultArgs> CheckCardCompleted { add { Events.AddHandler(CommunicationOrderTypes.CheckCard.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.CheckCard.ToString(), value); } }
        /// <summary>
        /// Uses the ReadCardInfo key, the same one ReadCardInfoCompleted uses, so a handler
        /// attached through either event receives the replies of both ReadHardwareInfo and
        /// ReadCardInfo.
        /// </summary>
        public event Action<LedCommunicationResultArgs> ReadHardwareInfoCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadCardInfo.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadCardInfo.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadConfigCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadConfig.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadConfig.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> WriteConfigCompleted { add { Events.AddHandler(CommunicationOrderTypes.WriteConfig.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.WriteConfig.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadDisplayConfigCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadDisplayConfig.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadDisplayConfig.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> WriteDisplayConfigCompleted { add { Events.AddHandler(CommunicationOrderTypes.WriteDisplayConfig.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.WriteDisplayConfig.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> VerifyTimeCompleted { add { Events.AddHandler(CommunicationOrderTypes.VerifyTime.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.VerifyTime.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadTimeCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadTime.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadTime.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> OpenScreenCompleted { add { Events.AddHandler(CommunicationOrderTypes.PowerOn.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.PowerOn.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> CloseScreenCompleted { add { Events.AddHandler(CommunicationOrderTypes.PowerOff.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.PowerOff.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> AdjustBrightnessCompleted { add { Events.AddHandler(CommunicationOrderTypes.AdjustBrightness.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.AdjustBrightness.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> SetPowerPeriodCompleted { add { Events.AddHandler(CommunicationOrderTypes.SetPowerPeriod.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.SetPowerPeriod.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadPowerPeriodCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadPowerPeriod.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadPowerPeriod.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> SetBrightnessPeriodCompleted { add { Events.AddHandler(CommunicationOrderTypes.SetBrightnessPeriod.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.SetBrightnessPeriod.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadBrightnessPeriodCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadBrightnessPeriod.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadBrightnessPeriod.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadCardInfoCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadCardInfo.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadCardInfo.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> FindUserPWDCompleted { add { Events.AddHandler(CommunicationOrderTypes.FindUserPWD.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.FindUserPWD.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ChangeUserPWDCompleted { add { Events.AddHandler(CommunicationOrderTypes.ChangeUserPWD.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ChangeUserPWD.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ChangeWifiSSIDCompleted { add { Events.AddHandler(CommunicationOrderTypes.ChangeWifiSSID.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ChangeWifiSSID.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> ReadEthernetCompleted { add { Events.AddHandler(CommunicationOrderTypes.ReadEthernet.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.ReadEthernet.ToString(), value); } }
        public event Action<LedCommunicationResultArgs> SetEthernetCompleted { add { Events.AddHandler(CommunicationOrderTypes.SetEthernet.ToString(), value); } remove { Events.RemoveHandler(CommunicationOrderTypes.SetEthernet.ToString(), value); } }
        /// <summary>
        /// Both program commands, the total-count frame and each package, report through this one
        /// event instead of a command-name key. CommonComplete maps SendProgram and
        /// SendProgramTotalBags here.
        /// </summary>
        public event Action<LedCommunicationResultArgs> SendProgramCompleted { add { Events.AddHandler(EVENT_SENDPROGRAM_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_SENDPROGRAM_COMPLETE, value); } }
        public event Action<LedCommunicationResultArgs> SendUpdateCompleted { add { Events.AddHandler(EVENT_SENDUPDATE_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_SENDUPDATE_COMPLETE, value); } }
        public event Action<int> TotalPackageCountChange { add { Events.AddHandler(EVENT_TOTAL_PACKAGE_COUNT_CHANGE, value); } remove { Events.RemoveHandler(EVENT_TOTAL_PACKAGE_COUNT_CHANGE, value); } }
        /// <summary>
        /// Receives the number of packages the card has confirmed, i.e. the acknowledged index plus
        /// one (see OnPackageSendCompleted).
        /// </summary>
        public event Action<int> PackageSendFinished { add { Events.AddHandler(EVENT_PACKAGE_SEND_COMPLETE, value); } remove { Events.RemoveHandler(EVENT_PACKAGE_SEND_COMPLETE, value); } }

        #endregion

        #region Methods
        /// <summary>
        /// Fixed UDP port number returned for callers that open a UDP link to the card. Nothing
        /// else in this class uses it.
        /// </summary>
        public int CardUdpPort
        {
            get { return 4612; }
        }

        private void ResetResendTimes()
        {
            reSendTimes = 0;
        }

        /// <summary>
        /// Backing field for Canceled. Cancel sets it, and GroupSendProgram and Update clear it.
        /// </summary>
        bool canceled;

        private bool Canceled
        {
            get { return canceled; }
            set { canceled = value; }
        }
        /// <summary>
        /// Waits at most 100 ms for SyncRoot. If a transfer parser holds the lock longer, nothing
        /// changes and false is returned, so callers should check the result and may retry.
        /// </summary>
        public bool Cancel()
        {
            var result = Monitor.TryEnter(SyncRoot, 100);
            if (result)
            {
                // The flag is set back to false when GroupSendProgram or Update starts a new
                // transfer. Until then, every later package reply and resend tick on this instance
                // completes as UserCanceled.
                Canceled = true;
                // Stops all three timers before reporting, so no timeout or resend tick can raise
                // a second completion after UserCanceled.
                timer.Change(Timeout.Infinite, TimeOut);
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                recoverTimer.Change(Timeout.Infinite, RecoverPeriod);
                // Reports the cancel through the event of whatever command is current, e.g.
                // SendProgramCompleted during a program transfer, and detaches that command's
                // parser.
                CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.UserCanceled, new ResultData("Canceled")));
                Monitor.Exit(SyncRoot);
            }
            return result;

        }

        /// <summary>
        /// Exceptions from the transport are caught and turned into the error text, so callers only
        /// need to check error and never get a throw from here.
        /// </summary>
        public void Connect(out string error)
        {
            try
            {
                Comm.Connect(out error);
            }
            catch (Exception e)
            {
                error = e.Message;
            }


        }
        public void Close(out string error)
        {
            try
            {
                Comm.Close(out error);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
        /// <summary>
        /// Every command and resend goes through here. A throwing transport ends the command with
        /// ExceptionOccured, carrying the message and stack trace, instead of letting the exception
        /// reach a timer thread or caller.
        /// </summary>
        private void Send(byte[] data)
        {
            try
            {
                Comm.Send(data);
            }
            catch (Exception e)
            {
                // The timeout and resend timers are stopped first, so the failed command does not
                // also time out or resend later.
                timer.Change(Timeout.Infinite, TimeOut);
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                var result = new LedCommunicationResultArgs(LedCommunicationResult.ExceptionOccured, new ResultData(string.Format("ExceptionOccured:{0},{1}", e.Message, e.StackTrace)));
                CommonComplete(result);
            }

        }


        #endregion

        #region Initializations
        /// <summary>
        /// Reads the optional TimeOut, RecoverPeriod, ReSendPeriod and MaxReSendTimes settings,
        /// keeping each only if it parses and lies in range.
        /// </summary>
        private void InitByAppSettings()
        {
            // Defaults in milliseconds, with the resend limit as a count. They stay in effect when
            // a setting is absent, empty or out of range.
            TimeOut = 1000;
            RecoverPeriod = 100;
            ReSendPeriod = 800;
            MaxReSendTimes = 5;
            // A value that Convert.ToInt32 cannot parse throws, and the empty catch then ends the
            // reading. Settings read earlier keep their new values and later ones keep their
            // defaults, e.g. a bad ReSendPeriod leaves MaxReSendTimes at 5.
            try
            {
                var timeOut = ConfigurationManager.AppSettings["TimeOut"];
                if (!string.IsNullOrEmpty(timeOut))
                {
                    int result = Convert.ToInt32(timeOut);
                    // Out-of-range values are ignored rather than clamped: a TimeOut of 500 keeps
                    // 1000 and 20000 also keeps 1000. The RecoverPeriod default of 100 is below
                    // that setting's accepted 200 to 1000 range.
                    if (result >= 1000 && result <= 10000)
                    {
                        TimeOut = result;
                    }
                }
                var recoverPeriod = ConfigurationManager.AppSettings["RecoverPeriod"];
                if (!string.IsNullOrEmpty(recoverPeriod))
                {
                    int result = Convert.ToInt32(recoverPeriod);
                    if (result >= 200 && result <= 1000)
                    {
                        RecoverPeriod = result;
                    }
                }
                var reSendPeriod = ConfigurationManager.AppSettings["ReSendPeriod"];
                if (!string.IsNullOrEmpty(reSendPeriod))
                {
                    int result = Convert.ToInt32(reSendPeriod);
                    if (result >= 200 && result <= 2000)
                    {
                        ReSendPeriod = result;
                    }
                }
                var maxReSendTimes = ConfigurationManager.AppSettings["MaxReSendTimes"];
                if (!string.IsNullOrEmpty(maxReSendTimes))
                {
                    int result = Convert.ToInt32(maxReSendTimes);
                    if (result >= 1 && result <= 10)
                    {
                        MaxReSendTimes = result;
                    }
                }
            }
            catch
            {

            }
        }

        #endregion


        #region Communication
        /// <summary>
        /// Swaps the transport. Parsers attached to the previous Comm stay attached to it, so
        /// switch only while no command is in progress.
        /// </summary>
        public void SetCommunication(CommunicationBase comm)
        {
            Comm = comm;
        }
        #endregion


        #region ParseProcs
        /// <summary>
        /// General timeout. It is armed by ResendTimerTick and by DataValidatedProcNo1 replies, and
        /// fires only when no resend tick or reply has pushed it back within TimeOut. It ends the
        /// current command as ExceptionOccured with the text TimeOut.
        /// </summary>
        private void TimerTick(object state)
        {
            timer.Change(Timeout.Infinite, TimeOut);
            reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
            var result = new LedCommunicationResultArgs(LedCommunicationResult.ExceptionOccured, new ResultData("TimeOut"));
            CommonComplete(result);
        }

        /// <summary>
        /// Sends a Recover frame to CmdHelper.BroadcastFj. It also replaces currentCmd and
        /// reSendData, so a resend or completion after this tick is routed as the Recover command.
        /// </summary>
        private void RecoverTimerTick(object state)
        {
            currentCmd = CommunicationOrderTypes.Recover;
            reSendData = CmdHelper.GenerateCmd(CmdHelper.BroadcastFj, null, 0, 0, currentCmd);
            Send(reSendData);
        }

        /// <summary>
        /// Fires every ReSendPeriod while a reply is awaited and resends the stored frame until
        /// MaxReSendTimes is passed.
        /// </summary>
        private void ResendTimerTick(object state)
        {
            // Each tick pushes the general timeout TimeOut into the future. With the defaults,
            // 1000 ms against an 800 ms resend period, the timeout never fires while resends
            // continue.
            timer.Change(TimeOut, TimeOut);
            if (Canceled)
            {
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.UserCanceled));
            }
            else
            {
                // With MaxReSendTimes 5, ticks one to five resend and the sixth, about 4.8 s after
                // the first send with the defaults, ends the command as Fail with TimeOut. That
                // makes six transmissions in all.
                reSendTimes++;
                if (reSendTimes > MaxReSendTimes)
                {
                    timer.Change(Timeout.Infinite, TimeOut);
                    reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                    CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("TimeOut")));
                }
                else
                {
                    Send(reSendData);
                }
            }

        }

        /// <summary>
        /// Ends the current command with result, choosing by currentCmd which parser to detach and
        /// which event to raise. Program and update commands use their transfer parsers and shared
        /// completion events.
        /// </summary>
        private void CommonComplete(LedCommunicationResultArgs result)
        {
            switch (currentCmd)
            {
                case CommunicationOrderTypes.SendProgram:
                    CommonComplete(result, ParseReplyForSendProgramPackage, Events[EVENT_SENDPROGRAM_COMPLETE] as Action<LedCommunicationResultArgs>);
                    break;
                case CommunicationOrderTypes.SendProgramTotalBags:
                    CommonComplete(result, ParseReplyForSendProgramPackageCount, Events[EVENT_SENDPROGRAM_COMPLETE] as Action<LedCommunicationResultArgs>);
                    break;
                case CommunicationOrderTypes.SendUpdate:
                    CommonComplete(result, ParseReplyForSendUpdatePackage, Events[EVENT_SENDUPDATE_COMPLETE] as Action<LedCommunicationResultArgs>);
                    break;
                case CommunicationOrderTypes.SendUpdateTotalBags:
                    CommonComplete(result, ParseReplyForSendUpdatePackageCount, Events[EVENT_SENDUPDATE_COMPLETE] as Action<LedCommunicationResultArgs>);
                    break;
                // Every other command was attached with CommonParse and reports to the event
                // stored under its command name. If no handler is stored, the result is dropped.
                default:
                    var eventInvokeProc = Events[currentCmd.ToString()] as Action<LedCommunicationResultArgs>;
                    CommonComplete(result, CommonParse, eventInvokeProc);
                    break;
            }

        }
        /// <summary>
        /// Clears the reply buffer and detaches the parser before raising the event, so a handler
        /// that starts a new command on this instance begins with an empty buffer and only its own
        /// parser attached.
        /// </summary>
        private void CommonComplete(LedCommunicationResultArgs result, Action<byte[]> commUnregisterProc, Action<LedCommunicationResultArgs> eventInvokeProc)
        {
            readBuffer.Clear();
            Comm.DataReceived -= commUnregisterProc;
            if (eventInvokeProc != null)
            {
                eventInvokeProc(result);
            }
        }

        /// <summary>
        /// Handles the card's reply to SendProgramTotalBags. An acknowledgement starts the package
        /// chain at package 0, and anything else ends the program transfer through
        /// SendProgramCompleted.
        /// </summary>
        private void ParseReplyForSendProgramPackageCount(byte[] data)
        {
            lock (SyncRoot)
            {
                // Both timers are stopped here. SendProgramPerBag re-arms the resend timer for
                // package 0.
                timer.Change(Timeout.Infinite, TimeOut);
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                if (Canceled)
                {
                    CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.UserCanceled));
                    return;
                }
                // New bytes are appended and the whole buffer is parsed, so a reply delivered in
                // pieces is judged on everything received so far.
                readBuffer.AddRange(data);
                byte[] value;
                LedCmdParseResult result = CmdHelper.ParseReply(sendFj, readBuffer.ToArray(), currentCmd, out value, out this.readFj);
                switch (result)
                {
                    // The count was accepted. This parser is detached before SendProgramPerBag
                    // attaches the package parser, so the next reply is handled only as a package
                    // acknowledgement.
                    case LedCmdParseResult.DataValidatedProcNo0:
                        {
                            readBuffer.Clear();
                            Comm.DataReceived -= ParseReplyForSendProgramPackageCount;
                            PackageNum = 0;
                            // Package 0 covers ProgramData bytes 0 to 255, built by
                            // CommonCardFunctions.GeneratePackageData.
                            SendProgramPerBag(sendFj, CommonCardFunctions.GeneratePackageData(PackageNum, ProgramData, PackageNum * PackageSize, PackageSize));
                            break;
                        }
                    default:
                        {
                            CommonCmdParseResultProc(result, value, ParseReplyForSendProgramPackageCount, OnSendProgramCompleted);
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// Handles the reply to one program package. It chooses the next package, a resend from the
        /// card's position, success, or failure, and keeps the chain running under SyncRoot.
        /// </summary>
        private void ParseReplyForSendProgramPackage(byte[] data)
        {
            lock (SyncRoot)
            {
                timer.Change(Timeout.Infinite, TimeOut);
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                if (Canceled)
                {
                    CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.UserCanceled));
                    return;
                }
                readBuffer.AddRange(data);
                byte[] value;
                LedCmdParseResult result = CmdHelper.ParseReply(sendFj, readBuffer.ToArray(), currentCmd, out value, out this.readFj);
                switch (result)
                {
                    case LedCmdParseResult.DataValidatedProcNo0:
                        {
                            Comm.DataReceived -= ParseReplyForSendProgramPackage;
                            readBuffer.Clear();
                            // The card answers with the index of the package it stored, read as an
                            // unsigned number from the first CmdHelper.LenOfPackageNum bytes of
                            // the reply data.
                            var recvPackageCount = BITools.BytesToInt(value, 0, CmdHelper.LenOfPackageNum, DataType.Unsigned);
                            // Reported before deciding what comes next, so progress listeners also
                            // hear about the final package.
                            OnPackageSendCompleted(recvPackageCount);
                            // A good acknowledgement resets the error count, so the resend limit
                            // applies to consecutive packet errors only.
                            reSendTimes = 0;
                            // With TotalPackageCount 4, an acknowledged index of 3 completes the
                            // transfer, 0 to 2 send the next package, and anything above 3 ends
                            // with Fail and ErrorPackage carrying the reply data.
                            if (recvPackageCount == TotalPackageCount - 1)
                            {
                                OnSendProgramCompleted(new LedCommunicationResultArgs(LedCommunicationResult.Success, new ResultData("Success")));
                            }
                            else if (recvPackageCount < TotalPackageCount - 1)
                            {
                                readBuffer.Clear();
                                // Continues from the card's index rather than the local
                                // PackageNum, so an acknowledgement for index 1 sends package 2,
                                // starting at byte 512, even if the local count differs.
                                PackageNum = recvPackageCount + 1;
                                SendProgramPerBag(sendFj, CommonCardFunctions.GeneratePackageData(PackageNum, ProgramData, PackageNum * PackageSize, PackageSize));
                            }
                            else
                            {
                                OnSendProgramCompleted(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("ErrorPackage", value)));
                                Logger.Log(string.Format("SendProgram Exception:{0}", recvPackageCount));
                            }
                            break;
                        }

                    // The card reports a bad package and says where it stands. The transfer
                    // resends from there while the error count allows it.
                    case LedCmdParseResult.DataValidatedPacketError:
                        {
                            Comm.DataReceived -= ParseReplyForSendProgramPackage;
                            readBuffer.Clear();
                            var recvPackageCount = BITools.BytesToInt(value, 0, CmdHelper.LenOfPackageNum, DataType.Unsigned);
                            // The card's index may equal TotalPackageCount here, which is one past
                            // the last package. The resend counter is carried across the
                            // SendProgramPerBag call below, so repeated packet errors reach this limit.
                            if (recvPackageCount <= TotalPackageCount && reSendTimes <= MaxReSendTimes)  //当接受的包数正常且重发次数不超过阀值时，进行重发
                            {
                                readBuffer.Clear();
                                // Resending never moves backwards. If the card reports index 2
                                // while PackageNum is 3, package 3 is sent again, and a report of
                                // 5 jumps ahead to 5.
                                if (recvPackageCount >= PackageNum) PackageNum = recvPackageCount; //从下位机所在包数开始重发
                                // Counting from zero with no timer resends in between, errors one
                                // to six each trigger a resend and the seventh consecutive error,
                                // seen with reSendTimes at 6 and the default limit 5, ends the
                                // transfer as Fail.
                                var resends = reSendTimes + 1;
                                SendProgramPerBag(sendFj, CommonCardFunctions.GeneratePackageData(PackageNum, ProgramData, PackageNum * PackageSize, PackageSize));
                                reSendTimes = resends;
                            }
                            else
                            {
                                OnSendProgramCompleted(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("ErrorPackage", value)));
                                Logger.Log(string.Format("SendProgram Exception:{0}", recvPackageCount));
                            }

                            break;
                        }
                    // The card needs more time. Only the general timeout is re-armed, the resend
                    // timer stays stopped, and both the parser and readBuffer are kept, so the
                    // next bytes are parsed together with those already held.
                    case LedCmdParseResult.DataValidatedProcNo1:
                        {
                            timer.Change(TimeOut, TimeOut);
                            break;
                        }
                    default:
                        {
                            CommonCmdParseResultProc(result, value, ParseReplyForSendProgramPackage, OnSendProgramCompleted);
                            break;
                        }
                }
            }

        }
        /// <summary>
        /// Mirrors the program count handler for a firmware update: an acknowledgement starts
        /// UpdateData at package 0, and any other verdict ends the update through
        /// SendUpdateCompleted.
        /// </summary>
        private void ParseReplyForSendUpdatePackageCount(byte[] data)
        {
            lock (SyncRoot)
            {
                timer.Change(Timeout.Infinite, TimeOut);
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                if (Canceled)
                {
                    CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.UserCanceled));
                    return;
                }
                readBuffer.AddRange(data);
                byte[] value;
                LedCmdParseResult result = CmdHelper.ParseReply(sendFj, readBuffer.ToArray(), currentCmd, out value, out this.readFj);
                switch (result)
                {
                    case LedCmdParseResult.DataValidatedProcNo0:
                        {
                            readBuffer.Clear();
                            Comm.DataReceived -= ParseReplyForSendUpdatePackageCount;
                            PackageNum = 0;
                            SendUpdatePerBag(sendFj, CommonCardFunctions.GeneratePackageData(PackageNum, UpdateData, PackageNum * PackageSize, PackageSize));
                            break;
                        }

                    default:
                        {
                            CommonCmdParseResultProc(result, value, ParseReplyForSendUpdatePackageCount, OnSendUpdateCompleted);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Same acknowledgement, resend and completion rules as the program package handler,
        /// applied to UpdateData with results raised through SendUpdateCompleted.
        /// </summary>
        private void ParseReplyForSendUpdatePackage(byte[] data)
        {
            lock (SyncRoot)
            {
                timer.Change(Timeout.Infinite, TimeOut);
                reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
                if (Canceled)
                {
                    CommonComplete(new LedCommunicationResultArgs(LedCommunicationResult.UserCanceled));
                    return;
                }
                readBuffer.AddRange(data);
                byte[] value;
                LedCmdParseResult result = CmdHelper.ParseReply(sendFj, readBuffer.ToArray(), currentCmd, out value, out this.readFj);
                switch (result)
                {
                    case LedCmdParseResult.DataValidatedProcNo0:
                        {
                            Comm.DataReceived -= ParseReplyForSendUpdatePackage;
                            readBuffer.Clear();
                            var recvPackageCount = BITools.BytesToInt(value, 0, CmdHelper.LenOfPackageNum, DataType.Unsigned);
                            OnPackageSendCompleted(recvPackageCount);
                            reSendTimes = 0;
                            // With TotalPackageCount 10, index 9 completes the update and indexes
                            // 0 to 8 advance to index plus one.
                            if (recvPackageCount == TotalPackageCount - 1)
                            {
                                OnSendUpdateCompleted(new LedCommunicationResultArgs(LedCommunicationResult.Success, new ResultData("Success")));
                            }
                            else if (recvPackageCount < TotalPackageCount - 1)
                            {
                                readBuffer.Clear();
                                PackageNum = recvPackageCount + 1;
                                SendUpdatePerBag(sendFj, CommonCardFunctions.GeneratePackageData(PackageNum, UpdateData, PackageNum * PackageSize, PackageSize));
                            }
                            else
                            {
                                OnSendUpdateCompleted(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("ErrorPackage", value)));
                                Logger.Log(string.Format("SendProgram Exception:{0}", recvPackageCount));
                            }
                            break;
                        }

                    case LedCmdParseResult.DataValidatedPacketError:
                        {
                            Comm.DataReceived -= ParseReplyForSendUpdatePackage;
                            readBuffer.Clear();
                            var recvPackageCount = BITools.BytesToInt(value, 0, CmdHelper.LenOfPackageNum, DataType.Unsigned);
                            // Same resend rule as for programs: the card's index may be up to
                            // TotalPackageCount, and the carried error count must not exceed
                            // MaxReSendTimes.
                            if (recvPackageCount <= TotalPackageCount && reSendTimes <= MaxReSendTimes)  //当接受的包数正常且重发次数不超过阀值时，进行重发
                            {
                                readBuffer.Clear();
                                if (recvPackageCount >= PackageNum) PackageNum = recvPackageCount; //从下位机所在包数开始重发
                                var resends = reSendTimes + 1;
                                SendUpdatePerBag(sendFj, CommonCardFunctions.GeneratePackageData(PackageNum, UpdateData, PackageNum * PackageSize, PackageSize));
                                reSendTimes = resends;
                            }
                            else
                            {
                                OnSendUpdateCompleted(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("ErrorPackage", value)));
                                Logger.Log(string.Format("SendProgram Exception:{0}", recvPackageCount));
                            }

                            break;
                        }
                    case LedCmdParseResult.DataValidatedProcNo1:
                        {
                            timer.Change(TimeOut, TimeOut);
                            break;
                        }
                    default:
                        {
                            CommonCmdParseResultProc(result, value, ParseReplyForSendUpdatePackage, OnSendUpdateCompleted);
                            break;
                        }

                }
            }
        }

        /// <summary>
        /// Reply handler for all single-frame commands. It stops both timers on any incoming bytes,
        /// then lets CommonCmdParseResultProc decide whether the command has ended.
        /// </summary>
        private void CommonParse(byte[] data)
        {
            timer.Change(Timeout.Infinite, TimeOut);
            reSendTimer.Change(Timeout.Infinite, ReSendPeriod);
            readBuffer.AddRange(data);
            byte[] value;
            LedCmdParseResult result = CmdHelper.ParseReply(sendFj, readBuffer.ToArray(), currentCmd, out value, out this.readFj);
            // The handler is looked up on every callback from the current command name, so a
            // handler attached mid-command still receives the result.
            var eventInvokeProc = Events[currentCmd.ToString()] as Action<LedCommunicationResultArgs>;
            CommonCmdParseResultProc(result, value, CommonParse, eventInvokeProc);
        }
        private void CommonCmdParseResultProc(LedCommunicationResultArgs result, Action<byte[]> commUnregisterProc, Action<LedCommunicationResultArgs> eventInvokeProc)
        {
            readBuffer.Clear();
            Comm.DataReceived -= commUnregisterProc;
            eventInvokeProc(result);

        }
        /// <summary>
        /// Turns a parse verdict into the end of a command, or into a wait for more data. Success
        /// carries the reply data as Ok, known error codes become Fail, and anything else becomes
        /// Fail with UnexpectedError.
        /// </summary>
        private void CommonCmdParseResultProc(LedCmdParseResult result, byte[] data, Action<byte[]> commUnregisterProc, Action<LedCommunicationResultArgs> eventInvokeProc)
        {
            if (eventInvokeProc == null) eventInvokeProc = r => { };
            switch (result)
            {
                // This and the other ending branches invoke eventInvokeProc directly. When no
                // handler is subscribed for the command, an empty one stands in for it above.
                case LedCmdParseResult.DataValidatedProcNo0:
                    {
                        Comm.DataReceived -= commUnregisterProc;
                        readBuffer.Clear();
                        eventInvokeProc(new LedCommunicationResultArgs(LedCommunicationResult.Success, new ResultData("Ok", data)));
                        break;
                    }
                // The only verdict that keeps the command open. The parser stays attached,
                // readBuffer keeps its bytes, and the general timeout is restarted to bound the
                // wait.
                case LedCmdParseResult.DataValidatedProcNo1:
                    {
                        timer.Change(TimeOut, TimeOut);
                        break;
                    }
                // These card verdicts all end the command as a plain Fail with the reply data
                // attached, so handlers cannot tell them apart from the result text.
                case LedCmdParseResult.DataValidatedProcNo4:
                case LedCmdParseResult.DataValidatedProcNo2:
                case LedCmdParseResult.DataValidatedPacketError:
                case LedCmdParseResult.DataValidatedProcNo46:
                case LedCmdParseResult.DataValidatedProcNo47:
                case LedCmdParseResult.DataValidatedProcNo48:
                case LedCmdParseResult.DataValidatedProcNo49:
                    {
                        Comm.DataReceived -= commUnregisterProc;
                        readBuffer.Clear();
                        eventInvokeProc(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("Fail", data)));
                        break;
                    }
                // Any verdict not listed above, including ones added to LedCmdParseResult later,
                // ends the command as UnexpectedError.
                default:
                    {
                        Comm.DataReceived -= commUnregisterProc;
                        readBuffer.Clear();
                        eventInvokeProc(new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData("UnexpectedError", data)));
                        break;
                    }
            }
        }

        #endregion

        #region Util Methods
        //返回一个字节串
        private byte[] GeneratePackageData(int packageNum, byte[] packageData, int startIndex, int len)
        {
            // Layout: the package index in CmdHelper.LenOfPackageNum bytes, then len in two bytes,
            // then len bytes of data. A frame is always this full size, even for the last, short
            // package.
            byte[] packageCmdData = new byte[CmdHelper.LenOfPackageNum + LenOfPackageDataLen + len];

            var packageIndexData = BITools.IntToBytes(packageNum, CmdHelper.LenOfPackageNum, DataType.Unsigned);
            var byteNumData = BITools.IntToBytes(len, LenOfPackageDataLen, DataType.Unsigned);
            Buffer.BlockCopy(packageIndexData, 0, packageCmdData, 0, packageIndexData.Length);
            Buffer.BlockCopy(byteNumData, 0, packageCmdData, packageIndexData.Length, byteNumData.Length);
            // Copies at most len bytes. With 600 bytes of data, startIndex 512 and len 256, only
            // 88 bytes are copied and the remaining 168 stay zero from the array allocation.
            if (packageData.Length > startIndex)
            {
                int count = packageData.Length - startIndex;
                count = count > len ? len : count;
                Buffer.BlockCopy(packageData, startIndex, packageCmdData, packageIndexData.Length + byteNumData.Length, count);
            }
            else //补零
            {
                // A start beyond the data yields a package whose data part is entirely zeros.
                var data = new byte[len];
                Buffer.BlockCopy(data, 0, packageCmdData, packageIndexData.Length + byteNumData.Length, len);
            }

            return packageCmdData;

        }

        #endregion

        #region ICardFunctions Members
        /// <summary>
        /// 读取卡相关硬件配置信息
        /// </summary>
        /// <param name="fj"></param>
        /// <param name="includingDisplay"></param>
        public void ReadCfg(int fj,bool includingDisplay)
        {
            // Each entry names a public method and its completion event by string for reflection.
            // Renaming CheckCard or its event without updating these strings makes GetMethod or
            // GetEvent return null, and adding an overload makes GetMethod throw
            // AmbiguousMatchException.
            List<GroupCmdItemInfo> cmdinfoList = new List<GroupCmdItemInfo>();
            // ReadHardwareInfo and ReadConfig follow CheckCard in the list. ReadDisplayConfig is
            // added only when includingDisplay is set.
            GroupCmdItemInfo info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("CheckCardCompleted"), EventProc = null, MI = this.GetType().GetMethod("CheckCard"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.CheckCard, Sender = this };
            cmdinfoList.Add(info);
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("ReadHardwareInfoCompleted"), EventProc = null, MI = this.GetType().GetMethod("ReadHardwareInfo"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.ReadCardInfo, Sender = this };
            cmdinfoList.Add(info);
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("ReadConfigCompleted"), EventProc = null, MI = this.GetType().GetMethod("ReadConfig"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.ReadConfig, Sender = this };
            cmdinfoList.Add(info);
            if (includingDisplay)
            {
                info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("ReadDisplayConfigCompleted"), EventProc = null, MI = this.GetType().GetMethod("ReadDisplayConfig"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.ReadDisplayConfig, Sender = this };
                cmdinfoList.Add(info);
            }
            // The combined results of every step come back through OnReadCfgComplete, which raises
            // ReadCfgComplete. ParseCfg can then decode them.
            GroupCmdHelper.ExcuteGroupCmd(cmdinfoList, OnReadCfgComplete);
        }
        /// <summary>
        ///  根据读到的配置信息配置卡
        /// </summary>
        /// <param name="fj"></param>
        /// <param name="data"></param>
        /// <param name="displayData"></param>
        public void WriteCfg(int fj, string cardNo, object data, bool includingDisplay, object displayData)
        {
            // CardNo is stored before validation, so it changes even when the method throws.
            CardNo = cardNo;
            // Both null checks throw before ExcuteGroupCmd is reached, so invalid input sends
            // nothing to the card.
            if (data == null)
            {
                throw new ArgumentException("config data is null");
            }
            List<GroupCmdItemInfo> cmdinfoList = new List<GroupCmdItemInfo>();
            GroupCmdItemInfo info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("CheckCardCompleted"), EventProc = null, MI = this.GetType().GetMethod("CheckCard"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.CheckCard, Sender = this };
            cmdinfoList.Add(info);
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("ReadHardwareInfoCompleted"), EventProc = null, MI = this.GetType().GetMethod("ReadHardwareInfo"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.ReadCardInfo, Sender = this };
            cmdinfoList.Add(info);
            // data is passed as the argument of the reflected WriteConfig method, which takes a
            // byte array and sends its whole length as payload.
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("WriteConfigCompleted"), EventProc = null, MI = this.GetType().GetMethod("WriteConfig"), Param = new object[] { fj, data }, Cmd = CommunicationOrderTypes.WriteConfig, Sender = this };
            cmdinfoList.Add(info);
            if (includingDisplay)
            {
                // displayData is checked only when the display step is requested; otherwise it may
                // be null.
                if (displayData == null)
                {
                    throw new ArgumentException("display data is null");
                }
                info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("WriteDisplayConfigCompleted"), EventProc = null, MI = this.GetType().GetMethod("WriteDisplayConfig"), Param = new object[] { fj, displayData }, Cmd = CommunicationOrderTypes.WriteDisplayConfig, Sender = this };
                cmdinfoList.Add(info);
            }
            GroupCmdHelper.ExcuteGroupCmd(cmdinfoList, OnWriteCfgComplete);
        }

        /// <summary>
        /// Stores the program's expected screen parameters and transfer state in fields, then
        /// queues the card check, configuration check, optional time sync and the transfer itself
        /// as one group.
        /// </summary>
        public void GroupSendProgram(int fj, string cardNoArg, int gray, ScreenColorType color, int width, int height, byte[] timedata, byte[] data, int startBagnumber, bool checkCfg, bool verifyTime)
        {
            CardNo = cardNoArg;
            GrayLevel = gray;
            Color = color;
            Width = width;
            Height = height;
            // startBagnumber selects a fresh transfer when it is 0, or a resume from that package
            // when it is greater than 0.
            PackageNum = startBagnumber;
            ProgramData = data;
            TotalPackageCount = CommonCardFunctions.GetPackageCount(data);
            CheckCfg = checkCfg;
            // Clears any earlier cancel, so a cancelled transfer does not end the new one at its
            // first reply.
            Canceled = false;
            if (data == null)
            {
                throw new ArgumentException("config data is null");
            }
            List<GroupCmdItemInfo> cmdinfoList = new List<GroupCmdItemInfo>();
            GroupCmdItemInfo info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("CheckCardCompleted"), EventProc = null, MI = this.GetType().GetMethod("CheckCard"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.CheckCard, Sender = this };
            cmdinfoList.Add(info);
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("ReadHardwareInfoCompleted"), EventProc = null, MI = this.GetType().GetMethod("ReadHardwareInfo"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.ReadCardInfo, Sender = this };
            cmdinfoList.Add(info);
            // CheckScreenConfigurationMatch is attached as EventProc for the ReadConfig step, so
            // the configuration reply is compared with GrayLevel, Color, Width and Height stored
            // above.
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("ReadConfigCompleted"), EventProc = CheckScreenConfigurationMatch, MI = this.GetType().GetMethod("ReadConfig"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.ReadConfig, Sender = this };
            cmdinfoList.Add(info);
            if (verifyTime)
            {
                info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("VerifyTimeCompleted"), EventProc = null, MI = this.GetType().GetMethod("VerifyTime"), Param = new object[] { fj, timedata }, Cmd = CommunicationOrderTypes.VerifyTime, Sender = this };
                cmdinfoList.Add(info);
            }
            // A fresh transfer first announces TotalPackageCount.
            // ParseReplyForSendProgramPackageCount then starts package 0.
            if (startBagnumber == 0)//重新发送程序
            {
                info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("SendProgramCompleted"), EventProc = null, MI = this.GetType().GetMethod("SendProgramTotalBags"), Param = new object[] { fj, data }, Cmd = CommunicationOrderTypes.SendProgramTotalBags, Sender = this };
                cmdinfoList.Add(info);

            }
            else//续传
            {
                // A resume skips the count frame and sends the start package directly. Its frame
                // is built now, e.g. startBagnumber 3 takes ProgramData bytes 768 to 1023.
                info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("SendProgramCompleted"), EventProc = null, MI = this.GetType().GetMethod("SendProgramPerBag"), Param = new object[] { fj, CommonCardFunctions.GeneratePackageData(PackageNum, ProgramData, PackageNum * PackageSize, PackageSize) }, Cmd = CommunicationOrderTypes.SendProgram, Sender = this };
                cmdinfoList.Add(info);
            }

            // Program progress and its final result also arrive through PackageSendFinished and
            // SendProgramCompleted while the group runs. The group result comes through
            // GroupSendProgramComplete.
            GroupCmdHelper.ExcuteGroupCmd(cmdinfoList, OnGroupSendProgramCompleted);
        }

        /// <summary>
        /// Firmware update: always a fresh transfer from package 0, after a card check, with no
        /// configuration comparison and no resume point.
        /// </summary>
        public void Update(int fj, byte[] updatedata)
        {
            UpdateData = updatedata;
            Canceled = false;
            TotalPackageCount = CommonCardFunctions.GetPackageCount(updatedata);
            if (updatedata == null)
            {
                throw new ArgumentException("config data is null");
            }
            List<GroupCmdItemInfo> cmdinfoList = new List<GroupCmdItemInfo>();
            GroupCmdItemInfo info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("CheckCardCompleted"), EventProc = null, MI = this.GetType().GetMethod("CheckCard"), Param = new object[] { fj }, Cmd = CommunicationOrderTypes.CheckCard, Sender = this };
            cmdinfoList.Add(info);
            info = new GroupCmdItemInfo { EI = this.GetType().GetEvent("SendUpdateCompleted"), EventProc = null, MI = this.GetType().GetMethod("SendUpdateTotalBags"), Param = new object[] { fj, updatedata }, Cmd = CommunicationOrderTypes.SendUpdateTotalBags, Sender = this };
            cmdinfoList.Add(info);
            GroupCmdHelper.ExcuteGroupCmd(cmdinfoList, OnGroupSendUpdateCompleted);
        }

        /// <summary>
        /// 校验卡是否在线
        /// </summary>
        public void CheckCard(int fj)
        {
            // Every command method follows the same order: attach the parser, record the target,
            // reset the resend count, build the frame, start the resend timer, then send. The
            // parser is attached before sending, so a fast reply is not missed.
            Comm.DataReceived += CommonParse;
            // sendFj is passed to CmdHelper.ParseReply by the parser as the card address the reply
            // is checked against.
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.CheckCard;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 读取卡的硬件信息
        /// </summary>
        public void ReadHardwareInfo(int fj)
        {
            // Sends the same ReadCardInfo command as ReadCardInfo, so its reply is raised under
            // the shared ReadCardInfo event key.
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ReadCardInfo;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 读取屏幕基本配置
        /// </summary>
        public void ReadConfig(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ReadConfig;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 修改屏幕配置
        /// </summary>
        public void WriteConfig(int fj, byte[] data)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.WriteConfig;
            // The payload is the whole of data. A null array is not accepted because its Length is
            // read while the frame is built.
            reSendData = CmdHelper.GenerateCmd(fj, data, 0, data.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 读取屏幕显示属性
        /// </summary>
        public void ReadDisplayConfig(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ReadDisplayConfig;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 修改屏幕显示配置
        /// </summary>
        public void WriteDisplayConfig(int fj, byte[] data)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.WriteDisplayConfig;
            reSendData = CmdHelper.GenerateCmd(fj, data, 0, data.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 修改显示屏时间
        /// </summary>
        public void VerifyTime(int fj, byte[] timedata)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.VerifyTime;
            reSendData = CmdHelper.GenerateCmd(fj, timedata, 0, timedata.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 调整亮度
        /// </summary>
        public void AdjustBrightness(int fj, int bright)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.AdjustBrightness;
            // Only one byte is sent. In an unchecked context a value of 300 is cast to 44, so
            // callers should keep bright within 0 to 255.
            reSendData = CmdHelper.GenerateCmd(fj, new byte[] { (byte)bright }, 0, 1, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 开屏
        /// </summary>
        public void OpenScreen(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            // The command is PowerOn, so the completion is raised through OpenScreenCompleted,
            // which is stored under that key.
            currentCmd = CommunicationOrderTypes.PowerOn;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 关屏
        /// </summary>
        public void CloseScreen(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.PowerOff;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 设置定时开关屏时间
        /// </summary>
        public void SetPowerPeriod(int fj, byte[] periodpowerdata)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SetPowerPeriod;
            // periodpowerdata is sent as is. Its layout is defined by the card protocol in
            // CmdHelper, not checked here.
            reSendData = CmdHelper.GenerateCmd(fj, periodpowerdata, 0, periodpowerdata.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 读取定时开关屏时间
        /// </summary>
        public void ReadPowerPeriod(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ReadPowerPeriod;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 设置定时调整亮度
        /// </summary>
        public void SetBrightnessPeriod(int fj, byte[] periodbrightnessdata)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SetBrightnessPeriod;
            reSendData = CmdHelper.GenerateCmd(fj, periodbrightnessdata, 0, periodbrightnessdata.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 读取定时调整亮度时间
        /// </summary>
        public void ReadBrightnessPeriod(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ReadBrightnessPeriod;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 读取接收卡的信息
        /// </summary>
        public void ReadCardInfo(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            // Same command and event key as ReadHardwareInfo. Replies are decoded afterwards with
            // ParseReadCardInfo.
            currentCmd = CommunicationOrderTypes.ReadCardInfo;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 找回Wifi用户密码
        /// </summary>
        public void FindUserPWD(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.FindUserPWD;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 修改Wifi用户密码
        /// </summary>
        public void ChangeUserPWD(int fj, byte[] userpassworddata)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ChangeUserPWD;
            // The password bytes go into the frame unchanged. Building them is the caller's job.
            reSendData = CmdHelper.GenerateCmd(fj, userpassworddata, 0, userpassworddata.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 修改Wifi所要链接的无线连接的SSID
        /// </summary>
        public void ChangeWifiSSID(int fj, byte[] wifissiddata)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ChangeWifiSSID;
            reSendData = CmdHelper.GenerateCmd(fj, wifissiddata, 0, wifissiddata.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }
        /// <summary>
        /// 读取以太网接口配置
        /// </summary>
        public void ReadEthernet(int fj)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.ReadEthernet;
            reSendData = CmdHelper.GenerateCmd(fj, null, 0, 0, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 修改以太网接口配置
        /// </summary>
        public void SetEthernet(int fj, byte[] ethernetdata)
        {
            Comm.DataReceived += CommonParse;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SetEthernet;
            reSendData = CmdHelper.GenerateCmd(fj, ethernetdata, 0, ethernetdata.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 发送节目包信息
        /// </summary>
        public void SendProgramTotalBags(int fj, byte[] data)
        {
            // Attaches the count parser rather than CommonParse, so the acknowledgement starts the
            // package chain instead of ending as a plain command.
            Comm.DataReceived += ParseReplyForSendProgramPackageCount;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SendProgramTotalBags;
            // The payload is built from TotalPackageCount, so that property must already be set,
            // as GroupSendProgram does, before this runs.
            var packageCountData = CommonCardFunctions.GetPackageCountData(TotalPackageCount);
            reSendData = CmdHelper.GenerateCmd(fj, packageCountData, 0, packageCountData.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 发送节目一包信息
        /// </summary>
        public void SendProgramPerBag(int fj, byte[] data)
        {
            // data must be a complete package frame such as
            // CommonCardFunctions.GeneratePackageData returns. This method only wraps it in a
            // command frame.
            Comm.DataReceived += ParseReplyForSendProgramPackage;
            sendFj = fj;
            // Resetting here is why the packet-error branches save reSendTimes before calling and
            // restore it after.
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SendProgram;
            reSendData = CmdHelper.GenerateCmd(fj, data, 0, data.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 发送更新包信息
        /// </summary>
        public void SendUpdateTotalBags(int fj, byte[] data)
        {
            // Same as SendProgramTotalBags, but its reply goes to the update count parser and the
            // transfer reads UpdateData.
            Comm.DataReceived += ParseReplyForSendUpdatePackageCount;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SendUpdateTotalBags;
            var packageCountData = CommonCardFunctions.GetPackageCountData(TotalPackageCount);
            reSendData = CmdHelper.GenerateCmd(fj, packageCountData, 0, packageCountData.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// 发送升级包一包信息
        /// </summary>
        public void SendUpdatePerBag(int fj, byte[] data)
        {
            // Sends one update package frame. Its acknowledgement goes to
            // ParseReplyForSendUpdatePackage.
            Comm.DataReceived += ParseReplyForSendUpdatePackage;
            sendFj = fj;
            ResetResendTimes();
            currentCmd = CommunicationOrderTypes.SendUpdate;
            reSendData = CmdHelper.GenerateCmd(fj, data, 0, data.Length, currentCmd);
            reSendTimer.Change(ReSendPeriod, ReSendPeriod);
            Send(reSendData);
        }

        /// <summary>
        /// Decodes the results gathered by ReadCfg. It returns null for a null input and otherwise
        /// one entry per result, in the same order.
        /// </summary>
        public IEnumerable<CmdParsedData> ParseCfg(IEnumerable<CmdCommResult> cfgCommResults)
        {
            if (cfgCommResults == null) return null;
            List<CmdParsedData> cmdParsedDataList = new List<CmdParsedData>();
            foreach (var item in cfgCommResults)
            {
                object parsedValue = null;
                // Only successful ReadCardInfo, ReadConfig and ReadDisplayConfig results are
                // decoded. CheckCard and failed steps keep a null parsed value but still appear
                // with their raw result.
                switch (item.Cmd)
                {
                    case CommunicationOrderTypes.ReadCardInfo:
                        if (item.CommResult.Result == LedCommunicationResult.Success)
                        {
                            parsedValue = CmdHelper.ParseCardInfo(item.CommResult.ResultData.Data);
                        }
                        break;
                    case CommunicationOrderTypes.ReadConfig:
                        if (item.CommResult.Result == LedCommunicationResult.Success)
                        {
                            parsedValue = CmdHelper.ParseConfigInfo(item.CommResult.ResultData.Data);
                        }
                        break;
                    case CommunicationOrderTypes.ReadDisplayConfig:
                        if (item.CommResult.Result == LedCommunicationResult.Success)
                        {
                            parsedValue = CmdHelper.ParseDisplayInfo(item.CommResult.ResultData.Data);
                        }
                        break;
                }
                cmdParsedDataList.Add(new CmdParsedData(item.Cmd, item.CommResult, parsedValue));
            }
            return cmdParsedDataList;
        }

        /// <summary>
        /// The single-result decoders below share one pattern: a null or unsuccessful result gives
        /// an entry with a null parsed value, and the command type is fixed by the method.
        /// </summary>
        public CmdParsedData ParseDisplayConfig(LedCommunicationResultArgs displayCommResult)
        {
            object parsedValue = null;
            if (displayCommResult != null)
            {
                if (displayCommResult.Result == LedCommunicationResult.Success)
                {
                    parsedValue = CmdHelper.ParseDisplayInfo(displayCommResult.ResultData.Data);
                }
            }
            return new CmdParsedData(CommunicationOrderTypes.ReadDisplayConfig, displayCommResult, parsedValue);
        }

        /// <summary>
        /// Decodes the data returned by ReadPowerPeriod with CmdHelper.ParsePowerPeriodInfo.
        /// </summary>
        public CmdParsedData ParsePeriodPower(LedCommunicationResultArgs periodPowerCommResult)
        {
            object parsedValue = null;
            if (periodPowerCommResult != null)
            {
                if (periodPowerCommResult.Result == LedCommunicationResult.Success)
                {
                    parsedValue = CmdHelper.ParsePowerPeriodInfo(periodPowerCommResult.ResultData.Data);
                }
            }
            return new CmdParsedData(CommunicationOrderTypes.ReadPowerPeriod, periodPowerCommResult, parsedValue);
        }

        /// <summary>
        /// Decodes the data returned by ReadBrightnessPeriod with
        /// CmdHelper.ParseBrightnessPeriodInfo.
        /// </summary>
        public CmdParsedData ParsePeriodBrightness(LedCommunicationResultArgs periodBrightnessCommResult)
        {
            object parsedValue = null;
            if (periodBrightnessCommResult != null)
            {
                if (periodBrightnessCommResult.Result == LedCommunicationResult.Success)
                {
                    parsedValue = CmdHelper.ParseBrightnessPeriodInfo(periodBrightnessCommResult.ResultData.Data);
                }
            }
            return new CmdParsedData(CommunicationOrderTypes.ReadBrightnessPeriod, periodBrightnessCommResult, parsedValue);
        }
        /// <summary>
        /// Works on results from either ReadCardInfo or ReadHardwareInfo, since both send the same
        /// command.
        /// </summary>
        public CmdParsedData ParseReadCardInfo(LedCommunicationResultArgs readCardInfoCommResult)
        {
            object parsedValue = null;
            if (readCardInfoCommResult != null)
            {
                if (readCardInfoCommResult.Result == LedCommunicationResult.Success)
                {
                    parsedValue = CmdHelper.ParseCardInfo(readCardInfoCommResult.ResultData.Data);
                }
            }
            return new CmdParsedData(CommunicationOrderTypes.ReadCardInfo, readCardInfoCommResult, parsedValue);
        }

        /// <summary>
        /// Intended for the reply to FindUserPWD, which is the command type recorded in the entry.
        /// </summary>
        public CmdParsedData ParseWifiUserPassword(LedCommunicationResultArgs userPasswordCommResult)
        {
            object parsedValue = null;
            if (userPasswordCommResult != null)
            {
                if (userPasswordCommResult.Result == LedCommunicationResult.Success)
                {
                    parsedValue = CmdHelper.ParseUserPasswordCommResultInfo(userPasswordCommResult.ResultData.Data);
                }
            }
            return new CmdParsedData(CommunicationOrderTypes.FindUserPWD, userPasswordCommResult, parsedValue);

        }

        /// <summary>
        /// Decodes the reply of ReadEthernet with CmdHelper.ParseEthernetCommResultInfo.
        /// </summary>
        public CmdParsedData ParseEthernet(LedCommunicationResultArgs ethernetCommResult)
        {
            object parsedValue = null;
            if (ethernetCommResult != null)
            {
                if (ethernetCommResult.Result == LedCommunicationResult.Success)
                {
                    parsedValue = CmdHelper.ParseEthernetCommResultInfo(ethernetCommResult.ResultData.Data);
                }
            }
            return new CmdParsedData(CommunicationOrderTypes.ReadEthernet, ethernetCommResult, parsedValue);
        }
        #endregion

        #region Event Invoke
        /// <summary>
        /// The On methods look up the handler when they run and skip the call if none is attached,
        /// so raising an event with no listeners is a no-op.
        /// </summary>
        private void OnReadCfgComplete(IEnumerable<CmdCommResult> resultList)
        {
            var handler = Events[EVENT_READ_CFG_COMPLETE] as Action<IEnumerable<CmdCommResult>>;
            if (handler != null)
            {
                handler(resultList);
            }

        }
        private void OnWriteCfgComplete(IEnumerable<CmdCommResult> resultList)
        {
            var handler = Events[EVENT_WRITE_CFG_COMPLETE] as Action<IEnumerable<CmdCommResult>>;
            if (handler != null)
            {
                handler(resultList);
            }

        }
        private void OnGroupSendProgramCompleted(IEnumerable<CmdCommResult> resultList)
        {
            var handler = Events[EVENT_GROUP_SENDPROGRAM_COMPLETE] as Action<IEnumerable<CmdCommResult>>;
            if (handler != null)
            {
                handler(resultList);
            }
        }
        /// <summary>
        /// Called directly by the transfer parsers for success and package errors. Other endings of
        /// a program transfer reach the same event through CommonComplete.
        /// </summary>
        private void OnSendProgramCompleted(LedCommunicationResultArgs result)
        {
            var handler = Events[EVENT_SENDPROGRAM_COMPLETE] as Action<LedCommunicationResultArgs>;
            if (handler != null)
            {
                handler(result);
            }
        }
        private void OnGroupSendUpdateCompleted(IEnumerable<CmdCommResult> resultList)
        {
            var handler = Events[EVENT_GROUP_SENDUPDATE_COMPLETE] as Action<IEnumerable<CmdCommResult>>;
            if (handler != null)
            {
                handler(resultList);
            }
        }
        private void OnSendUpdateCompleted(LedCommunicationResultArgs result)
        {
            var handler = Events[EVENT_SENDUPDATE_COMPLETE] as Action<LedCommunicationResultArgs>;
            if (handler != null)
            {
                handler(result);
            }
        }
        /// <summary>
        /// Raised by the TotalPackageCount setter, so listeners learn the size of a transfer before
        /// its first package goes out.
        /// </summary>
        private void OnTotalPackageCountChange(int obj)
        {
            var handler = Events[EVENT_TOTAL_PACKAGE_COUNT_CHANGE] as Action<int>;
            if (handler != null)
            {
                handler(obj);
            }
        }
        private void OnPackageSendCompleted(int packageNum)
        {
            var handler = Events[EVENT_PACKAGE_SEND_COMPLETE] as Action<int>;
            if (handler != null)
            {
                // Converts the zero-based acknowledged index into a count of finished packages:
                // acknowledging index 0 reports 1, and the last index of a 4-package transfer
                // reports 4.
                handler(packageNum + 1);
            }
        }
        #endregion

        #region Utilities

        private LedCommunicationResultArgs CheckCardTypeMatch(LedCommunicationResultArgs obj)
        {
            var result = obj;
            if (obj.Result == LedCommunicationResult.Success)
            {
                var info = CmdHelper.ParseCardInfo(obj.ResultData.Data);
                if (Encoding.Default.GetString(info.CardNo) != CardNo)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the screen address from a configuration reply with sendFj. A mismatch turns a
        /// success into Fail while keeping the original reply data, and unsuccessful replies pass
        /// through unchanged.
        /// </summary>
        private LedCommunicationResultArgs CheckScreenAddressMatch(LedCommunicationResultArgs obj)
        {
            var result = obj;
            if (obj.Result == LedCommunicationResult.Success)
            {
                var info = CmdHelper.ParseConfigInfo(obj.ResultData.Data);
                if (info.ScreenAddress != sendFj)
                {
                    result = new LedCommunicationResultArgs(LedCommunicationResult.Fail, obj.ResultData);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs on the ReadConfig reply during GroupSendProgram. It always builds a list of
        /// differences between the screen and the program, but changes the result only when
        /// CheckCfg is set.
        /// </summary>
        private LedCommunicationResultArgs CheckScreenConfigurationMatch(LedCommunicationResultArgs obj)
        {
            var result = obj;
            if (obj.Result == LedCommunicationResult.Success)
            {
                var info = CmdHelper.ParseConfigInfo(obj.ResultData.Data);
                StringBuilder commandsb = new StringBuilder();
                bool isAllMatch = true;
                commandsb.AppendLine();
                commandsb.Append("Screen<--->Program");
                commandsb.AppendLine();

                // Each mismatch adds one line, screen value first. A screen 128 wide with a
                // 64-wide program adds Width:128 != 64.
                if (info.ScreenGray != GrayLevel)
                {
                    commandsb.AppendFormat("Gray:{0} != {1}", info.ScreenGray, GrayLevel);
                    commandsb.AppendLine();
                    isAllMatch = false;
                }
                if (info.ScreenColor != Color)
                {
                    commandsb.AppendFormat("Color:{0} != {1}", info.ScreenColor, Color);
                    commandsb.AppendLine();
                    isAllMatch = false;
                }
                if (info.ScreenWidth != Width)
                {
                    commandsb.AppendFormat("Width:{0} != {1}", info.ScreenWidth, Width);
                    commandsb.AppendLine();
                    isAllMatch = false;
                }
                if (info.ScreenHeight != Height)
                {
                    commandsb.AppendFormat("Height:{0} != {1}", info.ScreenHeight, Height);
                    commandsb.AppendLine();
                    isAllMatch = false;
                }

                // With CheckCfg off, a successful reply passes through as is, even when parameters
                // differ. With it on, the result becomes ParameterMatch or Fail carrying the
                // difference text and the raw configuration bytes.
                if (CheckCfg)
                {
                    if (isAllMatch)
                    {
                        result = new LedCommunicationResultArgs(LedCommunicationResult.Success, new ResultData("ParameterMatch", obj.ResultData.Data));
                    }
                    else
                    {
                        result = new LedCommunicationResultArgs(LedCommunicationResult.Fail, new ResultData(commandsb.ToString(), obj.ResultData.Data));
                    }
                }
            }
            return result;
        }
        private LedCommunicationResultArgs CheckWifiUserPWDMathch(LedCommunicationResultArgs obj)
        {
            var result = obj;
            if (obj.Result == LedCommunicationResult.Success)
            {

            }
            return result;
        }

        #endregion
    }
}
