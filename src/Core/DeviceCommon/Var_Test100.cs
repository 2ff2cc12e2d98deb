/*
 * Defines a protocol variable whose only payload is an array of TU32 values. The array is kept as
 * a TArray, so it can write itself in ToBinaryStream and be read back by Globals.UnPack in
 * ParseBinaryStream. The Value property converts it to and from a plain array. Equals compares the
 * arrays, and the == and != operators route through it.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{
    /// <summary>
    /// Summary description for Var_Test100.
    /// </summary>     
    [Variable]
    class Var_Test100 : VariableType
    {
        private Brimeto.Types.TArray<Brimeto.Types.TU32> value;

        public const ushort VariableId = 0x0206;

        public Var_Test100()
        {
            value = new Brimeto.Types.TArray<Brimeto.Types.TU32>();
        }

        public Var_Test100(Brimeto.Types.TArray<Brimeto.Types.TU32> value)
        {
            this.value = value;
        }

        /// <summary>
        /// The getter has no implicit parameter, so its bare value is the field. In the setter the
        /// bare value is the incoming array, and only this.value reaches the field.
        /// </summary>
        public Brimeto.Types.TU32[] Value
        {
            get{ return (Brimeto.Types.TU32[])value; }
            set{ this.value = (Brimeto.Types.TArray<Brimeto.Types.TU32>) value; }
        }

        public override ushort Variable_Id
        {
            get { return Var_Test100.VariableId; }
        }

        public override ushort Category
        {
            get { return 0x0020; }
        }


        public override byte Func_InterfaceId { get { return 0x02; } }

        /// <summary>
        /// Every instance returns 0, so equal instances always share a hash code and Equals decides
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only an object of exactly the Var_Test100 type is compared by its array; any other
            // type goes to base.Equals.
            if (obj.GetType() == typeof(Var_Test100))
            {
                Var_Test100 _obj = (Var_Test100)obj;
                if (!this.value.Equals(_obj.value)) return false;
                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Null on both sides is equal, and null on the left only is unequal. Otherwise Equals
        /// decides, and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(Var_Test100 a, Var_Test100 b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_Test100 a, Var_Test100 b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.value.ToBinaryStream(writer);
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
                // If UnPack throws, Parsed becomes Failed and the exception is rethrown, so
                // Complete is set only after a full read.
                Globals.UnPack(reader, out this.value);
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
