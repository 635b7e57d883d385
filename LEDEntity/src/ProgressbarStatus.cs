/*
 * Greys out a screen's tree node while its data is being parsed and restores the default color
 * afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LEDEntity
{
    /// <summary>
    /// 显示屏的数据解析状态：解析中时屏幕的树节点以灰色显示
    /// </summary>
    public class ProgressbarStatus
    {
        private readonly LEDScreen screen;

        public ProgressbarStatus(LEDScreen screen)
        {
            this.screen = screen;
        }

        public void IsBusy(bool busy)
        {
            TreeNode node = screen.Node;
            if (node != null)
            {
                // Color.Empty makes the node use the tree's own fore color again; a screen without
                // a node is left alone.
                node.ForeColor = busy ? SystemColors.GrayText : Color.Empty;
            }
        }
    }
}
