using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// Base of every calibration a driver offers. The driver builds its steps, hands them with
    /// <see cref="OnCalibrationStepChanged"/> to a <see cref="CalibrationRunner"/> and implements
    /// the abstract members; the base supplies the support queries, the typed requirement
    /// lookup, asynchronous running, cancelling and the step-changed event.
    /// </summary>
    public abstract class CalibrationContainer : ICalibration
    {
        /// <inheritdoc />
        public event EventHandler<CalibrationStepChangedEventArgs> CalibrationStepChanged;

        /// <inheritdoc />
        public abstract CalibrationType Type { get; }

        /// <inheritdoc />
        public abstract IEnumerable<ICalibrationStep> Steps { get; }

        /// <inheritdoc />
        public abstract IEnumerable<CalibrationParameterType> ListSupportedParameterTypes();

        /// <inheritdoc />
        public abstract ICalibrationParameter CreateParameter(CalibrationParameterType type);

        /// <inheritdoc />
        public abstract IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes();

        /// <inheritdoc />
        public abstract ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type);

        /// <inheritdoc />
        public abstract ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters);

        /// <inheritdoc />
        public abstract void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters);

        /// <inheritdoc />
        public abstract void EndRunCalibration(IAsyncResult asyncResult);

        /// <inheritdoc />
        public bool IsSupported(CalibrationParameterType type)
        {
            if (type == null)
            {
                return false;
            }
            return ListSupportedParameterTypes().Any(supported => ReferenceEquals(supported, type));
        }

        /// <inheritdoc />
        public bool IsSupported(CalibrationRequirementType type)
        {
            if (type == null)
            {
                return false;
            }
            return ListSupportedCalibrationRequirementTypes().Any(supported => ReferenceEquals(supported, type));
        }

        /// <inheritdoc />
        public T GetCalibrationRequirement<T>(CalibrationRequirementType type) where T : ICalibrationRequirement
        {
            CheckRequirementType(type);
            return AsRequirement<T>(type, GetCalibrationRequirement(type));
        }

        /// <inheritdoc />
        public T GetCalibrationRequirement<T>(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters) where T : ICalibrationRequirement
        {
            CheckRequirementType(type);
            return AsRequirement<T>(type, GetCalibrationRequirement(type, parameters));
        }

        /// <inheritdoc />
        public IAsyncResult BeginRunCalibration(IEnumerable<ICalibrationParameter> parameters, AsyncCallback callback, object state)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }
            // The run gets a copy, so the caller may change its collection meanwhile.
            var runParameters = parameters.ToArray();
            return AsyncHelper.BeginMethod(() => RunCalibrationBlocking(runParameters), callback, state);
        }

        /// <inheritdoc />
        public void CancelCalibration()
        {
            // All steps of a calibration belong to its one runner.
            Steps.OfType<CalibrationStep>().FirstOrDefault()?.Runner?.Cancel();
        }

        /// <summary>
        /// Reports a change of a step's state by raising <see cref="CalibrationStepChanged"/>;
        /// given as callback to the calibration's <see cref="CalibrationRunner"/>.
        /// </summary>
        /// <param name="step">The step whose state changed.</param>
        protected void OnCalibrationStepChanged(ICalibrationStep step)
        {
            if (step == null)
            {
                throw new ArgumentNullException(nameof(step));
            }
            CalibrationStepChanged?.Invoke(this, new CalibrationStepChangedEventArgs(Type, step, step.State));
        }

        private void CheckRequirementType(CalibrationRequirementType type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            if (!IsSupported(type))
            {
                throw new NotSupportedException(string.Format("The calibration {0} has no requirement of type {1}.", Type, type));
            }
        }

        private static T AsRequirement<T>(CalibrationRequirementType type, ICalibrationRequirement requirement) where T : ICalibrationRequirement
        {
            if (requirement is T typed)
            {
                return typed;
            }
            throw new NotSupportedException(string.Format("The requirement {0} is {1}, not {2}.",
                type, requirement == null ? "missing" : requirement.GetType().Name, typeof(T).Name));
        }
    }
}
