/*
 * Resolves one icon and caches it in a static field, shared by every form that asks. It is taken
 * from icon.ico under PathManager.IconPath when that file exists, otherwise from the embedded
 * WLPIcon resource. LoadIconToForm loads it lazily on the first call.
 */
using LEDCommon;
using pellania.Properties;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace pellania
{
    /// <summary>
    /// 图片，图标加载管理
    /// </summary>
    public static class PicturesIconsManagerHelper
    {
        const string iconFilename = "icon.ico";
        static Icon icon;
        public static void GetIconImage()
        {
            // Plain concatenation, so IconPath must already end with a path separator.
            string iconfullname = PathManager.IconPath + iconFilename;
            if (File.Exists(iconfullname))
            {
                icon = Icon.ExtractAssociatedIcon(iconfullname);
                
            }
            else
            {
                icon = Resources.WLPIcon;
            }
        }

        public static void LoadImageToPictureBox(string path,PictureBox box)
        {
            if (File.Exists(path))
            {
                // If the file is missing, the box keeps its current image.
                box.Image = Image.FromFile(path);
            }
        }
        public static void LoadIconToForm(Form fm)
        {
            if (icon != null)
            {
                fm.Icon = icon;
            }
            else { 
                GetIconImage();
                fm.Icon = icon;
            }
        }
    }
}
