/*
 * Contract for a preview renderer: foreground and background bitmaps with their Graphics, drawing
 * rectangle, preview type, read-only effect, running flag, shared sync events and Start.
 */
using System.Drawing;
using LEDCommon;

namespace LEDPreview
{
    public interface IPreview
    {
        Graphics ForeG { get; set; }
        Bitmap ForePic { get; set; }
        Graphics BG { get; set; }

        Effect Effect { get; }
        Bitmap BgPic { get; set; }
        PreviewType PvType { get; set; }
        Rectangle Rect { get; set; }

        bool Running { get; set; }
        SyncEvents SyncEvent { get; set; }
        void Start();
    }
}
