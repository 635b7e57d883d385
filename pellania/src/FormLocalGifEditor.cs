using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 选择本地GIF动画：浏览文件并按分区大小预览。
    /// AnimationGifPath is the chosen file after OK and empty after any other close, which tells
    /// the caller to leave its animation as it was.
    /// </summary>
    public partial class FormLocalGifEditor : Form, ILanguage
    {
        string animationGifPath = string.Empty;
        Size areaSize;

        public FormLocalGifEditor()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            RegEvents();
        }

        public string AnimationGifPath
        {
            get { return animationGifPath; }
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", Name));
            MultiLanguage.HandleAllControls(this);
        }

        public void ChangeLanguage()
        {
            ApplyResource();
        }

        void RegEvents()
        {
            buttonBrowse.Click += BrowseClick;
            buttonOK.Click += OKClick;
            FormClosing += delegate
            {
                if (DialogResult != DialogResult.OK)
                {
                    animationGifPath = string.Empty;
                }
                ShowGif(null);
            };
        }

        /// <summary>
        /// Opens with the previous file, if it still exists, shown in the preview at the zone's proportions.
        /// </summary>
        public void LoadGif(Size size, string gifPath)
        {
            areaSize = size;
            animationGifPath = gifPath ?? string.Empty;
            textBoxPath.Text = animationGifPath;
            // The preview keeps the zone's proportions and is shrunk to fit the dialog.
            int w = Math.Max(1, size.Width);
            int h = Math.Max(1, size.Height);
            float scale = Math.Min(1f, Math.Min(445f / w, 230f / h));
            panelPreview.ClientSize = new Size(Math.Max(1, (int)(w * scale)), Math.Max(1, (int)(h * scale)));
            ShowGif(File.Exists(animationGifPath) ? animationGifPath : null);
        }

        void BrowseClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "GIF(*.gif)|*.gif";
                if (File.Exists(textBoxPath.Text))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(textBoxPath.Text);
                }
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxPath.Text = dlg.FileName;
                    ShowGif(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// A file that is not a picture is refused with a message and leaves the choice unchanged.
        /// </summary>
        void ShowGif(string path)
        {
            Image old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = null;
            if (old != null)
            {
                old.Dispose();
            }
            labelInfo.Text = string.Empty;
            if (path == null)
            {
                return;
            }
            try
            {
                // Read from a copy in memory, so the file is not kept locked while shown.
                Image gif = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
                pictureBoxPreview.Image = gif;
                labelInfo.Text = string.Format("{0}x{1} -> {2}x{3}", gif.Width, gif.Height, areaSize.Width, areaSize.Height);
            }
            catch (Exception ex)
            {
                textBoxPath.Text = animationGifPath;
                MessageBox.Show(ex.Message, Tools.GetRemindString());
            }
        }

        void OKClick(object sender, EventArgs e)
        {
            if (!File.Exists(textBoxPath.Text))
            {
                MessageBox.Show(Tools.GetMsgFunc("ChooseGifFile"), Tools.GetRemindString());
                return;
            }
            animationGifPath = textBoxPath.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
