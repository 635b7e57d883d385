using System;

// 注意！！！
// 为了保持运行参数/数据文件的版本之间的兼容性
// 集成参数版本(SoftwareConfigParams.cs)的对应项的排序需保持不变
// 所以，枚举可以增加，但不应该轻易修改和删除，更不应修改（枚举）的内部排序！！！
namespace LEDCommon
{


    /// <summary>
    /// 屏背景类型.
    /// </summary>
    [Serializable]
    public enum BgType
    {
        /// <summary>
        /// Stored by position, so a value is added at the end only. Inserting or reordering would
        /// change the meaning of saved files.
        /// </summary>
        Swf,       //swf/flv/avi/wmv类型.
        Cell,// 原版：no use
        Gif,       //GIF动态图像类型.
        Fensan, //原版：视频，静态图像加视频
        Duikai, //原版：视频静态图像左右各放一份用于对开
        LeftRight, //原版：动态图像加静态图象左右布局
        Promotion,// 原版：no use
        Flash,  //原版: no use
        LocalFile //本地GIF/视频文件
    }


    /// <summary>
    /// 屏颜色类型.
    /// </summary>
    public enum ScreenColorType
    {
        /// <summary>
        /// The position numbers 0, 1 and 2 are the stored values, so new colour types go after
        /// TripleColor.
        /// </summary>
        SingleColor,    //单色屏.
        DoubleColor,   //双色屏.
        TripleColor,   //三色屏.
        // Other names the code uses for the same three types.
        Single = SingleColor, MONO = SingleColor, Red = SingleColor,
        Double = DoubleColor, BICOLOR = DoubleColor, BiColor = DoubleColor,
        Seven = TripleColor, FULLCOLOR = TripleColor, FullColor = TripleColor, clrFull = TripleColor
    }

    /// <summary>
    /// 每屏数据极性
    /// </summary>
    public enum DataPolar
    {
        Negative, //不变极性.
        Positive,   //对调极性.
        Normal = Negative, NORMAL = Negative
    }

    /// <summary>
    ///  控制屏幕单双色相关.
    /// </summary>
    public enum LineMode
    {
        SingleLine,//单单
        DoubleLine,//双双
        TripleLine,	//对屏的所有输出数据倒序
        Single = SingleLine, eSingleLine = SingleLine,
        Double = DoubleLine, eDoubleLine = DoubleLine,
        Treble = TripleLine, TrebleLine = TripleLine
    };

    /// <summary>
    /// OE极性.
    /// </summary>
    public enum OEPolar
    {
        OELow,    //OE效果.
        OEHigh,   //OE效果取反.
        Normal = OELow
    }
    /// <summary>
    /// 双色屏每条线编码方式.
    /// </summary>
    public enum DoubleLineStyle
    {
        Style1,   //R--G
        Style2,  //G--R
        Style3,   //LR(Left photo is show on Right)
        Style4,   //RL(Right photo is show on Left)
        // The play-data helpers name the styles by their line layout, in the same order.
        Date1_Time23 = Style1, Date1_Week23 = Style2, Date12_Time3 = Style3, Date12_Week3 = Style4
    }
    /// <summary>
    /// 输入数据类型.
    /// </summary>
    public enum DataType
    {
        BigEndian,  //大端对齐输入.
        LittleEndian, //小端对齐输入.
        // The card protocol's integers (frame fields, package numbers) are little-endian.
        Byte = LittleEndian, Unsigned = LittleEndian, Int = LittleEndian,
        // Big byte first, then little.
        BigLittle = BigEndian
    }
    ///<summary>
    /// 数据输出流程.
    ///</summary>
    public enum Decode
    {
        Exit138,  //使用 138译码器.
        No138, // No HC138
        decode138 = Exit138
    }

    /// <summary>
    /// 节目边框效果
    /// </summary>
    public enum ProgramBorderEffect
    {
        /// <summary>
        /// These values are sent to the device as a single byte, so each must stay in the range
        /// 0x00 to 0xFF.
        /// </summary>
        Random = 0,  //随机
        Clockwise = 0x01,  //顺时针旋转
        AntiClockwise = 0x02, //逆时针旋转
        BothClockwise = 0x03, //顺逆同时旋转
        ClockLight = 0x04, //明灭顺时针
        AntiClockLight = 0x05, //明灭逆时针
        BothClockLight = 0x06, //明灭顺逆
        ClockCornerLight = 0x07, //角花顺时针
        AntiClockCornerLight = 0x08, //角花逆时针
        ClockwiseBlink = 0x09, //顺时闪烁
        AntiClockwiseBlink = 0x0a, //逆时闪烁
        ClockLightAntiMove = 0x0b, //明灭+逆时针
        AntiMoveClockLight = 0x0c, //明灭+顺时
    }

