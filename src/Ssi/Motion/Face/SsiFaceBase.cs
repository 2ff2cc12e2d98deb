using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiFace"/>.
    /// </summary>
    public abstract class SsiFaceBase : ISsiFace
    {
        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.Face"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.Face; }
        }

        /// <inheritdoc />
        public abstract InstrumentFace GetFace();

        /// <inheritdoc />
        public abstract void ChangeFace();

        /// <inheritdoc />
        public abstract IEnumerable<InstrumentFace> ListSupportedInstrumentFaces();
    }
}
