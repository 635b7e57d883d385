/*
 * Holds a code, display text and exit-type label, all set once in the constructor; private setters
 * keep them fixed afterward.
 */
namespace pellania
{
    /// <summary>
    /// 特技下拉项
    /// </summary>
    class EffectCboItem
    {
        public int Code { get; private set; }
        public string Text { get; private set; }
        public string ExitTypeLabel { get; private set; }

        public EffectCboItem(int code, string text, string exitTypeLabel)
        {
            Code = code;
            Text = text;
            ExitTypeLabel = exitTypeLabel;
        }
    }
}
