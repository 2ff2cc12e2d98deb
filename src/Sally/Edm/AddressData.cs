/*
 * Carries a pair of TU32 values, an address and its data, compares pairs field by field and
 * converts them to and from a binary stream. The address is always written and read before the
 * data, so both stream methods must keep that order. After parsing, Parsed is Complete on success,
 * or Failed with the exception rethrown to the caller.
 */
using System;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.XnpInternal;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Edm
{
    [Data]
    class AddressData : DeviceValueType
    {
        TU32 address;
        TU32 data;
        
        public const ushort TypeId = 2819;

        /// <summary>
        /// Fresh TU32 instances let a default pair be compared and written without further setup.
        /// </summary>
        public AddressData()
        {
            address = new TU32();
            data = new TU32();
        }

        public AddressData(TU32 address, TU32 data)
        {
            this.address = address;
            this.data = data;
        }

        public TU32 Address
        {
            get { return address; }
            set { address = value; }
        }
        public TU32 Data
        {
            get { return data; }
            set { data = value; }
        }

        public override ushort Type_Id { get { return TypeId; } }

        public override int GetHashCode()
        {
            // Returns the same value for every instance, so equal pairs always share a hash code.
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            // Any object that is not exactly an AddressData falls back to the base Equals instead
            // of a field comparison.
            if (obj.GetType() == typeof(AddressData))
            {
              AddressData typedObj = (AddressData)obj;
              if (!address.Equals(typedObj.address)) return false;
              if (!data.Equals(typedObj.data)) return false;
              return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two null operands are equal; a null on only one side is unequal.
        /// </summary>
        public static bool operator ==(AddressData a, AddressData b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(AddressData a, AddressData b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                #region Write code
                address.ToBinaryStream(writer);
                data.ToBinaryStream(writer);
                #endregion
            }
            catch (Exception)
            {
                // Write errors pass through unchanged; unlike parsing, writing sets no status.
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                #region read code
                Globals.UnPack(reader, out address);
                Globals.UnPack(reader, out data);
                Parsed = ParsedStatus.Complete;
                #endregion
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
