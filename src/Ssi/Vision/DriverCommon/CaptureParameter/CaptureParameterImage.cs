using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision
{
    /// <summary>
    /// Colour or monochrome capture.
    /// </summary>
    public class CaptureParameterColor : CaptureParameterBase, ICaptureParameterColor
    {
        /// <summary>
        /// Creates the parameter.
        /// </summary>
        public CaptureParameterColor(bool isColor)
            : base(CaptureParameterType.Color)
        {
            IsColor = isColor;
        }

        /// <inheritdoc />
        public bool IsColor { get; set; }
    }

    /// <summary>
    /// Size of the captured image, one of the sizes the camera offers.
    /// </summary>
    public class CaptureParameterResolution : CaptureParameterBase, ICaptureParameterResolution
    {
        private readonly IReadOnlyList<Resolution> _supportedResolutions;
        private Resolution _resolution;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="System.ArgumentException">The list is null or empty, or does not hold <paramref name="resolution"/>.</exception>
        public CaptureParameterResolution(IEnumerable<Resolution> supportedResolutions, Resolution resolution)
            : base(CaptureParameterType.Resolution)
        {
            _supportedResolutions = CopyChoices(supportedResolutions, nameof(supportedResolutions));
            Resolution = resolution;
        }

        /// <inheritdoc />
        public Resolution Resolution
        {
            get { return _resolution; }
            set { _resolution = CheckChoice(value, _supportedResolutions, nameof(value)); }
        }

        /// <inheritdoc />
        public IEnumerable<Resolution> SupportedResolutions
        {
            get { return _supportedResolutions; }
        }
    }

    /// <summary>
    /// Compression quality of the captured image, 0…1.
    /// </summary>
    public class CaptureParameterQuality : CaptureParameterBase, ICaptureParameterQuality
    {
        private double _quality;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="quality"/> is outside 0…1.</exception>
        public CaptureParameterQuality(double quality)
            : base(CaptureParameterType.Quality)
        {
            Quality = quality;
        }

        /// <inheritdoc />
        public double Quality
        {
            get { return _quality; }
            set { _quality = CheckInRange(value, 0.0, 1.0, nameof(value)); }
        }
    }

    /// <summary>
    /// Brightness correction within a range.
    /// </summary>
    public class CaptureParameterBrightness : CaptureParameterBase, ICaptureParameterBrightness
    {
        private int _brightness;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="System.ArgumentException">The range is empty or does not hold <paramref name="brightness"/>.</exception>
        public CaptureParameterBrightness(int brightness, int minimumBrightness, int maximumBrightness)
            : base(CaptureParameterType.Brightness)
        {
            CheckRange(minimumBrightness, maximumBrightness);
            MinimumBrightness = minimumBrightness;
            MaximumBrightness = maximumBrightness;
            Brightness = brightness;
        }

        /// <inheritdoc />
        public int Brightness
        {
            get { return _brightness; }
            set { _brightness = CheckInRange(value, MinimumBrightness, MaximumBrightness, nameof(value)); }
        }

        /// <inheritdoc />
        public int MinimumBrightness { get; }

        /// <inheritdoc />
        public int MaximumBrightness { get; }
    }

    /// <summary>
    /// Window in which the exposure is measured, normalised to the image size.
    /// </summary>
    public class CaptureParameterBrightnessReferenceWindow : CaptureParameterBase, ICaptureParameterBrightnessReferenceWindow
    {
        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">The window is empty or exceeds the image.</exception>
        public CaptureParameterBrightnessReferenceWindow(double normalizedCenterColumn, double normalizedCenterRow, double normalizedWindowSize)
            : base(CaptureParameterType.BrightnessReferenceWindow)
        {
            SetWindow(normalizedCenterColumn, normalizedCenterRow, normalizedWindowSize);
        }

        /// <inheritdoc />
        public double NormalizedCenterColumn { get; private set; }

        /// <inheritdoc />
        public double NormalizedCenterRow { get; private set; }

        /// <inheritdoc />
        public double NormalizedWindowSize { get; private set; }

        /// <inheritdoc />
        public void SetWindow(double normalizedCenterColumn, double normalizedCenterRow, double normalizedWindowSize)
        {
            if (!(normalizedWindowSize > 0.0 && normalizedWindowSize <= 1.0))
            {
                throw new System.ArgumentOutOfRangeException(nameof(normalizedWindowSize), normalizedWindowSize,
                    "The window size must be greater than 0 and at most 1.");
            }

            double half = normalizedWindowSize / 2;
            CheckInRange(normalizedCenterColumn, half, 1.0 - half, nameof(normalizedCenterColumn));
            CheckInRange(normalizedCenterRow, half, 1.0 - half, nameof(normalizedCenterRow));

            NormalizedCenterColumn = normalizedCenterColumn;
            NormalizedCenterRow = normalizedCenterRow;
            NormalizedWindowSize = normalizedWindowSize;
        }
    }

    /// <summary>
    /// Sharpening level within a range.
    /// </summary>
    public class CaptureParameterSharpness : CaptureParameterBase, ICaptureParameterSharpness
    {
        private int _sharpnessModifier;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="System.ArgumentException">The range is empty or does not hold <paramref name="sharpnessModifier"/>.</exception>
        public CaptureParameterSharpness(int sharpnessModifier, int minimumSharpnessModifier, int maximumSharpnessModifier)
            : base(CaptureParameterType.Sharpness)
        {
            CheckRange(minimumSharpnessModifier, maximumSharpnessModifier);
            MinimumSharpnessModifier = minimumSharpnessModifier;
            MaximumSharpnessModifier = maximumSharpnessModifier;
            SharpnessModifier = sharpnessModifier;
        }

        /// <inheritdoc />
        public int SharpnessModifier
        {
            get { return _sharpnessModifier; }
            set { _sharpnessModifier = CheckInRange(value, MinimumSharpnessModifier, MaximumSharpnessModifier, nameof(value)); }
        }

        /// <inheritdoc />
        public int MinimumSharpnessModifier { get; }

        /// <inheritdoc />
        public int MaximumSharpnessModifier { get; }
    }

    /// <summary>
    /// White balance, one of those the camera offers.
    /// </summary>
    public class CaptureParameterWhiteBalance : CaptureParameterBase, ICaptureParameterWhiteBalance
    {
        private readonly IReadOnlyList<WhiteBalanceType> _supportedWhiteBalanceTypes;
        private WhiteBalanceType _whiteBalanceType;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="System.ArgumentException">The list is null or empty, or does not hold <paramref name="whiteBalanceType"/>.</exception>
        public CaptureParameterWhiteBalance(WhiteBalanceType whiteBalanceType, IEnumerable<WhiteBalanceType> supportedWhiteBalanceTypes)
            : base(CaptureParameterType.WhiteBalance)
        {
            _supportedWhiteBalanceTypes = CopyChoices(supportedWhiteBalanceTypes, nameof(supportedWhiteBalanceTypes));
            WhiteBalanceType = whiteBalanceType;
        }

        /// <inheritdoc />
        public WhiteBalanceType WhiteBalanceType
        {
            get { return _whiteBalanceType; }
            set { _whiteBalanceType = CheckChoice(value, _supportedWhiteBalanceTypes, nameof(value)); }
        }

        /// <inheritdoc />
        public IEnumerable<WhiteBalanceType> SupportedWhiteBalanceTypes
        {
            get { return _supportedWhiteBalanceTypes; }
        }
    }
}
