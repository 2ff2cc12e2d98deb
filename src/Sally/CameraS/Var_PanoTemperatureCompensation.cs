/*
 * Represents protocol variable 6936, in category 1 on interface 27, as two CorrectionCoefficients
 * sets, Ha and Va; the class is marked Obsolete. On the wire Ha comes first and Va second, both
 * when writing and when reading, and the two sets are laid out contiguously. Two instances compare
 * equal only when both their Ha and Va sets are equal. The == and != operators handle null
 * operands before falling back to Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Obsolete]
	[Variable]
	class Var_PanoTemperatureCompensation : VariableType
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
		public const ushort VariableId = 6936;
		public Var_PanoTemperatureCompensation()
		{
			// Starting with fresh default sets lets a new instance be serialised or compared
			// without a prior parse.
			ha = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
			va = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
		}
		public Var_PanoTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients ha, Brimeto.Sally.InstrumentManager.CorrectionCoefficients va)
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
			if (obj.GetType() == typeof(Var_PanoTemperatureCompensation))
			{
				Var_PanoTemperatureCompensation p = (Var_PanoTemperatureCompensation)obj;
				// If Ha differs, the result is false without looking at Va. Va is compared only
				// when Ha agrees.
				if (!ha.Equals(p.ha)) { return false; }
				if (!va.Equals(p.va)) { return false; }
				return true;
			}
			// Because the type test above is exact, derived types and unrelated objects both end
			// up in the base class comparison.
			return base.Equals(obj);
		}
		public static bool operator ==(Var_PanoTemperatureCompensation a, Var_PanoTemperatureCompensation b) 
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
		public static bool operator !=(Var_PanoTemperatureCompensation a, Var_PanoTemperatureCompensation b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				ha.ToBinaryStream(writer);
				// The Ha-then-Va order is shared with ParseBinaryStream. Both methods must change
				// together, or each set will be read into the other's field.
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
				// Complete is recorded only after Ha and Va have both been read. On any failure
				// the status becomes Failed and the exception continues upward.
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
