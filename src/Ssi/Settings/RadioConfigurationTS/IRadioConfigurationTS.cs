namespace Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS
{
    /// <summary>
    /// Settings of the total station's long-range radio: channel and network id, with their
    /// allowed ranges for the mode.
    /// </summary>
    public interface IRadioConfigurationTS
    {
        /// <summary>
        /// Gets the radio mode these settings are for.
        /// </summary>
        RadioMode Mode { get; }

        /// <summary>
        /// Gets the lowest allowed channel.
        /// </summary>
        int ChannelMin { get; }

        /// <summary>
        /// Gets the highest allowed channel.
        /// </summary>
        int ChannelMax { get; }

        /// <summary>
        /// Gets the lowest allowed network id.
        /// </summary>
        int NetworkIdMin { get; }

        /// <summary>
        /// Gets the highest allowed network id.
        /// </summary>
        int NetworkIdMax { get; }

        /// <summary>
        /// Gets or sets the channel; the range is not checked when set.
        /// </summary>
        int Channel { get; set; }

        /// <summary>
        /// Gets or sets the network id; the range is not checked when set.
        /// </summary>
        int NetworkId { get; set; }
    }
}
