using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision
{
    /// <summary>
    /// Area a panorama covers. <see cref="Frame"/> is null until it is set.
    /// </summary>
    public class CaptureParameterFrame : CaptureParameterBase, ICaptureParameterFrame
    {
        private readonly IReadOnlyList<FrameType> _supportedFrameTypes;
        private IFrame _frame;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="supportedFrameTypes">The frame types accepted.</param>
        /// <param name="minimumVerticalAngle">Lowest vertical angle a frame may reach (radians).</param>
        /// <param name="maximumVerticalAngle">Highest vertical angle a frame may reach (radians).</param>
        /// <exception cref="ArgumentException">The list is null or empty, or the angle range is empty.</exception>
        public CaptureParameterFrame(IEnumerable<FrameType> supportedFrameTypes, double minimumVerticalAngle, double maximumVerticalAngle)
            : base(CaptureParameterType.Frame)
        {
            _supportedFrameTypes = CopyChoices(supportedFrameTypes, nameof(supportedFrameTypes));
            CheckRange(minimumVerticalAngle, maximumVerticalAngle);
            MinimumVerticalAngle = minimumVerticalAngle;
            MaximumVerticalAngle = maximumVerticalAngle;
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The frame's type is not supported.</exception>
        public IFrame Frame
        {
            get { return _frame; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                CheckChoice(value.FrameType, _supportedFrameTypes, nameof(value));
                _frame = value;
            }
        }

        /// <inheritdoc />
        public IEnumerable<FrameType> SupportedFrameTypes
        {
            get { return _supportedFrameTypes; }
        }

        /// <inheritdoc />
        public double MinimumVerticalAngle { get; }

        /// <inheritdoc />
        public double MaximumVerticalAngle { get; }
    }

    /// <summary>
    /// Angular resolution of a panorama, one of those the camera offers.
    /// </summary>
    public class CaptureParameterPanoramaResolution : CaptureParameterBase, ICaptureParameterPanoramaResolution
    {
        private readonly IReadOnlyList<PanoramaResolution> _supportedResolutions;
        private PanoramaResolution _resolution;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="ArgumentException">The list is null or empty, or does not hold <paramref name="resolution"/>.</exception>
        public CaptureParameterPanoramaResolution(PanoramaResolution resolution, IEnumerable<PanoramaResolution> supportedResolutions)
            : base(CaptureParameterType.PanoramaResolution)
        {
            _supportedResolutions = CopyChoices(supportedResolutions, nameof(supportedResolutions));
            Resolution = resolution;
        }

        /// <inheritdoc />
        public PanoramaResolution Resolution
        {
            get { return _resolution; }
            set { _resolution = CheckChoice(value, _supportedResolutions, nameof(value)); }
        }

        /// <inheritdoc />
        public IEnumerable<PanoramaResolution> SupportedResolutions
        {
            get { return _supportedResolutions; }
        }
    }

    /// <summary>
    /// Overlap of neighbouring panorama images in percent, within a range.
    /// </summary>
    public class CaptureParameterPanoramaOverlap : CaptureParameterBase, ICaptureParameterPanoramaOverlap
    {
        private int _overlap;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="ArgumentException">The range is empty or does not hold <paramref name="overlap"/>.</exception>
        public CaptureParameterPanoramaOverlap(int overlap, int minimumOverlap, int maximumOverlap)
            : base(CaptureParameterType.PanoramaOverlap)
        {
            CheckRange(minimumOverlap, maximumOverlap);
            MinimumOverlap = minimumOverlap;
            MaximumOverlap = maximumOverlap;
            Overlap = overlap;
        }

        /// <inheritdoc />
        public int Overlap
        {
            get { return _overlap; }
            set { _overlap = CheckInRange(value, MinimumOverlap, MaximumOverlap, nameof(value)); }
        }

        /// <inheritdoc />
        public int MinimumOverlap { get; }

        /// <inheritdoc />
        public int MaximumOverlap { get; }
    }

    /// <summary>
    /// Exposure control of a panorama, one of the modes the camera offers.
    /// </summary>
    public class CaptureParameterPanoramaExposureMode : CaptureParameterBase, ICaptureParameterPanoramaExposureMode
    {
        private readonly IReadOnlyList<PanoramaExposureMode> _supportedExposureModes;
        private PanoramaExposureMode _exposureMode;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="ArgumentException">The list is null or empty, or does not hold <paramref name="exposureMode"/>.</exception>
        public CaptureParameterPanoramaExposureMode(PanoramaExposureMode exposureMode, IEnumerable<PanoramaExposureMode> supportedExposureModes)
            : base(CaptureParameterType.PanoramaExposureMode)
        {
            _supportedExposureModes = CopyChoices(supportedExposureModes, nameof(supportedExposureModes));
            ExposureMode = exposureMode;
        }

        /// <inheritdoc />
        public PanoramaExposureMode ExposureMode
        {
            get { return _exposureMode; }
            set { _exposureMode = CheckChoice(value, _supportedExposureModes, nameof(value)); }
        }

        /// <inheritdoc />
        public IEnumerable<PanoramaExposureMode> SupportedExposureModes
        {
            get { return _supportedExposureModes; }
        }
    }
}
