/*
 * Lets the user attach an optional file and a note, then mails them through MailHelper together
 * with the last saved project file when one exists. The constructor builds and translates the
 * controls, subscribes MailSendComplete to MailHelper.SendComplete and wires the two buttons.
 * AttachClick stores the chosen path in attachFilename, which SendClick reads when building the
 * attachment list and the completion handler shows again in the status bar. SendClick disables
 * input before calling MailHelper.SendMail, and MailSendComplete re-enables it and reports the
 * result through Invoke.
 */
#pragma warning disable 1591

namespace pellania
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using LEDCommon;
    using LEDTools;
    using LEDLib;

    /// <summary>
    /// Suggestion form.
    /// </summary>
    public partial class FormSuggestion : Form
    {
        /// <summary>
        /// Attach filename.
        /// </summary>
        private string attachFilename;
    
        /// <summary>
        /// Initializes a new instance of the <see cref="FormSuggestion" /> class.
        /// </summary>
        public FormSuggestion()
        {
            this.InitializeComponent();
            // Translation runs right after InitializeComponent, so every designer control already
            // exists when MultiLanguage walks the form.
            this.ApplyResource();
            PicturesIconsManagerHelper.LoadIconToForm(this);
            this.InitControls();
            this.RegControls();
        }

        /// <summary>
        /// Applies the resource.
        /// </summary>
        private void ApplyResource()
        {
            Logger.Log(string.Format("multilanguage:{0}", this.Name));

            LEDCommon.MultiLanguage.HandleAllControls(this);
        }

        /// <summary>
        /// Initial controls.
        /// </summary>
        private void InitControls()
        {
            this.attachFilename = null;

            // Removing the handler before adding it leaves exactly one subscription on the
            // MailHelper event, even if InitControls runs again.
            MailHelper.SendComplete -= this.MailSendComplete;
            MailHelper.SendComplete += this.MailSendComplete;

            this.toolStripStatusLabelOperation.Text = LEDTools.Tools.GetMsgFunc("ChooseSendFile");
            this.toolStripStatusLabelFile.Text = null;

            // The host name shown here is the one SendClick later copies into the mail body.
            this.toolStripStatusLabelHost.Text = System.Net.Dns.GetHostName();
        }

        /// <summary>
        /// Register controls event handlers.
        /// </summary>
        private void RegControls()
        {
            this.buttonAttach.Click += this.AttachClick;
            this.buttonSend.Click += this.SendClick;
        }

        /// <summary>
        /// Attach file event.
        /// </summary>
        /// <param name="sender">Instance of <see cref="object" />.</param>
        /// <param name="e">Instance of <see cref="EventArgs" />.</param>
        private void AttachClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed choice replaces the attachment. Cancelling the dialog keeps the
                // earlier path.
                this.attachFilename = ofd.FileName;

                this.toolStripStatusLabelOperation.Text = LEDTools.Tools.GetMsgFunc("Send");
                this.toolStripStatusLabelFile.Text = this.attachFilename;
            }
        }

        /// <summary>
        /// Send event.
        /// </summary>
        /// <param name="sender">Instance of <see cref="object" />.</param>
        /// <param name="e">Instance of <see cref="EventArgs" />.</param>
        private void SendClick(object sender, EventArgs e)
        {
            string subject = Properties.Resources.SoftName + " " + Properties.Resources.CurrentVersion + " Suggestion";

            string body = null;
            string filename = null;
            // Mail is built only when the host name passes BITools.IsEnglishString. Otherwise a
            // message box shows the host name with send instructions, and nothing is sent.
            if (BITools.IsEnglishString((System.Net.Dns.GetHostName())))
            {
                List<string> fileList = new List<string>();
                fileList.Clear();
                // The project file is attached only when its save info loads and the file still
                // exists on disk. The body then starts with that path, or with "default project"
                // when it doesn't.
                if(Project.LoadLastSaveInfo() && File.Exists(Project.LastSavePath))
                {
                    fileList.Add(Project.LastSavePath);
                    body = Project.LastSavePath;
                }
                else
                {
                    body = "default project";
                }
                // Parts are joined by commas. For example, path C:\a.prj, host PC1 and tips "hi"
                // give the body "C:\a.prj,PC1,hi". Empty tips add nothing.
                body += "," + this.toolStripStatusLabelHost.Text;
                if (!string.IsNullOrEmpty(this.textBoxTips.Text))
                {
                    body += "," + this.textBoxTips.Text;
                }
                if (!string.IsNullOrEmpty(this.attachFilename))
                {
                    if (string.IsNullOrEmpty(body))
                    {
                        body += Tools.GetMsgFunc("CheckAttachment");
                    }
                    filename = this.attachFilename;
                    // The user's attachment goes after the project file, so the list holds zero,
                    // one or two paths.
                    fileList.Add(filename);
                }

                if (!string.IsNullOrEmpty(body))
                {
                    // Input stays disabled until MailSendComplete runs and turns it back on.
                    this.EnableControls(false);

                    try
                    {
                        MailHelper.SendMail(subject, body, fileList.ToArray());
                    }
                    catch
                    {
                    }
                }
                else
                {
                    MessageBox.Show(LEDTools.Tools.GetMsgFunc("EmailEmpty"));
                }
            }
            else
            {
                MessageBox.Show(string.Format("{0},{1}", System.Net.Dns.GetHostName(), LEDTools.Tools.GetMsgFunc("SendEmailInstruct")));
            }
        }

        /// <summary>
        /// Enable/disable controls.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> then control be enabled.</param>
        private void EnableControls(bool enable)
        {
            this.textBoxTips.Enabled = enable;
            this.buttonAttach.Enabled = enable;
            this.buttonSend.Enabled = enable;
        }

        /// <summary>
        /// Mails send completed.
        /// </summary>
        /// <param name="sender">Instance of <see cref="object" />.</param>
        /// <param name="e">Instance of <see cref="AsyncCompletedEventArgs" />.</param>
        private void MailSendComplete(object sender, AsyncCompletedEventArgs e)
        {
            string msg;
            if (e.Cancelled)
            {
                msg = LEDTools.Tools.GetMsgFunc("Canceled");
            }
            else
            {
                // On failure the message appends the full exception text after a full-width colon
                // and a blank line.
                msg = e.Error != null ? string.Format(LEDTools.Tools.GetMsgFunc("Failed") + "：\n\n{0}", e.Error) : LEDTools.Tools.GetMsgFunc("Success");
            }

            try
            {
                // Invoke runs the UI updates on the form's own thread, because the completion
                // event may be raised from another one. Exceptions from Invoke, such as on a
                // disposed form, are swallowed.
                this.Invoke(new Action(() =>
                    {
                        this.EnableControls(true);
                        MessageBox.Show(msg);

                        this.toolStripStatusLabelOperation.Text = LEDTools.Tools.GetMsgFunc(msg);
                        // attachFilename is not cleared after sending, so the next Send attaches
                        // the same file again unless a new one is chosen.
                        this.toolStripStatusLabelFile.Text = this.attachFilename;
                    }));
            }
            catch
            {
            }
        }
    }
}
