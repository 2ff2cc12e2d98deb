/*
 * Holds the laser pointer settings for a target, a power mode and a flashing mode, as two enums in
 * the instrument's binary protocol. Both enums are written with CalrivoSerializeRoot.WriteEnum
 * and read back with ReadEnum in the same order, power first, so the two methods must change
 * together. Equality compares both modes, and the == operators route through Equals. PrismTarget2
 * carries the same two settings after a lock mode.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class DrTarget2 : DeviceValueType
	{
		public const ushort TypeId = 3604;

		private LaserPointerPowerMode laserPointerPowerMode;

		private LaserPointerFlashingMode laserPointerFlashingMode;

		public override ushort Type_Id => 3604;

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
		/// A new object describes a pointer that is Off and Steady, and it writes those values if
		/// sent without changes.
		/// </summary>
		public DrTarget2()
		{
			laserPointerPowerMode = LaserPointerPowerMode.Off;
			laserPointerFlashingMode = LaserPointerFlashingMode.Steady;
		}

		public DrTarget2(LaserPointerPowerMode laserPointerPowerMode, LaserPointerFlashingMode laserPointerFlashingMode)
		{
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
			// Only an exact DrTarget2 gets the field comparison, and PrismTarget2 is a separate
			// type that never matches here.
			if (obj.GetType() == typeof(DrTarget2))
			{
				DrTarget2 drTarget = (DrTarget2)obj;
				if (!laserPointerPowerMode.Equals(drTarget.laserPointerPowerMode))
				{
					return false;
				}
				if (!laserPointerFlashingMode.Equals(drTarget.laserPointerFlashingMode))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(DrTarget2 a, DrTarget2 b)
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

		public static bool operator !=(DrTarget2 a, DrTarget2 b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The width of each enum on the wire is decided by WriteEnum and ReadEnum, so both
				// sides use the same helper.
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
				// ReadEnum's result is cast back to the enum type, and Parsed becomes Complete
				// only after both enums are read.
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
