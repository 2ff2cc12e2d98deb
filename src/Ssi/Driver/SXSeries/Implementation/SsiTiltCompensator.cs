namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    using DriverCommon.Interfaces.Tilt;

    /// <summary>
    /// Provides the tilt compensator interface to the instrument.
    /// </summary>
    internal class SsiTiltCompensator : SsiTiltCompensatorBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiTiltCompensator(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// Each read of this property sends a command to the instrument and can throw; it is not a
        /// cached value.
        /// </summary>
        public override bool IsCompensatorEnabled => DoGetCompensator();

        /// <summary>
        /// Enables the tilt compensator.
        /// </summary>
        /// <exception cref="OperationFailureException">
        /// The operation failed with a problem related to the operation or instrument.
        /// </exception>
        public override void EnableCompensator()
        {
            DoSetCompensator(true);
        }

        /// <summary>
        /// Disables the tilt compensator.
        /// </summary>
        /// <exception cref="OperationFailureException">
        /// The operation failed with a problem related to the operation or instrument.
        /// </exception>
        public override void DisableCompensator()
        {
            DoSetCompensator(false);
        }

        /// <summary>
        /// Get and set are wrapped in CommandBegin/CommandEnd like every other instrument command,
        /// and finally guarantees the end is sent even when the instrument call throws.
        /// </summary>
        private bool DoGetCompensator()
        {
            _sensor.CommandBegin("GetCompensator");
            try
            {
                return _sensor.Instrument.GetTiltCompensation();
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }

        private void DoSetCompensator(bool setOn)
        {
            _sensor.CommandBegin("SetCompensator");
            try
            {
                _sensor.Instrument.SetTiltCompensation(setOn);
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }
    }
}
