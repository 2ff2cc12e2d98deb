/*
 * Holds one connected device's type code, address, serial number, name and the addresses of the
 * clients registered to it, and serializes them. ToBinaryStream writes the five fields in a fixed
 * order and ParseBinaryStream reads them back in that same order, so the two methods must always
 * change together. Equals compares the records field by field, and the == and != operators route
 * through it after they deal with null operands.
 */
using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Core.Supervisor
{
    [Data]
    class DeviceInfo : DeviceValueType
    {
        private TU8 deviceType;
        private TU16 address;
        private TU32 serialNumber;
        private TStringA name;
        private TArray<TU16> registeredClientsAddresses;
        /// <summary>
        /// Type_Id returns this value, and each record class here carries its own distinct
        /// constant.
        /// </summary>
        public const UInt16 TypeId = 101;
        /// <summary>
        /// Every field starts as an empty value object, so a freshly built record can be compared
        /// and serialized straight away.
        /// </summary>
        public DeviceInfo()
		{
            DeviceType = new TU8();
            Address = new TU16();
            SerialNumber = new TU32();
            Name = new TStringA();
            // Assigned to the backing field directly because the public property takes a plain
            // array, not a TArray.
            registeredClientsAddresses = new TArray<TU16>();
		}
        /// <summary>
        /// The arguments are stored as given, and none of them is checked for null.
        /// </summary>
        public DeviceInfo(TU8 deviceType, TU16 address, TU32 serialNumber, TStringA name, TArray<TU16> registeredClientsAddresses )
		{
            DeviceType = deviceType;
            Address = address;
            SerialNumber = serialNumber;
            Name = name;
            this.registeredClientsAddresses = registeredClientsAddresses;
		}
        
        public TU8 DeviceType {get { return deviceType; } set { deviceType = value; }}
        public TU16 Address {get { return address; } set { address = value; }}
        public TU32 SerialNumber {get { return serialNumber; } set { serialNumber = value; }}
        public TStringA Name {get { return name; } set { name = value; }}
        /// <summary>
        /// Both accessors cast between the stored TArray and a plain TU16 array, so they depend on
        /// the conversions that TArray defines.
        /// </summary>
        public TU16[] RegisteredClientsAddresses { get { return (TU16[])registeredClientsAddresses; } set { registeredClientsAddresses = (TArray<TU16>)value; } }
        public override UInt16 Type_Id {get { return TypeId; }}

        /// <summary>
        /// Every instance returns the same hash, so records that Equals treats as equal always
        /// share a hash, even after their mutable fields change.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
			if (obj == null)
				return false;
            
            // Only an exact DeviceInfo is compared field by field; a derived type falls through to
            // the base comparison.
            if (obj.GetType() == typeof(DeviceInfo))
			{
				DeviceInfo val = (DeviceInfo)obj;
				// Fields are checked in declaration order and the first mismatch ends the check.
				// For example, two records that differ only in name pass the first three checks
				// and return false at the name check.
				if (!deviceType.Equals(val.deviceType))
					return false;
				if (!address.Equals(val.address))
					return false;
				if (!serialNumber.Equals(val.serialNumber))
					return false;
				if (!name.Equals(val.name))
					return false;
				if (!registeredClientsAddresses.Equals(val.registeredClientsAddresses))
					return false;
                return true;
            }
            return base.Equals(obj);
        }
        
        public static bool operator ==(DeviceInfo a, DeviceInfo b)
        {
            // Two null references are equal, and a null left side against a non-null right side is
            // not. A non-null left side with a null right side reaches Equals, which returns
            // false.
            if ((Object)a == null && (Object)b == null)
                return true;
            if ((Object)a == null)
                return false;
            return a.Equals(b);
        }
        public static bool operator !=(DeviceInfo a, DeviceInfo b)
        {
            return !(a == b);
        }
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
			{
                // This order is the wire layout: type, address, serial number, name, then the
                // registered client addresses.
                DeviceType.ToBinaryStream(writer);
                Address.ToBinaryStream(writer);
                SerialNumber.ToBinaryStream(writer);
                Name.ToBinaryStream(writer);
                registeredClientsAddresses.ToBinaryStream(writer);
			}
			catch(Exception)
			{
                // The failure reaches the caller unchanged, and any fields written before it stay
                // in the writer's stream.
                throw;
			}
        }

        /// <summary>
        /// This function must be equal to the "ToBinaryStream" implementation, else erros will occur
        /// because packet will be parsed with a diferent structure from which its saved 
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, Int32 count)
        {
			try
			{
                // Reads straight into the backing fields, in the same order ToBinaryStream wrote
                // them.
                Globals.UnPack(reader, out deviceType);
                Globals.UnPack(reader, out address);
                Globals.UnPack(reader, out serialNumber);
                Globals.UnPack(reader, out name);
                Globals.UnPack(reader, out registeredClientsAddresses);
				// The record is marked Complete only after all five fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Fields read before the failure keep their new values, while the record is marked
				// Failed and the exception is passed on.
				Parsed = ParsedStatus.Failed;
				throw;
			}
        }
    }
}
