/*
 * Keeps a table of DataRegisterPair entries as protocol variable 6938, in category 1 on interface
 * 27, and serialises it as a single TArray. ToBinaryStream lets the table write itself, and
 * ParseBinaryStream replaces the field with the table that Globals.UnPack reads. Two instances are
 * equal when their tables are equal by TArray's Equals, and the operators add null handling around
 * that.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_CmxSettingsMc : VariableType
	{
		private TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			// Converts between the stored TArray and a plain DataRegisterPair array through the
			// explicit casts, in both directions.
			get { return (DataRegisterPair[])dataRegisterPairs; }
			set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
		}
		public const ushort VariableId = 6938;
		public Var_CmxSettingsMc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		public Var_CmxSettingsMc(TArray<DataRegisterPair> dataRegisterPairs)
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
			// A constant hash code is always consistent with Equals here, at the cost of placing
			// every instance in the same hash bucket.
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(Var_CmxSettingsMc))
			{
				Var_CmxSettingsMc p = (Var_CmxSettingsMc)obj;
				if (!dataRegisterPairs.Equals(p.dataRegisterPairs)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_CmxSettingsMc a, Var_CmxSettingsMc b) 
		{
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
			{
				return true;
			}
			if (System.Object.ReferenceEquals(a, null) || System.Object.ReferenceEquals(b, null))
			{
				// With exactly one null operand the result is false, so Equals never receives a
				// null from these operators.
				return false;
			}
			return a.Equals(b);
		}
		public static bool operator !=(Var_CmxSettingsMc a, Var_CmxSettingsMc b)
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
				// Parsed moves to Complete only after a successful read. Otherwise it is set to
				// Failed and the exception is rethrown unchanged.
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
