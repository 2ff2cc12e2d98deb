namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// Kind of an <see cref="ICaptureParameter"/>.
    /// </summary>
    public enum CaptureParameterType
    {
        /// <summary>Colour or monochrome, <see cref="ICaptureParameterColor"/>.</summary>
        Color = 0,

        /// <summary>Image size, <see cref="ICaptureParameterResolution"/>.</summary>
        Resolution = 1,

        /// <summary>Image compression quality, <see cref="ICaptureParameterQuality"/>.</summary>
        Quality = 2,

        /// <summary>Brightness correction, <see cref="ICaptureParameterBrightness"/>.</summary>
        Brightness = 3,

        /// <summary>Window the exposure is measured in, <see cref="ICaptureParameterBrightnessReferenceWindow"/>.</summary>
        BrightnessReferenceWindow = 4,

        /// <summary>Sharpening, <see cref="ICaptureParameterSharpness"/>.</summary>
        Sharpness = 5,

        /// <summary>White balance, <see cref="ICaptureParameterWhiteBalance"/>.</summary>
        WhiteBalance = 6,

        /// <summary>Video quality, <see cref="ICaptureParameterVideoQuality"/> (the instrument trades frame rate against compression).</summary>
        VideoFrameRate = 7,

        /// <summary>Same as <see cref="VideoFrameRate"/>.</summary>
        VideoQuality = VideoFrameRate,

        /// <summary>Digital zoom of the video, <see cref="ICaptureParameterVideoDigitalZoom"/>.</summary>
        VideoDigitalZoom = 8,

        /// <summary>Video frame size, <see cref="ICaptureParameterVideoResolution"/>.</summary>
        VideoResolution = 9,

        /// <summary>Angular resolution of a panorama, <see cref="ICaptureParameterPanoramaResolution"/>.</summary>
        PanoramaResolution = 10,

        /// <summary>Overlap of neighbouring panorama images, <see cref="ICaptureParameterPanoramaOverlap"/>.</summary>
        PanoramaOverlap = 11,

        /// <summary>Exposure control of a panorama, <see cref="ICaptureParameterPanoramaExposureMode"/>.</summary>
        PanoramaExposureMode = 12,

        /// <summary>Area a panorama covers, <see cref="ICaptureParameterFrame"/>.</summary>
        Frame = 13,
    }
}
