using System.Collections.Generic;
using LEDEntity;

namespace LEDPreview
{
    /// <summary>
    /// A partition that can hand its frames to the full-screen preview. It is named in LEDPreview
    /// but built with LEDEntity, because its data type FullPreviewData lives here and LEDEntity
    /// already references LEDPreview.
    /// </summary>
    public interface IFullPreview
    {
        IEnumerable<FullPreviewData> GetFullPreviewData();
    }
}
