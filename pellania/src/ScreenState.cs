/*
 * Marks a configuration-window screen as original, new or modified.
 */
namespace pellania
{
    /// <summary>
    /// 配置窗口中屏幕的状态:原始屏、新增屏、已修改的原始屏
    /// </summary>
    public enum ScreenState
    {
        Orgin = 0,
        New = 1,
        Modified = 2,
    }
}
