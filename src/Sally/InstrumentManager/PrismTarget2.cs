/*
 * Holds prism tracking target settings: a lock mode followed by the laser pointer power and
 * flashing modes, all as enums in the instrument's binary protocol. The wire order is lock mode,
 * power mode, flashing mode, and ParseBinaryStream reads in exactly that order. The last two
 * fields are laid out as in DrTarget2, but the leading lock mode makes the messages differ.
 * Equality needs all three modes to match, and the == operators go through Equals.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class PrismTarget2 : DeviceValueType
	{
		public const ushort TypeId = 3605;

		/// <summary>
		/// The lock mode enum comes from the SurveyingCommon namespace and is named in full
		/// wherever it is used here.
		/// </summary>
		private Brimeto.Sally.SurveyingCommon.LockMode lockMode;

		private LaserPointerPowerMode laserPointerPowerMode;

		private LaserPointerFlashingMode laserPointerFlashingMode;

		public override ushort Type_Id => 3605;

		public Brimeto.Sally.SurveyingCommon.LockMode LockMode
		{
			get
			{
				return lockMode;
			}
			set
			{
				lockMode = value;
			}
		}

		public LaserPointerPowerMode LaserPointerPowerMode
		{
			get
			{
				return laserPointerPowerMode;
			}
			set
			{
				laserPointerPowerMode = value;
			}
		}

		public LaserPointerFlashingMode LaserPointerFlashingMode
		{
			get
			{
				return laserPointerFlashingMode;
			}
			set
			{
				laserPointerFlashingMode = value;
			}
		}

		/// <summary>
		/// A new object has tracking lock Off and a laser pointer that is Off and Steady.
		/// </summary>
		public PrismTarget2()
		{
			lockMode = Brimeto.Sally.SurveyingCommon.LockMode.Off;
			laserPointerPowerMode = LaserPointerPowerMode.Off;
			laserPointerFlashingMode = LaserPointerFlashingMode.Steady;
		}

		public PrismTarget2(Brimeto.Sally.SurveyingCommon.LockMode lockMode, LaserPointerPowerMode laserPointerPowerMode, LaserPointerFlashingMode laserPointerFlashingMode)
		{
			this.lockMode = lockMode;
			this.laserPointerPowerMode = laserPointerPowerMode;
			this.laserPointerFlashingMode = laserPointerFlashingMode;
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
			if (obj.GetType() == typeof(PrismTarget2))
			{
				PrismTarget2 prismTarget = (PrismTarget2)obj;
				// Checks the lock mode, then power, then flashing, and the first mismatch returns
				// false.
				if (!lockMode.Equals(prismTarget.lockMode))
				{
					return false;
				}
				if (!laserPointerPowerMode.Equals(prismTarget.laserPointerPowerMode))
				{
					return false;
				}
				if (!laserPointerFlashingMode.Equals(prismTarget.laserPointerFlashingMode))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(PrismTarget2 a, PrismTarget2 b)
		{
			if ((object)a == null && (object)b == null)
			{
				return true;
			}
			if ((object)a == null)
			{
				return false;
			}
			return a.Equals(b);
		}

		public static bool operator !=(PrismTarget2 a, PrismTarget2 b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Lock mode goes first on the wire. Moving it would shift the two pointer modes
				// out of place when read.
				CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.SurveyingCommon.LockMode>(lockMode, writer);
				CalrivoSerializeRoot.WriteEnum<LaserPointerPowerMode>(laserPointerPowerMode, writer);
				CalrivoSerializeRoot.WriteEnum<LaserPointerFlashingMode>(laserPointerFlashingMode, writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Each read is cast back from ReadEnum's result. On an exception, fields already
				// read keep their new values, and Parsed is set to Failed before the exception is
				// rethrown.
				lockMode = (Brimeto.Sally.SurveyingCommon.LockMode)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.SurveyingCommon.LockMode>(reader);
				laserPointerPowerMode = (LaserPointerPowerMode)CalrivoSerializeRoot.ReadEnum<LaserPointerPowerMode>(reader);
				laserPointerFlashingMode = (LaserPointerFlashingMode)CalrivoSerializeRoot.ReadEnum<LaserPointerFlashingMode>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
