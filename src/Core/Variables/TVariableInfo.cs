/*
 * Holds the storage record kept for a device variable: a category number, the time it was last
 * saved and a checksum value. It compares by value over those three fields and writes or reads
 * them in the instrument stream in the fixed order category, storage time, checksum. The object's
 * Parsed status tells whether the last read finished or failed.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.Variables
{
	/// <summary>
	/// Storage information for a device variable.
	/// </summary>
	[Brimeto.Types.Data]
	class TVariableInfo : DeviceValueType
	{
		/// <summary>
		/// Reported through Type_Id to identify this record kind; it differs from the variable
		/// record's 35 and the holder's 37.
		/// </summary>
		public const ushort TypeId = 36;

		/// File id for this variable
		TU16 category;
		// Time the variable was last saved
		TSyncTime storageTime;
		/// The "checksum" for this variable as used by the file
		TU32 checkSum;

		#region Types.Data.DeviceValueType Members

		public TVariableInfo()
		{
			this.category = new TU16();
			this.storageTime = new TSyncTime();
			// Unlike the other two fields, the checksum is built from an explicit 0 rather than
			// from a parameterless constructor.
			this.checkSum = new TU32(0);
		}
		public TVariableInfo(TU16 category, TSyncTime storageTime, TU32 checkSum)
		{
			this.category = category;
			this.storageTime = storageTime;
			this.checkSum = checkSum;
		}

		#region PROPERTIES

		// category property
		public TU16 Category
		{
			get { return this.category; }
			set { this.category = value; }
		}

		// storageTime property
		public TSyncTime StorageTime
		{
			get { return this.storageTime; }
			set { this.storageTime = value; }
		}

		// checkSum property
		public TU32 CheckSum
		{
			get { return this.checkSum; }
			set { this.checkSum = value; }
		}
		#endregion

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
			// The same value for every instance stays consistent with Equals even when the fields
			// are changed through the setters after the record was stored in a hashed collection.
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
			if (obj.GetType() == typeof(TVariableInfo))
			{
				TVariableInfo other = (TVariableInfo)obj;

				// Checks stop at the first differing field, in the order category, storage time,
				// checksum.
				if (!this.category.Equals(other.category))
				{
					return false;
				}
				if (!this.storageTime.Equals(other.storageTime))
				{
					return false;
				}
				if (!this.checkSum.Equals(other.checkSum))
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
		public static bool operator ==(TVariableInfo a, TVariableInfo b)
		{
			// Assume they are the same if both sides are null
			if ((object)a == null && (object)b == null)
			{
				// Casting to object compares references, which keeps these null checks from
				// calling back into this operator.
				return true;
			}

			// An object of this class is never equal to null
			if ((object)a == null)
			{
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
		public static bool operator !=(TVariableInfo a, TVariableInfo b)
		{
			// Follows the == rules exactly, so two null operands give false here and one null
			// operand gives true.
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
				// This order is the stream layout and must match the UnPack order in
				// ParseBinaryStream, otherwise fields are read from the wrong bytes.
				this.category.ToBinaryStream(writer);
				this.storageTime.ToBinaryStream(writer);
				this.checkSum.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out this.category);
				Globals.UnPack(reader, out this.storageTime);
				Globals.UnPack(reader, out this.checkSum);
				// Marked Complete only once all three reads have succeeded.
				this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// A failed read sets the status to Failed and rethrows, so the caller sees both
				// the status and the exception.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
}
