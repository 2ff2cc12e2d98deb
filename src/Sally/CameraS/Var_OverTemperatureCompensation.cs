/*
 * Protocol variable 6935, in category 1 on interface 27, is a pair of CorrectionCoefficients sets
 * named Ha and Va, and the class is flagged Obsolete. ToBinaryStream emits Ha followed by Va, and
 * ParseBinaryStream reads them in that same sequence, so the two methods must stay in step.
 * Equality requires both sets to be equal. The operators deal with null operands first and then
 * call Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Obsolete]
	[Variable]
	class Var_OverTemperatureCompensation : VariableType
	{
		private Brimeto.Sally.InstrumentManager.CorrectionCoefficients ha;
		public Brimeto.Sally.InstrumentManager.CorrectionCoefficients Ha
		{ 
			get { return ha; }
			set { ha = value; }
		}
		private Brimeto.Sally.InstrumentManager.CorrectionCoefficients va;
		public Brimeto.Sally.InstrumentManager.CorrectionCoefficients Va
		{ 
			get { return va; }
			set { va = value; }
		}
		public const ushort VariableId = 6935;
		public Var_OverTemperatureCompensation()
		{
			// Default coefficient objects are created here so that writing or comparing an
			// instance that was never parsed still has data to use.
			ha = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
			va = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
		}
		public Var_OverTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients ha, Brimeto.Sally.InstrumentManager.CorrectionCoefficients va)
		{
			this.ha = ha;
			this.va = va;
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
			return 0;
		}
		public override bool Equals(object obj) 
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(Var_OverTemperatureCompensation))
			{
				Var_OverTemperatureCompensation p = (Var_OverTemperatureCompensation)obj;
				// A difference in Ha ends the comparison immediately. Only a matching Ha lets the
				// check continue to Va.
				if (!ha.Equals(p.ha)) { return false; }
				if (!va.Equals(p.va)) { return false; }
				return true;
			}
			// The exact-type test above excludes subclasses, so any other object is compared by
			// the base class instead.
			return base.Equals(obj);
		}
		public static bool operator ==(Var_OverTemperatureCompensation a, Var_OverTemperatureCompensation b) 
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
		public static bool operator !=(Var_OverTemperatureCompensation a, Var_OverTemperatureCompensation b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				ha.ToBinaryStream(writer);
				// Va is written right after Ha with nothing in between. ParseBinaryStream relies
				// on this to split the stream correctly, so reordering here breaks round-tripping.
				va.ToBinaryStream(writer);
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
				Globals.UnPack<Brimeto.Sally.InstrumentManager.CorrectionCoefficients>(reader, out ha);
				Globals.UnPack<Brimeto.Sally.InstrumentManager.CorrectionCoefficients>(reader, out va);
				// The status is marked Complete only when both sets have been read. Any exception
				// along the way sets Failed and is rethrown to the caller.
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
