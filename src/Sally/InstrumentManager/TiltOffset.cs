/*
 * Holds a trunnion and a sighting tilt offset as two TD64 values and carries them in the
 * instrument's binary protocol, trunnion first. Parsing reads the values in the same order they
 * are written. No range is checked, and two instances are equal when both values match.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class TiltOffset : DeviceValueType
	{
		public const ushort TypeId = 3598;

		private TD64 trunnion;

		private TD64 sighting;

		public override ushort Type_Id => 3598;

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

		public TiltOffset()
		{
			trunnion = new TD64();
			sighting = new TD64();
		}

		public TiltOffset(TD64 trunnion, TD64 sighting)
		{
			this.trunnion = trunnion;
			this.sighting = sighting;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Only an object of exactly this type gets the field comparison, so a subclass instance
		/// goes to base.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(TiltOffset))
			{
				TiltOffset tiltOffset = (TiltOffset)obj;
				if (!trunnion.Equals(tiltOffset.trunnion))
				{
					return false;
				}
				if (!sighting.Equals(tiltOffset.sighting))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// Two nulls are equal, and a null on the left against an object is not. An object on the
		/// left against null reaches Equals, which returns false.
		/// </summary>
		public static bool operator ==(TiltOffset a, TiltOffset b)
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

		public static bool operator !=(TiltOffset a, TiltOffset b)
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
				// Keeps the write order, trunnion then sighting. Reversing it would swap the two
				// angles without any error.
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
