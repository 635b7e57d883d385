/*
 * Pairs a label with its text, both set once in the constructor and read-only from outside.
 */
namespace LEDCommon
{
    public class UITextItem
    {
        public string Label { get; private set; }
        public string Text { get; private set; }
        public UITextItem(string label, string text)
        {
            this.Label = label;
            this.Text = text;
        }
    }
}
