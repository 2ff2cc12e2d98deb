using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiMeasurement"/>: keeps the measurement state.
    /// </summary>
    public abstract class SsiMeasurementBase : ISsiMeasurement
    {
        private volatile MeasurementState _measurementState = MeasurementState.Failed;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.Measurement"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.Measurement; }
        }

        /// <summary>
        /// The state of the measurement; it starts as <see cref="MeasurementState.Failed"/> (idle).
        /// </summary>
        public MeasurementState MeasurementState
        {
            get { return _measurementState; }
            protected set { _measurementState = value; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<MeasurementType> ListSupportedMeasurementTypes();

        /// <inheritdoc />
        public abstract IEnumerable<MeasurementParameterType> ListSupportedMeasurementParameterTypes(MeasurementType measurementType);

        /// <inheritdoc />
        public abstract IMeasurementParameter CreateMeasurementParameter(MeasurementParameterType measurementParameterType);

        /// <inheritdoc />
        public abstract IObservationContainer Measure(MeasurementSettings measurementSettings);

        /// <inheritdoc />
        public abstract void CancelMeasure();
    }

    /// <summary>
    /// A required standard deviation within a range; base of the precision parameters.
    /// </summary>
    public abstract class MeasurementParameterPrecision : IMeasurementParameterPrecision
    {
        private double _standardDeviation;

        /// <summary>
        /// Creates the parameter. A start value outside the range is moved to the nearest limit.
        /// </summary>
        /// <param name="standardDeviation">The initial standard deviation in metres.</param>
        /// <param name="minimum">The smallest allowed standard deviation in metres.</param>
        /// <param name="maximum">The largest allowed standard deviation in metres.</param>
        protected MeasurementParameterPrecision(double standardDeviation, double minimum, double maximum)
        {
            ParameterChecks.CheckRange(minimum, maximum, null, "The standard deviation range is invalid.");

            Minimum = minimum;
            Maximum = maximum;
            _standardDeviation = double.IsNaN(standardDeviation)
                ? minimum
                : Math.Max(minimum, Math.Min(maximum, standardDeviation));
        }

        /// <inheritdoc />
        public abstract MeasurementParameterType Type { get; }

        /// <inheritdoc />
        public double Minimum { get; private set; }

        /// <inheritdoc />
        public double Maximum { get; private set; }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The value lies outside the range.</exception>
        public double StandardDeviation
        {
            get { return _standardDeviation; }
            set { _standardDeviation = ParameterChecks.CheckInRange(value, Minimum, Maximum, "value", "The standard deviation lies outside the allowed range."); }
        }
    }

    /// <summary>
    /// The required precision of the distance.
    /// </summary>
    public class MeasurementParameterDistancePrecision : MeasurementParameterPrecision, IMeasurementParameterDistancePrecision
    {
        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="standardDeviation">The initial standard deviation in metres.</param>
        /// <param name="minimum">The smallest allowed standard deviation in metres.</param>
        /// <param name="maximum">The largest allowed standard deviation in metres.</param>
        public MeasurementParameterDistancePrecision(double standardDeviation, double minimum, double maximum)
            : base(standardDeviation, minimum, maximum)
        {
        }

        /// <inheritdoc />
        public override MeasurementParameterType Type
        {
            get { return MeasurementParameterType.MeasurementParameterDistancePrecision; }
        }
    }

    /// <summary>
    /// The required precision across the line of sight.
    /// </summary>
    public class MeasurementParameterDirectionalPrecision : MeasurementParameterPrecision, IMeasurementParameterDirectionalPrecision
    {
        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="standardDeviation">The initial standard deviation in metres.</param>
        /// <param name="minimum">The smallest allowed standard deviation in metres.</param>
        /// <param name="maximum">The largest allowed standard deviation in metres.</param>
        public MeasurementParameterDirectionalPrecision(double standardDeviation, double minimum, double maximum)
            : base(standardDeviation, minimum, maximum)
        {
        }

        /// <inheritdoc />
        public override MeasurementParameterType Type
        {
            get { return MeasurementParameterType.MeasurementParameterDirectionalPrecision; }
        }
    }
}
