using System;
using System.Windows.Forms;
using LEDCommon;
using LEDEntity;

namespace pellania
{
    /// <summary>
    /// 密码输入窗口。Form1 shares one static instance between its menus (Clear before each
    /// ShowDialog). OK closes the dialog only for one of the PasswordEnum values; which value
    /// opens which job is decided by the caller. Any other entry keeps the dialog open with an
    /// error line, so a caller that only checks DialogResult.OK (the firmware update) still gets a
    /// checked password.
    /// </summary>
    public partial class FormPassword : Form, ILanguage
    {
        PasswordEnum password;

        public FormPassword()
        {
            // This instance is created by Form1's static initializer, before the language file
            // and Tools.GetMsgFunc are loaded, so texts are applied again each time it is shown.
            InitializeComponent();
            this.buttonOK.Click += OKClick;
            this.buttonCancel.Click += CancelClick;
            this.Shown += FormPassword_Shown;
        }

        void FormPassword_Shown(object sender, EventArgs e)
        {
            PicturesIconsManagerHelper.LoadIconToForm(this);
            ApplyResource();
            this.textBoxPassword.Focus();
        }

        void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));
            MultiLanguage.HandleAllControls(this);
        }

        public void ChangeLanguage()
        {
        }

        /// <summary>
        /// 清除上次输入
        /// </summary>
        public void Clear()
        {
            this.textBoxPassword.Clear();
            this.labelTip.Text = string.Empty;
            this.password = 0;
        }

        /// <summary>
        /// The password accepted by the last OK; 0 (no value of PasswordEnum) after Clear or
        /// Cancel.
        /// </summary>
        internal PasswordEnum GetPassword()
        {
            return password;
        }

        void OKClick(object sender, EventArgs e)
        {
            int value;
            if (int.TryParse(this.textBoxPassword.Text.Trim(), out value) && Enum.IsDefined(typeof(PasswordEnum), value))
            {
                this.password = (PasswordEnum)value;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // A wrong password is shown in the dialog, which stays open for another try.
                this.password = 0;
                this.labelTip.Text = LEDTools.Tools.GetMsgFunc("PasswordError");
                this.textBoxPassword.Clear();
                this.textBoxPassword.Focus();
            }
        }

        void CancelClick(object sender, EventArgs e)
        {
            this.password = 0;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
