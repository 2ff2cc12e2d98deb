/*
 * Carries a table of DataRegisterPair entries as protocol variable 6937 on interface 27, in
 * category 2 where its sibling register tables use 1. The table crosses the stream whole: TArray
 * writes itself in ToBinaryStream, and Globals.UnPack rebuilds it in ParseBinaryStream. Equals
 * compares the tables through TArray's own Equals, and the operators wrap that with null handling.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_GammaCorrectionMc : VariableType
	{
		private TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			// Exposes the table as a plain array using the explicit conversions between TArray and
			// DataRegisterPair[]. The setter converts the other way before storing the value.
			get { return (DataRegisterPair[])dataRegisterPairs; }
			set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
		}
		public const ushort VariableId = 6937;
		public Var_GammaCorrectionMc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		public Var_GammaCorrectionMc(TArray<DataRegisterPair> dataRegisterPairs)
		{
			this.dataRegisterPairs = dataRegisterPairs;
		}
		public override UInt16 Variable_Id
		{
			get { return VariableId; }
		}
		public override UInt16 Category
		{ 
			get { return 2; }
		}
		public override Byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override int GetHashCode() 
		{
			// Returning the same value for every instance keeps hashing consistent with Equals,
			// because the table can still change after construction.
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(Var_GammaCorrectionMc))
			{
				Var_GammaCorrectionMc p = (Var_GammaCorrectionMc)obj;
				// The result depends only on the register table. Category and identifiers are
				// constant for the type, so there is nothing else to compare.
				if (!dataRegisterPairs.Equals(p.dataRegisterPairs)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_GammaCorrectionMc a, Var_GammaCorrectionMc b) 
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
		public static bool operator !=(Var_GammaCorrectionMc a, Var_GammaCorrectionMc b)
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
				// Complete is set only after the table has been read. A thrown exception marks the
				// variable Failed and is rethrown.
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
