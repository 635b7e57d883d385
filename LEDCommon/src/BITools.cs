/*
 * Static helpers for an LED display program. They convert between integers, byte arrays and hex
 * text, search byte sequences, handle IP and MAC address text, decode hour offsets and build
 * per-screen-type colour palettes. The bitmap methods lock pixels as 24bpp RGB, treat all-zero
 * pixel bytes as black, and find content by comparing rows or columns against zero-filled buffers
 * with RtlCompareMemory. GetContentRectList feeds CutBmpByHeight, which packs content bands into
 * fixed-height frames and centres each one with ShowCenterBmp. The Clear* trimmers feed
 * GetHorizontallyNoBlackBmp and GetVerticalCenterBmp. Many image methods dispose their input when
 * the dispose flag is true, so callers must not touch that source afterwards.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Drawing.Imaging;
using System.Drawing;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LEDCommon
{
    /// <summary>
    /// 操作常用工具类
    /// </summary>
    public static class BITools
    {
        /// <summary>
        /// 对象相等
        /// </summary>
        /// <param name="Destination">被操作的起始地址之一。</param>
        /// <param name="Source">被操作的起始地址之一。</param>
        /// <param name="Length">被操作的从该地址起始的长度。</param>
        /// <returns>当该方法的返回值等于 Length 参数的值时，表示所测试的字节序列相同；当该方法的返回值小于 Length 参数的值时，
        /// 表示所测试的字节序列不同；出现了与对应索引处的字符无关的异常情况，例如对地址的无效访问。
        /// 当该方法的返回值等于 0 时，表示两个 Length 字节组相等；当该方法的返回值不等于 0 时，表示两个 Length 字节组不相等。</returns>
        /// <remarks>其中 未使用实际 C# 中内存对象的大小方法计算，其中 4 字节数组比较的效果比较好
        /// RtlCompareMemory(pisrc,pidest,latinfo.latinfobuf.Length) == latinfo.latinfobuf.Length;
        /// 详细参考 http://www.pinvoke.net/default.aspx/ntdll.RtlCompareMemory
        /// </remarks>
        [DllImport("ntdll.dll")]
        public static extern int RtlCompareMemory(IntPtr Destination, IntPtr Source, Int32 Length);

        #region 图像调整

        /// <summary>
        /// 图像上下微倍调整，以适应不同机器的显示图像上下的偏移
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="bmpHeightStretch">源Bmp进行拉伸参数，越大时拉伸越厉害，大于0表示在原图像的基础上增加5%的大小，小于0则表示在原图像上减少5%的大小，0则相反</param>
        /// <param name="bmpYOffset">拉伸后的图片在Y轴方向上的偏移</param>
        /// <param name="disposeSource">是否释放Source对象，默认为True</param>
        /// <returns>调整后的新图像</returns>
        public static Bitmap GetMicroAdjustBmp(Bitmap bmp, int bmpHeightStretch, int bmpYOffset, bool disposeSource = true)
        {
            // The stretch runs first and the offset second. The stretch call honours
            // disposeSource. The intermediate stretched image is always disposed by
            // BmpAddYOffset's default flag, so only the returned bitmap survives.
            return BmpAddYOffset(BmpStretchByHeight(bmp, bmpHeightStretch, disposeSource), bmpYOffset);
        }

        /// <summary>
        /// 图像的上下偏移处理
        /// </summary>
        /// <param name="orgin">源图像对象</param>
        /// <param name="yOffset">图像的偏移量，大于0 向下偏移一定的距离，小于0向上偏移</param>
        /// <param name="disposeSource">是否释放Source对象，默认为True</param>
        /// <returns>返回一个新的图像对象</returns>
        public static Bitmap BmpAddYOffset(Bitmap orgin, int yOffset, bool disposeSource = true)
        {
            Bitmap rBmp;
            // A zero offset still yields a clone. The caller therefore always receives a new
            // bitmap that stays valid even when the source is disposed below.
            if (yOffset == 0)
            {
                rBmp = orgin.Clone() as Bitmap;
            }
            else
            {
                // The result keeps the source size. Rows shifted past an edge are cut off, and the
                // uncovered band keeps the new bitmap's initial pixels.
                rBmp = new Bitmap(orgin.Width, orgin.Height);
                using (Graphics g = Graphics.FromImage(rBmp))
                {
                    // Example: with height 32 and yOffset 3 the source lands on rows 3..34. Rows
                    // 0..2 stay empty and the last three source rows fall outside the image.
                    g.DrawImage(orgin, new Rectangle(0, yOffset, orgin.Width, orgin.Height));
                }
            }
            // Disposal comes after drawing or cloning because both still read the source pixels.
            if (disposeSource)
            {
                orgin.Dispose();
            }
            return rBmp;
        }

        /// <summary>
        /// 垂直向进行拉抻
        /// </summary>
        /// <param name="orgin">源Bmp图像</param>
        /// <param name="stretch">源Bmp进行拉伸参数，越大时拉伸越厉害，大于0表示在原图像的基础上增加5%的大小，小于0则表示在原图像上减少5%的大小，0则相反</param>
        /// <param name="disposeSource">是否释放Source对象，默认为True</param>
        /// <returns>返回一个新的图像对象</returns>
        public static Bitmap BmpStretchByHeight(Bitmap orgin, int stretch, bool disposeSource = true)
        {
            Bitmap rBmp;
            if (stretch == 0)
            {
                rBmp = orgin.Clone() as Bitmap;
            }
            else
            {
                rBmp = new Bitmap(orgin.Width, orgin.Height);
                // Each stretch unit is 5% of the height. Height 32 with stretch 2 gives
                // (int)(32*1.1)=35; stretch -2 gives (int)(32*0.9)=28.
                int nDesHeight = (int)(orgin.Height * (stretch * 0.05 + 1));
                using (Graphics g = Graphics.FromImage(rBmp))
                {
                    // The target rectangle is centred vertically. For 35 rows the top is (32-35)/2
                    // = -1, because integer division truncates toward zero, so the image overhangs
                    // both edges. For 28 rows the top is 2, leaving empty bands above and below.
                    g.DrawImage(orgin, new Rectangle(0, (orgin.Height - nDesHeight) / 2, orgin.Width, nDesHeight)); 
                }
            }
            if (disposeSource)
            {
                orgin.Dispose();
            }
            return rBmp;
        }
        #endregion

        #region DataType:int/byte conversion

        /// <summary>
        /// 将整型数据转换成指定的byte数组,数据类型可以选择大端或小端
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="num">类型字节数，如float 4个字节，int 2个字节，uint8 1个字节</param>
        /// <returns>字节数组</returns>
        public static byte[] IntToBytes(this int value, int num, DataType dataType = DataType.LittleEndian)
        {
            // The output length is always num. Higher-order bytes of value that don't fit are
            // dropped, because each shifted value is cast to a single byte.
            Byte[] src = new Byte[num];

            if (dataType == DataType.BigEndian)
            {
                // Big-endian writes the most significant of the num bytes first: 0x1234 with num 2
                // gives {0x12, 0x34}.
                for (int i = num - 1; i >= 0; i--)
                {
                    src[num - 1 - i] = (Byte)(value >> (8 * i));
                }
            }
            else
            {
                // Little-endian writes the least significant byte first: 0x1234 with num 2 gives
                // {0x34, 0x12}.
                for (int i = 0; i < num; i++)
                {
                    src[i] = (Byte)(value >> (8 * i));
                }
            }

            return src;
        }

        /// <summary>
        /// 字节数组转整型数
        /// </summary>
        /// <param name="bts">字节数组</param>
        /// <param name="begin">起始字节</param>
        /// <param name="length">转换字节长度</param>
        /// <param name="dataType">字节在数组中的排序的数据类型</param>
        /// <returns>整型数</returns>
        public static int BytesToInt(byte[] bts, int begin, int length, DataType dataType)
        {
            // Shifted bytes are added together, which equals OR-ing them because each byte lands
            // in its own 8-bit slot. bts must hold at least begin+length bytes.
            int result = 0;
            if (dataType == DataType.BigEndian)
            {
                // In big-endian order the last byte of the range is least significant. For bts
                // {0x12,0x34}, begin 0, length 2: (0x12<<8)+(0x34<<0) = 0x1234.
                int endIndex = begin + length - 1;
                for (int i = begin; i < begin + length; i++)
                {
                    result += (int)bts[i] << (8 * (endIndex - i));
                }
            }
            else
            {
                // In little-endian order the first byte of the range is least significant, so the
                // same {0x12,0x34} yields 0x3412.
                for (int i = begin; i < begin + length; i++)
                {
                    result += (int)bts[i] << (8 * (i - begin));
                }
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 查找字节数组1中，字母数据2的索引
        /// </summary>
        /// <param name="source">查找字符1</param>
        /// <param name="key">查找字符2</param>
        /// <param name="startIndex">查询起始索引</param>
        /// <returns>如果找到，返回要找的字符串的索引；否则返回-1</returns>
        public static int IndexOf(byte[] source, byte[] key, int startIndex = 0)
        {
            // This is a straightforward scan. Each start position from startIndex is tried in turn
            // and the first match wins.
            int returnIndex = -1;
            for (int i = startIndex; i < source.Length; i++)
            {
                // Once fewer than key.Length bytes remain, no match can start here, so the loop
                // stops instead of scanning the tail.
                int sourceLeftLength = source.Length - i;

                //搜索索引大于源字符串剩余的长度值时，直接跳出
                if (sourceLeftLength < key.Length)
                {
                    break;
                }

                // SequenceEqual here tests whether key matches source[i .. i+key.Length). Extra
                // source bytes after the key are ignored.
                if (SequenceEqual(source, i, key, null))
                {
                    returnIndex = i;
                    break;
                }
            }

            return returnIndex;
        }

        /// <summary>
        /// 查找字节数组1中，字母数据2最后一次的索引
        /// </summary>
        /// <param name="source">查找字符1</param>
        /// <param name="key">查找字符2</param>
        /// <returns>如果找到，返回要找的字符串的索引；否则返回-1</returns>
        public static int LastIndexOf(byte[] source, byte[] key)
        {
            int returnIndex = -1;
            // The scan starts at the last position where key still fits and walks backward, so the
            // first hit is the last occurrence. A key longer than source makes the start negative,
            // and the result is -1.
            for (int i = source.Length - key.Length; i >= 0; i--)
            {
                if (SequenceEqual(source, i, key, null))
                {
                    returnIndex = i;
                    break;
                }
            }

            return returnIndex;
        }

        /// <summary>
        /// 确定两个序列是否相等（根据给定偏移量的序列，支持泛型）
        /// </summary>
        /// <typeparam name="TSource">byte'序列类型</typeparam>
        /// <param name="first">The first.</param>
        /// <param name="firstIndex">First序列的索引</param>
        /// <param name="second">The second.</param>
        /// <param name="comparer">比较</param>
        /// <returns></returns>
        public static bool SequenceEqual<TSource>(IEnumerable<TSource> first, int firstIndex,
            IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
        {
            // A null comparer falls back to the type's default equality, which is how IndexOf and
            // LastIndexOf call this method.
            if (comparer == null)
            {
                comparer = EqualityComparer<TSource>.Default;
            }

            if (first == null)
            {
                return false;
            }
            if (second == null)
            {
                return false;
            }

            using (IEnumerator<TSource> e1 = first.GetEnumerator())
            using (IEnumerator<TSource> e2 = second.GetEnumerator())
            {
                // This skips firstIndex elements of first. If first is shorter, the skip ends at
                // its end and the compare loop sees nothing.
                while (firstIndex > 0 && e1.MoveNext())
                {
                    firstIndex--;
                }
                // Only the overlapping elements are compared, and elements of first after second
                // ends are ignored. e1 advances before e2, so when first runs out e2 has not
                // moved, and the check below still sees second's unmatched elements.
                while (e1.MoveNext() && e2.MoveNext())
                {
                    if (!comparer.Equals(e1.Current, e2.Current))
                    {
                        return false;
                    }
                }

                // 判断second 是否大于first返回false
                if (e2.MoveNext())
                {
                    // Example: first {1,2,3}, firstIndex 2, second {3,4}. The 3s match, first then
                    // ends, and 4 is still left in second, so the result is false.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 字节数组转换成字符串，已空格分开的数据
        /// </summary>
        /// <param name="data">字节数组</param>
        /// <param name="index">起始索引</param>
        /// <param name="length">长度</param>
        /// <returns>字符串，字符串已空格分开</returns>
        public static string BtsToStr(byte[] data, int index, int length, char seperator)
        {
            string str = "";
            if (data != null)
            {
                // Only the start index is range-checked, so callers must keep index+length within
                // data.
                if (index < data.Length)
                {
                    for (int i = index; i < (index + length); i++)
                        str = str + data[i].ToString("X2") + seperator;
                }
            }

            // Each byte becomes two uppercase hex digits plus the separator, and the final
            // separator is trimmed. {0x0A,0xFF} with ' ' gives "0A FF". Null data, or an index at
            // or past the end, gives "".
            str = str.TrimEnd(seperator);
            return str;
        }

        /// <summary>
        /// 字符转换成字节数组
        /// </summary>
        /// <param name="str">要转换的字节数组，以空格分开的字符串</param>
        /// <returns>带转换成的字节数组</returns>
        public static byte[] StrToBytes(string str, char seperator)
        {
            // Null or empty input returns null, not an empty array.
            if (string.IsNullOrEmpty(str))
                return null;

            // Whitespace and trailing separators are removed before splitting, so the last token
            // is not empty. "0A,FF," with ',' gives {0x0A,0xFF}.
            str = str.Trim();
            str = str.TrimEnd(seperator);
            string[] strs = str.Split(seperator);
            byte[] bytes = new byte[strs.Length];

            for (int i = 0; i < strs.Length; i++)
            {
                // Each token is parsed as base-16. Convert.ToByte throws on a token that is not
                // valid hex or is above FF.
                bytes[i] = Convert.ToByte(strs[i], 16);
            }

            return bytes;
        }

        /// <summary>
        /// 根据文件路径获取文件名
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>文件名</returns>
        public static string GetFilename(string path)
        {
            // Returns the text between the last backslash and the last dot: "C:\a\b.txt" gives
            // "b". Null comes back when there is no backslash or no dot, or when the last dot sits
            // before the last backslash, as in "C:\a.b\c". Forward slashes are not recognised.
            if (string.IsNullOrEmpty(path) == false)
            {
                int oneIndex = path.LastIndexOf('\\');
                int twoIndex = path.LastIndexOf('.');

                //以.结尾，以\开头的路径
                if (oneIndex != -1 && twoIndex != -1 && twoIndex > oneIndex)
                {
                    return path.Substring(oneIndex + 1, twoIndex - oneIndex - 1);
                }
            }

            return null;
        }

        /// <summary>
        /// 检查xml节点名称是否合法
        /// 不能有:\/,*空格\r\n@()符号
        /// </summary>
        /// <param name="name">检查的节点名称</param>
        /// <returns>合法返回True，否则False</returns>
        public static bool CheckXmlNodeName(string name)
        {
            bool retValue = true;
            // The forbidden set is: colon, backslash, slash, comma, asterisk, CR, LF, space, @ and
            // both parentheses. Each is tested as a one-character substring, and the first hit
            // makes the name invalid. An empty name passes, while a null name throws on Contains.
            string xmlNodeNameKeys = ":\\/,*\r\n @()";

            for (int i = 0; i < xmlNodeNameKeys.Length; i++)
            {
                string key = xmlNodeNameKeys.Substring(i, 1);

                if (name.Contains(key))
                {
                    retValue = false;
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// 判断此IP是否合法
        /// </summary>
        /// <param name="ipString">带检查的IP地址，xxx.xxx.xxx.xxx的形式</param>
        /// <returns>ip合法返回True，否则返回False</returns>
        public static bool CheckIPLegal(string ipString)
        {
            // Only the success flag of TryParse is used. Any text IPAddress.TryParse accepts
            // counts as legal, including IPv6 forms and shortened IPv4 forms such as "10.1".
            IPAddress ipAddress = IPAddress.None;
            return IPAddress.TryParse(ipString, out ipAddress);
        }

        /// <summary>
        /// 自动分配一个IP，默认类型是以192开始，最后一位表示IP分配增加的位数
        /// </summary>
        /// <param name="ipString">IP地址</param>
        /// <returns>符合192，次序会累加的IP地址</returns>
        public static string IPAutoAddOne(string ipString)
        {
            string[] str = ipString.Split('.');
            if (str.Length == 4)
            {
                int value = (Convert.ToInt32(str[3]) + 1) % 255;
                if (value == 0)
                {
                    value = 3;
                }
                return string.Format("{0}.{1}.{2}.{3}", str[0], str[1], str[2], value);
            }
            else
            {
                return "192.168.0.3";
            }
        }

        /// <summary>
        /// 将字符串形式IP地址转换成byte形式
        /// </summary>
        /// <param name="ipString">IP地址</param>
        /// <returns>IP地址字节数组</returns>
        public static byte[] IPAddressToBytes(string ipString)
        {
            IPAddress iPAddress;
            if (IPAddress.TryParse(ipString, out iPAddress))
            {
                return iPAddress.GetAddressBytes();
            }
            else
            {
                return new byte[] { 192, 168, 0, 1 };
            }
        }

        /// <summary>
        /// 将字符串形式Mac地址转换成byte形式
        /// </summary>
        /// <param name="macString">mac地址</param>
        /// <returns>mac地址字节数组</returns>
        public static byte[] MACAddressToBytes(string macString)
        {
            string[] str = macString.Split(new char[] { ':', '-', '.' });
            if (str.Length == 6)
            {
                byte[] ret = new byte[str.Length];

                for (int i = 0; i < 6; i++)
                {
                    // Each of the six parts is parsed as hex, and % 256 keeps only the low byte,
                    // so "1FF" becomes 0xFF. Colon, dash and dot separators may be mixed.
                    ret[i] = (byte)(int.Parse(str[i], System.Globalization.NumberStyles.AllowHexSpecifier) % 256);
                }
                return ret;
            }
            else
            {
                return new byte[] { 0x00, 0x1e, 0x2e, 0x00, 0x1 };
            }
        }

        /// <summary>
        /// 将MAC地址自动加1
        /// </summary>
        /// <param name="macString">MAC地址</param>
        /// <returns>加一后的MAC地址</returns>
        public static string MACAutoAddOne(string macString)
        {
            string[] str = macString.Split(new char[] { ':', '-', '.' });
            if (str.Length == 6)
            {
                // The last two octets are treated as one 16-bit counter: "..:00:FF" becomes
                // 0x00FF+1 = 0x0100, written "01:00". The first four parts are copied unchanged,
                // and the result always uses colons.
                int value = (Int32.Parse(str[4], System.Globalization.NumberStyles.AllowHexSpecifier) * 256) +
                            Int32.Parse(str[5], System.Globalization.NumberStyles.AllowHexSpecifier);
                value++;
                return string.Format("{0}:{1}:{2}:{3}:{4}:{5}",
                                     str[0], str[1], str[2], str[3],
                                     (value / 256).ToString("X2"), (value % 256).ToString("X2"));
            }
            else
            {
                return "00:0E:1E:2E:00:01";
            }
        }

        /// <summary>
        /// 检查MAC地址是否合法
        /// </summary>
        /// <param name="macString">mac地址</param>
        /// <returns>地址合法返回True，否则False</returns>
        public static bool CheckMACLegal(string macString)
        {
            string[] str = macString.Split(new char[] { ':', '-', '.' });
            // Legality here means exactly six parts after splitting on colon, dash or dot. The
            // characters inside each part are not examined.
            return (str.Length == 6 ? true : false);
        }

        /// <summary>
        /// 将时间文本编码转换成字节数组
        /// </summary>
        /// <param name="table">编码文本</param>
        /// <returns>编码的字节数组</returns>
        public static byte[] GetScanTable(string table)
        {
            // The table is comma-separated hex text: "01,02,0A" gives {1,2,10}. Null or empty text
            // gives null.
            return StrToBytes(table, ',');
        }

        /// <summary>
        /// 更改类型
        /// Convert.ChangeType(value, type);
        /// CastUtility
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object ChangeType(object value, Type type)
        {
            // A null value becomes a new instance for generic target types; for Nullable<T> that
            // instance boxes back to null. Any other target type returns null.
            if (value == null)
                return type.IsGenericType ? Activator.CreateInstance(type) : null;

            if (type == value.GetType())
                return value;

            // Enum targets accept either a name string through Enum.Parse or an underlying
            // integral value through Enum.ToObject.
            if (type.IsEnum)
            {
                if (value is string)
                    return Enum.Parse(type, value as string);
                return Enum.ToObject(type, value);
            }

            // A generic non-interface target is built by converting the value to its first type
            // argument and passing the result to a constructor. For int? and "5", the string first
            // becomes 5, and the new Nullable<int>(5) boxes to 5.
            if (!type.IsInterface && type.IsGenericType)
            {
                object newValue = ChangeType(value, type.GetGenericArguments()[0]);
                return Activator.CreateInstance(type, new object[] { newValue });
            }

            // Guid and Version are not Convert targets, so strings are parsed through their
            // constructors instead.
            if (value is string && type == typeof(Guid))
                return new Guid(value as string);
            if (value is string && type == typeof(Version))
                return new Version(value as string);

            // Values that can't go through Convert are returned unchanged rather than throwing, so
            // the result may not have the requested type.
            if (!(value is IConvertible))
                return value;

            // Convert.ChangeType uses the current culture, which matters for strings holding
            // decimals or dates.
            return Convert.ChangeType(value, type);
        }

        #region datetime processing

        /// <summary>
        /// 将字节转换成时间数据
        /// </summary>
        /// <param name="time">时间的字节数组</param>
        /// <returns></returns>
        public static string ByteToDatetime(byte[] time)
        {
            // Each byte becomes its decimal text, joined by colons without zero padding: {12,30,5}
            // gives "12:30:5". An empty array yields a single space.
            string str = null;
            for (int i = 0; i < time.Length; i++)
            {
                str = str + time[i].ToString() + ":";
            }

            return (string.IsNullOrEmpty(str) ? " " : str.Substring(0, str.Length - 1));
        }

        /// <summary>
        /// 获取时间和时差的时间
        /// </summary>
        /// <param name="jetLagType">时差类型</param>
        /// <param name="jetLagValue">时差值</param>
        /// <returns>返回加上时差后的时间</returns>
        public static DateTime GetDatetime(JetLag jetLagType, int jetLagValue)
        {
            // Starts from local time. Positive adds the hours and Negative subtracts them; any
            // other JetLag value returns local time unchanged.
            DateTime dt = DateTime.Now;

            switch (jetLagType)
            {
                case JetLag.Positive:
                    dt = dt.AddHours(jetLagValue);
                    break;
                case JetLag.Negative:
                    dt = dt.AddHours(0 - jetLagValue);
                    break;
            }

            return dt;
        }

        /// <summary>
        /// 检查时间数据是否合法
        /// </summary>
        /// <param name="dt">带检查时间</param>
        /// <returns></returns>
        public static bool isDatetimeLegal(DateTime dt)
        {
            // Both extreme values are excluded, so default(DateTime), which equals MinValue,
            // counts as illegal.
            return (dt > DateTime.MinValue && dt < DateTime.MaxValue);
        }

        #endregion

        /// <summary>
        /// 将字节时差转换成具体的时差计算值
        /// </summary>
        /// <param name="jetLag">时差字节</param>
        /// <param name="jetLagType">时差类型</param>
        /// <param name="jetLagValue">时差值</param>
        public static void FromJetLag(int jetLag, out JetLag jetLagType, out int jetLagValue)
        {
            // The offset is one encoded value. Below 128 it is a positive hour count; 128 and
            // above is negative with 128 removed, so 8 gives Positive 8 and 136 gives Negative 8.
            // Zero becomes Negative 0, which GetDatetime treats as no change.
            if (jetLag == 0)
            {
                jetLagType = JetLag.Negative;
                jetLagValue = 0;
            }
            else
            {
                jetLagType = (jetLag < 128) ? JetLag.Positive : JetLag.Negative;
                jetLagValue = (jetLag < 128) ? jetLag : (jetLag - 128);
            }
        }

        /// <summary>
        /// 将字节转换成Hex数据
        /// </summary>
        /// <param name="bts">需要转换的字节数组</param>
        /// <returns></returns>
        public static string BytesToHex(this byte[] bts)
        {
            // Null input returns null, and so does an empty array, since nothing is appended.
            // Otherwise each byte is two uppercase hex digits plus a space, including after the
            // last byte: {1,0xAB} gives "01 AB ".
            string str = null;

            if (bts != null)
            {
                for (int i = 0; i < bts.Length; i++)
                {
                    str = str + bts[i].ToString("X2") + " ";
                }
            }

            return str;
        }

        /// <summary>
        /// 获取混合颜色数组，为了进行颜色混匹任
        /// </summary>
        /// <param name="colorType">基础颜色类型</param>
        /// <returns>混匹任颜色</returns>
        public static Color[] GetBelendColors(ScreenColorType colorType)
        {
            // Single colour yields red twice. Double and triple colour reuse the GetColors palette
            // without black. Any other type returns an empty array.
            List<Color> colors = new List<Color>();

            switch (colorType)
            {
                case ScreenColorType.SingleColor:
                    colors.Add(Color.Red);
                    colors.Add(Color.Red);
                    break;
                case ScreenColorType.DoubleColor:
                case ScreenColorType.TripleColor:
                    colors.AddRange(GetColors(colorType, false));
                    break;
            }

            return colors.ToArray();
        }

        /// <summary>
        /// 获取颜色列表
        /// </summary>
        /// <param name="clrType">单、双、三基色</param>
        /// <param name="includeBlack">是否包含透明颜色，默认包含</param>
        /// <returns>颜色列表数组</returns>
        public static Color[] GetColors(ScreenColorType clrType, bool includeBlack = true)
        {
            // The palette grows by type: red alone; then red, lime and yellow; triple colour adds
            // aqua, blue, fuchsia and white. Black is appended last when requested, so an unknown
            // type gives only black or nothing.
            List<Color> colors = new List<Color>();

            switch (clrType)
            {
                case ScreenColorType.SingleColor:
                    colors.Add(Color.Red);
                    break;
                case ScreenColorType.DoubleColor:
                    colors.Add(Color.Red);
                    colors.Add(Color.Lime);
                    colors.Add(Color.Yellow);
                    break;
                case ScreenColorType.TripleColor:
                    colors.Add(Color.Red);
                    colors.Add(Color.Lime);
                    colors.Add(Color.Yellow);
                    colors.Add(Color.Aqua);
                    colors.Add(Color.Blue);
                    colors.Add(Color.Fuchsia);
                    colors.Add(Color.White);
                    break;
            }

            if (includeBlack)
            {
                colors.Add(Color.Black);
            }

            return colors.ToArray();
        }

        /// <summary>
        /// color1的等级是否高于color2
        /// </summary>
        /// <param name="color1">单、双、三基颜色类型</param>
        /// <param name="color2">单、双、三基颜色类型</param>
        /// <returns>颜色等级</returns>
        public static bool ColorIsHigh(ScreenColorType color1, ScreenColorType color2)
        {
            // The result depends only on the numeric order of ScreenColorType values, so
            // reordering that enum changes it.
            return (color1 > color2) ? true : false;
        }

        /// <summary>
        /// 从序列中移除另外一个序列中的数据
        /// </summary>
        /// <typeparam name="TSource">类型参数</typeparam>
        /// <param name="first">序列1</param>
        /// <param name="second">序列2</param>
        /// <returns></returns>
        public static IEnumerable<TSource> Except<TSource>(IEnumerable<TSource> first, IEnumerable<TSource> second)
        {
            // Unlike LINQ Except, duplicates in first are kept, and each item of second removes
            // just one matching occurrence. {1,1,2} minus {1} gives {1,2}. A new list is returned,
            // so first itself is not modified.
            List<TSource> list = new List<TSource>();
            list.AddRange(first);

            foreach (TSource item in second)
            {
                list.Remove(item);
            }

            return list;
        }

        /// <summary>
        /// 根据颜色和宽高计算图像数据长度
        /// </summary>
        /// <param name="color">屏幕颜色类型</param>
        /// <param name="sz">图像宽高</param>
        /// <returns>图像数据长度</returns>
        public static int GetImageDataLength(ScreenColorType color, Size sz)
        {
            // Each row is padded to whole bytes at one bit per pixel per colour plane. Width 100
            // and height 16 give (107/8=13)*16 = 208 bytes for single colour, 416 for double and
            // 624 for triple. Other types return 0.
            switch (color)
            {
                case ScreenColorType.SingleColor:
                    return (sz.Width + 7) / 8 * sz.Height;

                case ScreenColorType.DoubleColor:
                    return (sz.Width + 7) / 8 * sz.Height * 2;

                case ScreenColorType.TripleColor:
                    return (sz.Width + 7) / 8 * sz.Height * 3;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// 获取带单位的大小
        /// </summary>
        /// <param name="size">实际空间大小，单位（B）</param>
        /// <returns>带单位（KB、MB）的空间大小--格式为ox.xxMB、ox.xxKB、xB</returns>
        public static string GetSpaceSize(long size)
        {
            // Thresholds are powers of 1024: 1023 gives "1023B", 1536 gives "1.50KB", and 3145728
            // gives "3.00MB". "F2" uses the current culture's decimal separator.
            if (size < 1024)
            {
                return string.Format("{0}B", size.ToString());
            }
            else if (size < 1024 * 1024)
            {
                return string.Format("{0}KB", ((double)(size) / 1024).ToString("F2"));
            }
            else
                return string.Format("{0}MB", ((double)(size) / 1024 / 1024).ToString("F2"));
        }

        /// <summary>
        /// 通过颜色的比特位数判断是否有灰度
        /// </summary>
        /// <param name="bitCout">比特位数</param>
        /// <returns>具有灰度值为Ture，否则为False</returns>
        public static bool HasGrayLevel(this int bitCout)
        {
            // One bit per colour means on or off only; two or more bits allow grey levels.
            return (bitCout > 1) ? true : false;
        }

        /// <summary>
        /// 获取整数的某一位值
        /// </summary>
        /// <param name="value">带检查的值</param>
        /// <param name="mask">掩码</param>
        /// <returns></returns>
        public static int GetIntegerSomeBit(int value, int mask)
        {
            // mask is used as a bit position. Value 6 (binary 110) gives 1 with mask 1 and 0 with
            // mask 0.
            return ((value >> mask) & 0x1);
        }

        #region Image Processing

        /// <summary>
        /// 增加一个图像尺寸检查判断
        /// </summary>
        /// <param name="w">图像的宽度</param>
        /// <param name="h">图像的高度</param>
        /// <returns></returns>
        public static Bitmap NewBmp(int w, int h)
        {
            try
            {
                // new Bitmap throws ArgumentException for sizes GDI+ rejects, such as zero or
                // negative dimensions. The rethrow puts the requested width and height in the
                // message.
                return new Bitmap(w, h);
            }
            catch (ArgumentException)
            {
                string eTxt = string.Format("Parameter Exception:w={0},h={1}", w.ToString(), h.ToString());
                throw new ArgumentException(eTxt);
            }
            
        }

        /// <summary>
        /// 增加一个图像尺寸检查判断
        /// </summary>
        /// <param name="w">图像的宽度</param>
        /// <param name="h">图像的高度</param>
        /// <param name="g">Grahpics</param>
        /// <returns></returns>
        public static Bitmap NewBmp(int w, int h, Graphics g)
        {
            try
            {
                // Same as the overload above, with the resolution taken from the given Graphics.
                return new Bitmap(w, h, g);
            }
            catch (ArgumentException)
            {
                string eTxt = string.Format("Parameter Exception:w={0},h={1}", w.ToString(), h.ToString());
                throw new ArgumentException(eTxt);
            }

        }

        /// <summary>
        /// The border tile is cloned, rotated for 90, 180 or 270 (other angles leave it as is) and
        /// wrapped in a tiling brush. The caller owns the returned brush.
        /// </summary>
        public static TextureBrush GetBorderTextureBrush(Bitmap border, int angle)
        {
            Bitmap bOrt;

            // Locking on the bitmap instance serialises this clone with any other code that locks
            // the same border object.
            lock (border)
            {
                bOrt = null;
                bOrt = (Bitmap)border.Clone();

                if (90 == angle)
                    bOrt.RotateFlip(RotateFlipType.Rotate90FlipNone);
                else if (180 == angle)
                    bOrt.RotateFlip(RotateFlipType.Rotate180FlipNone);
                else if (270 == angle)
                {
                    bOrt.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }

                TextureBrush textureBrush =
                    new TextureBrush(bOrt) { WrapMode = System.Drawing.Drawing2D.WrapMode.Tile };

                bOrt.Dispose();
                return textureBrush;
            }
        }

        /// <summary>
        /// 改变图可Bmp颜色，不改变黑色颜色，多大于其它颜色，转换为指定的颜色
        /// </summary>
        /// <param name="bmp">图像</param>
        /// <param name="color">颜色</param>
        public static unsafe void ChangeBmpColor(Bitmap bmp, Color color)
        {
            // Pixels are locked as 24bpp. Every pixel with any non-zero byte is overwritten with
            // the target colour, while pure black stays, so the image becomes a one-colour mask
            // over black.
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                                           ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte* ptr = (byte*)(void*)data.Scan0;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width * 3; x += 3)
                {
                    // Rows start at multiples of Stride, not Width*3, because 24bpp rows are
                    // padded to four bytes: width 5 needs 15 pixel bytes but has a stride of 16.
                    int off = y * data.Stride + x;
                    if (ptr[off] != 0 || ptr[off + 1] != 0 || ptr[off + 2] != 0)
                    {
                        // In a 24bpp pixel the bytes are ordered blue, green, red.
                        ptr[off] = color.B;
                        ptr[off + 1] = color.G;
                        ptr[off + 2] = color.R;
                    }
                }
            }
            // Edits to the locked buffer reach the bitmap once UnlockBits runs.
            bmp.UnlockBits(data);
        }

        /// <summary>
        /// 将一幅图像扩展成为飘雪特技的图像
        /// </summary>
        /// <param name="bmp">源图像</param>
        /// <returns>飘雪图像</returns>
        public static unsafe Bitmap GetSnowingBmp(Bitmap bmp)
        {
            // The target is twice as tall and starts black. Target row y reads source row y/2, so
            // each source row feeds two target rows.
            Bitmap tarBmp = new Bitmap(bmp.Width, bmp.Height * 2);
            using (Graphics g = Graphics.FromImage(tarBmp))
            {
                g.Clear(Color.Black);
            }

            BitmapData landscapeData = tarBmp.LockBits(new Rectangle(0, 0, tarBmp.Width, tarBmp.Height),
                                                       ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                                                       ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            byte* ptr = (byte*)(void*)landscapeData.Scan0;
            byte* ptr1 = (byte*)(void*)data.Scan0;
            int stride = landscapeData.Stride;
            int stride1 = data.Stride;

            // Each row copies only every ninth pixel. The start column steps down 8, 7, … 0 and
            // then repeats, so the kept pixels form diagonal streaks over black. Row 0 copies
            // x=8,17,26…, and row 1 copies x=7,16,25….
            byte[] cutArray = new byte[] { 8, 7, 6, 5, 4, 3, 2, 1, 0 };
            int begin;

            for (int y = 0; y < tarBmp.Height; y++)
            {
                begin = cutArray[y % cutArray.Length];

                for (int x = begin; x < tarBmp.Width; x += cutArray.Length)
                {
                    // Both images share the same width and the same x, and each 24bpp pixel is
                    // three bytes copied one by one.
                    ptr[y * stride + x * 3] = ptr1[y / 2 * stride1 + x * 3];
                    ptr[y * stride + x * 3 + 1] = ptr1[y / 2 * stride1 + x * 3 + 1];
                    ptr[y * stride + x * 3 + 2] = ptr1[y / 2 * stride1 + x * 3 + 2];
                }
            }

            // Both locks are released before returning. The source was locked read-only, so it is
            // left unchanged.
            tarBmp.UnlockBits(landscapeData);
            bmp.UnlockBits(data);

            return tarBmp;
        }

        /// <summary>
        /// 检查是否是英文字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsEnglishString(string s)
        {
            //允许含空字符串
            if (!string.IsNullOrEmpty(s))
            {
                // Any character above 255, outside Latin-1, fails the test. Null and empty strings
                // count as English.
                for (int i = 0; i < s.Length; i++)
                {
                    if ((int)s[i] > 255)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 检查操控系统是否在XP及以下
        /// </summary>
        /// <returns></returns>
        public static bool IsOSBelowVista()
        {
            // On the NT platform, major version 6 is Vista, so a major below 6 means XP or
            // earlier. Non-NT platforms return false.
            OperatingSystem os = System.Environment.OSVersion;
            Version ver = os.Version;
            bool below = false;

            if (os.Platform == PlatformID.Win32NT && ver.Major < 6)
            {
                below = true;
            }

            return below;
        }

        /// <summary>
        /// 将图像平移至中心位置
        /// </summary>
        /// <param name="bmp">源图</param>
        /// <param name="sz">目标图的尺寸</param>
        /// <returns>复制后的图像</returns>
        public static Bitmap ShowCenterBmp(Bitmap bmp, Size sz)
        {
            // The result always has size sz and a black background. A null bmp returns just that
            // black image.
            Bitmap tarBmp = new Bitmap(sz.Width, sz.Height);

            int x = 0, y = 0;

            using (Graphics tarGraphics = Graphics.FromImage(tarBmp))
            {
                tarGraphics.Clear(Color.Black);

                if (bmp == null)
                {
                    return tarBmp;
                }

                // Each axis is centred only when the image fits on it; otherwise it starts at 0
                // and the overflow is clipped. A 20×40 image in a 32×16 target gets x=6, y=0.
                if (bmp.Width <= sz.Width)
                {
                    x = (sz.Width - bmp.Width) / 2;
                }

                if (bmp.Height <= sz.Height)
                {
                    y = (sz.Height - bmp.Height) / 2;
                }

                tarGraphics.DrawImage(bmp, x, y);
            }

            return tarBmp;
        }

        /// <summary>
        /// 获取图像非黑色内容区，包含高和宽
        /// </summary>
        /// <param name="bmp">带检测图像</param>
        /// <returns></returns>
        public static IList<Rectangle> GetContentRectList(Bitmap bmp)
        {
            List<int> contentIndexList = new List<int>();//存储有内容行的索引
            List<Rectangle> contentRects = new List<Rectangle>();//存储内容块，及其位置和尺寸

            #region 获取图像有内容的列表
            //将图像数据进行拷贝
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            // The locked pixels are copied out so the bitmap can be unlocked at once, and rows are
            // then compared in managed memory.
            int byteCount = data.Stride * bmp.Height;
            byte[] bmpData = new byte[byteCount];
            Marshal.Copy(data.Scan0, bmpData, 0, byteCount);

            bmp.UnlockBits(data);

            //creating tmp array to compare
            //創建一個色匹任陣列辨別
            int btsPerPixel = 3;
            // This zero-filled buffer of Width*3 bytes stands for one all-black row. Only a row's
            // pixel bytes are compared, never its stride padding.
            byte[] btsCompare = new byte[btsPerPixel * bmp.Width];

            // Both arrays are pinned so the element addresses given to the native compare stay
            // fixed. The handles are freed in finally.
            GCHandle dataHandle = GCHandle.Alloc(bmpData, GCHandleType.Pinned);
            GCHandle compareHandle = GCHandle.Alloc(btsCompare, GCHandleType.Pinned);
            try
            {
                for (int i = 0; i < bmp.Height; i++)
                {
                    //數據中存在不同的色彩，表示有內容區塊
                    if (RtlCompareMemory(Marshal.UnsafeAddrOfPinnedArrayElement(bmpData, i * data.Stride),
                        Marshal.UnsafeAddrOfPinnedArrayElement(btsCompare, 0), btsCompare.Length) != btsCompare.Length)
                    {
                        // Rows are visited top to bottom, so the index list stays ascending, which
                        // the block grouping below relies on.
                        contentIndexList.Add(i);
                    }
                }
            }
            finally
            {
                dataHandle.Free();
                compareHandle.Free();
            }

            #endregion

            #region 获取图像各个内容区块
            //判断是否切除图像黑色内容块,切割模式--系统设定中的任意区切割保留区域
            bool isCutBmp = true;
            // A set UseInputBlack value must parse as true or false, because bool.Parse throws
            // otherwise. When it is false, no blocks are built and the method returns an empty
            // list.
            string blackAreaString = ConfigurationManager.AppSettings["UseInputBlack"];
            if (!string.IsNullOrEmpty(blackAreaString))
            {
                isCutBmp = bool.Parse(blackAreaString);
            }

            if (isCutBmp)// 检测图像各区块
            {
                if (contentIndexList.Count > 0)
                {
                    // Consecutive row indices form one block, and a gap starts a new one; the
                    // final run meets no gap, so it is closed after the loop. Rows {2,3,4,9,10}
                    // give full-width rectangles at y=2 with height 3 and at y=9 with height 2.
                    int beginIndex = contentIndexList[0];

                    for (int i = 1; i < contentIndexList.Count; i++)
                    {
                        if (contentIndexList[i] != contentIndexList[i - 1] + 1)
                        {
                            //带入高度是使用索引的长度，所以需要 + 1 对错误的位置进行修正
                            contentRects.Add(new Rectangle(0, beginIndex, bmp.Width,
                                contentIndexList[i - 1] - beginIndex + 1));

                            beginIndex = contentIndexList[i];
                        }
                    }

                    //添加一个没添加的最后一个区域
                    contentRects.Add(new Rectangle(0, beginIndex, bmp.Width,
                        contentIndexList[contentIndexList.Count - 1] - beginIndex + 1));
                }
            }

            if (contentRects.Count > 0) // 两个内容块之间间隔太大，插入一个空白块
            {
                // The first block's top is the reference height. A gap, minus 4 pixels, larger
                // than twice that reference plus 10 becomes a blank rectangle. Example: first top
                // 5 gives threshold 20; a previous bottom of 30 and next top of 60 give space 26,
                // so a 26-row blank starts at y=32.
                int contentHeight = contentRects[0].Top;
                int lastBottom = 0;
                List<InsertedRect> infos = new List<InsertedRect>();

                for (int i = 0; i < contentRects.Count; i++)
                {
                    int space = contentRects[i].Top - lastBottom - 4;

                    if (space > contentHeight * 2 + 10)
                    {
                        InsertedRect info;
                        info.insertIndex = i;
                        info.rect = new Rectangle(0, lastBottom + 2, contentRects[i].Width, space);
                        infos.Add(info);
                    }

                    // Rectangle.Bottom is Top+Height, one row past the block.
                    lastBottom = contentRects[i].Bottom;
                }

                // Insertion runs from the last recorded index backward so earlier indices stay
                // valid. Each blank lands just before the content block that followed its gap.
                for (int i = infos.Count - 1; i >= 0; i--)
                {
                    contentRects.Insert(infos[i].insertIndex, infos[i].rect);
                }
            }

            #endregion

            return contentRects;
        }

        /// <summary>
        /// 选择图像包含内容的高度，获取类似GetContentRectList函数的效果，注意：函数返回的Rectangel的Rectangel中的X为0，Width为图像Width
        /// </summary>
        /// <param name="bmp">待选择的图像</param>
        /// <returns>选择的图像内容</returns>
        public static Rectangle GetContinuousContentRectList(Bitmap bmp)
        {
            List<int> contentIndexList = new List<int> ();//存储有内容行的索引
            List<Rectangle> contentRects = new List<Rectangle>();//存储内容块，及其位置和尺寸

            #region 获取图像有内容的列表
            //将图像数据进行拷贝
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            // Row detection here matches GetContentRectList: copy the pixels, pin the buffers and
            // compare each row's pixel bytes with a zero buffer.
            int byteCount = data.Stride * bmp.Height;
            byte[] bmpData = new byte[byteCount];
            Marshal.Copy(data.Scan0, bmpData, 0, byteCount);

            bmp.UnlockBits(data);

            //creating tmp array to compare
            //創建一個色匹任陣列辨別
            int btsPerPixel = 3;
            byte[] btsCompare = new byte[btsPerPixel * bmp.Width];

            GCHandle dataHandle = GCHandle.Alloc(bmpData, GCHandleType.Pinned);
            GCHandle compareHandle = GCHandle.Alloc(btsCompare, GCHandleType.Pinned);
            try
            {
                for (int i = 0; i < bmp.Height; i++)
                {
                    //數據中存在不同的色彩，表示有內容區塊
                    if (RtlCompareMemory(Marshal.UnsafeAddrOfPinnedArrayElement(bmpData, i * data.Stride),
                        Marshal.UnsafeAddrOfPinnedArrayElement(btsCompare, 0), btsCompare.Length) != btsCompare.Length)
                    {
                        contentIndexList.Add(i);
                    }
                }
            }
            finally
            {
                dataHandle.Free();
                compareHandle.Free();
            }

            #endregion

            //判断是否切除图像黑色内容块,切割模式--系统设定中的任意区切割保留区域
            bool isCutBmp = true;
            string blackAreaString = ConfigurationManager.AppSettings["UseInputBlack"];
            if (!string.IsNullOrEmpty(blackAreaString))
            {
                isCutBmp = bool.Parse(blackAreaString);
            }

            // One rectangle spans from the first content row to the last, including blank rows
            // between: rows {2,3,9} give y=2 with height 8. With no content, or with UseInputBlack
            // false, the whole image is returned.
            if (isCutBmp)// 检测图像各区块
            {
                if (contentIndexList.Count > 0)
                {
                    return new Rectangle(0, contentIndexList[0], bmp.Width,
                                        contentIndexList[contentIndexList.Count -1 ] - contentIndexList[0] + 1);
                }
            }

            return new Rectangle(0, 0, bmp.Width, bmp.Height);
        }

        /// <summary>
        /// 将Bmp按指定的高度和尺寸切成多个Bmp
        /// </summary>
        /// <param name="bmp">源图像</param>
        /// <param name="itemHeight">切成的图块高度</param>
        /// <param name="space">切除得连续图片时间的间距大小</param>
        /// <returns>多个小图片</returns>
        public static IEnumerable<Bitmap> CutBmpByHeight(Bitmap bmp, int itemHeight, int space)
        {           
            // Content blocks are packed, in order, into frames at most itemHeight tall, with space
            // pixels between blocks in a frame. Each frame is then rendered and centred in a
            // bmp.Width×itemHeight image.
            FrameInfo info;
            IList<Rectangle> rectList = GetContentRectList(bmp);
            List<Bitmap> list = new List<Bitmap>();
            // currentHeight includes the space added after each block. The trailing space is taken
            // off again when a frame is closed.
            int currentHeight = 0; //当前不含间隔的图像高度
            bool isNew = true;

            info.rectList = new List<Rectangle>();
            info.contentHeight = 0;
            List<FrameInfo> frameInfoList = new List<FrameInfo>();

            #region 计算每块图片的包含图片
            for (int i = 0; i < rectList.Count; i++)
            {
                // isOversize marks a block that did not fit an empty frame and was given a frame
                // of its own.
                bool isOversize = false;

                //检查当前高度是否大于图块的高度
                while((currentHeight += rectList[i].Height) > itemHeight)
                {
                    // A block too tall for an empty frame goes alone into a frame of exactly
                    // itemHeight, so its rows past itemHeight are clipped when drawn.
                    if (isNew)
                    {
                        info.rectList = new List<Rectangle>() { rectList[i] };
                        info.contentHeight = itemHeight;
                        frameInfoList.Add(info);

                        currentHeight = 0;
                        info.rectList = new List<Rectangle>();
                        isOversize = true;
                        break;
                    }
                    else
                    {
                        // When the frame already holds blocks, the overflowing block and the last
                        // space are backed out and the frame closes. The while loop then retries
                        // the same block against a fresh empty frame.
                        currentHeight -= rectList[i].Height;
                        currentHeight -= space;

                        info.contentHeight = currentHeight;
                        frameInfoList.Add(info);

                        isNew = true;
                        currentHeight = 0;
                        info.rectList = new List<Rectangle>();
                    }
                }

                if (isOversize)
                {
                    continue;
                }

                // The block fits, so a space is reserved after it. If that space pushes past
                // itemHeight, the frame closes at once without it.
                info.rectList.Add(rectList[i]);
                currentHeight += space;

                if (currentHeight > itemHeight)
                {
                    currentHeight -= space;
                    info.contentHeight = currentHeight;
                    frameInfoList.Add(info);

                    currentHeight = 0;
                    isNew = true;
                    info.rectList = new List<Rectangle>();
                }
                else
                {
                    isNew = false;

                    // The last block closes the open frame and drops its trailing space. Example:
                    // itemHeight 16, space 2, blocks 5, 6, 7. The frame for 5 and 6 closes at
                    // 5+2+6 = 13 when 7 overflows, and 7 alone then forms a second frame of height
                    // 7.
                    if (i + 1 == rectList.Count)
                    {
                        currentHeight -= space;
                        info.contentHeight = currentHeight;
                        frameInfoList.Add(info);
                    }
                }
            }
            #endregion

            //transform to bitmap

            foreach (var item in frameInfoList)
            {
                #region 获取这些组块的大小
                // Each frame image is exactly as tall as its blocks plus the spaces between them.
                Bitmap newBmp = NewBmp(bmp.Width, item.contentHeight);
                using (Graphics g = Graphics.FromImage(newBmp))
                {
                    int index = 0;
                    int bottom = 0;
                    for (int i = 0; i < item.rectList.Count; i++)
                    {
                        // Blocks are copied from their source rows into rows stacked from 0, with
                        // space untouched rows after each one.
                        g.DrawImage(bmp, new Rectangle(0, index, bmp.Width, item.rectList[i].Height), item.rectList[i], 
                            GraphicsUnit.Pixel);

                        index += (item.rectList[i].Height + space);
                        bottom = item.rectList[i].Bottom;
                    }
                }
                #endregion

                // The frame is centred vertically in a black itemHeight-tall image; its width
                // already matches. The intermediate frame is disposed, and the caller owns the
                // returned bitmaps.
                list.Add(ShowCenterBmp(newBmp, new Size(bmp.Width, itemHeight)));
                newBmp.Dispose();
            }
            
            return list;
        }

        /// <summary>
        /// 截除图片左右两边的黑色内容的数据块并返回截除黑色区域剩余的图像
        /// </summary>
        /// <param name="bmp">源图像</param>
        /// <param name="clearLeft">清除左边的黑色块</param>
        /// <param name="clearRight">清除右边的黑色块</param>
        /// <returns>返回截除左右两边黑色区域剩余的图像</returns>
        public static Bitmap ClearBlackBlockHorizontally(Bitmap bmp, bool clearLeft = true, bool clearRight = true)
        {
            if (bmp == null)
                return null;

            int width = bmp.Width;
            int height = bmp.Height;
            int btsPerPixel = 3;

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height),
                                           ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            int byteCount = height * data.Stride;
            byte[] bmpData = new byte[byteCount];
            IntPtr srcPtr = data.Scan0;

            Marshal.Copy(srcPtr, bmpData, 0, byteCount);
 
            int clearLeftWidth = 0;
            int clearRightWidth = 0;
            int i = 0, j = 0;
            // column gathers one pixel column from every row. wht stays zero-filled and stands for
            // an all-black column.
            byte[] column = new byte[height * btsPerPixel];
            byte[] wht = new byte[height * btsPerPixel];

            // creating tmp array to compare
            GCHandle whtHandle = GCHandle.Alloc(wht, GCHandleType.Pinned);
            GCHandle columnHandle = GCHandle.Alloc(column, GCHandleType.Pinned);
            IntPtr wtPtr = whtHandle.AddrOfPinnedObject();
            IntPtr wtBlk = columnHandle.AddrOfPinnedObject();

            #region 得到需要剪裁的区域
            // The delegate reads the shared variable i, so each call gathers the column i points
            // to at that moment. It must be called only inside the loops below, after i is set.
            Action t = delegate
            {
                for (j = 0; j < height; j++)
                {
                    Buffer.BlockCopy(bmpData, j * data.Stride + i * btsPerPixel, column, j * btsPerPixel, btsPerPixel);
                }
            };

            //处理图像的左边
            for (i = 0; i < bmp.Width; i++)
            {
                // This counts leading columns from the left until the first column containing any
                // non-zero byte.
                t();

                // comparing the two data blocks
                if (RtlCompareMemory(wtBlk, wtPtr, wht.Length) != wht.Length)
                {
                    break;
                }

                clearLeftWidth++;
            }

            //处理图像的右边
            for (i = bmp.Width - 1; i >= 0; i--)
            {
                // This counts trailing black columns from the right in the same way.
                t();

                // comparing the two data blocks
                if (RtlCompareMemory(wtBlk, wtPtr, wht.Length) != wht.Length)
                {
                    break;
                }

                clearRightWidth++;
            }
            #endregion

            whtHandle.Free();
            columnHandle.Free();
            bmp.UnlockBits(data);

            // When nothing is trimmed, the same bitmap object is returned rather than a copy, and
            // callers detect this by reference.
            if (0 == clearLeftWidth && 0 == clearRightWidth)
            {
                return bmp;
            }

            // For an all-black image both scans cover the full width, so their sum reaches Width
            // and null means no content. This check runs before the clearLeft and clearRight flags
            // are applied.
            if(clearLeftWidth + clearRightWidth >= bmp.Width) // 全黑情况
            {
                return null;
            }

            if (!clearLeft)
            {
                clearLeftWidth = 0;
            }

            if (!clearRight)
            {
                clearRightWidth = 0;
            }

            // Only the kept columns are copied. Width 100 with 10 black columns on the left and 5
            // on the right gives an 85-wide image drawn from source x=10.
            Bitmap b = new Bitmap(bmp.Width - clearLeftWidth - clearRightWidth, bmp.Height);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.DrawImage(bmp, new Rectangle(0, 0, b.Width, b.Height), new Rectangle(clearLeftWidth, 0, b.Width, b.Height), GraphicsUnit.Pixel);
            }
            return b;
        }

        /// <summary>
        /// 进行图像的左右或下方的镜框处理
        /// </summary>
        /// <param name="source">源图像</param>
        /// <param name="space">需要插入间隔的大小</param>
        /// <param name="spacePos">间隔的位置</param>
        /// <param name="spaceColor">间隔的颜色</param>
        /// <param name="disposeSource">true:释放source资源</param>
        /// <returns>转换产生的Bitmap</returns>
        public static Bitmap AddSpace(Bitmap source, int space, Color spaceColor, SpacePos spacePos, bool disposeSource = true)
        {
            Bitmap b;
            // Zero space returns a clone and, unlike the other branch, leaves the source
            // undisposed.
            if (space == 0)
            {
                b = source.Clone() as Bitmap;
            }
            else
            {
                Size sz = source.Size;

                // Left and Right add width and Down adds height. Any other SpacePos keeps the size
                // and redraws the source over the fill colour.
                switch (spacePos)
                {
                    case SpacePos.Left:
                    case SpacePos.Right:
                        sz.Width += space;
                        break;
                    case SpacePos.Down:
                        sz.Height += space;
                        break;
                    default:
                        break;
                }

                b = new Bitmap(sz.Width, sz.Height);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(spaceColor);
                    Point point = Point.Empty;

                    // Only Left shifts the source. For Right and Down it stays at the origin, so
                    // the new band ends up on the right or at the bottom.
                    switch (spacePos)
                    {
                        case SpacePos.Left:
                            point.X = space;
                            break;
                        default:
                            break;
                    }
                    g.DrawImage(source, point);
                }

                if (disposeSource)
                {
                    source.Dispose();
                }
            }

            return b;
        }

        /// <summary>
        /// 截除图片上下两边的黑色内容的数据块并返回截除黑色区域剩余的图像
        /// </summary>
        /// <param name="bmp">源图像</param>
        /// <returns>返回截除上下两边黑色区域剩余的图像</returns>
        public static Bitmap ClearBlackBlockVertically(Bitmap bmp)
        {
            if (bmp == null)
                return null;

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                             ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int clearUpHeight = 0;
            int clearDownHeight = 0;
            int btsPerPixel = 3;

            // This zero-filled buffer spans one row's pixel bytes. Rows are compared in place at
            // Scan0 + i*Stride, so the lock is held until both scans finish.
            byte[] wht = new byte[btsPerPixel * bmp.Width];

            // creating tmp array to compare
            GCHandle whtHandle = GCHandle.Alloc(wht, GCHandleType.Pinned);
            IntPtr wr = whtHandle.AddrOfPinnedObject();

            #region 得到需要剪裁的区域
            //处理图像的上边
            for (int i = 0; i < bmp.Height; i++)
            {
                // comparing the two data blocks
                if (RtlCompareMemory(new IntPtr(data.Scan0.ToInt64() + (long)i * data.Stride), wr, wht.Length) != wht.Length)
                {
                    break;
                }

                clearUpHeight++;
            }

            //处理图像的下边
            for (int i = bmp.Height - 1; i >= 0; i--)
            {
                // comparing the two data blocks
                if (RtlCompareMemory(new IntPtr(data.Scan0.ToInt64() + (long)i * data.Stride), wr, wht.Length) != wht.Length)
                {
                    break;
                }

                clearDownHeight++;
            }
            #endregion

            whtHandle.Free();
            bmp.UnlockBits(data);

            // The contract matches the horizontal version: the same object when nothing is
            // trimmed, and null when every row is black.
            if (0 == clearUpHeight && 0 == clearDownHeight)
            {
                return bmp;
            }

            if (clearUpHeight + clearDownHeight >= bmp.Height) // 全黑情况
            {
                return null;
            }

            Bitmap b = new Bitmap(bmp.Width, bmp.Height - clearUpHeight - clearDownHeight);
            using (Graphics g = Graphics.FromImage(b))
            {
                // Drawing at -clearUpHeight moves the first content row to the top, and rows past
                // the new height are clipped. Height 40 with 4 black rows on top and 6 below gives
                // 30 rows.
                g.DrawImage(bmp, 0, -clearUpHeight);
            }
            return b;
        }

        /// <summary>
        /// 获取水平方向不含黑边的图像
        /// </summary>
        /// <param name="source">需要裁剪黑边的图像</param>
        /// <returns>返回不含Border的图像</returns>
        public static Bitmap GetHorizontallyNoBlackBmp(Bitmap source, bool disposSource = true)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source is null");
            }

            // An all-black source, signalled by a null result, falls back to the source itself.
            Bitmap newBmp = ClearBlackBlockHorizontally(source) ?? source;

            // The source is disposed only when a new trimmed bitmap replaced it. Equals on a
            // Bitmap compares references, so the returned object is never the one disposed.
            if (disposSource && !source.Equals(newBmp))
            {
                source.Dispose();
            }

            return newBmp;
        }

        /// <summary>
        /// 获取垂直方向不含黑边并且中对齐的图像
        /// </summary>
        /// <param name="source">源图像</param>
        /// <param name="destSize">目标图像的尺寸</param>
        /// <returns>获取相应的位图</returns>
        public static Bitmap GetVerticalCenterBmp(Bitmap source, Size destSize, bool disposSource = true)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source is null");
            }

            Bitmap cutBlackBmp = ClearBlackBlockVertically(source);
            Bitmap destBmp;

            // An all-black source produces a blank destSize bitmap from NewBmp.
            if (null == cutBlackBmp) // 图片全黑停在文本控件后面的图片有问题
            {
                destBmp = NewBmp(destSize.Width, destSize.Height);
            }
            else
            {
                // Otherwise the trimmed content is centred in a black destSize image and clipped
                // on any axis where it is larger.
                destBmp = ShowCenterBmp(cutBlackBmp, destSize);
            }

            if (disposSource)
            {
                if (null != cutBlackBmp)
                {
                    cutBlackBmp.Dispose();
                }

                if (!ReferenceEquals(cutBlackBmp, source))
                {
                    source.Dispose();
                }
            }

            return destBmp;
        }
        #endregion

        #region struct
        /// <summary>
        /// This is a frame being built in CutBmpByHeight: its source rectangles and its total drawn
        /// height including inner spaces. Adding the struct to a list copies it but shares
        /// rectList, which is why a new list is assigned after every add.
        /// </summary>
        struct FrameInfo
        {
            public List<Rectangle> rectList;
            public int contentHeight;
        }

        /// <summary>
        /// Holds a blank rectangle and the index of the content block it must precede.
        /// GetContentRectList collects these first and inserts them afterwards.
        /// </summary>
        struct InsertedRect
        {
            public Rectangle rect;
            public int insertIndex;
        }
        #endregion
    }
}
