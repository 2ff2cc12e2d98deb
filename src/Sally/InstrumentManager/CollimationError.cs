/*
 * Holds the horizontal and vertical collimation error angles as TD64 values and carries them in
 * the instrument's binary protocol, horizontal first. Reading and writing must keep that order,
 * because nothing on the wire tells the two apart. Equality is field by field, and the ==
 * operators go through Equals.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.InstrumentManager
{
	[Data]
	internal class CollimationError : DeviceValueType
	{
		public const ushort TypeId = 3599;

		private TD64 horizontalAngle;

		private TD64 verticalAngle;

		public override ushort Type_Id => 3599;

		public TD64 HorizontalAngle
		{
			get
			{
				return horizontalAngle;
			}
			set
			{
				horizontalAngle = value;
			}
		}

		public TD64 VerticalAngle
		{
			get
			{
				return verticalAngle;
			}
			set
			{
				verticalAngle = value;
			}
		}

		/// <summary>
		/// Both angles start as default TD64 instances, so an unparsed object still writes two
		/// values.
		/// </summary>
		public CollimationError()
		{
			horizontalAngle = new TD64();
			verticalAngle = new TD64();
		}

		public CollimationError(TD64 horizontalAngle, TD64 verticalAngle)
		{
			this.horizontalAngle = horizontalAngle;
			this.verticalAngle = verticalAngle;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Compares the horizontal angle before the vertical one, and the first mismatch returns
		/// false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj.GetType() == typeof(CollimationError))
			{
				CollimationError collimationError = (CollimationError)obj;
				if (!horizontalAngle.Equals(collimationError.horizontalAngle))
				{
					return false;
				}
				if (!verticalAngle.Equals(collimationError.verticalAngle))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(CollimationError a, CollimationError b)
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

		public static bool operator !=(CollimationError a, CollimationError b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				horizontalAngle.ToBinaryStream(writer);
				verticalAngle.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// If the vertical read throws, horizontalAngle already holds the new value while Parsed is
		/// set to Failed, so a failed object can be left half updated.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack<TD64>(reader, out horizontalAngle);
				Globals.UnPack<TD64>(reader, out verticalAngle);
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
