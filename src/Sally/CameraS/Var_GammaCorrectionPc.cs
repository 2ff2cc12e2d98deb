/*
 * Wraps a table of DataRegisterPair entries as protocol variable 6941 in category 1 on interface
 * 27, the last in the run that starts at 6930. The table is the whole payload: TArray serialises
 * itself on write, and Globals.UnPack rebuilds it on read. Two instances compare equal when
 * TArray's Equals finds their tables equal, and the operators handle null operands before calling
 * Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_GammaCorrectionPc : VariableType
	{
		private TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			// Reads and writes go through the explicit conversions between TArray and
			// DataRegisterPair[], so callers deal only with a plain array.
			get { return (DataRegisterPair[])dataRegisterPairs; }
			set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
		}
		public const ushort VariableId = 6941;
		public Var_GammaCorrectionPc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		public Var_GammaCorrectionPc(TArray<DataRegisterPair> dataRegisterPairs)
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
			// A constant hash keeps hashing consistent with the content-based Equals even though
			// the table can be replaced later.
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			// Only an object of exactly this type is compared by its table. Anything else,
			// including a subclass, goes to the base class comparison.
			if (obj.GetType() == typeof(Var_GammaCorrectionPc))
			{
				Var_GammaCorrectionPc p = (Var_GammaCorrectionPc)obj;
				if (!dataRegisterPairs.Equals(p.dataRegisterPairs)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_GammaCorrectionPc a, Var_GammaCorrectionPc b) 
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
		public static bool operator !=(Var_GammaCorrectionPc a, Var_GammaCorrectionPc b)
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
				// Complete is recorded only after a successful read. An exception from UnPack sets
				// Failed and is then rethrown.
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
