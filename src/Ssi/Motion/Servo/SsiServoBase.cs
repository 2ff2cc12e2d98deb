using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Servo
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiServo"/>: keeps the turn-to state, raises its change event
    /// and answers the support queries from the driver's lists.
    /// </summary>
    public abstract class SsiServoBase : ISsiServo
    {
        private readonly object _stateLock = new object();
        private TurnToState _turnToState = TurnToState.Idle;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeCommon.Servo"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Servo; }
        }

        /// <summary>
        /// Whether a turn is running. Setting a different value raises <see cref="TurnToStateChanged"/>.
        /// </summary>
        public TurnToState TurnToState
        {
            get
            {
                lock (_stateLock)
                {
                    return _turnToState;
                }
            }
            protected set
            {
                TurnToState oldState;
                lock (_stateLock)
                {
                    oldState = _turnToState;
                    _turnToState = value;
                }

                if (oldState != value)
                {
                    OnTurnToStateChanged(new StateChangedEventArgs<TurnToState>(oldState, value));
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler<StateChangedEventArgs<TurnToState>> TurnToStateChanged;

        /// <summary>
        /// Whether the servo accepts the given parameter type.
        /// </summary>
        public bool IsSupported(TurnToParameterType turnToParameterType)
        {
            return ListSupportedTurnToParameterTypes().Contains(turnToParameterType);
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

        /// <summary>
        /// Raises <see cref="TurnToStateChanged"/>.
        /// </summary>
        protected virtual void OnTurnToStateChanged(StateChangedEventArgs<TurnToState> e)
        {
            var handler = TurnToStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>
    /// The vertical angle ranges of the two faces, shared by the turn-to parameters.
    /// </summary>
    internal struct VerticalAngleRanges
    {
        internal VerticalAngleRanges(double minimumFace1, double maximumFace1, double minimumFace2, double maximumFace2)
        {
            if (double.IsNaN(minimumFace1) || double.IsNaN(maximumFace1) || minimumFace1 > maximumFace1)
            {
                throw new ArgumentException("The face 1 vertical angle range is invalid.");
            }
            if (double.IsNaN(minimumFace2) || double.IsNaN(maximumFace2) || minimumFace2 > maximumFace2)
            {
                throw new ArgumentException("The face 2 vertical angle range is invalid.");
            }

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
            if (double.IsNaN(verticalAngle) || double.IsInfinity(verticalAngle))
            {
                throw new ArgumentException("The vertical angle must be a finite number.", parameterName);
            }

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
                if (double.IsNaN(value.HorizontalAngle) || double.IsInfinity(value.HorizontalAngle))
                {
                    throw new ArgumentException("The horizontal angle must be a finite number.", "value");
                }

                _ranges.Check(value.VerticalAngle, "value");
                _angles = value;
            }
        }

        /// <inheritdoc />
        public double VerticalAngleMinimumFace1
        {
            get { return _ranges.MinimumFace1; }
        }

        /// <inheritdoc />
        public double VerticalAngleMaximumFace1
        {
            get { return _ranges.MaximumFace1; }
        }

        /// <inheritdoc />
        public double VerticalAngleMinimumFace2
        {
            get { return _ranges.MinimumFace2; }
        }

        /// <inheritdoc />
        public double VerticalAngleMaximumFace2
        {
            get { return _ranges.MaximumFace2; }
        }
    }

    /// <summary>
    /// Turn to a horizontal angle, keeping the vertical angle.
    /// </summary>
    public class TurnToParameterHorizontalAngle : ITurnToParameterHorizontalAngle
    {
        private double _horizontalAngle;

        /// <summary>
        /// Creates the parameter at horizontal angle 0.
        /// </summary>
        public TurnToParameterHorizontalAngle()
        {
        }

        /// <inheritdoc />
        public TurnToParameterType Type
        {
            get { return TurnToParameterType.HorizontalAngle; }
        }

        /// <inheritdoc />
        public double HorizontalAngle
        {
            get { return _horizontalAngle; }
            set
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw new ArgumentException("The horizontal angle must be a finite number.", "value");
                }

                _horizontalAngle = value;
            }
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

        /// <inheritdoc />
        public double VerticalAngleMinimumFace1
        {
            get { return _ranges.MinimumFace1; }
        }

        /// <inheritdoc />
        public double VerticalAngleMaximumFace1
        {
            get { return _ranges.MaximumFace1; }
        }

        /// <inheritdoc />
        public double VerticalAngleMinimumFace2
        {
            get { return _ranges.MinimumFace2; }
        }

        /// <inheritdoc />
        public double VerticalAngleMaximumFace2
        {
            get { return _ranges.MaximumFace2; }
        }
    }
}
