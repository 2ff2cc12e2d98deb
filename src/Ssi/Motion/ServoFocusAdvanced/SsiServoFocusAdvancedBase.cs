using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.TotalStation.ServoFocusAdvanced;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.ServoFocusAdvanced
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiServoFocusAdvanced"/>: keeps the focus motor state and
    /// answers the support query.
    /// </summary>
    public abstract class SsiServoFocusAdvancedBase : ISsiServoFocusAdvanced
    {
        private readonly object _stateLock = new object();
        private ServoFocusState _servoFocusState = ServoFocusState.Idle;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.ServoFocusAdvanced"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.ServoFocusAdvanced; }
        }

        /// <summary>
        /// Whether the focus motor is moving. Setting a different value raises
        /// <see cref="ServoFocusStateChanged"/>.
        /// </summary>
        public ServoFocusState ServoFocusState
        {
            get
            {
                lock (_stateLock)
                {
                    return _servoFocusState;
                }
            }
            protected set
            {
                ServoFocusState oldState;
                lock (_stateLock)
                {
                    oldState = _servoFocusState;
                    _servoFocusState = value;
                }

                if (oldState != value)
                {
                    var handler = ServoFocusStateChanged;
                    if (handler != null)
                    {
                        handler(this, new StateChangedEventArgs<ServoFocusState>(oldState, value));
                    }
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler<StateChangedEventArgs<ServoFocusState>> ServoFocusStateChanged;

        /// <inheritdoc />
        public bool IsSupported(ServoFocusParameterType parameterType)
        {
            return ListSupportedParameterTypes().Contains(parameterType);
        }

        /// <inheritdoc />
        public abstract IEnumerable<ServoFocusParameterType> ListSupportedParameterTypes();

        /// <inheritdoc />
        public abstract IServoFocusAdvancedParameter CreateParameter(ServoFocusParameterType parameterType);

        /// <inheritdoc />
        public abstract void SetParameter(IServoFocusAdvancedParameter parameter);

        /// <inheritdoc />
        public abstract IServoFocusAdvancedParameter GetParameter(ServoFocusParameterType servoFocusParameterType);
    }

    /// <summary>
    /// The focus mode, limited to the modes the instrument offers.
    /// </summary>
    public class ServoFocusParameterFocusMode : IServoFocusAdvancedParameterFocusMode
    {
        private readonly FocusMode[] _supportedModes;
        private FocusMode _mode;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="supportedModes">The modes the instrument offers (at least one).</param>
        /// <param name="mode">The initial mode; one of the supported modes.</param>
        public ServoFocusParameterFocusMode(FocusMode[] supportedModes, FocusMode mode)
        {
            if (supportedModes == null)
            {
                throw new ArgumentNullException("supportedModes");
            }
            if (supportedModes.Length == 0)
            {
                throw new ArgumentException("At least one focus mode must be supported.", "supportedModes");
            }

            _supportedModes = supportedModes.Distinct().ToArray();
            Mode = mode;
        }

        /// <inheritdoc />
        public ServoFocusParameterType Type
        {
            get { return ServoFocusParameterType.FocusMode; }
        }

        /// <inheritdoc />
        public IEnumerable<FocusMode> SupportedModes
        {
            get { return _supportedModes; }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The mode is not offered.</exception>
        public FocusMode Mode
        {
            get { return _mode; }
            set
            {
                if (!_supportedModes.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("value", value, "The focus mode is not supported.");
                }

                _mode = value;
            }
        }
    }

    /// <summary>
    /// Focus to a distance in metres.
    /// </summary>
    public class ServoFocusDistanceMeters : IServoFocusAdvancedParameterDistanceMeters
    {
        private double _distanceMeters;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="distanceMeters">The distance in metres (not negative).</param>
        public ServoFocusDistanceMeters(double distanceMeters)
        {
            DistanceMeters = distanceMeters;
        }

        /// <inheritdoc />
        public ServoFocusParameterType Type
        {
            get { return ServoFocusParameterType.DistanceMeters; }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The distance is negative or not a number.</exception>
        public double DistanceMeters
        {
            get { return _distanceMeters; }
            set
            {
                if (double.IsNaN(value) || value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", value, "The focus distance must not be negative.");
                }

                _distanceMeters = value;
            }
        }
    }

    /// <summary>
    /// Focus to a focus motor position within the motor's limits.
    /// </summary>
    public class ServoFocusPositionSteps : IServoFocusAdvancedParameterPositionSteps
    {
        private int _positionSteps;

        /// <summary>
        /// Creates the parameter. A start value outside the limits is moved to the nearest limit.
        /// </summary>
        /// <param name="positionSteps">The initial motor position.</param>
        /// <param name="minimum">The smallest motor position.</param>
        /// <param name="maximum">The largest motor position.</param>
        public ServoFocusPositionSteps(int positionSteps, int minimum, int maximum)
        {
            if (minimum > maximum)
            {
                throw new ArgumentException("The smallest motor position must not exceed the largest.", "minimum");
            }

            Minimum = minimum;
            Maximum = maximum;
            _positionSteps = Math.Max(minimum, Math.Min(maximum, positionSteps));
        }

        /// <inheritdoc />
        public ServoFocusParameterType Type
        {
            get { return ServoFocusParameterType.PositionSteps; }
        }

        /// <inheritdoc />
        public int Minimum { get; private set; }

        /// <inheritdoc />
        public int Maximum { get; private set; }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The position lies outside the limits.</exception>
        public int PositionSteps
        {
            get { return _positionSteps; }
            set
            {
                if (value < Minimum || value > Maximum)
                {
                    throw new ArgumentOutOfRangeException("value", value, "The motor position lies outside the limits.");
                }

                _positionSteps = value;
            }
        }
    }
}
