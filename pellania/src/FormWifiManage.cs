/*
 * Lets the user rename the Wi-Fi SSID suffix of an LED screen's controller card, set its 8-digit
 * user password, and read the current password back. Each button handler opens a link with
 * MainTools.InitCommunication, hands it to CommonCardFunctions, subscribes to a completion event,
 * disables the form and starts a request. The matching completion handler unsubscribes, closes the
 * link and updates the controls through Invoke. Key filters and text-changed handlers hold the
 * inputs to fixed lengths and enable each Config button only at that exact length. The shared
 * screen object is changed before the password request is sent and restored if it fails, while its
 * SSID is written only after a successful change.
 */
using System;
using System.Text;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;
using LEDTools;
using LEDTypes;

namespace pellania
{
    public class FormWifiManage : Form
    {
        /// <summary>
        /// Fixed part of the SSID, taken from screen.WifiSSID by
        /// WifiManageHelper.GetSSIDFormerString; the user edits only a 3-character suffix that is
        /// appended to it.
        /// </summary>
        string WifiSSIDFormer;
        /// <summary>
        /// Holds screen.UserPsw from before a change request, so the failure path in the completion
        /// handler can put it back.
        /// </summary>
        string tempUserPassword;
        LEDScreen screen;

        /// <summary>
        /// Set to true when a request starts and back to false in each completion handler.
        /// </summary>
        bool sending = false;

        private System.ComponentModel.IContainer components = null;

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TextBox textBox2;
        private TextBox textBox1;
        private Label label2;
        private Label label1;
        private Button buttonSSIDConfig;
        private TabPage tabPage2;
        private Button buttonUPDFind;
        private Button buttonUPDConfig;
        private Label label3;
        private Label label4;
        private TextBox textBoxNewSSID;
        private TextBox textBoxCurrentSSID;
        private TextBox textBoxNewUserPassword;
        private TextBox textBoxCurrentUserPassword;

        public FormWifiManage(LEDScreen screen)
        {
            InitializeComponent();

            PicturesIconsManagerHelper.LoadIconToForm(this);

            this.ApplyResource();

            // Each Config or Find click starts one asynchronous card request, and its completion
            // handler re-enables the form.
            this.buttonSSIDConfig.Click += ChangeWifiName;
            this.buttonUPDConfig.Click += ChangeWifiUserPsw;
            this.buttonUPDFind.Click += FindUsrPsw;

            this.screen = screen;
            this.WifiSSIDFormer = WifiManageHelper.GetSSIDFormerString(screen.WifiSSID);
            // Both read-only boxes show the fixed prefix next to the editable suffix box.
            this.textBox1.Text = this.textBox2.Text = this.WifiSSIDFormer;
            this.textBox1.ReadOnly = this.textBox2.ReadOnly = true;
            this.RegisterEvent();
        }


        /// <summary>
        /// MultiLanguage runs over every control first, and the explicit GetMsgFunc lookups then
        /// overwrite the tab, label and button texts with their message keys. Called from the
        /// constructor and again from Shown.
        /// </summary>
        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
            this.tabPage1.Text = Tools.GetMsgFunc("SSID");
            this.tabPage2.Text = Tools.GetMsgFunc("UserPassword");
            this.label1.Text = Tools.GetMsgFunc("CurrentSSID");
            this.label2.Text = Tools.GetMsgFunc("NewSSID");
            this.label4.Text = Tools.GetMsgFunc("CurrentUserPassword");
            this.label3.Text = Tools.GetMsgFunc("NewUserPassword");
            this.buttonUPDFind.Text = Tools.GetMsgFunc("Find");
            this.buttonUPDConfig.Text = Tools.GetMsgFunc("Config");
            this.buttonSSIDConfig.Text = Tools.GetMsgFunc("Config");
        }

        private void RegisterEvent()
        {
            this.textBoxNewSSID.KeyPress += this.SSIDKindInput;
            this.textBoxNewSSID.TextChanged += this.SSIDKindChanged;

            this.textBoxNewUserPassword.KeyPress += this.PasswordKindInput;
            this.textBoxNewUserPassword.TextChanged += this.PasswordKindChanged;

            Shown += FormWifiManage_Shown;
        }

        //for resource change for multilanguage
        private void FormWifiManage_Shown(object sender, EventArgs e)
        {
            ApplyResource();
        }

