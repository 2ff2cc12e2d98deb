using Brimeto.Types;

namespace Brimeto.Ssi
{
    /// <summary>
    /// A radio channel of a wireless link. The value of each member is the channel number as the
    /// instrument reports it, so any channel number can be cast to this type (e.g. <c>(Channel)6</c>).
    /// </summary>
    public enum Channel : ushort
    {
        /// <summary>2.4 GHz channel 1.</summary>
        CH1 = 1,
        /// <summary>2.4 GHz channel 2.</summary>
        CH2 = 2,
        /// <summary>2.4 GHz channel 3.</summary>
        CH3 = 3,
        /// <summary>2.4 GHz channel 4.</summary>
        CH4 = 4,
        /// <summary>2.4 GHz channel 5.</summary>
        CH5 = 5,
        /// <summary>2.4 GHz channel 6.</summary>
        CH6 = 6,
        /// <summary>2.4 GHz channel 7.</summary>
        CH7 = 7,
        /// <summary>2.4 GHz channel 8.</summary>
        CH8 = 8,
        /// <summary>2.4 GHz channel 9.</summary>
        CH9 = 9,
        /// <summary>2.4 GHz channel 10.</summary>
        CH10 = 10,
        /// <summary>2.4 GHz channel 11.</summary>
        CH11 = 11,
        /// <summary>2.4 GHz channel 12.</summary>
        CH12 = 12,
        /// <summary>2.4 GHz channel 13.</summary>
        CH13 = 13,
        /// <summary>2.4 GHz channel 14.</summary>
        CH14 = 14,

        /// <summary>
        /// The user-chosen channel placeholder, number 101, which is no standard Wi-Fi channel; new
        /// channel parameters start with it until a real channel is set.
        /// </summary>
        USER1 = 101,
    }

    /// <summary>
    /// Converts between channel numbers of the instrument and <see cref="Channel"/>.
    /// </summary>
    public static class ChannelHelper
    {
        /// <summary>
        /// Maps a channel number to a channel.
        /// </summary>
        /// <param name="channel">The channel number (0 to 65535).</param>
        /// <returns>The channel with that number.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">The number does not fit a channel.</exception>
        public static Channel Map(int channel)
        {
            if (channel < ushort.MinValue || channel > ushort.MaxValue)
            {
                throw new System.ArgumentOutOfRangeException("channel", channel, "A channel number lies between 0 and 65535.");
            }

            return (Channel)channel;
        }

        /// <summary>
        /// Maps a channel number to a channel.
        /// </summary>
        /// <param name="channel">The channel number (0 to 65535).</param>
        /// <returns>The channel with that number.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">The number does not fit a channel.</exception>
        public static Channel Map(uint channel)
        {
            if (channel > ushort.MaxValue)
            {
                throw new System.ArgumentOutOfRangeException("channel", channel, "A channel number lies between 0 and 65535.");
            }

            return (Channel)channel;
        }

        /// <summary>
        /// Maps a channel number of the protocol to a channel.
        /// </summary>
        internal static Channel Map(TU16 channel)
        {
            if (channel == null)
            {
                throw new System.ArgumentNullException("channel");
            }

            return (Channel)(ushort)channel;
        }

        /// <summary>
        /// Maps a channel to its number; the result converts implicitly to <see cref="int"/> and
        /// <see cref="uint"/>.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns>The channel number.</returns>
        public static ushort Map(Channel channel)
        {
            return (ushort)channel;
        }
    }
}
