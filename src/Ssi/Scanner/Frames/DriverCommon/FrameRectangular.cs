using System;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame
{
    /// <summary>
    /// A rectangle from the upper-left to the lower-right corner (<see cref="FrameType.Rectangular"/>).
    /// It starts as a quarter turn (0 to π/2) over the whole vertical range.
    /// </summary>
    public class FrameRectangular : FrameBase, IFrameRectangular, IFrameBounds
    {
        private HaVaAngles _upperLeftCorner;
        private HaVaAngles _lowerRightCorner;

        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FrameRectangular(double verticalLimitMin, double verticalLimitMax)
            : this(FrameType.Rectangular, verticalLimitMin, verticalLimitMax)
        {
        }

        /// <summary>
        /// Creates a rectangle of another rectangular shape.
        /// </summary>
        protected FrameRectangular(FrameType frameType, double verticalLimitMin, double verticalLimitMax)
            : base(frameType, verticalLimitMin, verticalLimitMax)
        {
            _upperLeftCorner = new HaVaAngles(0, verticalLimitMin);
            _lowerRightCorner = new HaVaAngles(Math.PI / 2, verticalLimitMax);
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">(set) An angle is out of range.</exception>
        public HaVaAngles UpperLeftCorner
        {
            get { return _upperLeftCorner; }
            set { _upperLeftCorner = CheckAngles(value, nameof(UpperLeftCorner)); }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">(set) An angle is out of range.</exception>
        public HaVaAngles LowerRightCorner
        {
            get { return _lowerRightCorner; }
            set { _lowerRightCorner = CheckAngles(value, nameof(LowerRightCorner)); }
        }

        /// <summary>
        /// The rectangle itself.
        /// </summary>
        public IFrameRectangular BoundingFrame
        {
            get { return this; }
        }
    }

    /// <summary>
    /// A rectangle whose horizontal range runs from the lower-right to the upper-left corner
    /// (<see cref="FrameType.RectangularCw"/>): the complement, horizontally, of the
    /// <see cref="FrameRectangular"/> with the same corners.
    /// </summary>
    public class FrameRectangularComplementary : FrameRectangular
    {
        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FrameRectangularComplementary(double verticalLimitMin, double verticalLimitMax)
            : base(FrameType.RectangularCw, verticalLimitMin, verticalLimitMax)
        {
        }
    }
}
