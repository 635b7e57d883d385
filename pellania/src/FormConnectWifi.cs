/*
 * Lists the wireless hotspots known to Form1's shared WifiManager and connects or disconnects the
 * selected one, using the typed password to connect. The list is redrawn from the manager when the
 * form opens, on Refresh, on every one-second timer tick and on ConnectionChanged, but
 * ShowWifiList rebuilds rows only when something differs. ConnectionChanged arrives off the UI
 * thread, so its handler marshals through BeginInvoke. The subscription to the shared manager's
 * event is removed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
using LEDWifi;

namespace pellania
{
    /// <summary>
    /// 连接WIFI：列出电脑无线网卡扫描到的控制卡热点(名称以WifiNamePrefix开头)，连接或断开。
    /// Everything goes through Form1's shared WifiManager, whose own thread keeps the hotspot
    /// list fresh; the status line follows its ConnectionChanged event, like Form1's status bar.
    /// </summary>
    public partial class FormConnectWifi : Form, ILanguage
    {
        /// <summary>
        /// The password the card's hotspot ships with (WifiManager.ConnectToSSID's default).
        /// </summary>
        const string DefaultWifiPassword = "12345678";

        public FormConnectWifi()
        {
            InitializeComponent();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            // The password box starts with the default, so a hotspot that still uses it connects
            // without typing.
            textBoxPassword.Text = DefaultWifiPassword;
            RegisterEvents();
            // Asks for a fresh scan and shows what the manager already knows; the state label is
            // filled once here and later by ConnectionChanged.
            ScanClick(null, null);
            ShowWifiState();
        }

        void RegisterEvents()
        {
            this.buttonRefresh.Click += ScanClick;
            this.buttonConnect.Click += ConnectClick;
            this.buttonDisconnect.Click += DisconnectClick;
            this.timerRefresh.Tick += TimerRefresh_Tick;
            this.listViewWifi.SelectedIndexChanged += ListViewWifi_SelectedIndexChanged;
            // The manager is static and outlives this form, so this handler is removed again in
            // FormConnectWifi_FormClosed.
            Form1.WifiMgr.ConnectionChanged += WifiMgr_ConnectionChanged;
            this.FormClosed += FormConnectWifi_FormClosed;
            this.timerRefresh.Start();
        }

        public void ChangeLanguage()
        {
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
            columnHeaderName.Text = Tools.GetMsgFunc("HotSpot");
            columnHeaderAdapter.Text = Tools.GetMsgFunc("Adapter");
            columnHeaderSignal.Text = Tools.GetMsgFunc("SignalQuality");
            columnHeaderStatus.Text = Tools.GetMsgFunc("Status");
        }

        void FormConnectWifi_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerRefresh.Stop();
            Form1.WifiMgr.ConnectionChanged -= WifiMgr_ConnectionChanged;
        }

        /// <summary>
        /// Raised on WifiManager's refresh thread.
        /// </summary>
        void WifiMgr_ConnectionChanged()
        {
            // BeginInvoke needs a window handle, so events that arrive before the handle exists or
            // after disposal are dropped.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    ShowWifiState();
                    ShowWifiList();
                }));
            }
        }

        void ShowWifiState()
        {
            labelWifiState.Text = Form1.WifiMgr.WifiState;
            labelWifiState.ForeColor = Form1.WifiMgr.WifiSateColor;
        }

        void ScanClick(object sender, EventArgs e)
        {
            // The scan result arrives later through the refresh thread; the list shows what is
            // known now and follows on the timer.
            Form1.WifiMgr.Scan();
            ShowWifiList();
        }

        void TimerRefresh_Tick(object sender, EventArgs e)
        {
            ShowWifiList();
        }

        /// <summary>
        /// Rebuilds the rows only when the hotspots changed, keeping the selected row selected.
        /// </summary>
        void ShowWifiList()
        {
            List<WifiDescribe> items = new List<WifiDescribe>(Form1.WifiMgr.GetWifiDescription());
            // Rows are compared in order against the WifiDescribe kept in each row's Tag, on all
            // four columns; a different count or order, or any change of signal or status,
            // rebuilds the whole list.
            bool same = items.Count == listViewWifi.Items.Count;
            for (int i = 0; same && i < items.Count; i++)
            {
                WifiDescribe old = (WifiDescribe)listViewWifi.Items[i].Tag;
                same = old.hotSpotName == items[i].hotSpotName && old.adapterName == items[i].adapterName
                    && old.signal == items[i].signal && old.status == items[i].status;
            }
            if (same)
            {
                return;
            }
            // The selection is carried over by hotspot and adapter name only, so a selected row
            // whose signal changes from 60 to 70 stays selected after the rebuild.
            WifiDescribe? selected = GetSelectedWifi();
            listViewWifi.BeginUpdate();
            listViewWifi.Items.Clear();
            foreach (WifiDescribe wd in items)
            {
                ListViewItem item = new ListViewItem(new string[] { wd.hotSpotName, wd.adapterName, wd.signal, wd.status });
                item.Tag = wd;
                listViewWifi.Items.Add(item);
                if (selected.HasValue && selected.Value.hotSpotName == wd.hotSpotName && selected.Value.adapterName == wd.adapterName)
                {
                    item.Selected = true;
                }
            }
            listViewWifi.EndUpdate();
            // Clearing the rows drops any selection not restored, so the buttons are updated after
            // the rebuild.
            EnableButtons();
        }

        /// <summary>
        /// Returns a copy of the selected row's description, or null when no row is selected.
        /// </summary>
        WifiDescribe? GetSelectedWifi()
        {
            if (listViewWifi.SelectedItems.Count > 0)
            {
                return (WifiDescribe)listViewWifi.SelectedItems[0].Tag;
            }
            return null;
        }

        void ListViewWifi_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        void EnableButtons()
        {
            // Both buttons are enabled together whenever a row is selected, whatever its status.
            buttonConnect.Enabled = buttonDisconnect.Enabled = listViewWifi.SelectedItems.Count > 0;
        }

        void ConnectClick(object sender, EventArgs e)
        {
            WifiDescribe? wd = GetSelectedWifi();
            if (wd.HasValue)
            {
                string error;
                Logger.Log(string.Format("ConnectWifi:{0}->{1}", wd.Value.adapterName, wd.Value.hotSpotName));
                // The password typed in the box goes with the call; on failure the error text from
                // the manager is shown as the result.
                if (Form1.WifiMgr.ConnectToSSID(wd.Value.hotSpotName, wd.Value.adapterName, out error, textBoxPassword.Text))
                {
                    // The connection completes asynchronously; ConnectionChanged updates the state.
                    labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("Connecting"), wd.Value.hotSpotName);
                }
                else
                {
                    labelResult.Text = error;
                }
            }
        }

        void DisconnectClick(object sender, EventArgs e)
        {
            WifiDescribe? wd = GetSelectedWifi();
            if (wd.HasValue)
            {
                // Disconnects by hotspot name alone, and the result line shows the Disconnect text
                // at once.
                Form1.WifiMgr.Disconnect(wd.Value.hotSpotName);
                labelResult.Text = string.Format("{0}:{1}", Tools.GetMsgFunc("Disconnect"), wd.Value.hotSpotName);
            }
        }
    }
}
