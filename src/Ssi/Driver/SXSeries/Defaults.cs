/*
 * Collects the fixed starting values the SX-series driver code can read for camera capture and
 * video (ISO, aperture, focus distances, exposure, image adjustments, video quality levels and
 * resolutions) and for panorama runs (white balance, overlap, panorama resolution, exposure mode
 * and top frame). All values are compile-time constants except the two resolutions, which are
 * static readonly fields set once when the class is first used.
 */
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Sally.Panorama;
using Brimeto.Ssi.Common;

namespace Brimeto.Ssi.Driver.SXSeries
{
    internal static class Defaults
    {
        public const uint PhotoSensitivityIsoNumber = 100;
        public const double ApertureFocalNumber = 2.8;
        public const double FocusDistanceCapture = 50.0;
        public const double FocusDistanceVideo = 100.0;
        public const int ExposureCompensation = 0;
        public const double ExposureMilliSeconds = 5.0;
        public const int Brightness = 0;
        public const int Sharpness = 0;
        public const double VideoQuality = 0.5;
        public const double VideoQualityHaLow = 0.4;
        public const double VideoQualityCirronet = 0.3;

        public static readonly Resolution ImageResolution = Resolution.FiveMP2592x1944;
        public static readonly Resolution VideoResolution = Resolution.VGA640x480;

        public const WhiteBalanceType WhiteBalance = WhiteBalanceType.Auto;
        public const int PanoramaOverlap = 10;
        public const Brimeto.Sally.Panorama.PanoramaResolution PanoramaResolution = Brimeto.Sally.Panorama.PanoramaResolution.Res04Millirad;
        public const PanoramaExposureMode ExposureMode = PanoramaExposureMode.ManualLong;
        public const double PanoramaFrameTop = 0.0;
    }
}
