using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDEffect;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// SWF文字动画编辑：动画的文字和其它参数。
    /// The grid lists every parameter; the text one ("Text", which SwfTextParamTemplate holds) also
    /// has its own box, kept in step. OK writes them into the parameters of the movie given to
    /// LoadMovie (the image-text page reads them from its item's movie, the animation page takes
    /// Movie); any other close leaves the movie as it was. The preview plays a copy at the zone's
    /// size and shows its last frame in the screen's colours.
    /// </summary>
    public partial class FormSwfTextEdit : Form, ILanguage
    {
        const string TextParam = "Text";

        SwfMovie working;
        Size movieSize;
        ScreenColorType screenColor;
        MoviePropertyBag bag;
        Property textProperty;

        public FormSwfTextEdit()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            RegEvents();
        }

        public SwfMovie Movie
        {
            get { return working; }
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
            buttonOK.Click += OKClick;
            buttonPreview.Click += PreviewClick;
            textBoxText.TextChanged += delegate { if (textProperty != null) { textProperty.Value = textBoxText.Text; propertyGrid1.Refresh(); } };
            propertyGrid1.PropertyValueChanged += delegate { if (textProperty != null) textBoxText.Text = Convert.ToString(textProperty.Value); };
        }

        public void LoadMovie(Size size, SwfMovie movie, ScreenColorType color)
        {
            movieSize = size;
            screenColor = color;
            working = movie;
            SetPreview(null);

            List<Property> others = new List<Property>();
            textProperty = null;
            if (working != null)
            {
                foreach (Property p in working.BgProperties)
                {
                    if (p.Name == TextParam)
                    {
                        textProperty = p;
                    }
                    others.Add(p);
                }
            }
            textBoxText.Text = textProperty == null ? string.Empty : Convert.ToString(textProperty.Value);
            textBoxText.Enabled = textProperty != null;
            bag = new MoviePropertyBag(others, Tools.GetMsgFunc("Config"));
            propertyGrid1.SelectedObject = bag;
            buttonOK.Enabled = buttonPreview.Enabled = working != null;
        }

        /// <summary>
        /// The text box and the grid written into a parameter set; the text stays text even when
        /// it reads as a number.
        /// </summary>
        void WriteParams(SwfMovieParam param)
        {
            List<Property> all = new List<Property>(bag.Properties);
            if (textProperty != null)
            {
                all.Add(new Property(TextParam, textBoxText.Text, false, true));
            }
            new MoviePropertyBag(all, null).WriteTo(param);
        }

        void OKClick(object sender, EventArgs e)
        {
            if (working != null)
            {
                WriteParams(working.MovieParam);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        void PreviewClick(object sender, EventArgs e)
        {
            if (working == null)
            {
                return;
            }
            SwfMovie preview = working.Clone();
            WriteParams(preview.MovieParam);
            Bitmap[] frames;
            using (FormAmPlayer formAmPlayer = new FormAmPlayer())
            {
                formAmPlayer.Title = Tools.GetMsgFunc("Preview");
                AnimationPlayer player = new AnimationPlayer(movieSize, preview);
                formAmPlayer.AddPlayer(player);
                formAmPlayer.ShowDialog(this);
                frames = player.Bmps;
            }
            Bitmap last = frames.LastOrDefault();
            if (last != null)
            {
                BmpTools.ColorFilter(screenColor, last, 100, 100, 100);
            }
            SetPreview(last);
        }

        void SetPreview(Bitmap bmp)
        {
            Image old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = bmp;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
