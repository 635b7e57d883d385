namespace LEDCommon {
    /// <summary>
    /// 返回结果对象
    /// </summary>
    public class ResultData {
        /// <summary>
        /// 获取、设置返回结果描述文字
        /// </summary>
        public string Text {
            get;
            private set;
        }
        /// <summary>
        /// 获取、设置返回数据
        /// </summary>
        public byte[] Data {
            get;
            private set;
        }

        /// <summary>
        /// ResultData构造函数
        /// </summary>
        /// <param name="text">返回的描述文字</param>
        /// <param name="data">返回的数据字节码</param>
        public ResultData(string text, byte[] data = null) {
            Text = text;
            // The array reference is stored as given, so later changes made by the caller are seen
            // here.
            Data = data;
        }
    }

    /// <summary>
    /// 通讯返回对象
    /// </summary>
    public class LedCommunicationResultArgs {
        /// <summary>
        /// 获取、设置命令是否执行成功
        /// </summary>
        public LedCommunicationResult Result {
            get;
            private set;
        }
        /// <summary>
        /// 获取、设置返回结果对象
        /// </summary>
        public ResultData ResultData {
            get;
            private set;
        }
        /// <summary>
        /// LedCommunicationResultArgs构造函数
        /// </summary>
        /// <param name="result">返回结果状态</param>
        /// <param name="resultData">返回的数据和描述</param>
        public LedCommunicationResultArgs(LedCommunicationResult result, ResultData resultData = null) {
            Result = result;
            this.ResultData = resultData;
        }
    }

    #region Seven30助手 设置命令的返回结果对象

    /// <summary>
    /// 设置命令的返回结果对象
    /// </summary>
    public class CmdCommResult {
        /// <summary>
        /// 获取、设置命令
        /// </summary>
        public CommunicationOrderTypes Cmd {
            get;
            private set;
        }
        /// <summary>
        /// 获取、设置返回对象
        /// </summary>
        public LedCommunicationResultArgs CommResult {
            get;
            private set;
        }
        /// <summary>
        /// CmdCommResult构造函数
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <param name="result">返回对象</param>
        public CmdCommResult(CommunicationOrderTypes cmd, LedCommunicationResultArgs result) {
            Cmd = cmd;
            CommResult = result;
        }
    }

    #endregion
}
