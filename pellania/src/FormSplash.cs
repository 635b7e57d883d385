using System.Windows.Forms;
using LEDCommon;

namespace pellania
{
    /// <summary>
    /// 启动画面：显示启动图片和当前的加载步骤
    /// </summary>
    public partial class FormSplash : Form
    {
        public FormSplash()
        {
            InitializeComponent();
            pictureBoxStartPage.Image = Properties.Resources.defaultStartPage;
            pictureBoxLoading.Image = Properties.Resources.loading2;
        }

        /// <summary>
        /// 当前加载步骤（语言标识）。
        /// Set on the UI thread while it is busy loading, so the label is repainted at once. The
        /// first step comes before Tools.GetMsgFunc is bound, hence MultiLanguage directly; before
        /// the language is loaded that gives the key itself.
        /// </summary>
        public string ShowMessage
        {
            set
            {
                labelMessage.Text = MultiLanguage.GetString(value);
                labelMessage.Refresh();
            }
        }
    }
}
