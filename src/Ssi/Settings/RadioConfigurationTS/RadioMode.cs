namespace Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS
{
    /// <summary>
    /// Operating mode of the total station's long-range radio.
    /// </summary>
    public enum RadioMode
    {
        /// <summary>Basic mode: a channel and a network id.</summary>
        ModeBasic = 0,
    }
}
