using System;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// A step the user does: the runner reports the step in
    /// <see cref="CalibrationState.WaitingForUser"/> and waits until <see cref="Confirm"/> is
    /// called or the calibration is cancelled.
    /// </summary>
    public class CalibrationStepManual : CalibrationStep, ICalibrationStepManual
    {
        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="manualAction">What the user must do.</param>
        public CalibrationStepManual(ManualAction manualAction)
        {
            ManualAction = manualAction;
        }

        /// <inheritdoc />
        public ManualAction ManualAction { get; }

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
    }
}
