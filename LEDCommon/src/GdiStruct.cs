/*
 * Lists the family names of every font installed on the machine, keeping the order in which the
 * GDI+ installed-font collection reports them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace LEDCommon
{
    /// <summary>
    /// Font information from GDI.
    /// </summary>
    public static class GdiStruct
    {
        /// <summary>
        /// 获取系统已安装字体名称列表
        /// </summary>
        /// <returns>字体名称，按名称排序</returns>
        public static List<string> GetFonts()
        {
            List<string> fonts = new List<string>();
            // Only the name strings are copied out, so the collection can be disposed as soon as
            // the using block ends.
            using (InstalledFontCollection collection = new InstalledFontCollection())
            {
                foreach (FontFamily family in collection.Families)
                {
                    fonts.Add(family.Name);
                }
            }
            return fonts;
        }
    }
}
