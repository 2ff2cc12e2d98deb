using Brimeto.Sally.InstrumentManager;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The instrument's tilt in radians, along the trunnion axis and the line of sight.
        /// </summary>
        public double TiltTrunnion { get; set; } = 0.00012;

        public double TiltSighting { get; set; } = -0.00007;

        public bool CompensatorOn { get; set; } = true;
    }

    /// <summary>
    /// The level sensor and the tilt compensator.
    /// </summary>
    internal sealed partial class Instrument
    {
        internal TiltData CurrentTiltData()
        {
            return new TiltData(TiltStatus.Ok, Model.TiltTrunnion, Model.TiltSighting, Model.CompensatorOn ? State.On : State.Off);
        }
    }
}
