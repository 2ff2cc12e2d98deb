/*
 * Holds a table of DataRegisterPair entries as protocol variable 6939 in category 1 on interface
 * 27. Sending writes the whole TArray through its own writer, and receiving swaps in the table
 * that Globals.UnPack produces, so the two formats must agree. Equality depends only on the table,
 * and the == and != operators take care of null operands before calling Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_GammaCorrectionOc : VariableType
	{
		private TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			// The explicit conversions between TArray and a plain array let callers read and
			// assign an ordinary DataRegisterPair array.
			get { return (DataRegisterPair[])dataRegisterPairs; }
			set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
		}
		public const ushort VariableId = 6939;
		public Var_GammaCorrectionOc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		public Var_GammaCorrectionOc(TArray<DataRegisterPair> dataRegisterPairs)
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
			// Every instance hashes to the same value, which keeps the hash in agreement with
			// Equals even after the table is changed through the setter.
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			// The type comparison is exact, so subclasses and unrelated objects skip the table
			// comparison and use the base class check.
			if (obj.GetType() == typeof(Var_GammaCorrectionOc))
			{
				Var_GammaCorrectionOc p = (Var_GammaCorrectionOc)obj;
				if (!dataRegisterPairs.Equals(p.dataRegisterPairs)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_GammaCorrectionOc a, Var_GammaCorrectionOc b) 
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
		public static bool operator !=(Var_GammaCorrectionOc a, Var_GammaCorrectionOc b)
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
				// Complete is set only after the table has been read in full. Any exception sets
				// Failed and is rethrown to the caller.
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
