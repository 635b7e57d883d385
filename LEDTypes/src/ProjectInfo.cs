/*
 * Gathers values shared across the program: numeric codes for effects, block flags, play modes and
 * colours in Consts, three settings read from the application configuration, fixed XML element
 * names, and small records for effects. EffectUIParam holds an effect as chosen in the UI and
 * narrows it into the byte-sized FrameAttr record with ToFrameAttribute. ActAttribute pairs such
 * parameters with two bitmaps, and LanguageCode lists the language choices.
 */
using System;
using System.Configuration;

using System.Drawing;
using System.Drawing.Imaging;

using LEDCommon;
using System.Drawing.Text;

namespace LEDTypes
{
    /// <summary>
    /// Members declared const are copied into every assembly that uses them at compile time, so
    /// changing one needs those assemblies rebuilt; the static readonly members are read when the
    /// class is first initialized.
    /// </summary>
    public static class Consts
    {
        public const int MaxBorderPlaySpeedOffsetBy1 = 256;
        public const int MaxSensorNoOffsetBy1 = 256;
        public const string DirSeperator = "\\";
        public const string TempDirName = "Temp";
        public const string ProjectDirName = "Project";
        public const int MaxProgramPlayCountOffset = 256;
        public const string OnlineCfgPassword = "168";
        public const string InitialCfgPassword = "888";
        public const string TreeNodeTextSeparator = "-";
        public const int PartitionInitialWidth = 64;
        public const int PartitionInitialHeight = 64;
        public const string SupportedImgFilters = "Image Files(*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";

        /// <summary>
        /// AppSettings returns null for a key absent from the configuration file, so any of these
        /// three fields is null in that case and stays so for the life of the process.
        /// </summary>
        public static readonly string ProjectExtFileName = ConfigurationManager.AppSettings["ProjectExtFileName"];
        public static readonly string DefaultProjectName = ConfigurationManager.AppSettings["DefaultProjectName"];
        public static readonly string ProjectFilter = ConfigurationManager.AppSettings["ProjectFilter"];
        public static readonly int PartitionMinWidth = 8;
        public static readonly int PartitionMinHeight = 8;
        public const int RGBThreshold = 100;

        public const int DefaultFontSize = 9;

        public const int TimingPowerOnEnabled = 1;
        public const int TimingPowerOnDisabled = 0;
        public const int TimingBrightnessCtrlEnabled = 1;
        public const int TimingBrightnessCtrlDisabled = 0;

        public const int WM_DEVICECHANGE = 0x219;//设备改变
        public const int DBT_DEVICEARRIVAL = 0x8000;//设备插入
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;//设备移出

        public const int MaxZoomNum = 5;

        // 节目排序与保存索引相关
        public const int SubtitleOrder = 0;
        public const int ImgTxtOrder = 1;
        public const int AnimationOrder = 2;
        public const int BackgroundOrder = 3;
        public const int DateTimeOrder = 4;
        public const int WatchOrder = 5;
        public const int LunarOrder = 6;
        public const int CountOrder = 7;
        public const int WeatherOrder = 8;
        public const int IndustryOrder = 9;

        // 颜色编码
        public const int ColorCode_Red = 0;     // 字符串颜色常量
        public const int ColorCode_Lime = 1;
        public const int ColorCode_Yellow = 2;
        public const int ColorCode_Aqua = 3;
        public const int ColorCode_Blue = 4;
        public const int ColorCode_Fuchsia = 5;
        public const int ColorCode_White = 6;
        public const int ColorCode_Black = 7;

