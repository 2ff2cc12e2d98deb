using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// Colour or monochrome capture.
    /// </summary>
    public interface ICaptureParameterColor : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>True for a colour image, false for monochrome.</summary>
        bool IsColor { get; set; }
    }

    /// <summary>
    /// Size of the captured image.
    /// </summary>
    public interface ICaptureParameterResolution : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>The chosen size; must be one of <see cref="SupportedResolutions"/>.</summary>
        Resolution Resolution { get; set; }

        /// <summary>The sizes the camera offers.</summary>
        IEnumerable<Resolution> SupportedResolutions { get; }
    }

    /// <summary>
    /// Compression quality of the captured image.
    /// </summary>
    public interface ICaptureParameterQuality : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>Quality from 0 (smallest file) to 1 (best image).</summary>
        double Quality { get; set; }
    }

    /// <summary>
    /// Brightness correction of the exposure.
    /// </summary>
    public interface ICaptureParameterBrightness : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>Correction in steps; 0 keeps the automatic exposure.</summary>
        int Brightness { get; set; }

        /// <summary>Lowest value of <see cref="Brightness"/>.</summary>
        int MinimumBrightness { get; }

        /// <summary>Highest value of <see cref="Brightness"/>.</summary>
        int MaximumBrightness { get; }
    }

    /// <summary>
    /// Window of the image in which the exposure is measured, in coordinates normalised to the
    /// image (0 = left/top edge, 1 = right/bottom edge).
    /// </summary>
    public interface ICaptureParameterBrightnessReferenceWindow : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>Column of the window centre, 0…1.</summary>
        double NormalizedCenterColumn { get; }

        /// <summary>Row of the window centre, 0…1.</summary>
        double NormalizedCenterRow { get; }

        /// <summary>Edge length of the window relative to the image, 0…1 (1 = whole image).</summary>
        double NormalizedWindowSize { get; }

        /// <summary>
        /// Sets the window; it must lie completely inside the image.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">The window is empty or exceeds the image.</exception>
        void SetWindow(double normalizedCenterColumn, double normalizedCenterRow, double normalizedWindowSize);
    }

    /// <summary>
    /// Sharpening applied to the image.
    /// </summary>
    public interface ICaptureParameterSharpness : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>Sharpening level; 0 is none.</summary>
        int SharpnessModifier { get; set; }

        /// <summary>Lowest value of <see cref="SharpnessModifier"/>.</summary>
        int MinimumSharpnessModifier { get; }

        /// <summary>Highest value of <see cref="SharpnessModifier"/>.</summary>
        int MaximumSharpnessModifier { get; }
    }

    /// <summary>
    /// White balance of the image.
    /// </summary>
    public interface ICaptureParameterWhiteBalance : IImageCaptureParameter, IVideoCaptureParameter
    {
        /// <summary>The chosen white balance; must be one of <see cref="SupportedWhiteBalanceTypes"/>.</summary>
        WhiteBalanceType WhiteBalanceType { get; set; }

        /// <summary>The white balances the camera offers.</summary>
        IEnumerable<WhiteBalanceType> SupportedWhiteBalanceTypes { get; }
    }
}
