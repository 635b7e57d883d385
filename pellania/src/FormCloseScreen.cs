using System.Collections.Generic;
using System.Windows.Forms;
using LEDEntity;
using LEDTools;

namespace pellania
{
    /// <summary>
    /// Closes the chosen screens: the open-screen dialog, sending the close command instead.
    /// </summary>
    public class FormCloseScreen : FormOpenScreen
    {
        public FormCloseScreen(TreeNodeCollection nodes)
            : base(nodes)
        {
            Text = Controls["buttonXSend"].Text = Tools.GetMsgFunc("CloseScreen");
        }

        protected override void SendToScreens(IEnumerable<LEDScreen> screens)
        {
            GroupSendHelper.GroupCloseScreen(screens);
        }
    }
}
