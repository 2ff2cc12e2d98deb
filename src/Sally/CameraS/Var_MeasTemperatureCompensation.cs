/*
 * Stores two CorrectionCoefficients sets, Ha and Va, under protocol variable 6934 in category 1 on
 * interface 27, and is marked Obsolete. Serialisation writes Ha and then Va back to back, and
 * parsing reads them in that same order. Both halves must match for Equals to return true. The ==
 * and != operators handle null operands themselves and otherwise defer to Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Obsolete]
	[Variable]
	class Var_MeasTemperatureCompensation : VariableType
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
		public const ushort VariableId = 6934;
		public Var_MeasTemperatureCompensation()
		{
			// Each set gets its own default instance, so Ha and Va start out independent of each
			// other and of any caller's objects.
			ha = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
			va = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
		}
		public Var_MeasTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients ha, Brimeto.Sally.InstrumentManager.CorrectionCoefficients va)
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
			if (obj.GetType() == typeof(Var_MeasTemperatureCompensation))
			{
				Var_MeasTemperatureCompensation p = (Var_MeasTemperatureCompensation)obj;
				// Comparison stops at the first set that differs. Va is checked only after Ha has
				// matched.
				if (!ha.Equals(p.ha)) { return false; }
				if (!va.Equals(p.va)) { return false; }
				return true;
			}
			// Anything that is not exactly this type falls back to the base class comparison, and
			// that includes derived classes.
			return base.Equals(obj);
		}
		public static bool operator ==(Var_MeasTemperatureCompensation a, Var_MeasTemperatureCompensation b) 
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
		public static bool operator !=(Var_MeasTemperatureCompensation a, Var_MeasTemperatureCompensation b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				ha.ToBinaryStream(writer);
				// This order must be the same as in ParseBinaryStream. With Ha first and Va
				// second, a reader that swapped them would assign each set to the wrong axis
				// field.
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
				// Parsed becomes Complete only after both reads succeed. A failure in either read
				// sets Failed before the exception is passed on.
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