        //特技相关-效果速度重定义
        public const int Effect_Random = 0x00;//随机
        public const int Effect_MoveUp = 0x01;//上移
        public const int Effect_MoveDown = 0x02;//下移
        public const int Effect_MoveLeft = 0x03;//左移
        public const int Effect_MoveRight = 0x04;//右移
        public const int Effect_SlidingscreenUp = 0x05;//上扫描
        public const int Effect_SlidingscreenDown = 0x06;//下扫描
        public const int Effect_SlidingscreenLeft = 0x07;//左扫描
        public const int Effect_SlidingscreenRight = 0x08;//右扫描
        public const int Effect_SlidingscreenBottomRight = 0x0D;//右下扫描
        public const int Effect_SlidingscreenTopRight = 0x0E;//右上扫描
        public const int Effect_SlidingscreenTopLeft = 0x0F;//左上扫描
        public const int Effect_SlidingscreenBottomLeft = 0x10;//左下扫描
        public const int Effect_UpLouvrewindow = 0x11;//上百叶
        public const int Effect_DownLouvrewindow = 0x12;//下百叶
        public const int Effect_ImmediatelyShow = 0x09;//立即显示
        public const int Effect_SideToCenterH = 0x0A;//左右向中间
        public const int Effect_SideToCenterV = 0x0B;//上下向中间
        public const int Effect_SideToCenterBoth = 0x0C;//四向中间
        public const int Effect_SlidingscreenBottomRight45 = 0x15;//右下扫描45度
        public const int Effect_SlidingscreenTopRight45 = 0x16;//右上扫描45度
        public const int Effect_SlidingscreenTopLeft45 = 0x17;//左上扫描45度
        public const int Effect_SlidingscreenBottomLeft45 = 0x18;//左下扫描45度
        public const int Effect_Diamond = 0x19;//菱形 
        public const int Effect_LeftStretch = 0x1C;//向左拉伸
        public const int Effect_RightStretch = 0x1D;//向右拉伸
        public const int Effect_UpStretch = 0x2B;//向上拉伸
        public const int Effect_DownStretch = 0x22;//向下拉伸
        public const int Effect_OpenScroll = 0x24;//拉开帷幕
        public const int Effect_CloseScroll = 0x25;//合上帷幕
        public const int Effect_LaserLeft = 0x26;//激光效果向左
        public const int Effect_LaserRight = 0x27;//激光效果向右
        public const int Effect_LaserUp = 0x28;//激光效果向上
        public const int Effect_LaserDown = 0x29;//激光效果向下
        public const int Effect_Flicker = 0x2C;

        public const int Effect_ContinuousLeft = 0xFF;
        public const int Effect_ContinuousRight = 0xFC;
        public const int Effect_ContinuousUp = 0xFA;

        // 退出方式:1.清除 2.不清除
        public const int ClearType_Clear = 0x00;
        public const int ClearType_WithoutClear = 0x01;

        // 时分秒是否全部设置
        public const int ShiftOut_All = 0x00;// 三个都不全部设置
        public const int ShiftOut_34 = 0x01;//只设置时分
        public const int ShiftOut_12 = 0x02;//只设置分秒
        public const int ShiftOut_14 = 0x03;//只设置时秒
        public const int ShiftOut_None = 0x04;//全设置

        // 顺时针与逆时针
        public const int Border_Clockwise = 1;
        public const int Border_CounterClockwise = 2;

        //type flag
        public const int Data_ProgramFlag = 0x00;
        public const int Data_ProgramBorderFlag = 0x01;
        public const int Data_PartitionBorderFlag = 0x0B;
        public const int Data_ImgTxtFlag = 0x02;
        public const int Data_AnimationFlag = 0x04;
        public const int Data_DateTimeFlag = 0x05;
        public const int Data_DialFlag = 0x06;
        public const int Data_LunarFlag = 0x07;
        public const int Data_CountingUpFlag = 0x08;
        public const int Data_CountingDownFlag = 0x09;
        public const int Data_HumitureFlag = 0x0A;
        public const int Data_BackgroundFlag = 0x0C;

