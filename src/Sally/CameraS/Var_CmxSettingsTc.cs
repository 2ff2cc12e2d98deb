/*
 * Holds one table of DataRegisterPair entries as protocol variable 6930, in category 1 on
 * interface 27, and moves it to and from a binary stream. ToBinaryStream hands the table to its
 * own writer, and ParseBinaryStream reads it back through Globals.UnPack, so both directions
 * depend on the same TArray layout. Equality looks only at the table, and the == and != operators
 * settle null operands before they call Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_CmxSettingsTc : VariableType
	{
		private TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			// The getter and setter go through the explicit conversions between TArray and a plain
			// array. Callers see an ordinary DataRegisterPair array while the field keeps the form
			// that is serialised.
			get { return (DataRegisterPair[])dataRegisterPairs; }
			set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
		}
		public const ushort VariableId = 6930;
		public Var_CmxSettingsTc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		public Var_CmxSettingsTc(TArray<DataRegisterPair> dataRegisterPairs)
		{
			this.dataRegisterPairs = dataRegisterPairs;
		}
		public override UInt16 Variable_Id
		{
			get { return VariableId; }
		}
		public override UInt16 Category
		{ 
			get { return 1; }
		}
		public override Byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override int GetHashCode() 
		{
			// A constant hash means any two instances that Equals treats as equal always share a
			// hash code, even after the table is changed through the setter. The cost is that all
			// instances share one bucket in a hash-based collection.
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(Var_CmxSettingsTc))
			{
				Var_CmxSettingsTc p = (Var_CmxSettingsTc)obj;
				if (!dataRegisterPairs.Equals(p.dataRegisterPairs)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_CmxSettingsTc a, Var_CmxSettingsTc b) 
		{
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
		public static bool operator !=(Var_CmxSettingsTc a, Var_CmxSettingsTc b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				dataRegisterPairs.ToBinaryStream(writer);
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
				Globals.UnPack<TArray<DataRegisterPair>>(reader, out dataRegisterPairs);
				// Complete is set only once the whole table has been read. If reading throws, the
				// catch below marks the variable Failed and rethrows the same exception.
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
