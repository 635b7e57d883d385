namespace pellania
{
    partial class FormConnectWifi
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listViewWifi = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAdapter = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSignal = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.labelWifiState = new System.Windows.Forms.Label();
            this.labelResult = new System.Windows.Forms.Label();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // listViewWifi
            // 
            this.listViewWifi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderAdapter,
            this.columnHeaderSignal,
            this.columnHeaderStatus});
            this.listViewWifi.FullRowSelect = true;
            this.listViewWifi.HideSelection = false;
            this.listViewWifi.Location = new System.Drawing.Point(12, 12);
            this.listViewWifi.MultiSelect = false;
            this.listViewWifi.Name = "listViewWifi";
            this.listViewWifi.Size = new System.Drawing.Size(520, 200);
            this.listViewWifi.TabIndex = 0;
            this.listViewWifi.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Name = "columnHeaderName";
            this.columnHeaderName.Text = "HotSpot";
            this.columnHeaderName.Width = 160;
            // 
            // columnHeaderAdapter
            // 
            this.columnHeaderAdapter.Name = "columnHeaderAdapter";
            this.columnHeaderAdapter.Text = "Adapter";
            this.columnHeaderAdapter.Width = 150;
            // 
            // columnHeaderSignal
            // 
            this.columnHeaderSignal.Name = "columnHeaderSignal";
            this.columnHeaderSignal.Text = "SignalQuality";
            this.columnHeaderSignal.Width = 80;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Name = "columnHeaderStatus";
            this.columnHeaderStatus.Text = "Status";
            this.columnHeaderStatus.Width = 120;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 227);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.TabIndex = 5;
            this.labelPassword.Text = "Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(90, 224);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(140, 21);
            this.textBoxPassword.TabIndex = 6;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(246, 222);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(90, 25);
            this.buttonRefresh.TabIndex = 7;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(342, 222);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(90, 25);
            this.buttonConnect.TabIndex = 8;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(438, 222);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(94, 25);
            this.buttonDisconnect.TabIndex = 9;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            // 
            // labelWifiState
            // 
            this.labelWifiState.Location = new System.Drawing.Point(12, 258);
            this.labelWifiState.Name = "labelWifiState";
            this.labelWifiState.Size = new System.Drawing.Size(520, 16);
            this.labelWifiState.TabIndex = 10;
            this.labelWifiState.Text = "";
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(12, 278);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(520, 16);
            this.labelResult.TabIndex = 11;
            this.labelResult.Text = "";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 1000;
            // 
            // FormConnectWifi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 304);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectWifi";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectWifi";
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelWifiState);
            this.Controls.Add(this.buttonDisconnect);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.listViewWifi);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listViewWifi;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderAdapter;
        private System.Windows.Forms.ColumnHeader columnHeaderSignal;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Label labelWifiState;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
