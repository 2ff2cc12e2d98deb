/*
 * Groups a list of ChannelInfo records with three single-byte settings: country code, ImHwId and
 * maximum power level in dBm. Writing emits the channel array first and the three bytes after it,
 * and parsing unpacks them in the same order. Because of this, the array's own encoding decides
 * where the byte fields begin in the stream. As in the other records, equality is by value, and
 * parsing records Complete or Failed in the inherited Parsed status.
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
    class HalowConfiguration : DeviceValueType
    {
        /// <summary>
        /// Kept as the framework array type so it can serialize itself; the Channels property
        /// exposes it as a plain ChannelInfo array.
        /// </summary>
        TArray<ChannelInfo> channels;
        TU8 countryCode;
        TU8 imHwId;
        TU8 maxPowerLevelDbm;
        public const ushort TypeId = 0xFD04;

        public HalowConfiguration()
        {
            this.channels = new TArray<ChannelInfo>();
            this.countryCode = new TU8();
            this.imHwId = new TU8();
            this.maxPowerLevelDbm = new TU8();
        }

        public HalowConfiguration(TArray<ChannelInfo> channels, TU8 countryCode, TU8 imHwId, TU8 maxPowerLevelDbm)
        {
            this.channels = channels;
            this.countryCode = countryCode;
            this.imHwId = imHwId;
            this.maxPowerLevelDbm = maxPowerLevelDbm;
        }

        /// <summary>
        /// Both accessors go through explicit casts between TArray&lt;ChannelInfo&gt; and
        /// ChannelInfo[], so TArray's conversion operators decide how the list moves in and out.
        /// </summary>
        public ChannelInfo[] Channels
        {
          get { return (ChannelInfo[])this.channels; }
          set { this.channels = (TArray<ChannelInfo>)value; }
        }

        public TU8 CountryCode
        {
          get { return this.countryCode; }
          set { this.countryCode = value; }
        }

        public TU8 ImHwId
        {
          get { return this.imHwId; }
          set { this.imHwId = value; }
        }

        public TU8 MaxPowerLevelDbm
        {
          get { return this.maxPowerLevelDbm; }
          set { this.maxPowerLevelDbm = value; }
        }

        public override ushort Type_Id
        {
          get { return HalowConfiguration.TypeId; }
        }

        public override int GetHashCode()
        {
          return 0;
        }

        public override bool Equals(Object obj)
        {
			if( obj == null )
				return false;

            if (obj.GetType() == typeof(HalowConfiguration))
            {
				HalowConfiguration rhs = (HalowConfiguration)obj;
				
				// Channel lists are compared with TArray's own Equals, so its rules decide whether
				// element order and values matter.
				if( !this.channels.Equals(rhs.channels) )
				return false;
				if( !this.countryCode.Equals(rhs.countryCode) )
				return false;
				if( !this.imHwId.Equals(rhs.imHwId) )
				return false;
				if( !this.maxPowerLevelDbm.Equals(rhs.maxPowerLevelDbm) )
				return false;

				return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls give true, and a null left side gives false; a null right side is rejected
        /// inside Equals.
        /// </summary>
        public static bool operator == (HalowConfiguration lhs, HalowConfiguration rhs)
        {
            // If both are null, return true.
			if( Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null) )
				return true;
			if( Object.ReferenceEquals(lhs, null) )
				return false;
			return lhs.Equals(rhs);
        }

        public static bool operator != (HalowConfiguration lhs, HalowConfiguration rhs)
        {
            return !(lhs == rhs);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The array goes first, so the offset of every byte field after it depends on the
                // length of the encoded array.
                this.channels.ToBinaryStream(writer);
                this.countryCode.ToBinaryStream(writer);
                this.imHwId.ToBinaryStream(writer);
                this.maxPowerLevelDbm.ToBinaryStream(writer);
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
                // Reads in write order. If the array fails to unpack, the byte fields keep their
                // previous values while Parsed becomes Failed.
                Globals.UnPack<TArray<ChannelInfo>>(reader, out this.channels);
                Globals.UnPack<TU8>(reader, out this.countryCode);
                Globals.UnPack<TU8>(reader, out this.imHwId);
                Globals.UnPack<TU8>(reader, out this.maxPowerLevelDbm);
   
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
