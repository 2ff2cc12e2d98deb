/*
 * Holds one device variable as three fields, an interface id, a variable id and a data blob, and
 * gives it value equality and a binary form. ToBinaryStream writes the three fields in a fixed
 * order and ParseBinaryStream reads them back in that same order, setting the object's Parsed
 * status as it goes. Equality compares the three fields one by one through their own Equals, and
 * the == and != operators route through that Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.Variables
{
	/// <summary>
	/// A single device variable
	/// </summary>
	[Brimeto.Types.Data]
	class TVariable : DeviceValueType
	{
		/// <summary>
		/// Returned by Type_Id to identify this record kind; the sibling records in this namespace
		/// use 36 and 37.
		/// </summary>
		public const ushort TypeId = 35;

		/// <summary>
		/// Interface id on instrument that has the ability to
		/// manage this variable
		/// </summary>
		TU8 interfaceId;

		/// <summary>
		/// Variable id number
		/// </summary>
		TU16 id;

		TBlob data;

		#region Types.Data.DeviceValueType Members

		/// <summary>
		/// Starts every field as a fresh default object, so equality and serialization can run on a
		/// new instance without meeting a null field.
		/// </summary>
		public TVariable()
		{
			this.interfaceId = new TU8();
			this.id = new TU16();
			this.data = new TBlob();
		}
		public TVariable(TU8 interfaceId, TU16 id, TBlob data)
		{
			this.interfaceId = interfaceId;
			this.id = id;
			this.data = data;
		}

		// interfaceId property
		public TU8 InterfaceId
		{
			get { return this.interfaceId; }
			set { this.interfaceId = value; }
		}

		// id property
		public TU16 Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		// data property
		public TBlob Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		#region EXPLICIT INTERFACE

		#region Types.Data.DeviceValueType

		public override ushort Type_Id
		{
			get
			{
				return TypeId;
			}
		}

		#endregion

		#endregion

		/// Returns the hash code for this instance.
		public override int GetHashCode()
		{
			// Every instance returns the same value, so records that Equals treats as equal always
			// share a hash code, whatever their fields hold.
			return 0;
		}

		/// Returns a value indicating whether this instance is equal to a specified object.
		public override bool Equals(object obj)
		{
			// A null value cannot be equal to an object of this class
			if (obj == null)
			{
				return false;
			}

			// An object of this class can be set to an object
			if (obj.GetType() == typeof(TVariable))
			{
				TVariable other = (TVariable)obj;

				if (!this.interfaceId.Equals(other.interfaceId))
				{
					return false;
				}
				if (!this.id.Equals(other.id))
				{
					return false;
				}
				if (!this.data.Equals(other.data))
				{
					return false;
				}

				return true;
			}

			// The equal method comes from the base class for all other checks
			return base.Equals(obj);
		}

		/// <summary>
		/// Equality operator.
		/// </summary>
		/// <param name="a">First operand</param> 
		/// <param name="b">Second operand</param> 
		/// <returns>true if equal, otherwise false.</returns>
		public static bool operator ==(TVariable a, TVariable b)
		{
			// Assume they are the same if both sides are null
			if ((object)a == null && (object)b == null)
			{
				// The casts to object compare references, so these null checks do not re-enter
				// this overloaded operator.
				return true;
			}

			// An object of this class is never equal to null
			if ((object)a == null)
			{
				// Reaching the Equals call below means a is not null, and Equals returns false
				// when b is null.
				return false;
			}

			// Use the already defined comparison for this class
			return a.Equals(b);
		}

		/// <summary>
		/// Inequality operator. Written in terms of the equality operator
		/// </summary>
		/// <param name="a">First operand</param> 
		/// <param name="b">Second operand</param> 
		/// <returns>true if not equal, otherwise false.</returns>
		public static bool operator !=(TVariable a, TVariable b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Prepare the object for transfer to the RTK
		/// </summary>
		/// <param name="writer">The binary writer</param>
		/// <remarks> 
		/// See TN-000-0033 to understand the use of this function in more detail
		/// </remarks>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The write order interfaceId, id, data is the stream layout and must stay the
				// same as the read order in ParseBinaryStream.
				this.interfaceId.ToBinaryStream(writer);
				this.id.ToBinaryStream(writer);
				this.data.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Parse the RTK's binary stream representation of the object 
		/// </summary>
		/// <param name="reader">The binary Reader</param>
		/// <remarks> 
		/// See TN-000-0033 to understand the use of this function in more detail
		/// </remarks>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.interfaceId);
				Globals.UnPack(reader, out this.id);
				Globals.UnPack(reader, out this.data);
				// Set only after all three fields have been read, so Complete means the whole
				// record came from the stream.
				this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Any read failure marks the record Failed before the exception is passed on to
				// the caller.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
}
