using System.Windows.Forms;

namespace pellania
{
    /// <summary>
    /// Speed and level lists (BorderSpeed, ProgramBorderSpeed, EffectSpeed, GifSpeed, Brightness)
    /// come from the language file like the other item lists; the index is the stored value.
    /// </summary>
    public static class SpeedHelper
    {
        public static void LoadSpeed(string key, ComboBox box)
        {
            ComboBoxItemsHelper.Load(key, box);
        }
    }
}
