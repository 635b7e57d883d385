/*
 * Gathers the program's file and folder locations, each built once at type initialization by
 * appending a fixed relative path to Application.StartupPath. The fields are public, mutable
 * static strings, so any code can redirect a location and every later reader sees the change. This
 * code does not create the folders or check that they exist.
 */
using System;
using System.Windows.Forms;

namespace LEDCommon {
    /// <summary>
    /// Values come from plain string concatenation. For example, a startup folder of C:\App gives
    /// C:\App\res\weather\ for WeatherPath. Most folder paths end with a backslash, but the three
    /// border folders do not, and downloadXmlFile names a file. Callers must add a separator only
    /// for those three. AnimationPath lies inside CachePath, so deleting the cache folder
    /// recursively also removes the animation files.
    /// </summary>
    public static class PathManager {
        //下载配置文件
        public static string downloadXmlFile = Application.StartupPath + @"\download.xml";
        //单色边框路径
        public static string RBorderDir = Application.StartupPath + @"\res\bmp\Single";
        //双色边框路径
        public static string RGBorderDir = Application.StartupPath + @"\res\bmp\Double";
        //双色+7色边框路径
        public static string RGBBorderDir = Application.StartupPath + @"\res\bmp\Seven";
        //背景字库路径
        public static string SWFBackgroundPath = Application.StartupPath + @"\res\swftext\background\";
        //文字字库路径
        public static string SWFTextPath = Application.StartupPath + @"\res\swftext\text\";
        //Flash路径
        public static string FixedFlashPath = Application.StartupPath + @"\res\gif\flash\";
        //前景路径
        public static string ForegroundGifPath = Application.StartupPath + @"\res\gif\foreground\";
        //单元格动画路径
        public static string BackgroundGifCellPath = Application.StartupPath + @"\res\gif\background\cell\";
        //宣传片动画路径
        public static string BackgroundPromotionPath = Application.StartupPath + @"\res\gif\background\promotion\";
        //天气路径
        public static string WeatherPath = Application.StartupPath + @"\res\weather\";
        //二维码路径
        public static string QrcodePath = Application.StartupPath + @"\res\pictures\qrcode\";
        //图片路径
        public static string IconPath = Application.StartupPath + @"\res\pictures\icon\";
        //开机画面路径
        public static string StartPagePath = Application.StartupPath + @"\res\pictures\startpage\";
        //系统配置路径
        public static string SystemconfigPath = Application.StartupPath + @"\res\systemconfig\";
        //字库替换路径
        public static string FontReplace = Application.StartupPath + @"\res\fontreplace\";
        //临时缓存
        public static string CachePath = Application.StartupPath + @"\cache\";
        //动画预览临时目录
        public static string AnimationPath = Application.StartupPath + @"\cache\animation\";
        //bug 截图路径
        public static string ExceptionPath = Application.StartupPath + @"\exception\";
        //log日志
        public static string LogPath = Application.StartupPath + @"\log\";
        //语言包路径
        public static string LanguagePath = Application.StartupPath + @"\res\language\";
        //样式框路径
        public static string DisplayPath = Application.StartupPath + @"\res\display\";
        //通用模块路径
        public static string GeneralModulePath = Application.StartupPath + @"\res\general\";
        //生僻字库
        public static string ChineseWordPath = Application.StartupPath + @"\res\chineseword\";
        //产品列表
        public static string ProductPath = Application.StartupPath + @"\res\product\";
        //显示配置方式
        public static string ScreenDisplayConfigurationPath = Application.StartupPath + @"\save\displayconfiguration\";
        //显示屏基本配置
        public static string ScreenBasicConfigurationPath = Application.StartupPath + @"\save\screenbasicconfiguration\";
        //连接过的下载信息路径
        public static string DownloadLinkPath = Application.StartupPath + @"\res\download\";
        //目标文件存放路径
        public static string DownloadTargetPath = Application.StartupPath + @"\download\";
    }
}
