using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.ServoFocusAdvanced;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.ServoFocusAdvanced
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiServoFocusAdvanced"/>: keeps the focus motor state.
    /// </summary>
    public abstract class SsiServoFocusAdvancedBase : ISsiServoFocusAdvanced
    {
        private volatile ServoFocusState _servoFocusState = ServoFocusState.Idle;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.ServoFocusAdvanced"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.ServoFocusAdvanced; }
        }

        /// <summary>
        /// Whether the focus motor is moving.
        /// </summary>
        public ServoFocusState ServoFocusState
        {
            get { return _servoFocusState; }
            protected set { _servoFocusState = value; }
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
        private readonly IReadOnlyList<FocusMode> _supportedModes;
        private FocusMode _mode;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="supportedModes">The modes the instrument offers (at least one).</param>
        /// <param name="mode">The initial mode; one of the supported modes.</param>
        public ServoFocusParameterFocusMode(FocusMode[] supportedModes, FocusMode mode)
        {
            _supportedModes = ParameterChecks.CopyChoices(supportedModes, "supportedModes", "At least one focus mode must be supported.");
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
            set { _mode = ParameterChecks.CheckChoice(value, _supportedModes, "value", "The focus mode is not supported."); }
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
            set { _distanceMeters = ParameterChecks.CheckInRange(value, 0.0, double.PositiveInfinity, "value", "The focus distance must not be negative."); }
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
            ParameterChecks.CheckRange(minimum, maximum, "minimum", "The smallest motor position must not exceed the largest.");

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
            set { _positionSteps = ParameterChecks.CheckInRange(value, Minimum, Maximum, "value", "The motor position lies outside the limits."); }
        }
    }
}
