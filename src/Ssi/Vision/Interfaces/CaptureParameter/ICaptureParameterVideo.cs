using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// Digital zoom of the video. Zoom steps count from 1 (no zoom) to the number of
    /// magnifications the camera offers.
    /// </summary>
    public interface ICaptureParameterVideoDigitalZoom : IVideoCaptureParameter
    {
        /// <summary>The chosen zoom step, <see cref="MinimumZoomStep"/>…<see cref="MaximumZoomStep"/>.</summary>
        int ZoomStep { get; set; }

        /// <summary>Lowest zoom step (1).</summary>
        int MinimumZoomStep { get; }

        /// <summary>Highest zoom step.</summary>
        int MaximumZoomStep { get; }

        /// <summary>Magnification of each zoom step; the first entry belongs to step 1.</summary>
        IReadOnlyList<double> Magnifications { get; }

        /// <summary>Magnification of the chosen zoom step.</summary>
        double Magnification { get; }
    }

    /// <summary>
    /// Quality of the video: the instrument trades compression against frame rate.
    /// </summary>
    public interface ICaptureParameterVideoQuality : IVideoCaptureParameter
    {
        /// <summary>Quality from 0 (fastest, most compressed) to 1 (best image).</summary>
        double Quality { get; set; }
    }

    /// <summary>
    /// Size of the video frames.
    /// </summary>
    public interface ICaptureParameterVideoResolution : IVideoCaptureParameter
    {
        /// <summary>The chosen size; must be one of <see cref="SupportedResolutions"/>.</summary>
        Resolution Resolution { get; set; }

        /// <summary>The sizes the camera offers for video.</summary>
        IEnumerable<Resolution> SupportedResolutions { get; }
    }
}
