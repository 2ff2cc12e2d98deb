/*
 * Describes one radio channel as a 16-bit channel number, a 16-bit bandwidth and a 64-bit
 * frequency in hertz, with value equality and a fixed-layout binary form. Serialization writes
 * channel, then bandwidth, then frequency, and parsing unpacks them in that order, so the on-wire
 * layout follows the field order. HalowConfiguration holds a list of these records.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Data;
using Brimeto.Types.Devices;

namespace Brimeto.Core.WirelessNetworking
{
    /// <exclude/>
    [Data]
    class ChannelInfo : DeviceValueType
    {
        TU16 channel;
        TU16 channelBandwidth;
        TU64 frequencyHz;
        public const ushort TypeId = 0xFD03;

        /// <summary>
        /// Each wrapper is freshly constructed, so an unparsed record has defined, comparable field
        /// values instead of nulls.
        /// </summary>
        public ChannelInfo()
        {
            this.channel = new TU16();
            this.channelBandwidth = new TU16();
            this.frequencyHz = new TU64();
        }

        public ChannelInfo(TU16 channel, TU16 channelBandwidth, TU64 frequencyHz)
        {
            this.channel = channel;
            this.channelBandwidth = channelBandwidth;
            this.frequencyHz = frequencyHz;
        }

        public TU16 Channel
        {
          get { return this.channel; }
          set { this.channel = value; }
        }

        public TU16 ChannelBandwidth
        {
          get { return this.channelBandwidth; }
          set { this.channelBandwidth = value; }
        }

        public TU64 FrequencyHz
        {
          get { return this.frequencyHz; }
          set { this.frequencyHz = value; }
        }

        public override ushort Type_Id
        {
          get { return ChannelInfo.TypeId; }
        }

        public override int GetHashCode()
        {
          return 0;
        }

        public override bool Equals(Object obj)
        {
			if( obj == null )
				return false;

            // Only an exact ChannelInfo is compared, and all three fields must match; other types
            // go to the base comparison.
            if (obj.GetType() == typeof(ChannelInfo))
            {
				ChannelInfo rhs = (ChannelInfo)obj;
				
				if( !this.channel.Equals(rhs.channel) )
				return false;
				if( !this.channelBandwidth.Equals(rhs.channelBandwidth) )
				return false;
				if( !this.frequencyHz.Equals(rhs.frequencyHz) )
				return false;

				return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls compare equal, and a null left side is unequal; a null right side goes to
        /// Equals and gives false.
        /// </summary>
        public static bool operator == (ChannelInfo lhs, ChannelInfo rhs)
        {
            // If both are null, return true.
			if( Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null) )
				return true;
			if( Object.ReferenceEquals(lhs, null) )
				return false;
			return lhs.Equals(rhs);
        }

        public static bool operator != (ChannelInfo lhs, ChannelInfo rhs)
        {
            return !(lhs == rhs);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Reordering these writes changes the wire layout and breaks ParseBinaryStream,
                // which reads the same three fields in this order.
                this.channel.ToBinaryStream(writer);
                this.channelBandwidth.ToBinaryStream(writer);
                this.frequencyHz.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }
        }	
	
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TU16>(reader, out this.channel);
                Globals.UnPack<TU16>(reader, out this.channelBandwidth);
                Globals.UnPack<TU64>(reader, out this.frequencyHz);
   
                // Reached only after all three reads succeed. A failure partway through leaves the
                // fields already read replaced and sets Parsed to Failed before rethrowing.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
              this.Parsed = ParsedStatus.Failed;
              throw;
            }
        }

    }

}
