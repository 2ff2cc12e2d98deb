using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation
{
    /// <summary>
    /// Reads and changes the telescope face of the instrument.
    /// </summary>
    public interface ISsiFace : ISsiInterface
    {
        /// <summary>
        /// Returns the face the telescope is in now.
        /// </summary>
        InstrumentFace GetFace();

        /// <summary>
        /// Turns the telescope to the other face; blocks until done.
        /// </summary>
        void ChangeFace();

        /// <summary>
        /// Lists the faces the instrument can take.
        /// </summary>
        IEnumerable<InstrumentFace> ListSupportedInstrumentFaces();
    }

    /// <summary>
    /// Telescope face: face 1 has the vertical angle in [0, π], face 2 in (π, 2π).
    /// </summary>
    public enum InstrumentFace
    {
        /// <summary>Face 1 (vertical circle left).</summary>
        Face1 = 1,

        /// <summary>Face 2 (vertical circle right).</summary>
        Face2 = 2,
    }
}
