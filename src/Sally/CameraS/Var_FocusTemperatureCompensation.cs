/*
 * Holds a single CorrectionCoefficients set, MotorPosition, as protocol variable 6933 in category
 * 1 on interface 27. Its entire wire form is that one set: ToBinaryStream delegates to the
 * coefficients' own writer, and ParseBinaryStream replaces the field with whatever Globals.UnPack
 * reads. Unlike the Ha/Va compensation variables beside it, this class has no Obsolete attribute.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;



namespace Brimeto.Sally.CameraS
{
	[Variable]
	class Var_FocusTemperatureCompensation : VariableType
	{
		private Brimeto.Sally.InstrumentManager.CorrectionCoefficients motorPosition;
		public Brimeto.Sally.InstrumentManager.CorrectionCoefficients MotorPosition
		{ 
			get { return motorPosition; }
			set { motorPosition = value; }
		}
		public const ushort VariableId = 6933;
		public Var_FocusTemperatureCompensation()
		{
			// Begins with a default coefficient set, so serialising or comparing a fresh instance
			// always has a value to use.
			motorPosition = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
		}
		public Var_FocusTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients motorPosition)
		{
			this.motorPosition = motorPosition;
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
			// This is an exact type match, so a derived type is not handled here and goes to the
			// base comparison instead.
			if (obj.GetType() == typeof(Var_FocusTemperatureCompensation))
			{
				Var_FocusTemperatureCompensation p = (Var_FocusTemperatureCompensation)obj;
				if (!motorPosition.Equals(p.motorPosition)) { return false; }
				return true;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(Var_FocusTemperatureCompensation a, Var_FocusTemperatureCompensation b) 
		{
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
			{
				return true;
			}
			if (System.Object.ReferenceEquals(a, null) || System.Object.ReferenceEquals(b, null))
			{
				return false;
			}
			// This line is reached only when both operands are non-null, after the two reference
			// checks above.
			return a.Equals(b);
		}
		public static bool operator !=(Var_FocusTemperatureCompensation a, Var_FocusTemperatureCompensation b)
		{
			return !(a == b);
		}
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				motorPosition.ToBinaryStream(writer);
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
				Globals.UnPack<Brimeto.Sally.InstrumentManager.CorrectionCoefficients>(reader, out motorPosition);
				// Complete is set only once the coefficients have been read. On any exception the
				// status becomes Failed and the same exception is rethrown.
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
