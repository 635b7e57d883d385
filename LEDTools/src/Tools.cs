using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDTypes;

namespace LEDTools
{
    /// <summary>
    /// 公共工具类：工作目录、临时文件、多语言字符串、下拉框初始化、时差、颜色编码、显示比例及边框绘制
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// 读取语言文件中某一标识字符串的函数，由主程序注入(MultiLanguage.GetString)。
        /// It stays null until the program binds it, so every lookup must come after that.
        /// </summary>
        public static Func<string, string> GetMsgFunc;

        /// <summary>
        /// 配置目录名，位于程序运行目录下
        /// </summary>
        const string ConfigDirName = "config";

        /// <summary>
        /// Path.DirectorySeparatorChar rather than Consts.DirSeperator, so the folders are also
        /// real folders when the program runs outside Windows.
        /// </summary>
        static readonly string DirSeperator = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// 系统字体列表缓存
        /// </summary>
        static List<string> fontList;

        /// <summary>
        /// 字号列表
        /// </summary>
        static readonly int[] fontSizes = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        /// <summary>
        /// 初始化：缓存系统字体列表，供各页面的字体下拉框使用
        /// </summary>
        public static void Init()
        {
            fontList = GdiStruct.GetFonts();
        }

        #region 目录与临时文件

        /// <summary>
        /// 获取配置文件目录(以目录分隔符结尾)，默认工程文件放在此目录下
        /// </summary>
        public static string GetConfigFileDir()
        {
            // The base folder of the running program (for the program itself the same folder as
            // Application.StartupPath).
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigDirName) + DirSeperator;
        }

        /// <summary>
        /// 获取工程文件目录(以目录分隔符结尾)
        /// </summary>
        public static string GetProjectDir()
        {
            return GetConfigFileDir() + Consts.ProjectDirName + DirSeperator;
        }

        /// <summary>
        /// 获取临时文件目录(以目录分隔符结尾)，程序每次启动时清空其中的文件
        /// </summary>
        public static string GetTempDir()
        {
            return GetConfigFileDir() + Consts.TempDirName + DirSeperator;
        }

        /// <summary>
        /// 生成一个不重复的新文件名(不含路径和扩展名)
        /// </summary>
        public static string GenerateNewFileName()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 获取临时目录下某文件的完整路径
        /// </summary>
        public static string GetTempFileFullPath(string fileName)
        {
            return GetTempDir() + fileName;
        }

        /// <summary>
        /// 将文件复制到临时目录下的一个新文件(保留扩展名)，返回新文件的完整路径
        /// </summary>
        public static string CopyToTempDir(string path)
        {
            // Every call makes a new copy, so a cloned item never shares its file with the source.
            string dest = GetTempFileFullPath(GenerateNewFileName() + Path.GetExtension(path));
            File.Copy(path, dest, true);
            return dest;
        }

        #endregion

        #region 多语言与字体

        /// <summary>
        /// 获取提示框标题
        /// </summary>
        public static string GetRemindString()
        {
            return GetMsgFunc("Remind");
        }

        /// <summary>
        /// 获取星期字符串，以英文星期名(Sunday...Saturday)为标识从语言文件中读取
        /// </summary>
        public static string GetWeekStr(DayOfWeek dayOfWeek)
        {
            return GetMsgFunc(dayOfWeek.ToString());
        }

        /// <summary>
        /// 获取操作系统界面语言
        /// </summary>
        public static LanguageCode GetOsLanguage()
        {
            // The enum names are the lowercase language names stored in language.txt, which is
            // what the callers compare ToString() with.
            CultureInfo culture = CultureInfo.CurrentUICulture;
            switch (culture.TwoLetterISOLanguageName)
            {
                case "zh":
                    // Taiwan, Hong Kong, Macau and every Hant culture use traditional characters.
                    string name = culture.Name;
                    if (name.Contains("Hant") || name.EndsWith("TW") || name.EndsWith("HK") || name.EndsWith("MO") || name.EndsWith("CHT"))
                    {
                        return LanguageCode.big5;
                    }
                    return LanguageCode.chinese;
                case "ru":
                    return LanguageCode.russian;
                case "ko":
                    return LanguageCode.korean;
                case "ja":
                    return LanguageCode.japanese;
                case "de":
                    return LanguageCode.german;
                default:
                    return LanguageCode.english;
            }
        }

        /// <summary>
        /// 获取默认字体名称
        /// </summary>
        public static string GetDefaultFontname()
        {
            return SystemConfigHelper.DefaultFontname;
        }

        /// <summary>
        /// 获取字体的原始名称，竖排字体带"@"前缀，与字体下拉框中的名称一致
        /// </summary>
        public static string GetOrginFontName(Font font)
        {
            if (!string.IsNullOrEmpty(font.OriginalFontName))
            {
                return font.OriginalFontName;
            }
            return font.GdiVerticalFont ? "@" + font.Name : font.Name;
        }

        /// <summary>
        /// 初始化字体下拉框，默认选中默认字体(不存在时选第一项)
        /// </summary>
        public static void InitFontComboBox(ComboBox box)
        {
            if (fontList == null)
            {
                Init();
            }
            box.Items.Clear();
            foreach (string font in fontList)
            {
                box.Items.Add(font);
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = Math.Max(0, box.Items.IndexOf(GetDefaultFontname()));
            }
        }

        /// <summary>
        /// 初始化字号下拉框，默认选中Consts.DefaultFontSize
        /// </summary>
        public static void InitFontSizeComboBox(ComboBox box)
        {
            // Items are plain integer strings, so int.TryParse on the text and selecting
            // Size.ToString(InvariantCulture) both match them.
            box.Items.Clear();
            foreach (int size in fontSizes)
            {
                box.Items.Add(size.ToString(CultureInfo.InvariantCulture));
            }
            box.SelectedIndex = Math.Max(0, box.Items.IndexOf(Consts.DefaultFontSize.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// 初始化停留时间下拉框(0-255秒)
        /// </summary>
        public static void InitStayCboBox(ComboBox box)
        {
            box.Items.Clear();
            // Items run from 0 to 255, so the selected index equals the stay time in seconds.
            for (int i = 0; i < 256; i++)
            {
                box.Items.Add(i.ToString());
            }
            int st = 2;
            var str = GetMsgFunc("DefaultStayTime");
            if (!string.IsNullOrEmpty(str))
            {
                // TryParse sets st to 0 on failure, so the default of 2 has to be set again.
                if (!int.TryParse(str, out st))
                    st = 2;
            }
            box.SelectedIndex = st;//默认停留时间为2秒
        }

        #endregion

        #region 时间与颜色

        /// <summary>
        /// 获取加上时差后的当前时间
        /// </summary>
        public static DateTime GetDatetime(JetLag jetLagType, int jetLagValue)
        {
            return BITools.GetDatetime(jetLagType, jetLagValue);
        }

        /// <summary>
        /// 将时差类型和时差值转换成时差字节(BITools.FromJetLag的逆运算)
        /// </summary>
        public static int GetJetLag(JetLag jetLagType, int jetLagValue)
        {
            // Bit 7 holds the sign and the low 7 bits the hours: +5 gives 5, -5 gives 133.
            return (jetLagType == JetLag.Negative) ? (jetLagValue + 128) : jetLagValue;
        }

        /// <summary>
        /// 获取颜色的控制卡颜色编码(Consts.ColorCode_*)
        /// </summary>
        public static int GetColorCode(Color color)
        {
            // Each channel counts as lit above Consts.RGBThreshold, which maps any colour onto
            // the eight colours the card knows.
            int rgb = (color.R > Consts.RGBThreshold ? 1 : 0)
                    | (color.G > Consts.RGBThreshold ? 2 : 0)
                    | (color.B > Consts.RGBThreshold ? 4 : 0);
            switch (rgb)
            {
                case 1: return Consts.ColorCode_Red;
                case 2: return Consts.ColorCode_Lime;
                case 3: return Consts.ColorCode_Yellow;
                case 6: return Consts.ColorCode_Aqua;
                case 4: return Consts.ColorCode_Blue;
                case 5: return Consts.ColorCode_Fuchsia;
                case 7: return Consts.ColorCode_White;
                default: return Consts.ColorCode_Black;
            }
        }

        #endregion

        #region 显示比例

        /// <summary>
        /// 显示比例转换为每个LED点在界面上的像素宽度
        /// </summary>
        public static int ZoomNumToCellWidth(this int zoomNum)
        {
            // Zoom 1 draws one screen pixel per LED; PreviewZoneZoom has dot tiles for 2 to 5.
            return zoomNum;
        }

        /// <summary>
        /// 界面像素尺寸转换为LED屏实际点数
        /// </summary>
        public static int GetActualSize(int pixelSize, int zoomNum)
        {
            return pixelSize / ZoomNumToCellWidth(zoomNum);
        }

        #endregion

        #region 图像

        /// <summary>
        /// 用边框图片平铺绘制一条边
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="edge">边的区域</param>
        /// <param name="rotateAngle">边框图片旋转角度(0,90,180,270)</param>
        /// <param name="borderBmp">边框图片</param>
        public static void ShowSingleBorder(Graphics g, Rectangle edge, int rotateAngle, Bitmap borderBmp)
        {
            using (TextureBrush brush = BITools.GetBorderTextureBrush(borderBmp, rotateAngle))
            {
                // The tiling starts at the edge's own corner, not at the canvas origin.
                brush.TranslateTransform(edge.X, edge.Y);
                g.FillRectangle(brush, edge);
            }
        }

        /// <summary>
        /// 将连续上下排列的长图按页高切成多帧，末页不足部分补黑
        /// </summary>
        /// <param name="bmp">长图</param>
        /// <param name="pageHeight">页高</param>
        /// <param name="effect">每帧特技</param>
        /// <param name="exitType">每帧退出方式</param>
        public static IEnumerable<FrameEachPicture> CutContinuousUpDownBmp(Bitmap bmp, int pageHeight, int effect, int exitType)
        {
            List<FrameEachPicture> frames = new List<FrameEachPicture>();
            for (int y = 0; y < bmp.Height; y += pageHeight)
            {
                int h = Math.Min(pageHeight, bmp.Height - y);
                Bitmap page = new Bitmap(bmp.Width, pageHeight);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.Black);
                    g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, h), new Rectangle(0, y, bmp.Width, h), GraphicsUnit.Pixel);
                }
                FrameEachPicture frame;
                frame.bmp = page;
                frame.attr = new FrameAttr();
                frame.attr.effect = (byte)effect;
                frame.attr.exitType = (byte)exitType;
                frames.Add(frame);
            }
            return frames;
        }

        #endregion
    }
}
