using System;
using System.Windows.Forms;

namespace LEDEffect
{
    /// <summary>
    /// Modal window that runs an AnimationPlayer while it captures its frames and closes when
    /// the player has finished.
    /// </summary>
    public class FormAmPlayer : Form
    {
        private AnimationPlayer player;

        public FormAmPlayer()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public void AddPlayer(AnimationPlayer player)
        {
            this.player = player;
            Controls.Add(player);
            ClientSize = player.Size;
            player.Finished += (sender, e) => Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (player != null)
                player.Start();
        }
    }
}