        //节目播放方式
        public const int Data_ProgramPlayByNoDateTime = 0x00;
        public const int Data_ProgramPlayByDate = 0x01;
        public const int Data_ProgramPlayByTime = 0x02;
        public const int Data_ProgramPlayByDateTime = 0x03;
        public const int Data_ProgramEndlessPlay = 0x00;
        /// <summary>
        /// Same pattern for timed screen switching: 1 and 2 are the single choices and 3 equals 1 |
        /// 2.
        /// </summary>
        public const int Data_TimingOpenCloseScreen_No = 0;
        public const int Data_TimingOpenCloseScreen_1 = 1;
        public const int Data_TimingOpenCloseScreen_2 = 2;
        public const int Data_TimingOpenCloseScreen_1And2 = 3;
    }

    // 特技结构体
    public struct S_Effects
    {
        /// <summary>
        /// effectName is what ToString returns, so an S_Effects shown as text appears by its name;
        /// a default S_Effects has a null name and null clearTypes.
        /// </summary>
        public string effectName;
        public int effectCode;
        public string[] clearTypes;
        public override string ToString()
        {
            return effectName;
        }

        /// <summary>
        /// Assigns all three fields, which a struct constructor must do before it returns.
        /// </summary>
        public S_Effects(string name, int code, string[] types)
        {
            this.effectName = name;
            this.effectCode = code;
            this.clearTypes = types;
        }
    }

    // XML节点
    public struct XmlNodeText
    {
        /// <summary>
        /// These are static fields, not const or readonly, so any code can reassign them and change
        /// the element names used from then on.
        /// </summary>
        public static string Root = "Root";
        public static string LedObj = "LedObj";
        public static string Form1Str = "Form1";
        public static string EffectStr = "Effect";
        public static string EffectSpeedStr = "EffectSpeed";
        public static string ClearType = "ClearType";
        public static string ShiftOut = "ShiftOut";
        public static string DateTimePage = "DateTimePage";
        public static string DialPage = "DialPage";
        public static string ScreenConfigForm = "ScreenConfigForm";
    }

    [Serializable]
    public struct EffectUIParam
    {
        /// <summary>
        /// ToFrameAttribute does not copy effectIndex; only effectCode reaches the frame record,
        /// while speed and clear type go through as indexes.
        /// </summary>
        public int effectIndex;
        public int effectCode;
        public int effectSpeedIndex;
        public int stayTime;
        public int clearTypeIndex;
        public int reserved;

        public FrameAttr ToFrameAttribute()
        {
            // attr is not created with new, so every FrameAttr field must be assigned before it is
            // returned; a field added to FrameAttr needs an assignment here.
            FrameAttr attr;
            // Each int is narrowed to byte; in an unchecked context values above 255 wrap, e.g. a
            // stayTime of 300 becomes 44 (300 - 256), and negative values wrap too, so these
            // fields need values within 0 to 255 to arrive unchanged.
            attr.effect = (byte)effectCode;
            attr.speed = (byte)effectSpeedIndex;
            attr.stayTime = (byte)stayTime;
            attr.exitType = (byte)clearTypeIndex;
            attr.reserved = (byte)reserved;
            return attr;
        }
    }

    //特技参数
    public struct ActAttribute
    {
        /// <summary>
        /// Bitmap is a reference type, so copying an ActAttribute copies references and both copies
        /// share the same bitmaps; disposing one disposes the image seen through the other.
        /// </summary>
        public Bitmap bmp;
        public Bitmap bmpOrgin;
        public EffectUIParam attribute;
    }

    // 语言编码
    public enum LanguageCode
    {
        /// <summary>
        /// Values 7 and 9 are unassigned; casting either int to LanguageCode still succeeds but
        /// matches no member, so ToString returns the digits.
        /// </summary>
        chinese = 0,
        english = 1,
        big5 = 2,
        russian = 3,
        korean = 4,
        japanese = 5,
        german = 6,
        // The language menu writes and matches these names as text (ToString), so each keeps a
        // value of its own: an alias could print as the other name.
        English = 8,
        Russian = 10,
        Korean = 11,
        Japanese = 12,
        German = 13,
        simplified = 14,
        tradictional = 15,
        Russion = 16,
    }
}
