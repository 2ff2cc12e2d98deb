/*
 * Defines a protocol variable that holds a list of Capability entries, marked obsolete so that any
 * use draws a compiler warning. The list is stored as a TArray, which serialises itself in
 * ToBinaryStream and is read back by Globals.UnPack in ParseBinaryStream. The CapabilityList
 * property exposes the list as a plain array. Equals compares the lists, and the == and !=
 * operators route through it.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{
    [System.Obsolete()]
    [Variable]
    class Capabilities : VariableType
    {
        private Brimeto.Types.TArray<Capability> capabilityList;

        public const ushort VariableId = 0x0203;

        public Capabilities()
        {
            capabilityList = new Brimeto.Types.TArray<Capability>();
        }

        /// <summary>
        /// Stores the list as given, and a null list makes Equals and ToBinaryStream throw when
        /// they call into it.
        /// </summary>
        public Capabilities(Brimeto.Types.TArray<Capability> capabilityList)
        {
            this.capabilityList = capabilityList;
        }

        public Capability[] CapabilityList
        {
            get{ return (Capability[])capabilityList; }
            set{ capabilityList = (Brimeto.Types.TArray<Capability>) value; }
        }

        public override ushort Variable_Id
        {
            get { return Capabilities.VariableId; }
        }

        public override ushort Category
        {
            get { return 0x0004; }
        }


        public override byte Func_InterfaceId { get { return 0x02; } }

        /// <summary>
        /// A constant hash means equal instances always hash alike, and Equals does the real
        /// comparison.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only an object of exactly the Capabilities type is compared by its list; every other
            // type goes to base.Equals.
            if (obj.GetType() == typeof(Capabilities))
            {
                Capabilities _obj = (Capabilities)obj;
                if (!this.capabilityList.Equals(_obj.capabilityList)) return false;
                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Null on both sides is equal, and null on the left only is unequal. Otherwise Equals
        /// decides, and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(Capabilities a, Capabilities b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Capabilities a, Capabilities b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.capabilityList.ToBinaryStream(writer);
            }
            catch(Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // On success Parsed becomes Complete. If unpacking throws, Parsed becomes Failed
                // and the same exception is rethrown.
                Globals.UnPack(reader, out this.capabilityList);
                Parsed = ParsedStatus.Complete;
            }
            catch(Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
