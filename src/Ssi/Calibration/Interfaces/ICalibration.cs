using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// One calibration a sensor offers: its parameters, requirements and steps, and running it.
    /// </summary>
    /// <remarks>
    /// A run goes through <see cref="Steps"/> in order. Manual steps and result steps wait for the
    /// user (<see cref="ICalibrationStepManual.Confirm"/>, <see cref="ICalibrationStepResult.Confirm"/>),
    /// so a run is usually started with <see cref="BeginRunCalibration"/> and followed through
    /// <see cref="CalibrationStepChanged"/>.
    /// </remarks>
    public interface ICalibration
    {
        /// <summary>
        /// Raised on each change of a step's state during a run, on the thread of the run.
        /// </summary>
        event EventHandler<CalibrationStepChangedEventArgs> CalibrationStepChanged;

        /// <summary>
        /// Which calibration this is.
        /// </summary>
        CalibrationType Type { get; }

        /// <summary>
        /// The steps in the order they run.
        /// </summary>
        IEnumerable<ICalibrationStep> Steps { get; }

        /// <summary>
        /// Lists the parameter types the calibration accepts.
        /// </summary>
        IEnumerable<CalibrationParameterType> ListSupportedParameterTypes();

        /// <summary>
        /// Tells whether the calibration accepts parameters of the given type.
        /// </summary>
        bool IsSupported(CalibrationParameterType calibrationParameterType);

        /// <summary>
        /// Creates a parameter of the given type with its default value.
        /// </summary>
        /// <exception cref="ArgumentException">The type is not supported.</exception>
        ICalibrationParameter CreateParameter(CalibrationParameterType calibrationParameterType);

        /// <summary>
        /// Lists the requirement types the calibration defines.
        /// </summary>
        IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes();

        /// <summary>
        /// Tells whether the calibration defines requirements of the given type.
        /// </summary>
        bool IsSupported(CalibrationRequirementType calibrationRequirementType);

        /// <summary>
        /// Gets the requirement of the given type for the default parameters.
        /// </summary>
        /// <exception cref="NotSupportedException">The type is not supported.</exception>
        ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType calibrationRequirementType);

        /// <summary>
        /// Gets the requirement of the given type for the given parameters (the requirement may
        /// depend on them, for example on the camera).
        /// </summary>
        /// <exception cref="NotSupportedException">The type is not supported.</exception>
        ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType calibrationRequirementType, IEnumerable<ICalibrationParameter> parameters);

        /// <summary>
        /// Gets the requirement of the given type as the requirement interface T.
        /// </summary>
        /// <exception cref="NotSupportedException">The type is not supported, or its requirement
        /// is not a T.</exception>
        T GetCalibrationRequirement<T>(CalibrationRequirementType calibrationRequirementType) where T : ICalibrationRequirement;

        /// <summary>
        /// Gets the requirement of the given type for the given parameters as the requirement
        /// interface T.
        /// </summary>
        /// <exception cref="NotSupportedException">The type is not supported, or its requirement
        /// is not a T.</exception>
        T GetCalibrationRequirement<T>(CalibrationRequirementType calibrationRequirementType, IEnumerable<ICalibrationParameter> parameters) where T : ICalibrationRequirement;

        /// <summary>
        /// Runs the calibration and returns when it has ended.
        /// </summary>
        /// <exception cref="OperationCanceledException">The run was cancelled.</exception>
        void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters);

        /// <summary>
        /// Starts <see cref="RunCalibrationBlocking"/> on a worker thread.
        /// </summary>
        IAsyncResult BeginRunCalibration(IEnumerable<ICalibrationParameter> parameters, AsyncCallback callback, object state);

        /// <summary>
        /// Waits for a run started by <see cref="BeginRunCalibration"/> and rethrows its exception.
        /// </summary>
        void EndRunCalibration(IAsyncResult asyncResult);

        /// <summary>
        /// Cancels the running calibration: a waiting step stops waiting, a running automatic step
        /// is stopped on the instrument where it can be; the run ends as
        /// <see cref="CalibrationState.Cancelled"/>. Does nothing when no run is in progress.
        /// </summary>
        void CancelCalibration();
    }
}
