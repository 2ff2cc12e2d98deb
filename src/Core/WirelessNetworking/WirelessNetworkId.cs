/*
 * Holds one wireless network as an SSID string, a 32-bit signal strength, and authentication and
 * encryption enums, with value equality and a binary form. ToBinaryStream writes these four fields
 * in a fixed order, and ParseBinaryStream reads them back in the same order, so the two methods
 * must change together. The parameterless constructor sets empty wrapper values and the Invalid
 * enum members, so a new instance describes no network until it is filled in or parsed.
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
    class WirelessNetworkId : DeviceValueType
    {
        TStringW ssid;
        TU32 signalStrength;
        AuthenticationMode authentication;
        EncryptionType encryption;
        /// <summary>
        /// Returned through Type_Id, so each record carries its own wire type identifier.
        /// </summary>
        public const ushort TypeId = 0xFD01;

        public WirelessNetworkId()
        {
            this.ssid = new TStringW();
            this.signalStrength = new TU32();
            this.authentication = AuthenticationMode.Invalid;
            this.encryption = EncryptionType.Invalid;
        }

        /// <summary>
        /// Stores the given values as they are, with no null or range check.
        /// </summary>
        public WirelessNetworkId(TStringW ssid, TU32 signalStrength, AuthenticationMode authentication, EncryptionType encryption)
        {
            this.ssid = ssid;
            this.signalStrength = signalStrength;
            this.authentication = authentication;
            this.encryption = encryption;
        }

        public TStringW Ssid
        {
          get { return this.ssid; }
          set { this.ssid = value; }
        }

        public TU32 SignalStrength
        {
          get { return this.signalStrength; }
          set { this.signalStrength = value; }
        }

        public AuthenticationMode Authentication
        {
          get { return this.authentication; }
          set { this.authentication = value; }
        }

        public EncryptionType Encryption
        {
          get { return this.encryption; }
          set { this.encryption = value; }
        }

        public override ushort Type_Id
        {
          get { return WirelessNetworkId.TypeId; }
        }

        /// <summary>
        /// A constant hash always agrees with the field-by-field Equals, even though every field
        /// has a public setter.
        /// </summary>
        public override int GetHashCode()
        {
          return 0;
        }

        public override bool Equals(Object obj)
        {
			if( obj == null )
				return false;

            // Only an exact WirelessNetworkId is compared field by field; any other type,
            // including a derived one, goes to the base comparison.
            if (obj.GetType() == typeof(WirelessNetworkId))
            {
				WirelessNetworkId rhs = (WirelessNetworkId)obj;
				
				if( !this.ssid.Equals(rhs.ssid) )
				return false;
				if( !this.signalStrength.Equals(rhs.signalStrength) )
				return false;
				if( !this.authentication.Equals(rhs.authentication) )
				return false;
				if( !this.encryption.Equals(rhs.encryption) )
				return false;

				return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal, and a null left side is unequal to anything else; a null right side
        /// reaches Equals, which returns false.
        /// </summary>
        public static bool operator == (WirelessNetworkId lhs, WirelessNetworkId rhs)
        {
            // If both are null, return true.
			if( Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null) )
				return true;
			if( Object.ReferenceEquals(lhs, null) )
				return false;
			return lhs.Equals(rhs);
        }

        public static bool operator != (WirelessNetworkId lhs, WirelessNetworkId rhs)
        {
            return !(lhs == rhs);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.ssid.ToBinaryStream(writer);
                this.signalStrength.ToBinaryStream(writer);
                // The enums go through the shared enum writer instead of a wrapper's own
                // ToBinaryStream, so ReadEnum in ParseBinaryStream must stay matched to that
                // encoding.
                CalrivoSerializeRoot.WriteEnum<AuthenticationMode>(this.authentication, writer);
                CalrivoSerializeRoot.WriteEnum<EncryptionType>(this.encryption, writer);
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
                Globals.UnPack<TStringW>(reader, out this.ssid);
                Globals.UnPack<TU32>(reader, out this.signalStrength);
                this.authentication = (AuthenticationMode)CalrivoSerializeRoot.ReadEnum<AuthenticationMode>(reader);
                this.encryption = (EncryptionType)CalrivoSerializeRoot.ReadEnum<EncryptionType>(reader);
   
                // Set only after all four fields are read; on any exception Failed is recorded and
                // the error is rethrown to the caller.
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
