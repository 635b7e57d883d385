namespace LEDCommon
{
    /// <summary>
    /// 指令解析类型
    /// </summary>
    public enum CommunicationOrderTypes
    {
        /// <summary>
        /// These codes are not in numeric order: OpenScreen is 0x07 and CloseScreen is 0x08, and
        /// codes such as 0x0a, 0x0b, 0x0e and 0x14 are unassigned. Each code must stay as it is
        /// whatever the listing order.
        /// </summary>
        CheckOnline = 0x00,                   //在线检测不需要去检测16点是否可用
        ProgramTotalBags = 0x01,            //节目下传
        ProgramPerBag = 0x02,              //节目下传每包
        VerifyTime = 0x03,                          //校时
        ReadConfig = 0x04,                        //读配置
        FactoryConfig = 0x05,                    //出厂设置
        OnlineConfig = 0x06,                      //在线设置
        CloseScreen = 0x08,                        //关闭显示屏
        OpenScreen = 0x07,                         //开启显示屏
        AdjustBrightness = 0x09,                //手动亮度调节
        WriteCardInfo = 0x0c,                    //写卡参数
        ReadCardInfo = 0x0d,                       //读卡参数
        /// <summary>
        /// Transfers come in pairs: the "TotalBags" code announces the whole transfer and "PerBag",
        /// one higher, carries each packet. This holds for 0x01/0x02, 0x22/0x23 and 0x34/0x35.
        /// </summary>
        CodeUpdateTotalBags = 0x22,        //远程代码升级整包
        CodeUpdatePerBag = 0x23,          //远程代码升级每包
        AbnormalRecover = 0x28,            //异常恢复        
        ScreenOnOffTiming = 0x0f,   //开关屏定时
        ScreenBrightnessTiming = 0x10,  //亮度定时
        ReadTime = 0x11,                   //读取时间
        TestDisplay = 0x12,           //测试显示 
        SetDisplayConfig = 0x13,     //设置显示设置
        ReadDisplayConfig = 0x15,   //读取显示设置       
        ReadScreenOnOffPeriod = 0x1a,  //读取开关屏时间段
        ReadScreenBrightnessPeriod = 0x1b, //读取背光调节时间段   
        SetWifiSSID = 0x1c,        //设置Wifi - SSID
        SetWifiPWD = 0x1d,           //设置Wifi - PWD
        SetUserPWD = 0x1e,          //设置用户密码   
        FindUserPWD = 0x1f,        //找回用户密码      
        ReadUserPWD = 0x20,         //读取用户密码
        SetEthernetParameter = 0x30,        //设置网口参数    
        ReadEthernetParameter = 0x31,       //读取网口参数
        SetWifiSTA = 0x32,                              //设置Wifi工作模式
        ReadWifiSTA = 0x33,                             //读取Wifi工作模式
        DownloadZikuTotalBags = 0x34,       //字库文件下载整包
        DownloadZikuPerBag = 0x35,              //字库文件下载每包  

        /// <summary>
        /// Other names the card functions, forms and the U-disk file use for the codes above.
        /// Each is the same code, so the completion events keyed by ToString() stay one per code.
        /// </summary>
        CheckCard = CheckOnline, CheckCardOnlineFunc = CheckOnline,
        AskInfoCardFunc = ReadCardInfo,
        ReadConfigCardFunc = ReadConfig,
        WriteConfig = OnlineConfig, WriteConfigCardFunc = OnlineConfig, WriteAndReadCfg = OnlineConfig,
        ReadDisplayCardFunc = ReadDisplayConfig,
        WriteDisplayConfig = SetDisplayConfig, WriteDisplayCardFunc = SetDisplayConfig, WriteAndReadDisplay = SetDisplayConfig,
        PowerOn = OpenScreen, PowerOff = CloseScreen,
        SetPowerPeriod = ScreenOnOffTiming, WriteAndReadTimeConfig = ScreenOnOffTiming,
        ReadPowerPeriod = ReadScreenOnOffPeriod,
        SetBrightnessPeriod = ScreenBrightnessTiming, WriteAndReadScreenBrightnessTimeSchedule = ScreenBrightnessTiming,
        ReadBrightnessPeriod = ReadScreenBrightnessPeriod,
        ChangeUserPWD = SetUserPWD, ChangeWifiSSID = SetWifiSSID,
        ReadEthernet = ReadEthernetParameter, SetEthernet = SetEthernetParameter,
        SendProgramTotalBags = ProgramTotalBags, SendPackageCount = ProgramTotalBags, WriteAndReadProgramJM = ProgramTotalBags,
        SendProgram = ProgramPerBag, SendPackageVerify = ProgramPerBag,
        SendUpdateTotalBags = CodeUpdateTotalBags, CodeUpdateInit = CodeUpdateTotalBags,
        SendUpdate = CodeUpdatePerBag, CodeUpdateData = CodeUpdatePerBag,
        Recover = AbnormalRecover,
    }
}