    /// <summary>
    /// 显示节目分区特效
    /// </summary>
    public enum Effect
    {
        /// <summary>
        /// Values are device codes, not positions. The listed order does not matter, but each
        /// number must stay as it is. They fit in the one-byte FrameAttr.effect field.
        /// </summary>
        Random = 0,	//随机.
        /// <summary>
        /// 0xff, 0xfc and 0xfa sit at the top of the byte range, apart from the numbered entries,
        /// and must not clash with them.
        /// </summary>
        ContinuousLeft = 0xff, //连续滚动左移.
        ContinuousRight = 0xfc,//连续滚动右移.
        ContinuousUp = 0xfa,//连续滚动上移.
        Up = 1,	//上移入,SS_TOP 
        Left = 3,	//左移入 ,SS_LEFT 
        Down = 2,	//下移入 ,SS_DOWN
        Right = 4,	//右移入 ,SS_RIGHT
        ImmediatelyShow = 9,//立即显示 ,SS_NEXT
        SlidingscreenUp = 5, //向上滑屏.
        SlidingscreenDown = 6,//向下滑屏.
        SlidingscreenLeft = 7,//向左滑屏.
        SlidingscreenRight = 8, //向右滑屏.
        SideToCenterH = 10, //横向中移入.
        SideToCenterV = 11, //竖向中移入.
        SideToCenterBoth = 12,//横竖中移入.

        SlidingscreenBottomRight = 13, //向右下滑屏.
        SlidingscreenTopRight = 14, //右上滑屏.
        SlidingscreenTopLeft = 15,//左上滑屏.
        SlidingscreenBottomLeft = 16, //左下滑屏.
        UpLouvrewindow = 17, // 上开百叶窗
        DownLouvrewindow = 18, //下开百叶窗
        LeftLouvrewindow = 19, //左开百叶窗
        RightLouvrewindow = 20, //右开百叶窗
        SlidingscreenBottomRight45 = 21, //向右下滑屏45°
        SlidingscreenTopRight45 = 22, //右上滑屏45°
        SlidingscreenTopLeft45 = 23, //左上滑屏45°
        SlidingscreenBottomLeft45 = 24,  //左下滑屏45°
        Diamond = 25, //菱形.

        /// <summary>
        /// Codes 26, 27 and 30 to 33 and 35 have no entry, so casting those bytes yields an unnamed
        /// Effect value.
        /// </summary>
        LeftStretch = 28, //向左拉伸.
        RightStretch = 29, // 向右拉伸.

        DownStretch = 34, // 向下拉伸.
        OpenScroll = 36, // 横向展开.
        CloseScroll = 37, // 横向关闭.
        LaserLeft = 38, // 镭射左进.
        LaserRight = 39, // 镭射右进.
        LaserUp = 40, // 镭射上进.
        LaserDown = 41, // 镭射下进.
        Snowing = 42, //飘雪

        UpStretch = 43, //向上拉伸

        Flicker = 44, //闪烁

        TransparentFg = 249, //前景透明

        // Names the previewer and pages use for the effects above.
        None = ImmediatelyShow,
        MoveUp = Up, MoveDown = Down, MoveLeft = Left, MoveRight = Right,
        Slidingscreen_Up = SlidingscreenUp, Slidingscreen_Down = SlidingscreenDown,
        Slidingscreen_Left = SlidingscreenLeft, Slidingscreen_Right = SlidingscreenRight,
        Side_To_Center_Horizontal = SideToCenterH, Side_To_Center_Vertical = SideToCenterV, Side_To_Center_Both = SideToCenterBoth,
        // The previewer plays each of these towards the corner named first.
        Slidingscreen_Bottom_Right_To_Top_Left = SlidingscreenBottomRight, Slidingscreen_Bottom_Left_To_Top_Right = SlidingscreenTopRight,
        Slidingscreen_Top_Left_To_Bottom_Right = SlidingscreenTopLeft, Slidingscreen_Top_Right_To_Bottom_Left = SlidingscreenBottomLeft,
        Louvre_Window_Up = UpLouvrewindow, Louvre_Window_Down = DownLouvrewindow,
        Louvre_Window_Left = LeftLouvrewindow, Louvre_Window_Right = RightLouvrewindow,
        Slidingscreen_Bottom_Right_45 = SlidingscreenBottomRight45, Slidingscreen_Top_Right_45 = SlidingscreenTopRight45,
        Slidingscreen_Top_Left_45 = SlidingscreenTopLeft45, Slidingscreen_Bottom_Left_45 = SlidingscreenBottomLeft45,
        Stretch_LeftToRight = LeftStretch, Stretch_RightToLeft = RightStretch,
        Stretch_UpToBottom = DownStretch, Stretch_BottomToUp = UpStretch,
        Scroll_Open = OpenScroll, Scroll_Close = CloseScroll,
        Laser_LeftToRight = LaserLeft, Laser_RightToLeft = LaserRight, Laser_UpToBottom = LaserUp, Laser_BottomToUp = LaserDown,
        闪烁 = Flicker,

        // Effects with codes of their own after Flicker.
        O_MoveUp = 45, //移入后保留
        O_MoveLeft = 46,
        O_MoveRight = 47,
        O_None = 48,
        Cursor = 49, //光标
        StackUp = 50, //向上堆积
        StackDown = 51, //向下堆积
        Marquee = 52, //跑马灯
        InitMarquee = 53,
        Scroll = 54, //滚动
        ScrollDot = 55,
        Span = 56,
        镜头 = 57,
    }

