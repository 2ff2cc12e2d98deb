using System;
using Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.RadioConfigurationTS
{
    /// <summary>
    /// Settings of the total station's long-range radio.
    /// </summary>
    public sealed class RadioConfiguration : IRadioConfigurationTS
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadioConfiguration"/> class.
        /// </summary>
        /// <param name="mode">The radio mode.</param>
        /// <param name="channelMin">Lowest allowed channel.</param>
        /// <param name="channelMax">Highest allowed channel.</param>
        /// <param name="networkIdMin">Lowest allowed network id.</param>
        /// <param name="networkIdMax">Highest allowed network id.</param>
        /// <param name="channel">Initial channel.</param>
        /// <param name="networkId">Initial network id.</param>
        public RadioConfiguration(RadioMode mode, int channelMin, int channelMax, int networkIdMin, int networkIdMax, int channel, int networkId)
        {
            if (channelMin > channelMax)
            {
                throw new ArgumentException("The lowest channel must not exceed the highest.", nameof(channelMin));
            }
            if (networkIdMin > networkIdMax)
            {
                throw new ArgumentException("The lowest network id must not exceed the highest.", nameof(networkIdMin));
            }
            Mode = mode;
            ChannelMin = channelMin;
            ChannelMax = channelMax;
            NetworkIdMin = networkIdMin;
            NetworkIdMax = networkIdMax;
            Channel = channel;
            NetworkId = networkId;
        }

        /// <inheritdoc />
        public RadioMode Mode { get; }

        /// <inheritdoc />
        public int ChannelMin { get; }

        /// <inheritdoc />
        public int ChannelMax { get; }

        /// <inheritdoc />
        public int NetworkIdMin { get; }

        /// <inheritdoc />
        public int NetworkIdMax { get; }

        /// <inheritdoc />
        public int Channel { get; set; }

        /// <inheritdoc />
        public int NetworkId { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0}: channel {1} ({2}..{3}), network id {4} ({5}..{6})", Mode, Channel, ChannelMin, ChannelMax, NetworkId, NetworkIdMin, NetworkIdMax);
        }
    }
}
