using LEDCommon;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pellania
{
    /// <summary>
    /// 连接Tcp服务器等待窗口
    /// </summary>
    public partial class FormConnectTcpServer : Form
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="local"></param>
        /// <param name="remote"></param>
        public FormConnectTcpServer(System.Net.IPEndPoint local,System.Net.IPEndPoint remote)
        {
            InitializeComponent();
            //应用多语言
            ApplyResource();
            this.localEp = local;
            this.remoteEp = remote;
            //初始化控件
            InitControls();
            //开启connect任务
            RegControls();
        }

        private string result;

        /// <summary>
        /// 连接Tcp服务器的结果
        /// </summary>
        public string Result
        {
            get { return result; }
        }

        private System.Net.IPEndPoint localEp;
        private System.Net.IPEndPoint remoteEp;

        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitControls()
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);
            this.pictureBoxGif.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxGif.Image = global::pellania.Properties.Resources.loading;
        }
        /// <summary>
        /// The handler belongs to this form only; it detaches itself on completion or when the
        /// form closes, so a later connection does not reach this closed form.
        /// </summary>
        private void RegControls()
        {
            Form1.TcpClientComm.ConnectCompleted -= TcpClientComm_ConnectCompleted;
            Form1.TcpClientComm.ConnectCompleted += TcpClientComm_ConnectCompleted;
            this.FormClosed += (s, e) => Form1.TcpClientComm.ConnectCompleted -= TcpClientComm_ConnectCompleted;
            this.Shown += FormConnectTcpServer_Shown;
        }

        /// <summary>
        /// The connection starts only once the form is shown, so a completion that arrives quickly
        /// can still close a window that already exists.
        /// </summary>
        void FormConnectTcpServer_Shown(object sender, EventArgs e)
        {
            // If starting the connection fails, the window closes at once and Result stays null.
            if (!Form1.TcpClientComm.BeginConnect(localEp, remoteEp))
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// May be called from a non-UI thread, so closing is marshalled when needed. The error text
        /// becomes Result, and null or empty is taken to mean success. The window ends its modal
        /// loop through DialogResult (Cancel, as Close() leaves it): under Mono, Close() is ignored
        /// while another modal window (the job's dialog) holds the focus.
        /// </summary>
        void TcpClientComm_ConnectCompleted(string error)
        {
            Form1.TcpClientComm.ConnectCompleted -= TcpClientComm_ConnectCompleted;
            result = error;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.DialogResult = DialogResult.Cancel;
                }));
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
