using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// Measures angles and distance to the active target.
    /// </summary>
    public interface ISsiMeasurement : ISsiInterface
    {
        /// <summary>
        /// The state of the measurement.
        /// </summary>
        MeasurementState MeasurementState { get; }

        /// <summary>
        /// Lists the measurement types the instrument supports.
        /// </summary>
        IEnumerable<MeasurementType> ListSupportedMeasurementTypes();

        /// <summary>
        /// Lists the parameter types a measurement of the given type accepts.
        /// </summary>
        IEnumerable<MeasurementParameterType> ListSupportedMeasurementParameterTypes(MeasurementType measurementType);

        /// <summary>
        /// Creates a parameter of the given type with the instrument's current value and limits.
        /// </summary>
        IMeasurementParameter CreateMeasurementParameter(MeasurementParameterType measurementParameterType);

        /// <summary>
        /// Measures as the settings say; blocks until the measurement is done.
        /// </summary>
        IObservationContainer Measure(MeasurementSettings measurementSettings);

        /// <summary>
        /// Cancels a running measurement; <see cref="Measure"/> then throws an
        /// <see cref="Brimeto.Ssi.OperationCanceledException"/>.
        /// </summary>
        void CancelMeasure();
    }

    /// <summary>
    /// State of the measurement.
    /// </summary>
    public enum MeasurementState
    {
        /// <summary>No measurement is running (none started, finished, or failed).</summary>
        Failed = 0,

        /// <summary>A measurement is running.</summary>
        Measuring = 1,

        /// <summary>The running measurement is being cancelled.</summary>
        CancellationRequested = 2,
    }

    /// <summary>
    /// Kinds of measurement.
    /// </summary>
    public enum MeasurementType
    {
        /// <summary>Angles and distance to the active target.</summary>
        DefaultMeasurement = 0,

        /// <summary>Angles only, e.g. to a backsight; needs no target.</summary>
        StandardBackSight = 1,
    }

    /// <summary>
    /// Kinds of measurement parameter.
    /// </summary>
    public enum MeasurementParameterType
    {
        /// <summary>Required distance precision (<see cref="IMeasurementParameterDistancePrecision"/>).</summary>
        MeasurementParameterDistancePrecision = 0,

        /// <summary>Required precision across the line of sight (<see cref="IMeasurementParameterDirectionalPrecision"/>).</summary>
        MeasurementParameterDirectionalPrecision = 1,
    }

    /// <summary>
    /// A measurement parameter; the concrete kind is given by <see cref="Type"/>.
    /// </summary>
    public interface IMeasurementParameter
    {
        /// <summary>
        /// The kind of parameter, which tells the interface it implements.
        /// </summary>
        MeasurementParameterType Type { get; }
    }

    /// <summary>
    /// A required standard deviation with its allowed range.
    /// </summary>
    public interface IMeasurementParameterPrecision : IMeasurementParameter
    {
        /// <summary>
        /// The required standard deviation in metres, from <see cref="Minimum"/> to <see cref="Maximum"/>.
        /// </summary>
        double StandardDeviation { get; set; }

        /// <summary>
        /// The smallest allowed standard deviation in metres.
        /// </summary>
        double Minimum { get; }

        /// <summary>
        /// The largest allowed standard deviation in metres.
        /// </summary>
        double Maximum { get; }
    }

    /// <summary>
    /// The required precision of the distance.
    /// </summary>
    public interface IMeasurementParameterDistancePrecision : IMeasurementParameterPrecision
    {
    }

    /// <summary>
    /// The required precision across the line of sight.
    /// </summary>
    public interface IMeasurementParameterDirectionalPrecision : IMeasurementParameterPrecision
    {
    }

    /// <summary>
    /// What to measure: the measurement type and its parameters.
    /// </summary>
    public class MeasurementSettings
    {
        private readonly List<IMeasurementParameter> _measurementParameters = new List<IMeasurementParameter>();

        /// <summary>
        /// Creates settings for a <see cref="TotalStation.Observations.MeasurementType.DefaultMeasurement"/>
        /// without parameters.
        /// </summary>
        public MeasurementSettings()
            : this(MeasurementType.DefaultMeasurement)
        {
        }

        /// <summary>
        /// Creates settings.
        /// </summary>
        /// <param name="measurementType">The kind of measurement.</param>
        /// <param name="measurementParameters">Its parameters, at most one of each type.</param>
        public MeasurementSettings(MeasurementType measurementType, params IMeasurementParameter[] measurementParameters)
        {
            MeasurementType = measurementType;
            if (measurementParameters != null)
            {
                foreach (var parameter in measurementParameters)
                {
                    if (parameter == null)
                    {
                        throw new ArgumentException("A measurement parameter must not be null.", "measurementParameters");
                    }

                    _measurementParameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// The kind of measurement.
        /// </summary>
        public MeasurementType MeasurementType { get; set; }

        /// <summary>
        /// The parameters of the measurement.
        /// </summary>
        public IList<IMeasurementParameter> MeasurementParameters
        {
            get { return _measurementParameters; }
        }
    }
}
