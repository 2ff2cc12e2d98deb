namespace Brimeto.Ssi.Interfaces.InstrumentAccuracies
{
    /// <summary>
    /// Measuring situation for which the sensor states its accuracy.
    /// </summary>
    /// <remarks>
    /// <see cref="Standard"/> and <see cref="Normal"/> are distinct profiles (a sensor may list
    /// both), even where a sensor states the same accuracy for them.
    /// </remarks>
    public enum InstrumentAccuracyProfile
    {
        /// <summary>The standard accuracy of the sensor.</summary>
        Standard = 0,

        /// <summary>Accuracy of a normal measurement.</summary>
        Normal = 1,

        /// <summary>Accuracy of a high-precision measurement.</summary>
        HighPrecision = 2,

        /// <summary>First alternative profile (for a total station: reflectorless, single measurement).</summary>
        CentringAccuracy0 = 3,

        /// <summary>Second alternative profile (for a total station: reflectorless, tracking).</summary>
        CentringAccuracy1 = 4,
    }
}
