namespace Brimeto.Ssi.Interfaces.StatusLight
{
    /// <summary>
    /// A light of the sensor that shows a status or helps the user.
    /// </summary>
    public enum StatusLightType
    {
        /// <summary>The light that marks the instrument for the user at the target.</summary>
        TargetIlluminationLight = 0,
    }

    /// <summary>
    /// What a status light does.
    /// </summary>
    public enum StatusLightState
    {
        /// <summary>The light is off.</summary>
        Off = 0,

        /// <summary>The light is on.</summary>
        On = 1,

        /// <summary>The light flashes.</summary>
        Flashing = 2,
    }
}
