using System;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame
{
    /// <summary>
    /// Base of the frame classes: keeps the vertical range the instrument allows and checks the
    /// angles set on a frame against it. Horizontal angles must lie in [0, 2π].
    /// </summary>
    public abstract class FrameBase : IFrame
    {
        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="frameType">The shape of the frame.</param>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        /// <exception cref="ArgumentException">The limits are not finite or the minimum exceeds the maximum.</exception>
        protected FrameBase(FrameType frameType, double verticalLimitMin, double verticalLimitMax)
        {
            if (!double.IsFinite(verticalLimitMin) || !double.IsFinite(verticalLimitMax) || verticalLimitMin > verticalLimitMax)
            {
                throw new ArgumentException(string.Format("Invalid vertical limits [{0}, {1}].", verticalLimitMin, verticalLimitMax));
            }
            FrameType = frameType;
            VerticalLimitMin = verticalLimitMin;
            VerticalLimitMax = verticalLimitMax;
        }

        /// <inheritdoc />
        public FrameType FrameType { get; }

        /// <summary>
        /// Smallest vertical angle the instrument allows, in radians.
        /// </summary>
        public double VerticalLimitMin { get; }

        /// <summary>
        /// Largest vertical angle the instrument allows, in radians.
        /// </summary>
        public double VerticalLimitMax { get; }

        /// <summary>
        /// Checks a vertical angle against the limits.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The angle is outside the limits.</exception>
        protected double CheckVerticalAngle(double verticalAngle, string parameterName)
        {
            if (!double.IsFinite(verticalAngle) || verticalAngle < VerticalLimitMin || verticalAngle > VerticalLimitMax)
            {
                throw new ArgumentOutOfRangeException(parameterName, verticalAngle,
                    string.Format("The vertical angle must lie in [{0}, {1}].", VerticalLimitMin, VerticalLimitMax));
            }
            return verticalAngle;
        }

        /// <summary>
        /// Checks a direction: horizontal angle in [0, 2π], vertical angle within the limits.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">An angle is out of range.</exception>
        protected HaVaAngles CheckAngles(HaVaAngles angles, string parameterName)
        {
            if (!double.IsFinite(angles.HorizontalAngle) || angles.HorizontalAngle < 0 || angles.HorizontalAngle > 2 * Math.PI)
            {
                throw new ArgumentOutOfRangeException(parameterName, angles.HorizontalAngle, "The horizontal angle must lie in [0, 2π].");
            }
            CheckVerticalAngle(angles.VerticalAngle, parameterName);
            return angles;
        }

    }
}
