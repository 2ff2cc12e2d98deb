/*
 * Defines a protocol variable whose payload is a single address string. A new instance starts with
 * a fixed default address, and the other constructor and the setter replace it with any TStringA.
 * ToBinaryStream writes the string, and ParseBinaryStream replaces it through Globals.UnPack and
 * records Complete or Failed in Parsed. Equals compares the strings, and the == and != operators
 * route through it.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{
    /// <summary>
    /// Summary description for Var_Test101.
    /// </summary>     
    [Variable]
    class Var_Test101 : VariableType
    {
        private Brimeto.Types.TStringA ipAddr;

        public const ushort VariableId = 0x0207;

        public Var_Test101()
        {
            ipAddr = new Brimeto.Types.TStringA("192.168.0.1");
        }

        /// <summary>
        /// Stores the string as given, and a null value makes Equals and ToBinaryStream throw when
        /// they call into it.
        /// </summary>
        public Var_Test101(Brimeto.Types.TStringA ipAddr)
        {
            this.ipAddr = ipAddr;
        }

        public Brimeto.Types.TStringA IpAddr
        {
            get{ return ipAddr; }
            set { ipAddr = value; }
        }

        public override ushort Variable_Id
        {
            get { return Var_Test101.VariableId; }
        }

        public override ushort Category
        {
            get { return 0x0020; }
        }


        public override byte Func_InterfaceId { get { return 0x02; } }

        /// <summary>
        /// A constant hash keeps equal instances hashing alike, whatever their address strings.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only an object of exactly the Var_Test101 type is compared by address; other types
            // go to base.Equals.
            if (obj.GetType() == typeof(Var_Test101))
            {
                Var_Test101 _obj = (Var_Test101)obj;
                if (!this.ipAddr.Equals(_obj.ipAddr)) return false;
                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Null on both sides is equal, and null on the left only is unequal. Otherwise Equals
        /// decides, and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(Var_Test101 a, Var_Test101 b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_Test101 a, Var_Test101 b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.ipAddr.ToBinaryStream(writer);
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
                // Complete is set only after the string has been read. On an exception, Parsed
                // becomes Failed and the exception is rethrown.
                Globals.UnPack(reader, out this.ipAddr);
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
