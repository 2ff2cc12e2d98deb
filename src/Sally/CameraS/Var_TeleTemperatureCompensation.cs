/*
 * Carries two CorrectionCoefficients sets, Ha and Va, as protocol variable 6932 in category 1 on
 * interface 27. Writing and reading both handle Ha first and Va second, so the stream holds Ha's
 * bytes immediately followed by Va's. Two instances are equal only when both sets match. The
 * operators resolve null operands and then delegate to Equals. The class carries the Obsolete
 * attribute alongside Variable.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Obsolete]
	[Variable]
	class Var_TeleTemperatureCompensation : VariableType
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
		public const ushort VariableId = 6932;
		public Var_TeleTemperatureCompensation()
		{
			// Both sets start as fresh default objects, so a new instance can be written or
			// compared before anything has been parsed.
			ha = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
			va = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
		}
		public Var_TeleTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients ha, Brimeto.Sally.InstrumentManager.CorrectionCoefficients va)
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
			if (obj.GetType() == typeof(Var_TeleTemperatureCompensation))
			{
				Var_TeleTemperatureCompensation p = (Var_TeleTemperatureCompensation)obj;
				// Ha is compared first and a mismatch returns false at once. Va is examined only
				// when Ha already matches.
				if (!ha.Equals(p.ha)) { return false; }
				if (!va.Equals(p.va)) { return false; }
				return true;
			}
			// The check above tests the exact type, so a subclass instance is not treated as this
			// variable. Such an object, or any unrelated object, falls through to the base class
			// comparison.
			return base.Equals(obj);
		}
		public static bool operator ==(Var_TeleTemperatureCompensation a, Var_TeleTemperatureCompensation b) 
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
		public static bool operator !=(Var_TeleTemperatureCompensation a, Var_TeleTemperatureCompensation b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				ha.ToBinaryStream(writer);
				// Va must follow Ha here and in ParseBinaryStream. Changing one order without the
				// other would load each stored set into the wrong field.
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
				// Complete is reached only after both sets have been read. An exception from
				// either read marks the variable Failed and is rethrown.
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