    /// <summary>
    /// 发送LED指令集合.
    /// </summary>
    public enum LedPlayDataAreaTypeEnum
    {
        /// <summary>
        /// The numbers are area type codes. Gaps such as 3, 4 and 9 are unassigned, so casting them
        /// yields unnamed values.
        /// </summary>
        Program = 0,  // 普通节目.
        ProgramBorder = 1, // 节目区边框.
        Picture = 2, //图片.
        Datetime = 5, //日期时间区.
        Watch = 6, //手表.
        Lunar = 7, //农历.
        Timing = 8, // 定时
        Humidity = 10, //湿度
        PartionBorder = 11, // 节目分区区边框.
        Background = 12, // 节目分区区背景.
    }

    /// <summary>
    /// 16点设备指针类型.
    /// </summary>
    public enum DialPointType
    {
        Circle,  //实心圆.
        Rect,   //实心矩形.
        Digital,  //数字.
        Roma  //罗马.
    }
    /// <summary>
    /// 校正对齐方式.
    /// </summary>
    public enum AlignMode
    {
        Left,   //左对齐.
        Center,  //中对齐.
        Right,   //右对齐.
        LeftAlign = Left, eHTextLftVTextTop = Left,
        CenterAlign = Center, Middle = Center, eHTextCenVTextCen = Center,
        RightAlign = Right, eHTextRigVTextBom = Right
    };


    /// <summary>
    /// 镜像翻转.
    /// </summary>
    [Serializable]
    public enum JetLag
    {
        Positive, //正向
        Negative  //负向
    };

    /// <summary>
    /// 数据输出顺寻.
    /// </summary>
    public enum SpacePos
    {
        Left, //左间隔
        Right, //右间隔
        Down, //隔行
        Afterward = Down
    };

    /// <summary>
    /// 一个底层硬件8格彩色
    /// 里面的每个代表动态图片按照什么顺寻输出.
    /// </summary>
    public enum ColorSequence
    {
        RG,
        GR,
        RGB,
        RBG,
        GRB,
        GBR,
        BRG,
        BGR
    };

    /// <summary>
    /// 包类型.
    /// </summary>
    public enum PackageType
    {
        JmPackage,
        UpdatePackage
    };


    /// <summary>
    /// 边框渐变效果.
    /// </summary>
    public enum BorderEffect
    {
        Static,//无渐变效果.
        Clockwise,//顺时针渐变效果.
        CounterClockwise,//逆时针渐变效果.
        RoundClockwise = Clockwise,
        RoundCounterClockwise = CounterClockwise
    }

    /// <summary>
    /// 节目类型.
    /// </summary>
    public enum PreviewType
    {
        Foreground,
        Background,
        // These previewers draw on the foreground surface, which PreviewMgr creates for PreviewFore.
        Main = Foreground, PreviewFore = Foreground, PreviewEffect = Foreground, TwoG = Foreground,
        Partition, //边框
        DateTime, //日期时间
        Constraint, //背景动画:拉伸
        KeepAspectRatio //背景动画:保持比例
    }

    /// <summary>
    /// 底层退出方式.
    /// </summary>
    public enum ExitType : byte
    {
        /// <summary>
        /// The exit-behaviour and shift-direction names share the numbers 0 and 1. Clear equals
        /// ShiftOutAll and NoClear equals ShiftOut34, so ToString and Enum.Parse cannot tell these
        /// pairs apart.
        /// </summary>
        Clear = 0x00,          //退出删除此屏.
        NoClear = 0x01,   //退出不删除此屏.
        ShiftOutAll = 0x00, //底层退出滚动方向:全屏退出
        ShiftOut34 = 0x01,//底层退出滚动方向:从34退出
        ShiftOut12 = 0x02,//底层退出滚动方向:从12退出
        ShiftOut14 = 0x03,//底层退出滚动方向:从14退出
        NoShiftOut = 0x04,//底层退出滚动方向: 无需移位退出.
        Freeze = NoClear //停留不清屏
    }

    /// <summary>
    /// APS516底层指令解析方式
    /// </summary>
    internal enum BitNumToBytes
    {
        BIT_ONE = 0x01,
        BIT_TWO = 0x02,
        BIT_THREE = 0x03,
        BIT_FOUR = 0x04
    }

    /// <summary>
    /// 底层处理指令之后返回的状态数据
    /// </summary>
    internal enum OrderStatus
    {
        /// <summary>
        /// These numbers match LedCmdParseResult: 104 is 0x68, 68 is 0x44, 17 is 0x11 and 34 is
        /// 0x22.
        /// </summary>
        ORDER_SUCCESS = 104,//条目已经处理成功
        ORDER_FAIL = 68,//条目处理失败
        FLASH_MEMORYNOTENOUGH = 17,//断码存储剩余空间不足（只在升级节目文件时才会返回此值）
        FLASH_ERASEFAIL = 34//擦除FLASH失败(只在升级节目文件时才会返回此值)
    }    
}
