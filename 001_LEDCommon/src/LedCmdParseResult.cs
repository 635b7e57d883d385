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
        Other
    }
}
