/*
 * Wraps a single ASCII string key value and gives it value equality and a one-field binary form.
 * Writing hands off to the string's own ToBinaryStream, and parsing unpacks the same type. Parsing
 * then marks the inherited Parsed status Complete, or marks it Failed before rethrowing.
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
    class DefaultWlanKey : DeviceValueType
    {
        TStringA hexNibbleValue;
        public const ushort TypeId = 0xFD02;

        public DefaultWlanKey()
        {
            // With no arguments the key starts as a fixed literal rather than an empty string, so
            // an unconfigured instance still writes and compares as that literal.
            this.hexNibbleValue = new TStringA("1234567890");
        }

        public DefaultWlanKey(TStringA hexNibbleValue)
        {
            this.hexNibbleValue = hexNibbleValue;
        }

        public TStringA HexNibbleValue
        {
          get { return this.hexNibbleValue; }
          set { this.hexNibbleValue = value; }
        }

        public override ushort Type_Id
        {
          get { return DefaultWlanKey.TypeId; }
        }

        public override int GetHashCode()
        {
          return 0;
        }

        public override bool Equals(Object obj)
        {
			if( obj == null )
				return false;

            // Equality needs the exact type and an equal string, so two separate objects holding
            // equal strings compare equal.
            if (obj.GetType() == typeof(DefaultWlanKey))
            {
				DefaultWlanKey rhs = (DefaultWlanKey)obj;
				
				if( !this.hexNibbleValue.Equals(rhs.hexNibbleValue) )
				return false;

				return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// If both sides are null the result is true, and a null left side gives false; a null
        /// right side is rejected inside Equals.
        /// </summary>
        public static bool operator == (DefaultWlanKey lhs, DefaultWlanKey rhs)
        {
            // If both are null, return true.
			if( Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null) )
				return true;
			if( Object.ReferenceEquals(lhs, null) )
				return false;
			return lhs.Equals(rhs);
        }

        public static bool operator != (DefaultWlanKey lhs, DefaultWlanKey rhs)
        {
            return !(lhs == rhs);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.hexNibbleValue.ToBinaryStream(writer);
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
                // If unpacking throws, Failed is recorded and the exception passes to the caller.
                Globals.UnPack<TStringA>(reader, out this.hexNibbleValue);
   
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
