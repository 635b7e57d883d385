namespace pellania
{
    partial class FormIPSetting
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
            this.checkBoxDhcp = new System.Windows.Forms.CheckBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelNetMask = new System.Windows.Forms.Label();
            this.textBoxNetMask = new System.Windows.Forms.TextBox();
            this.labelGateWay = new System.Windows.Forms.Label();
            this.textBoxGateWay = new System.Windows.Forms.TextBox();
            this.labelDNS = new System.Windows.Forms.Label();
            this.textBoxDNS = new System.Windows.Forms.TextBox();
            this.labelMAC = new System.Windows.Forms.Label();
            this.textBoxMAC = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.checkBoxClient = new System.Windows.Forms.CheckBox();
            this.labelServerIP = new System.Windows.Forms.Label();
            this.textBoxServerIP = new System.Windows.Forms.TextBox();
            this.labelServerPort = new System.Windows.Forms.Label();
            this.numericUpDownServerPort = new System.Windows.Forms.NumericUpDown();
            this.labelHeartBeat = new System.Windows.Forms.Label();
            this.numericUpDownHeartBeat = new System.Windows.Forms.NumericUpDown();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.labelResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeartBeat)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxDhcp
            // 
            this.checkBoxDhcp.AutoSize = true;
            this.checkBoxDhcp.Location = new System.Drawing.Point(20, 16);
            this.checkBoxDhcp.Name = "checkBoxDhcp";
            this.checkBoxDhcp.TabIndex = 0;
            this.checkBoxDhcp.Text = "DHCP";
            this.checkBoxDhcp.UseVisualStyleBackColor = true;
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(20, 47);
            this.labelIP.Name = "labelIP";
            this.labelIP.TabIndex = 1;
            this.labelIP.Text = "IP";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(110, 44);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(150, 21);
            this.textBoxIP.TabIndex = 2;
            // 
            // labelNetMask
            // 
            this.labelNetMask.AutoSize = true;
            this.labelNetMask.Location = new System.Drawing.Point(20, 77);
            this.labelNetMask.Name = "labelNetMask";
            this.labelNetMask.TabIndex = 3;
            this.labelNetMask.Text = "NetMask";
            // 
            // textBoxNetMask
            // 
            this.textBoxNetMask.Location = new System.Drawing.Point(110, 74);
            this.textBoxNetMask.Name = "textBoxNetMask";
            this.textBoxNetMask.Size = new System.Drawing.Size(150, 21);
            this.textBoxNetMask.TabIndex = 4;
            // 
            // labelGateWay
            // 
            this.labelGateWay.AutoSize = true;
            this.labelGateWay.Location = new System.Drawing.Point(20, 107);
            this.labelGateWay.Name = "labelGateWay";
            this.labelGateWay.TabIndex = 5;
            this.labelGateWay.Text = "GateWay";
            // 
            // textBoxGateWay
            // 
            this.textBoxGateWay.Location = new System.Drawing.Point(110, 104);
            this.textBoxGateWay.Name = "textBoxGateWay";
            this.textBoxGateWay.Size = new System.Drawing.Size(150, 21);
            this.textBoxGateWay.TabIndex = 6;
            // 
            // labelDNS
            // 
            this.labelDNS.AutoSize = true;
            this.labelDNS.Location = new System.Drawing.Point(20, 137);
            this.labelDNS.Name = "labelDNS";
            this.labelDNS.TabIndex = 7;
            this.labelDNS.Text = "DNS";
            // 
            // textBoxDNS
            // 
            this.textBoxDNS.Location = new System.Drawing.Point(110, 134);
            this.textBoxDNS.Name = "textBoxDNS";
            this.textBoxDNS.Size = new System.Drawing.Size(150, 21);
            this.textBoxDNS.TabIndex = 8;
            // 
            // labelMAC
            // 
            this.labelMAC.AutoSize = true;
            this.labelMAC.Location = new System.Drawing.Point(20, 167);
            this.labelMAC.Name = "labelMAC";
            this.labelMAC.TabIndex = 9;
            this.labelMAC.Text = "MAC";
            // 
            // textBoxMAC
            // 
            this.textBoxMAC.Location = new System.Drawing.Point(110, 164);
            this.textBoxMAC.Name = "textBoxMAC";
            this.textBoxMAC.Size = new System.Drawing.Size(150, 21);
            this.textBoxMAC.TabIndex = 10;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(20, 197);
            this.labelPort.Name = "labelPort";
            this.labelPort.TabIndex = 11;
            this.labelPort.Text = "PORT";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(110, 194);
            this.numericUpDownPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numericUpDownPort.Minimum = new decimal(new int[] {1000, 0, 0, 0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(150, 21);
            this.numericUpDownPort.TabIndex = 12;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(20, 227);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.TabIndex = 13;
            this.labelDescription.Text = "NetDescription";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(110, 224);
            this.textBoxDescription.MaxLength = 16;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(150, 21);
            this.textBoxDescription.TabIndex = 14;
            // 
            // checkBoxClient
            // 
            this.checkBoxClient.AutoSize = true;
            this.checkBoxClient.Location = new System.Drawing.Point(290, 16);
            this.checkBoxClient.Name = "checkBoxClient";
            this.checkBoxClient.TabIndex = 15;
            this.checkBoxClient.Text = "ClientMode";
            this.checkBoxClient.UseVisualStyleBackColor = true;
            // 
            // labelServerIP
            // 
            this.labelServerIP.AutoSize = true;
            this.labelServerIP.Location = new System.Drawing.Point(290, 47);
            this.labelServerIP.Name = "labelServerIP";
            this.labelServerIP.TabIndex = 16;
            this.labelServerIP.Text = "ServerIP";
            // 
            // textBoxServerIP
            // 
            this.textBoxServerIP.Location = new System.Drawing.Point(380, 44);
            this.textBoxServerIP.Name = "textBoxServerIP";
            this.textBoxServerIP.Size = new System.Drawing.Size(150, 21);
            this.textBoxServerIP.TabIndex = 17;
            // 
            // labelServerPort
            // 
            this.labelServerPort.AutoSize = true;
            this.labelServerPort.Location = new System.Drawing.Point(290, 77);
            this.labelServerPort.Name = "labelServerPort";
            this.labelServerPort.TabIndex = 18;
            this.labelServerPort.Text = "ServerPort";
            // 
            // numericUpDownServerPort
            // 
            this.numericUpDownServerPort.Location = new System.Drawing.Point(380, 74);
            this.numericUpDownServerPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numericUpDownServerPort.Minimum = new decimal(new int[] {1000, 0, 0, 0});
            this.numericUpDownServerPort.Name = "numericUpDownServerPort";
            this.numericUpDownServerPort.Size = new System.Drawing.Size(150, 21);
            this.numericUpDownServerPort.TabIndex = 19;
            // 
            // labelHeartBeat
            // 
            this.labelHeartBeat.AutoSize = true;
            this.labelHeartBeat.Location = new System.Drawing.Point(290, 107);
            this.labelHeartBeat.Name = "labelHeartBeat";
            this.labelHeartBeat.TabIndex = 20;
            this.labelHeartBeat.Text = "HeartBeat";
            // 
            // numericUpDownHeartBeat
            // 
            this.numericUpDownHeartBeat.Location = new System.Drawing.Point(380, 104);
            this.numericUpDownHeartBeat.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numericUpDownHeartBeat.Minimum = new decimal(new int[] {10, 0, 0, 0});
            this.numericUpDownHeartBeat.Name = "numericUpDownHeartBeat";
            this.numericUpDownHeartBeat.Size = new System.Drawing.Size(150, 21);
            this.numericUpDownHeartBeat.TabIndex = 21;
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(340, 230);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(90, 25);
            this.buttonRead.TabIndex = 22;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            // 
            // buttonWrite
            // 
            this.buttonWrite.Location = new System.Drawing.Point(440, 230);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(90, 25);
            this.buttonWrite.TabIndex = 23;
            this.buttonWrite.Text = "Config";
            this.buttonWrite.UseVisualStyleBackColor = true;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(20, 270);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(510, 16);
            this.labelResult.TabIndex = 24;
            this.labelResult.Text = "";
            // 
            // FormIPSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 296);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIPSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EthernetConfig";
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonWrite);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.numericUpDownHeartBeat);
            this.Controls.Add(this.labelHeartBeat);
            this.Controls.Add(this.numericUpDownServerPort);
            this.Controls.Add(this.labelServerPort);
            this.Controls.Add(this.textBoxServerIP);
            this.Controls.Add(this.labelServerIP);
            this.Controls.Add(this.checkBoxClient);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxMAC);
            this.Controls.Add(this.labelMAC);
            this.Controls.Add(this.textBoxDNS);
            this.Controls.Add(this.labelDNS);
            this.Controls.Add(this.textBoxGateWay);
            this.Controls.Add(this.labelGateWay);
            this.Controls.Add(this.textBoxNetMask);
            this.Controls.Add(this.labelNetMask);
            this.Controls.Add(this.textBoxIP);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.checkBoxDhcp);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeartBeat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxDhcp;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelNetMask;
        private System.Windows.Forms.TextBox textBoxNetMask;
        private System.Windows.Forms.Label labelGateWay;
        private System.Windows.Forms.TextBox textBoxGateWay;
        private System.Windows.Forms.Label labelDNS;
        private System.Windows.Forms.TextBox textBoxDNS;
        private System.Windows.Forms.Label labelMAC;
        private System.Windows.Forms.TextBox textBoxMAC;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.CheckBox checkBoxClient;
        private System.Windows.Forms.Label labelServerIP;
        private System.Windows.Forms.TextBox textBoxServerIP;
        private System.Windows.Forms.Label labelServerPort;
        private System.Windows.Forms.NumericUpDown numericUpDownServerPort;
        private System.Windows.Forms.Label labelHeartBeat;
        private System.Windows.Forms.NumericUpDown numericUpDownHeartBeat;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Label labelResult;
    }
}
