/*
 * Protocol variable 6940, in category 1 on interface 27, is a single table of DataRegisterPair
 * entries. ToBinaryStream writes it through TArray's own writer, and ParseBinaryStream reads it
 * back with Globals.UnPack, so the stream holds nothing else for this variable. Equals compares
 * the tables with TArray's Equals, and the operators resolve null operands before delegating to
 * it.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_CmxSettingsOc : VariableType
	{
		private TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			// The getter turns the stored TArray into a plain array, and the setter converts an
			// incoming array back; both use the explicit casts.
			get { return (DataRegisterPair[])dataRegisterPairs; }
			set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
		}
		public const ushort VariableId = 6940;
		public Var_CmxSettingsOc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		public Var_CmxSettingsOc(TArray<DataRegisterPair> dataRegisterPairs)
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
			// A fixed hash for all instances guarantees that objects equal under Equals share a
			// hash code.
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(Var_CmxSettingsOc))
			{
				Var_CmxSettingsOc p = (Var_CmxSettingsOc)obj;
				if (!dataRegisterPairs.Equals(p.dataRegisterPairs)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_CmxSettingsOc a, Var_CmxSettingsOc b) 
		{
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
			{
				return true;
			}
			if (System.Object.ReferenceEquals(a, null) || System.Object.ReferenceEquals(b, null))
			{
				return false;
			}
			// This line runs only when neither operand is null. Two nulls were already treated as
			// equal and a single null as unequal.
			return a.Equals(b);
		}
		public static bool operator !=(Var_CmxSettingsOc a, Var_CmxSettingsOc b)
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
				// The variable is marked Complete only after the table has been read. On failure
				// it is marked Failed and the exception propagates.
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
