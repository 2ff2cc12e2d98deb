/*
 * Describes one client application by its address, name, access level and the addresses of the
 * devices it is registered to, and writes and reads those values in one fixed binary order. The
 * access level is an enum rather than a value object, so CalrivoSerializeRoot's enum helpers
 * handle it, while the other fields serialize themselves. Equality is field-wise through Equals,
 * and == and != add null handling around it.
 */
using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Data]
    class ClientInfo : DeviceValueType
    {
        private TU16 address;
        private TStringA name;
        private CommonTypes.InstrumentAccessLevel accessLevel;
        private TArray<TU16> registeredToDevices;
        /// <summary>
        /// Type_Id returns this value to identify this record kind.
        /// </summary>
        public const UInt16 TypeId = 35969;
        public ClientInfo()
		{
            Address = new TU16();
            Name = new TStringA();
            // A new client starts at the Locked access level until a caller sets another one.
            AccessLevel = CommonTypes.InstrumentAccessLevel.Locked;
            registeredToDevices = new TArray<TU16>();
		}
        /// <summary>
        /// The arguments are stored as given, without null checks.
        /// </summary>
        public ClientInfo(TU16 address, TStringA name, CommonTypes.InstrumentAccessLevel accessLevel, TArray<TU16> registeredToDevices )
		{
            Address = address;
            Name = name;
            AccessLevel = accessLevel;
            this.registeredToDevices = registeredToDevices;
		}
        
        public TU16 Address {get { return address; } set { address = value; }}
        public TStringA Name {get { return name; } set { name = value; }}
        public CommonTypes.InstrumentAccessLevel AccessLevel {get { return accessLevel; } set { accessLevel = value; }}
        /// <summary>
        /// Both accessors cast between the stored TArray and a plain TU16 array, using the
        /// conversions that TArray defines.
        /// </summary>
        public TU16[] RegisteredToDevices { get { return (TU16[])registeredToDevices; } set { registeredToDevices = (TArray<TU16>)value; } }
        public override UInt16 Type_Id {get { return TypeId; }}

        /// <summary>
        /// The hash is constant, so it can never disagree with the field-wise Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
			if (obj == null)
				return false;
            
            // Only an exact ClientInfo gets the field-wise comparison; any other type goes to the
            // base comparison.
            if (obj.GetType() == typeof(ClientInfo))
			{
				ClientInfo val = (ClientInfo)obj;
				if (!address.Equals(val.address))
					return false;
				if (!name.Equals(val.name))
					return false;
				// Enum values compare by their underlying value, so only identical access levels
				// match.
				if (!accessLevel.Equals(val.accessLevel))
					return false;
				if (!registeredToDevices.Equals(val.registeredToDevices))
					return false;
                return true;
            }
            return base.Equals(obj);
        }
        
        public static bool operator ==(ClientInfo a, ClientInfo b)
        {
            // A null pair is equal, and a null left side is unequal to anything non-null. A null
            // right side is rejected inside Equals.
            if ((Object)a == null && (Object)b == null)
                return true;
            if ((Object)a == null)
                return false;
            return a.Equals(b);
        }
        public static bool operator !=(ClientInfo a, ClientInfo b)
        {
            return !(a == b);
        }
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
			{
                Address.ToBinaryStream(writer);
                Name.ToBinaryStream(writer);
                // The enum has no ToBinaryStream of its own, so the shared helper writes it, and
                // ReadEnum in ParseBinaryStream must read the same representation back.
                CalrivoSerializeRoot.WriteEnum<CommonTypes.InstrumentAccessLevel>(AccessLevel, writer);
                registeredToDevices.ToBinaryStream(writer);
			}
			catch(Exception)
			{
                // The exception passes on untouched, and the address and name may already have
                // been written.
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
                Globals.UnPack(reader, out address);
                Globals.UnPack(reader, out name);
                // ReadEnum's result is cast back to the access level enum before it is stored.
                accessLevel = (CommonTypes.InstrumentAccessLevel)CalrivoSerializeRoot.ReadEnum<CommonTypes.InstrumentAccessLevel>(reader);
                Globals.UnPack(reader, out registeredToDevices);
				// Set only once all four fields have been read without error.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Fields read before the error keep their new values, and the exception still
				// reaches the caller.
				Parsed = ParsedStatus.Failed;
				throw;
			}
        }
    }
}
