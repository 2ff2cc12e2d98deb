/*
 * Holds a beam translation along X and Z as two TD64 values and carries them in the instrument's
 * binary protocol, X first. Parsing mirrors that order. Equality needs both components to match.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class BeamTranslation : DeviceValueType
	{
		public const ushort TypeId = 3602;

		private TD64 x;

		private TD64 z;

		public override ushort Type_Id => 3602;

		public TD64 X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public TD64 Z
		{
			get
			{
				return z;
			}
			set
			{
				z = value;
			}
		}

		/// <summary>
		/// Both components start at an explicit 0.0, so a fresh object writes a zero translation.
		/// </summary>
		public BeamTranslation()
		{
			x = new TD64(0.0);
			z = new TD64(0.0);
		}

		public BeamTranslation(TD64 x, TD64 z)
		{
			this.x = x;
			this.z = z;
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
			if (obj.GetType() == typeof(BeamTranslation))
			{
				BeamTranslation beamTranslation = (BeamTranslation)obj;
				// X is compared first, and the first mismatch returns false without checking Z.
				if (!x.Equals(beamTranslation.x))
				{
					return false;
				}
				if (!z.Equals(beamTranslation.z))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(BeamTranslation a, BeamTranslation b)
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

		public static bool operator !=(BeamTranslation a, BeamTranslation b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				x.ToBinaryStream(writer);
				z.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Reads X and then Z, matching ToBinaryStream. If Z fails, X keeps the newly read value.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack<TD64>(reader, out x);
				Globals.UnPack<TD64>(reader, out z);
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
