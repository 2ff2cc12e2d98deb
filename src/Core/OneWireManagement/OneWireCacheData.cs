/*
 * Holds one cached block from an accessory's memory chip: the chip address, the stored bytes and
 * the offset. Instances compare field by field and serialize in a fixed order, address then data
 * then position, which parsing reads back.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

using boolean = System.Boolean;

namespace Brimeto.Core.OneWireManagement
{
	[Data]
	class OneWireCacheData : DeviceValueType
	{
		public const ushort TypeId = 6145;

		private TU64 address;
		private TBlob data;
		private TU32 position;

		/// <summary>
		/// Gives a new record empty field values so that Equals and ToBinaryStream have no null
		/// field to dereference.
		/// </summary>
		public OneWireCacheData()
		{
			address = new TU64();
			data = new TBlob();
			position = new TU32();
		}

		public OneWireCacheData(TU64 address, TBlob data, TU32 position)
		{
			this.address = address;
			this.data = data;
			this.position = position;
		}

		public TU64 Address
		{
			get { return address; }
			set { address = value; }
		}

		public TBlob Data
		{
			get { return data; }
			set { data = value; }
		}

		public TU32 Position
		{
			get { return position; }
			set { position = value; }
		}

		public override ushort Type_Id
		{
			get { return TypeId; }
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override boolean Equals(Object obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Only an exact type match compares fields, so a subclass or any other type goes to
			// the base comparison.
			if (obj.GetType() == typeof(OneWireCacheData))
			{
				OneWireCacheData that = (OneWireCacheData)obj;

				if (!address.Equals(that.address))
				{
					return false;
				}

				if (!data.Equals(that.data))
				{
					return false;
				}

				if (!position.Equals(that.position))
				{
					return false;
				}

				return true;
			}

			return base.Equals(obj);
		}

		public static boolean operator ==(OneWireCacheData a, OneWireCacheData b)
		{
			// Two nulls are equal, and a null left side against a non-null right side is unequal.
			// Otherwise Equals decides, and it returns false for a null right side.
			if ((((object)a) == null) && (((object)b) == null))
			{
				return true;
			}
			else if (((object)a) == null)
			{
				return false;
			}
			else
			{
				return a.Equals(b);
			}
		}

		public static boolean operator !=(OneWireCacheData a, OneWireCacheData b)
		{
			return !(a == b);
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				address.ToBinaryStream(writer);
				data.ToBinaryStream(writer);
				position.ToBinaryStream(writer);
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
				// The reads must follow the order in which ToBinaryStream writes, or the fields
				// are misparsed.
				Globals.UnPack(reader, out address);
				Globals.UnPack(reader, out data);
				Globals.UnPack(reader, out position);

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Marks the record as failed before rethrowing, so callers can see that parsing
				// did not finish.
				Parsed = ParsedStatus.Failed;
				throw;
			}

		}
	}
}
