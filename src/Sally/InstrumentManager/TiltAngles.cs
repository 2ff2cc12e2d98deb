/*
 * Holds trunnion and sighting tilt angles as two TD64 values and carries them in the instrument's
 * binary protocol, trunnion first. The layout matches TiltOffset, but the type id differs, so the
 * two stay distinct messages. Equality is field by field.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class TiltAngles : DeviceValueType
	{
		public const ushort TypeId = 3603;

		private TD64 trunnion;

		private TD64 sighting;

		/// <summary>
		/// Must stay equal to TypeId, which differs from TiltOffset's even though the fields are
		/// the same.
		/// </summary>
		public override ushort Type_Id => 3603;

		public TD64 Trunnion
		{
			get
			{
				return trunnion;
			}
			set
			{
				trunnion = value;
			}
		}

		public TD64 Sighting
		{
			get
			{
				return sighting;
			}
			set
			{
				sighting = value;
			}
		}

		public TiltAngles()
		{
			trunnion = new TD64();
			sighting = new TD64();
		}

		public TiltAngles(TD64 trunnion, TD64 sighting)
		{
			this.trunnion = trunnion;
			this.sighting = sighting;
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
			// A TiltOffset with the same values does not get the field comparison here and goes to
			// base.Equals.
			if (obj.GetType() == typeof(TiltAngles))
			{
				TiltAngles tiltAngles = (TiltAngles)obj;
				if (!trunnion.Equals(tiltAngles.trunnion))
				{
					return false;
				}
				if (!sighting.Equals(tiltAngles.sighting))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(TiltAngles a, TiltAngles b)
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

		public static bool operator !=(TiltAngles a, TiltAngles b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				trunnion.ToBinaryStream(writer);
				sighting.ToBinaryStream(writer);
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
				// Reads in write order. Parsed becomes Complete only after both reads succeed, and
				// becomes Failed before the exception is rethrown.
				Globals.UnPack<TD64>(reader, out trunnion);
				Globals.UnPack<TD64>(reader, out sighting);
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
