using System;
using System.Net;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// 开启服务器：在电脑上打开(或关闭)TCP服务器，供"服务器"通讯方式的控制卡连入。
    /// The server is Form1's shared TcpServerCommunication, so it keeps listening after this
    /// dialog closes; the dialog shows its state and the cards connected to it.
    /// </summary>
    public partial class FormStartServer : Form, ILanguage
    {
        public FormStartServer()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            textBoxIP.Text = Form1.TcpServerComm.ListenIP.ToString();
            numericUpDownPort.Value = Form1.TcpServerComm.ListenPort;
            ShowServerState();
            this.buttonServer.Click += ServerClick;
            this.timerClients.Tick += TimerClients_Tick;
            this.FormClosed += FormStartServer_FormClosed;
            this.timerClients.Start();
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        void ServerClick(object sender, EventArgs e)
        {
            if (!Form1.TcpServerComm.IsClientConnect)
            {
                // The listen address is only taken from the controls when starting; stopping
                // closes whatever is listening.
                IPAddress ip;
                if (!IPAddress.TryParse(textBoxIP.Text.Trim(), out ip))
                {
                    labelState.Text = Tools.GetMsgFunc("InvalidIP");
                    return;
                }
                Form1.TcpServerComm.LocalEp = new IPEndPoint(ip, (int)numericUpDownPort.Value);
            }
            bool listened;
            Form1.TcpServerComm.Listen(out listened);
            ShowServerState();
            ShowClients();
        }

        void ShowServerState()
        {
            bool listened = Form1.TcpServerComm.IsClientConnect;
            buttonServer.Text = Tools.GetMsgFunc(listened ? "CloseServer" : "OpenServer");
            labelState.Text = listened ? string.Format("{0}:{1}", Tools.GetMsgFunc("Listening"), Form1.TcpServerComm.LocalEp) : Tools.GetMsgFunc("ServerStopped");
            textBoxIP.Enabled = numericUpDownPort.Enabled = !listened;
        }

        void TimerClients_Tick(object sender, EventArgs e)
        {
            ShowClients();
        }

        /// <summary>
        /// Lists the cards connected to the server; the list is rebuilt only when it changed.
        /// </summary>
        void ShowClients()
        {
            System.Collections.Generic.List<IPEndPoint> clients = null;
            try
            {
                clients = Form1.TcpServerComm.IsClientConnect ? Form1.TcpServerComm.AcceptEndPoint : null;
            }
            catch (InvalidOperationException)
            {
                // The link adds clients on its own thread; a list changed while being read is
                // simply read again on the next tick.
                return;
            }
            int count = clients == null ? 0 : clients.Count;
            bool same = count == listBoxClients.Items.Count;
            for (int i = 0; same && i < count; i++)
            {
                same = clients[i].ToString() == listBoxClients.Items[i].ToString();
            }
            if (!same)
            {
                listBoxClients.Items.Clear();
                for (int i = 0; i < count; i++)
                {
                    listBoxClients.Items.Add(clients[i].ToString());
                }
            }
        }

        void FormStartServer_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerClients.Stop();
        }
    }
}
