using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// A step that computes the calibration's results: the runner calls the step's function with
    /// the run's parameters, keeps the results, reports the step in
    /// <see cref="CalibrationState.ReadyToSave"/> and waits until <see cref="Confirm"/> accepts
    /// them or the calibration is cancelled.
    /// </summary>
    public class CalibrationStepResult : CalibrationStep, ICalibrationStepResult
    {
        private static readonly ICalibrationResult[] NoResults = new ICalibrationResult[0];

        private readonly Func<IEnumerable<ICalibrationParameter>, IEnumerable<ICalibrationResult>> _getResults;
        private volatile ICalibrationResult[] _results = NoResults;

        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="getResults">Computes the results from the parameters of the run. A lazy
        /// sequence is enumerated once inside the step, so its checks run as part of the step.</param>
        public CalibrationStepResult(Func<IEnumerable<ICalibrationParameter>, IEnumerable<ICalibrationResult>> getResults)
        {
            _getResults = getResults ?? throw new ArgumentNullException(nameof(getResults));
        }

        /// <inheritdoc />
        public IEnumerable<ICalibrationResult> Results
        {
            get { return Array.AsReadOnly(_results); }
        }

        /// <inheritdoc />
        public void Confirm()
        {
            var runner = Runner;
            if (runner == null)
            {
                throw new InvalidOperationException("The step does not belong to a calibration.");
            }
            runner.Confirm(this);
        }

        /// <summary>
        /// Computes the results (enumerating them completely).
        /// </summary>
        internal ICalibrationResult[] Compute(IEnumerable<ICalibrationParameter> parameters)
        {
            var results = _getResults(parameters);
            return results == null ? NoResults : results.ToArray();
        }

        /// <summary>
        /// Keeps the results computed in the current run.
        /// </summary>
        internal void SetResults(ICalibrationResult[] results)
        {
            _results = results ?? NoResults;
        }

        /// <inheritdoc />
        internal override void Reset()
        {
            base.Reset();
            _results = NoResults;
        }
    }
}
