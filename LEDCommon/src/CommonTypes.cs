namespace LEDCommon {
    /// <summary>
    /// 通用类型
    /// </summary>
    class CommonTypes {
    }
}
