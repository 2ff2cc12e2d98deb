using Brimeto.Sally.InstrumentManager;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// Turning, targets and measuring.
    /// </summary>
    internal sealed partial class Instrument
    {
        /// <summary>
        /// The distance the instrument reads while it tracks: none while it tracks no target.
        /// </summary>
        internal DistData TrackingDistance()
        {
            return new DistData(DistStatus.Off, 0);
        }
    }
}
