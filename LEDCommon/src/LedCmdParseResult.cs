using System.ComponentModel;

namespace LEDCommon
{
    /// <summary>
    /// 指令传送结果
    /// </summary>
    public enum LedCmdParseResult
    {
        /// <summary>
        /// 不足升级空间
        /// </summary>
        [Description("NotEnoughFlashSpace")]
        NoEnnoughDiskSpace = 0x11,
        /// <summary>
        /// 擦除flash失败
        /// </summary>
        [Description("FailEraseFlash")]
        EraseFlashFail = 0x22,
        /// <summary>
        /// 指令解析失败
        /// </summary>
        [Description("FailFor44")]
        Fail = 0x44,
        /// <summary>
        /// 成功
        /// </summary>
        [Description("Success")]
        Ok = 0x68,
        /// <summary>
        /// 指令解析不完整
        /// </summary>
        [Description("IncompleteCmd")]
        IncompleteCmd,
        /// <summary>
        /// Entries without an explicit value number on from Ok (0x68), so IncompleteCmd is 0x69,
        /// FJError 0x6A and so on up to Other at 0x6E. Adding an entry in the middle shifts the
        /// values after it.
        /// </summary>
        [Description("FjError")]
        FJError,
        [Description("CmdError")]
        CmdError,
        [Description("DataLenError")]
        DataLenError,
        [Description("DataCheckError")]
        DataCheckError,
        [Description("OtherError")]
        Other,

        /// <summary>
        /// The card's status byte as the card functions name it: ProcNo0 is success (Ok, 0x68),
        /// ProcNo2 and ProcNo4 the erase and general failures, ProcNo1 an interim reply.
        /// A card simulator takes its status bytes from these members.
        /// </summary>
        DataValidatedProcNo0 = Ok,
        DataValidatedProcNo1 = 0x01,
        DataValidatedProcNo2 = EraseFlashFail,
        DataValidatedProcNo4 = Fail,
        /// <summary>
        /// 包校验错误，数据为需重发的包序号
        /// </summary>
        DataValidatedPacketError = 0x33,
        DataValidatedProcNo46 = 0x46,
        DataValidatedProcNo47 = 0x47,
        DataValidatedProcNo48 = 0x48,
        DataValidatedProcNo49 = 0x49,
        /// <summary>
        /// The reply checks made on the PC side, the same values as the names above.
        /// </summary>
        Invalid_Data = IncompleteCmd,
        Fj_Mismatch = FJError,
        ReturnCommandMismatch = CmdError,
        DataLength_Error = DataLenError,
        Check_Fail = DataCheckError,
        Unknown_Error = Other
    }
}
