using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// Area a panorama covers.
    /// </summary>
    public interface ICaptureParameterFrame : IPanoramicCaptureParameter
    {
        /// <summary>The frame; its type must be one of <see cref="SupportedFrameTypes"/>.</summary>
        IFrame Frame { get; set; }

        /// <summary>The frame types the feature accepts.</summary>
        IEnumerable<FrameType> SupportedFrameTypes { get; }

        /// <summary>Lowest vertical angle (radians) a frame may reach.</summary>
        double MinimumVerticalAngle { get; }

        /// <summary>Highest vertical angle (radians) a frame may reach.</summary>
        double MaximumVerticalAngle { get; }
    }

    /// <summary>
    /// Angular resolution of a panorama.
    /// </summary>
    public interface ICaptureParameterPanoramaResolution : IPanoramicCaptureParameter
    {
        /// <summary>The chosen resolution; must be one of <see cref="SupportedResolutions"/>.</summary>
        PanoramaResolution Resolution { get; set; }

        /// <summary>The resolutions the camera offers.</summary>
        IEnumerable<PanoramaResolution> SupportedResolutions { get; }
    }

    /// <summary>
    /// Overlap of neighbouring panorama images, in percent of the image size.
    /// </summary>
    public interface ICaptureParameterPanoramaOverlap : IPanoramicCaptureParameter
    {
        /// <summary>The chosen overlap, <see cref="MinimumOverlap"/>…<see cref="MaximumOverlap"/>.</summary>
        int Overlap { get; set; }

        /// <summary>Lowest overlap.</summary>
        int MinimumOverlap { get; }

        /// <summary>Highest overlap.</summary>
        int MaximumOverlap { get; }
    }

    /// <summary>
    /// Exposure control of a panorama.
    /// </summary>
    public interface ICaptureParameterPanoramaExposureMode : IPanoramicCaptureParameter
    {
        /// <summary>The chosen mode; must be one of <see cref="SupportedExposureModes"/>.</summary>
        PanoramaExposureMode ExposureMode { get; set; }

        /// <summary>The modes the camera offers.</summary>
        IEnumerable<PanoramaExposureMode> SupportedExposureModes { get; }
    }
}
