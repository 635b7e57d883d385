/*
 * Carries an Effect together with a sequence of bitmaps, with no behaviour of its own.
 */
using System.Collections.Generic;
using System.Drawing;
using LEDCommon;

namespace LEDEntity
{
    public class FullPreviewData
    {
        public Effect Effect { get; set; }
        public IEnumerable<Bitmap> Bitmaps { get; set; }
    }
}
