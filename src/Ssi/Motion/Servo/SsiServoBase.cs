using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Servo
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiServo"/>: keeps the turn-to state.
    /// </summary>
    public abstract class SsiServoBase : ISsiServo
    {
        private volatile TurnToState _turnToState = TurnToState.Idle;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeCommon.Servo"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Servo; }
        }

        /// <summary>
        /// Whether a turn is running.
        /// </summary>
        public TurnToState TurnToState
        {
            get { return _turnToState; }
            protected set { _turnToState = value; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes();

        /// <inheritdoc />
        public abstract IEnumerable<TurnToFeatureType> ListSupportedTurnToFeatureTypes(TurnToParameterType turnToParameterType);

        /// <inheritdoc />
        public abstract ITurnToParameter CreateTurnToParameter(TurnToParameterType turnToParameterType);

        /// <inheritdoc />
        public abstract ITurnToFeature CreateTurnToFeature(TurnToFeatureType turnToFeatureType);

        /// <inheritdoc />
        public abstract void TurnTo(ITurnToParameter parameter);

        /// <inheritdoc />
        public abstract void TurnTo(TurnToSettings turnToSettings);

        /// <inheritdoc />
        public abstract void CancelTurnTo();
    }

    /// <summary>
    /// The vertical angle ranges of the two faces, shared by the turn-to parameters.
    /// </summary>
    internal struct VerticalAngleRanges
    {
        internal VerticalAngleRanges(double minimumFace1, double maximumFace1, double minimumFace2, double maximumFace2)
        {
            ParameterChecks.CheckRange(minimumFace1, maximumFace1, null, "The face 1 vertical angle range is invalid.");
            ParameterChecks.CheckRange(minimumFace2, maximumFace2, null, "The face 2 vertical angle range is invalid.");

            MinimumFace1 = minimumFace1;
            MaximumFace1 = maximumFace1;
            MinimumFace2 = minimumFace2;
            MaximumFace2 = maximumFace2;
        }

        internal double MinimumFace1 { get; }

        internal double MaximumFace1 { get; }

        internal double MinimumFace2 { get; }

        internal double MaximumFace2 { get; }

        /// <summary>
        /// A start value: horizontal in face 1 when that lies in the range, else the middle of the
        /// face 1 range.
        /// </summary>
        internal double DefaultVerticalAngle
        {
            get
            {
                var horizontal = Math.PI / 2.0;
                return horizontal >= MinimumFace1 && horizontal <= MaximumFace1
                    ? horizontal
                    : (MinimumFace1 + MaximumFace1) / 2.0;
            }
        }

        /// <summary>
        /// Throws unless the vertical angle lies in the face 1 or the face 2 range.
        /// </summary>
        internal void Check(double verticalAngle, string parameterName)
        {
            ParameterChecks.CheckFinite(verticalAngle, parameterName, "The vertical angle must be a finite number.");

            var inFace1 = verticalAngle >= MinimumFace1 && verticalAngle <= MaximumFace1;
            var inFace2 = verticalAngle >= MinimumFace2 && verticalAngle <= MaximumFace2;
            if (!inFace1 && !inFace2)
            {
                throw new ArgumentOutOfRangeException(parameterName, verticalAngle,
                    string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "The vertical angle must lie in [{0}, {1}] (face 1) or [{2}, {3}] (face 2).",
                        MinimumFace1, MaximumFace1, MinimumFace2, MaximumFace2));
            }
        }
    }

    /// <summary>
    /// Turn to a horizontal and a vertical angle within the instrument's vertical limits.
    /// </summary>
    public class TurnToParameterAngle : ITurnToParameterAngle
    {
        private readonly VerticalAngleRanges _ranges;
        private SphericalAngles _angles;

        /// <summary>
        /// Creates the parameter with the vertical limits of both faces; it starts at horizontal
        /// angle 0 and a vertical angle inside the face 1 range.
        /// </summary>
        public TurnToParameterAngle(double verticalAngleMinimumFace1, double verticalAngleMaximumFace1,
                                    double verticalAngleMinimumFace2, double verticalAngleMaximumFace2)
        {
            _ranges = new VerticalAngleRanges(verticalAngleMinimumFace1, verticalAngleMaximumFace1,
                                              verticalAngleMinimumFace2, verticalAngleMaximumFace2);
            _angles = new SphericalAngles(0.0, _ranges.DefaultVerticalAngle);
        }

        /// <inheritdoc />
        public TurnToParameterType Type
        {
            get { return TurnToParameterType.Angles; }
        }

        /// <inheritdoc />
        public SphericalAngles Angles
        {
            get { return _angles; }
            set
            {
                ParameterChecks.CheckFinite(value.HorizontalAngle, "value", "The horizontal angle must be a finite number.");
                _ranges.Check(value.VerticalAngle, "value");
                _angles = value;
            }
        }
    }

    /// <summary>
    /// Turn to a horizontal angle, keeping the vertical angle.
    /// </summary>
    public class TurnToParameterHorizontalAngle : ITurnToParameterHorizontalAngle
    {
        private double _horizontalAngle;

        /// <inheritdoc />
        public TurnToParameterType Type
        {
            get { return TurnToParameterType.HorizontalAngle; }
        }

        /// <inheritdoc />
        public double HorizontalAngle
        {
            get { return _horizontalAngle; }
            set { _horizontalAngle = ParameterChecks.CheckFinite(value, "value", "The horizontal angle must be a finite number."); }
        }
    }

    /// <summary>
    /// Turn to a vertical angle within the instrument's vertical limits, keeping the horizontal
    /// angle.
    /// </summary>
    public class TurnToParameterVerticalAngle : ITurnToParameterVerticalAngle
    {
        private readonly VerticalAngleRanges _ranges;
        private double _verticalAngle;

        /// <summary>
        /// Creates the parameter with the vertical limits of both faces; it starts inside the face 1
        /// range.
        /// </summary>
        public TurnToParameterVerticalAngle(double verticalAngleMinimumFace1, double verticalAngleMaximumFace1,
                                            double verticalAngleMinimumFace2, double verticalAngleMaximumFace2)
        {
            _ranges = new VerticalAngleRanges(verticalAngleMinimumFace1, verticalAngleMaximumFace1,
                                              verticalAngleMinimumFace2, verticalAngleMaximumFace2);
            _verticalAngle = _ranges.DefaultVerticalAngle;
        }

        /// <inheritdoc />
        public TurnToParameterType Type
        {
            get { return TurnToParameterType.VerticalAngle; }
        }

        /// <inheritdoc />
        public double VerticalAngle
        {
            get { return _verticalAngle; }
            set
            {
                _ranges.Check(value, "value");
                _verticalAngle = value;
            }
        }
    }
}
