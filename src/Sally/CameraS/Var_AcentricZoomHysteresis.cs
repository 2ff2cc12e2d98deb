/*
 * Wraps a single TD64 value as protocol variable 6931 on interface 27. Its category is 16, while
 * the neighbouring camera variables use 1 or 2. A new instance starts at 0.2, and the setter or
 * ParseBinaryStream replaces that value. ToBinaryStream writes exactly that one value, and
 * ParseBinaryStream reads exactly one TD64 back.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_AcentricZoomHysteresis : VariableType
	{
		private TD64 value;
		public const ushort VariableId = 6931;
		public Var_AcentricZoomHysteresis()
		{
			// This default applies until data arrives, so a freshly built instance serialises 0.2,
			// not zero.
			value = new TD64(0.2);
		}
		public Var_AcentricZoomHysteresis(TD64 value)
		{
			this.value = value;
		}
		public TD64 Value
		{ 
			get { return value; }
			set { this.value = value; }
		}
		public override UInt16 Variable_Id
		{
			get { return VariableId; }
		}
		public override UInt16 Category
		{ 
			get { return 16; }
		}
		public override Byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override int GetHashCode() 
		{
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(Var_AcentricZoomHysteresis))
			{
				Var_AcentricZoomHysteresis p = (Var_AcentricZoomHysteresis)obj;
				if (!value.Equals(p.value)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_AcentricZoomHysteresis a, Var_AcentricZoomHysteresis b) 
		{
			// Two null operands count as equal, and one null operand against an instance counts as
			// unequal. For example, x == null with x non-null fails this check, passes the next
			// one and returns false, so Equals is only called when both sides exist.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
			{
				return true;
			}
			if (System.Object.ReferenceEquals(a, null) || System.Object.ReferenceEquals(b, null))
			{
				return false;
			}
			return a.Equals(b);
		}
		public static bool operator !=(Var_AcentricZoomHysteresis a, Var_AcentricZoomHysteresis b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				value.ToBinaryStream(writer);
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
				Globals.UnPack<TD64>(reader, out value);
				// The status becomes Complete only after the value has been read. If UnPack
				// throws, the status is set to Failed before the exception propagates.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
