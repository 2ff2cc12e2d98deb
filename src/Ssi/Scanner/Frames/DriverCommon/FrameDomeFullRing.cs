using System;
using Brimeto.Ssi.Interfaces.Utilities.Frame;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame
{
    /// <summary>
    /// All around, from the zenith (the smallest allowed vertical angle) down to
    /// <see cref="VerticalAngle"/> (<see cref="FrameType.Dome"/>). It starts at the largest
    /// allowed vertical angle.
    /// </summary>
    public class FrameDome : FrameBase, IFrameDome
    {
        private double _verticalAngle;

        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FrameDome(double verticalLimitMin, double verticalLimitMax)
            : base(FrameType.Dome, verticalLimitMin, verticalLimitMax)
        {
            _verticalAngle = verticalLimitMax;
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">(set) The angle is outside the limits.</exception>
        public double VerticalAngle
        {
            get { return _verticalAngle; }
            set { _verticalAngle = CheckVerticalAngle(value, nameof(VerticalAngle)); }
        }
    }

    /// <summary>
    /// All around, over the whole vertical range the instrument allows (<see cref="FrameType.Full"/>).
    /// </summary>
    public class FrameFull : FrameBase, IFrameFull
    {
        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FrameFull(double verticalLimitMin, double verticalLimitMax)
            : base(FrameType.Full, verticalLimitMin, verticalLimitMax)
        {
        }
    }

    /// <summary>
    /// All around, between <see cref="StartVerticalAngle"/> and <see cref="StopVerticalAngle"/>
    /// (<see cref="FrameType.Ring"/>). It starts over the whole allowed vertical range.
    /// </summary>
    public class FrameRing : FrameBase, IFrameRing
    {
        private double _startVerticalAngle;
        private double _stopVerticalAngle;

        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FrameRing(double verticalLimitMin, double verticalLimitMax)
            : base(FrameType.Ring, verticalLimitMin, verticalLimitMax)
        {
            _startVerticalAngle = verticalLimitMin;
            _stopVerticalAngle = verticalLimitMax;
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">(set) The angle is outside the limits.</exception>
        public double StartVerticalAngle
        {
            get { return _startVerticalAngle; }
            set { _startVerticalAngle = CheckVerticalAngle(value, nameof(StartVerticalAngle)); }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">(set) The angle is outside the limits.</exception>
        public double StopVerticalAngle
        {
            get { return _stopVerticalAngle; }
            set { _stopVerticalAngle = CheckVerticalAngle(value, nameof(StopVerticalAngle)); }
        }
    }
}
