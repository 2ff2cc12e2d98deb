using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.InstrumentAccuracies
{
    /// <summary>
    /// Reports the stated accuracy of the sensor, per measuring profile.
    /// </summary>
    public interface ISsiInstrumentAccuracies : ISsiInterface
    {
        /// <summary>
        /// Gets the accuracy of the default profile.
        /// </summary>
        IInstrumentAccuracy GetAccuracy();

        /// <summary>
        /// Gets the accuracy of the given profile, or null if the profile is not supported.
        /// </summary>
        IInstrumentAccuracy GetAccuracyFromProfile(InstrumentAccuracyProfile profile);

        /// <summary>
        /// Lists the profiles the sensor states an accuracy for.
        /// </summary>
        IEnumerable<InstrumentAccuracyProfile> ListSupportedProfile();

        /// <summary>
        /// Tells whether the sensor states an accuracy for the given profile.
        /// </summary>
        bool IsSupported(InstrumentAccuracyProfile profile);
    }
}