        /// <summary>
        /// Either check can set Handled, which drops the key. Character 8 is Backspace and passes
        /// both checks. Example: with "1234567" typed, '8' is accepted and makes 8 characters; a
        /// following '9' is then blocked by the length check. If some text is selected, the typed
        /// digit replaces the selection instead of being blocked.
        /// </summary>
        private void PasswordKindInput(object sender, KeyPressEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox.Text.Length >= 8 && textBox.SelectionLength == 0 && e.KeyChar != 8)
            {
                e.Handled = true;
            }

            // Only '0' to '9' get through, so the password is all digits.
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The Config button is enabled only at exactly 8 characters, so 7 or fewer keeps it
        /// disabled.
        /// </summary>
        private void PasswordKindChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox.Text.Length == 8)
            {
                this.buttonUPDConfig.Enabled = true;
            }
            else
            {
                this.buttonUPDConfig.Enabled = false;
            }
        }

        /// <summary>
        /// The Config button is enabled only when the suffix is exactly 3 characters long.
        /// </summary>
        private void SSIDKindChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox.Text.Length == 3)
            {
                this.buttonSSIDConfig.Enabled = true;
            }
            else
            {
                this.buttonSSIDConfig.Enabled = false;
            }
        }

        /// <summary>
        /// Same scheme as the password filter, but with a limit of 3 characters and printable ASCII
        /// instead of digits.
        /// </summary>
        private void SSIDKindInput(object sender, KeyPressEventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox.Text.Length >= 3 && textBox.SelectionLength == 0 && e.KeyChar != 8)
            {
                e.Handled = true;
            }

            // The range '!' (0x21) to '~' (0x7E) excludes the space and control characters, so
            // each suffix character is one ASCII byte.
            if (((e.KeyChar < '!') || (e.KeyChar > '~')) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// If InitCommunication fails, its message is shown. If it succeeds but returns a null
        /// link, nothing happens. Otherwise the completion handler is attached before the request
        /// starts, so the reply cannot arrive without a listener.
        /// </summary>
        private void FindUsrPsw(object sender, EventArgs e)
        {
            string message;
            LEDCommunication.CommunicationBase communicationBase;

            if (MainTools.InitCommunication(this.screen, out message, out communicationBase))
            {
                if (communicationBase != null)
                {
                    LEDCardFunctions.CommonCardFunctions.SetCommunication(communicationBase);
                    LEDCardFunctions.CommonCardFunctions.Connect(ref message);

                    LEDCardFunctions.CommonCardFunctions.CommonFindUserPWDComplete += this.CommonCardFunctions_CommonFindUserPWDComplete;

                    this.sending = true;

                    // The form stays disabled until the completion handler calls EnableForm(true).
                    this.EnableForm(false);

                    LEDCardFunctions.CommonCardFunctions.CommonFindUserPWD(screen.ScreenBasicConfig.ScreenAddress, false);
                }
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Runs when the find request completes. The card result text is shown whether the request
        /// succeeded or failed. The password bytes are decoded with Encoding.Default only on
        /// success.
        /// </summary>
        private void CommonCardFunctions_CommonFindUserPWDComplete(LEDCardFunctions.CommonReadDataCompleteArgs obj)
        {
            string message;
            // Detaching here means a handler fires once per request, and repeated clicks don't
            // stack subscriptions on the static event.
            LEDCardFunctions.CommonCardFunctions.CommonFindUserPWDComplete -= this.CommonCardFunctions_CommonFindUserPWDComplete;

            LEDCardFunctions.CommonCardFunctions.Close(out message);

            string userPassword = null;

            this.sending = false;

            var result = obj.Data.CommResult.ResultData.Text;

            if (obj.Data.CommResult.Result == LedCommunicationResult.Success)
            {
                userPassword = Encoding.Default.GetString(obj.Data.CommResult.ResultData.Data);
            }

            // If the form is no longer visible, no UI update happens, and the form is not
            // re-enabled.
            if (this.Visible)
            {
                // Invoke runs the block on the thread that owns the form, which lets it touch
                // controls when the callback comes from elsewhere.
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show(result);

                    if (userPassword != null)
                    {
                        this.textBoxCurrentUserPassword.Text = userPassword;
                    }

                    this.EnableForm(true);
                }));
            }
        }

        /// <summary>
        /// Same connect, subscribe, disable, send sequence as FindUsrPsw, but it writes the new
        /// password.
        /// </summary>
        private void ChangeWifiUserPsw(object sender, EventArgs e)
        {
            string message;
            LEDCommunication.CommunicationBase communicationBase;

            if (MainTools.InitCommunication(this.screen, out message, out communicationBase))
            {
                if (communicationBase != null)
                {
                    LEDCardFunctions.CommonCardFunctions.SetCommunication(communicationBase);
                    LEDCardFunctions.CommonCardFunctions.Connect(ref message);

                    LEDCardFunctions.CommonCardFunctions.CommonChangeUserPWDComplete += this.CommonCardFunctions_CommonChangeUserPWDComplete;

                    this.sending = true;

                    this.EnableForm(false);

                    // screen.UserPsw is set to the new value before sending. The completion
                    // handler restores tempUserPassword if the card reports failure.
                    this.tempUserPassword = this.screen.UserPsw;
                    this.screen.UserPsw = this.textBoxNewUserPassword.Text;

                    LEDCardFunctions.CommonCardFunctions.CommonChangeUserPWD(screen.ScreenBasicConfig.ScreenAddress, this.GetNewUserPasswrod(), false);
                }
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// The rollback of screen.UserPsw happens outside Invoke, so it takes place even when the
        /// form is hidden. The current-password box is updated only on success and only while
        /// visible.
        /// </summary>
        private void CommonCardFunctions_CommonChangeUserPWDComplete(LEDCardFunctions.CommonWriteDataCompleteArgs obj)
        {
            string message;
            LEDCardFunctions.CommonCardFunctions.CommonChangeUserPWDComplete -= this.CommonCardFunctions_CommonChangeUserPWDComplete;

            LEDCardFunctions.CommonCardFunctions.Close(out message);

            this.sending = false;

            var result = obj.WriteDataResult.ResultData.Text;

            bool changeSuccess = false;

            if (obj.WriteDataResult.Result == LedCommunicationResult.Success)
            {
                changeSuccess = true;
            }
            else
            {
                this.screen.UserPsw = this.tempUserPassword;
            }

            if (this.Visible)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show(result);

                    if (changeSuccess)
                    {
                        // After a successful write, the box shows the password just sent.
                        this.textBoxCurrentUserPassword.Text = this.textBoxNewUserPassword.Text;
                    }

                    this.EnableForm(true);
                }));
            }
        }

        /// <summary>
        /// Sends prefix plus suffix as ASCII bytes. screen.WifiSSID is not touched until the card
        /// confirms.
        /// </summary>
        private void ChangeWifiName(object sender, EventArgs e)
        {
            string message;
            LEDCommunication.CommunicationBase communicationBase;

            if (MainTools.InitCommunication(this.screen, out message, out communicationBase))
            {
                if (communicationBase != null)
                {
                    LEDCardFunctions.CommonCardFunctions.SetCommunication(communicationBase);
                    LEDCardFunctions.CommonCardFunctions.Connect(ref message);

                    LEDCardFunctions.CommonCardFunctions.CommonChangeWifiSSIDComplete += this.CommonCardFunctions_CommonChangeWifiSSIDComplete;

                    this.sending = true;

                    this.EnableForm(false);

                    LEDCardFunctions.CommonCardFunctions.CommonChangeWifiSSID(screen.ScreenBasicConfig.ScreenAddress, this.GetNewWifiSSID(), false);
                }
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Unlike the password path, there is nothing to roll back on failure, because the screen
        /// object was never changed beforehand.
        /// </summary>
        private void CommonCardFunctions_CommonChangeWifiSSIDComplete(LEDCardFunctions.CommonWriteDataCompleteArgs obj)
        {
            string message;
            LEDCardFunctions.CommonCardFunctions.CommonChangeWifiSSIDComplete -= this.CommonCardFunctions_CommonChangeWifiSSIDComplete;

            LEDCardFunctions.CommonCardFunctions.Close(out message);

            this.sending = false;

            var result = obj.WriteDataResult.ResultData.Text;

            bool changeSuccess = false;

            if (obj.WriteDataResult.Result == LedCommunicationResult.Success)
            {
                changeSuccess = true;
            }

            if (this.Visible)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show(result);

                    if (changeSuccess)
                    {
                        // screen.WifiSSID takes the full name, while the current-SSID box shows
                        // only the 3-character suffix. This runs inside the Invoke block, so it
                        // happens only while the form is visible.
                        this.screen.WifiSSID = this.WifiSSIDFormer + this.textBoxNewSSID.Text;
                        this.textBoxCurrentSSID.Text = this.textBoxNewSSID.Text;
                    }

                    this.EnableForm(true);
                }));
            }
        }


        /// <summary>
        /// The key filter allows digits only, and UTF-7 writes digits directly. For example,
        /// "12345678" becomes the 8 bytes 0x31 to 0x38.
        /// </summary>
        private byte[] GetNewUserPasswrod()
        {
            return Encoding.UTF7.GetBytes(this.textBoxNewUserPassword.Text);
        }

        private byte[] GetNewWifiSSID()
        {
            // The suffix is limited to printable ASCII, so each character encodes to exactly one
            // byte and the device receives the name as typed.
            return Encoding.ASCII.GetBytes(this.WifiSSIDFormer + this.textBoxNewSSID.Text);
        }


        /// <summary>
        /// Disabling the form disables all of its child controls, which blocks new clicks while a
        /// request is pending.
        /// </summary>
        private void EnableForm(bool flag)
        {
            this.Enabled = flag;
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tabs: SSID (prefix boxes, current and new suffix, Config) and user password
        /// (current, new, Find, Config). Sizes and positions come from the resource file, and
        /// layout is suspended while the controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWifiManage));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.textBoxNewSSID = new TextBox();
            this.textBoxCurrentSSID = new TextBox();
            this.buttonSSIDConfig = new Button();
            this.textBox2 = new TextBox();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tabPage2 = new TabPage();
            this.textBoxNewUserPassword = new TextBox();
            this.textBoxCurrentUserPassword = new TextBox();
            this.buttonUPDFind = new Button();
            this.buttonUPDConfig = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBoxNewSSID);
            this.tabPage1.Controls.Add(this.textBoxCurrentSSID);
            this.tabPage1.Controls.Add(this.buttonSSIDConfig);
            this.tabPage1.Controls.Add(this.textBox2);
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBoxNewSSID
            // 
            resources.ApplyResources(this.textBoxNewSSID, "textBoxNewSSID");
            this.textBoxNewSSID.Name = "textBoxNewSSID";
            // 
            // textBoxCurrentSSID
            // 
            resources.ApplyResources(this.textBoxCurrentSSID, "textBoxCurrentSSID");
            this.textBoxCurrentSSID.Name = "textBoxCurrentSSID";
            this.textBoxCurrentSSID.ReadOnly = true;
            // 
            // buttonSSIDConfig
            // 
            resources.ApplyResources(this.buttonSSIDConfig, "buttonSSIDConfig");
            this.buttonSSIDConfig.Name = "buttonSSIDConfig";
            this.buttonSSIDConfig.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textBoxNewUserPassword);
            this.tabPage2.Controls.Add(this.textBoxCurrentUserPassword);
            this.tabPage2.Controls.Add(this.buttonUPDFind);
            this.tabPage2.Controls.Add(this.buttonUPDConfig);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label4);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textBoxNewUserPassword
            // 
            resources.ApplyResources(this.textBoxNewUserPassword, "textBoxNewUserPassword");
            this.textBoxNewUserPassword.Name = "textBoxNewUserPassword";
            // 
            // textBoxCurrentUserPassword
            // 
            resources.ApplyResources(this.textBoxCurrentUserPassword, "textBoxCurrentUserPassword");
            this.textBoxCurrentUserPassword.Name = "textBoxCurrentUserPassword";
            this.textBoxCurrentUserPassword.ReadOnly = true;
            // 
            // buttonUPDFind
            // 
            resources.ApplyResources(this.buttonUPDFind, "buttonUPDFind");
            this.buttonUPDFind.Name = "buttonUPDFind";
            this.buttonUPDFind.UseVisualStyleBackColor = true;
            // 
            // buttonUPDConfig
            // 
            resources.ApplyResources(this.buttonUPDConfig, "buttonUPDConfig");
            this.buttonUPDConfig.Name = "buttonUPDConfig";
            this.buttonUPDConfig.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // FormWifiManage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWifiManage";
            this.ShowInTaskbar = false;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
