namespace LEDCommon
{
    /// <summary>
    /// 与LED屏通讯结果.
    /// </summary>
    public enum LedCommunicationResult
    {
        /// <summary>
        /// Values are positional from 0, so new results are added at the end.
        /// </summary>
        Success, //成功
        Fail, //失败
        TimeOut, //通讯超时
        Cancel, // 用户中断
        ExceptionOccured, //发送异常或超时
        Ok = Success, ComSuccess = Success,
        UserCanceled = Cancel
    };
}
