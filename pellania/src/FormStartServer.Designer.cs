namespace pellania
{
    partial class FormStartServer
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
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.buttonServer = new System.Windows.Forms.Button();
            this.labelState = new System.Windows.Forms.Label();
            this.labelClients = new System.Windows.Forms.Label();
            this.listBoxClients = new System.Windows.Forms.ListBox();
            this.timerClients = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(20, 23);
            this.labelIP.Name = "labelIP";
            this.labelIP.TabIndex = 0;
            this.labelIP.Text = "IP";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(90, 20);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(150, 21);
            this.textBoxIP.TabIndex = 1;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(20, 53);
            this.labelPort.Name = "labelPort";
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "PORT";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(90, 50);
            this.numericUpDownPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.numericUpDownPort.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(150, 21);
            this.numericUpDownPort.TabIndex = 3;
            // 
            // buttonServer
            // 
            this.buttonServer.Location = new System.Drawing.Point(260, 48);
            this.buttonServer.Name = "buttonServer";
            this.buttonServer.Size = new System.Drawing.Size(110, 25);
            this.buttonServer.TabIndex = 4;
            this.buttonServer.Text = "OpenServer";
            this.buttonServer.UseVisualStyleBackColor = true;
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(20, 84);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(350, 16);
            this.labelState.TabIndex = 5;
            this.labelState.Text = "";
            // 
            // labelClients
            // 
            this.labelClients.AutoSize = true;
            this.labelClients.Location = new System.Drawing.Point(20, 108);
            this.labelClients.Name = "labelClients";
            this.labelClients.TabIndex = 6;
            this.labelClients.Text = "ConnectedClients";
            // 
            // listBoxClients
            // 
            this.listBoxClients.FormattingEnabled = true;
            this.listBoxClients.ItemHeight = 12;
            this.listBoxClients.Location = new System.Drawing.Point(20, 126);
            this.listBoxClients.Name = "listBoxClients";
            this.listBoxClients.Size = new System.Drawing.Size(350, 100);
            this.listBoxClients.TabIndex = 7;
            // 
            // timerClients
            // 
            this.timerClients.Interval = 1000;
            // 
            // FormStartServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 244);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStartServer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StartServer";
            this.Controls.Add(this.listBoxClients);
            this.Controls.Add(this.labelClients);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.buttonServer);
            this.Controls.Add(this.numericUpDownPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxIP);
            this.Controls.Add(this.labelIP);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.Button buttonServer;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label labelClients;
        private System.Windows.Forms.ListBox listBoxClients;
        private System.Windows.Forms.Timer timerClients;
    }
}
