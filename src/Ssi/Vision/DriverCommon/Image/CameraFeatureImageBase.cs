using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image
{
    /// <summary>
    /// Base of an <see cref="ICameraFeatureImage"/>: checks the capture parameters and creates
    /// default ones; the driver captures.
    /// </summary>
    public abstract class CameraFeatureImageBase : ICameraFeatureImage
    {
        /// <summary>Default brightness correction.</summary>
        public const int DefaultBrightness = 0;

        /// <summary>Lowest brightness correction of the cameras.</summary>
        public const int MinimumBrightness = -10;

        /// <summary>Highest brightness correction of the cameras.</summary>
        public const int MaximumBrightness = 10;

        /// <summary>Default compression quality of still images.</summary>
        public const double DefaultQuality = 1.0;

        /// <inheritdoc />
        public CameraFeatureType FeatureType
        {
            get { return CameraFeatureType.Image; }
        }

        /// <inheritdoc />
        public ICapture CaptureImage()
        {
            return CaptureImageInternal();
        }

        /// <inheritdoc />
        public ICapture CaptureImage(IEnumerable<IImageCaptureParameter> captureParameters)
        {
            return CaptureImageInternal(CheckCaptureParameters(captureParameters));
        }

        /// <inheritdoc />
        public abstract IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes();

        /// <inheritdoc />
        public abstract bool IsSupported(CaptureParameterType captureParameterType);

        /// <summary>
        /// Creates a parameter of a supported type with its default value: colour, the largest
        /// of <see cref="ListSupportedResolutions"/>, quality <see cref="DefaultQuality"/>,
        /// brightness unchanged, white balance automatic.
        /// </summary>
        /// <exception cref="ArgumentException">The type is not supported by this feature.</exception>
        public virtual ICaptureParameter CreateCaptureParameter(CaptureParameterType type)
        {
            if (!IsSupported(type))
            {
                throw new ArgumentException("Unsupported capture parameter type.", nameof(type));
            }

            switch (type)
            {
                case CaptureParameterType.Color:
                    return new CaptureParameterColor(true);
                case CaptureParameterType.Resolution:
                    var resolutions = ListSupportedResolutions().ToList();
                    var largest = resolutions.OrderByDescending(r => (long)r.Width * r.Height).First();
                    return new CaptureParameterResolution(resolutions, largest);
                case CaptureParameterType.Quality:
                    return new CaptureParameterQuality(DefaultQuality);
                case CaptureParameterType.Brightness:
                    return new CaptureParameterBrightness(DefaultBrightness, MinimumBrightness, MaximumBrightness);
                case CaptureParameterType.WhiteBalance:
                    return new CaptureParameterWhiteBalance(WhiteBalanceType.Auto, ListSupportedWhiteBalanceTypes());
                default:
                    throw new ArgumentException($"Capture parameter type {type} does not apply to still images.", nameof(type));
            }
        }

        /// <summary>
        /// Image sizes the camera offers by <see cref="CaptureParameterType.Resolution"/>.
        /// </summary>
        protected abstract IEnumerable<Resolution> ListSupportedResolutions();

        /// <summary>
        /// White balances offered by <see cref="CaptureParameterType.WhiteBalance"/>.
        /// </summary>
        protected virtual IEnumerable<WhiteBalanceType> ListSupportedWhiteBalanceTypes()
        {
            yield return WhiteBalanceType.Auto;
            yield return WhiteBalanceType.Daylight;
            yield return WhiteBalanceType.Incandescent;
            yield return WhiteBalanceType.Cloudy;
        }

        /// <summary>
        /// Captures with the camera's own parameters.
        /// </summary>
        protected abstract ICapture CaptureImageInternal();

        /// <summary>
        /// Captures with the given, checked parameters.
        /// </summary>
        protected abstract ICapture CaptureImageInternal(IEnumerable<IImageCaptureParameter> captureParameters);

        /// <summary>
        /// Checks a parameter list: not null, no null entry, at most one parameter of each type.
        /// </summary>
        /// <returns>A copy of the list.</returns>
        private static IList<IImageCaptureParameter> CheckCaptureParameters(IEnumerable<IImageCaptureParameter> captureParameters)
        {
            if (captureParameters == null)
            {
                throw new ArgumentNullException(nameof(captureParameters));
            }

            var list = captureParameters.ToList();
            if (list.Any(p => p == null))
            {
                throw new ArgumentNullException(nameof(captureParameters), "A capture parameter is null.");
            }

            var duplicate = list.GroupBy(p => p.CaptureParameterType).FirstOrDefault(g => g.Count() > 1);
            if (duplicate != null)
            {
                throw new ArgumentException($"More than one {duplicate.Key} parameter given.", nameof(captureParameters));
            }

            return list;
        }
    }
}
