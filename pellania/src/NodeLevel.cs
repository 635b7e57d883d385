/*
 * Gives names to the three tree depths, so a node's Level can be compared against Screen, Program
 * or Partition.
 */
namespace pellania
{
    /// <summary>
    /// 树节点层次:TreeNode.Level的含义(屏幕在根,节目在屏幕下,分区在节目下)
    /// </summary>
    public static class NodeLevel
    {
        public enum eNodeLevel
        {
            Screen = 0,
            Program = 1,
            Partition = 2,
        }
    }
}
