/*
 * Defines a protocol variable that carries a single TCP/IP address string for the connection. The
 * address is a TStringA that writes itself in ToBinaryStream. ParseBinaryStream replaces it
 * through Globals.UnPack and records in Parsed whether parsing completed or failed. Equals
 * compares the address strings, and the == and != operators route through it.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{
    /// <summary>
    /// Summary description for Var_ConnectionParams.
    /// </summary>
    [Variable]
    class Var_ConnectionParams : VariableType
    {
        private Brimeto.Types.TStringA tcpIpAddr;

        public const ushort VariableId = 0x0205;
		
		/// <summary>
		/// Without an argument the address starts as a fixed default string, so a new instance
		/// always has a value to serialise and compare.
		/// </summary>
		public  Var_ConnectionParams()
		{
			tcpIpAddr = new TStringA("127.0.0.1");
		}
		
		/// <summary>
		/// There is no null check, so a null address makes Equals and ToBinaryStream throw.
		/// </summary>
		public Var_ConnectionParams(Brimeto.Types.TStringA tcpIpAddr)
		{
			this.tcpIpAddr = tcpIpAddr;
		}

        public Brimeto.Types.TStringA TcpIpAddr
		{
			get{ return tcpIpAddr; }
			set { tcpIpAddr = value; }
		}
		
        public override ushort Variable_Id
        {
            get { return Var_ConnectionParams.VariableId; }
        }
		
        public override ushort Category
        {
            get { return 0x0010; }
        }
		
		
        public override byte Func_InterfaceId { get { return 0x02; } }

        /// <summary>
        /// Returns the same value for every instance, which keeps hash codes consistent with Equals
        /// whatever the address.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only an object of exactly this type is compared by address; derived or unrelated
            // types go to base.Equals.
            if (obj.GetType() == typeof(Var_ConnectionParams))
            {
                Var_ConnectionParams _obj = (Var_ConnectionParams)obj;
                if (!this.tcpIpAddr.Equals(_obj.tcpIpAddr)) return false;
                return true;
            }
            else
                return base.Equals(obj);
        }


        /// <summary>
        /// Null on both sides is equal, and null on one side only is unequal. Two instances compare
        /// by address through Equals.
        /// </summary>
        public static bool operator ==(Var_ConnectionParams a, Var_ConnectionParams b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_ConnectionParams a, Var_ConnectionParams b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.tcpIpAddr.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
				// Parsed becomes Complete only after the address has been read. If reading throws,
				// Parsed becomes Failed and the exception is rethrown.
				Globals.UnPack(reader, out this.tcpIpAddr);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
