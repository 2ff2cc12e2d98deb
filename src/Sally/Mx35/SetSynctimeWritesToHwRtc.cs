/*
 * Holds one boolean driver setting, on by default, that tells whether later time-sync requests
 * also set the instrument's hardware clock. The parameterless constructor and ParseBinaryStream
 * rebuild an instance from a reader, and ToBinaryStream writes the same single TBool back, so the
 * two must stay in step if fields are added. Equality, the == and != operators and the hash all
 * rest on that one value, so two instances holding equal flags compare as equal.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Mx35
{
	/// <summary>
	/// A driver variable type to indicate whether subsequent calls to SetSyncTime(..) Contract should update the instrument's HwRtc 
	/// </summary>
	[Brimeto.Types.Variable]
	internal class SetSynctimeWritesToHwRtc : VariableType
	{
		#region Encapsulated fields

		private TBool value; 

		#endregion

		/// <summary>
		/// Variable_Id returns this constant, so the static id and the instance id cannot differ.
		/// </summary>
		public const UInt16 VariableId = 12801;

		/// <summary>
		/// Default constructor that is needed by deserialization tools
		/// </summary>
		public SetSynctimeWritesToHwRtc()
		{
			// A fresh instance starts as true, and ParseBinaryStream later replaces this value
			// when data is read.
			this.value = new TBool(true);
		}

		/// <summary>
		/// Creates a variable and sets its value
		/// </summary>
		/// <param name="value">Init value</param>
		public SetSynctimeWritesToHwRtc(TBool value)
		{
			this.value = value;
		}

		/// <summary>
		/// Indicates whether subsequent calls to SetSyncTime(..) Contract should update the instrument's HwRtc
		/// </summary>
		public TBool Value 
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}


		#region Base class implementation

		/// <summary>
		/// Get the Variable id value.
		/// </summary>	
		public override ushort Variable_Id
		{
			get
			{
				return SetSynctimeWritesToHwRtc.VariableId;
			}
		}

		/// <summary>
		/// Gets the variable category (Functions).
		/// </summary>	
		public override ushort Category
		{
			get
			{
				return (ushort)DriverVariableCategory.Functions;
			}
		}

		/// <summary>
		/// This function returns the interface ID (Driver specific value) that a particular Driver Variable will require to communicate with an SSI.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{

				//The Control Auz. Management
				return (byte)Interface.ControlAuzManagement; 
			}
		}


		/// <summary>
		/// Get the Hash code of this object
		/// </summary>
		public override int GetHashCode()
		{
			// A constant keeps the hash consistent with the value-based Equals, even after Value
			// is changed through its setter.
			return 0;
		}


		/// <summary>
		/// Determines whether an object is same as the current driver variable, by comparing the values.
		/// </summary>
		/// <param name="obj">Input object to compare</param>
		/// <returns>True, if two objects have same value; False, otherwise.</returns>
		public override bool Equals(object obj)
		{
			//check for null
			if (obj == null) return false;

			//check for same type            
			if (obj.GetType() == typeof(SetSynctimeWritesToHwRtc))
			{
				// The exact-type check above means a derived type never reaches this branch, so
				// here only the two TBool values decide the result.
				SetSynctimeWritesToHwRtc other = (SetSynctimeWritesToHwRtc)obj;

				/* Comparing the encapsulated values */
				if (!this.value.Equals(other.value)) return false;

				//If all fields are same then return true
				return true;
			}

			//else Objects can't be compared
			return base.Equals(obj);
		}



		/// <summary>
		/// The equal operator == is overridden to check the equality with all encapsulated members of this type. 
		/// </summary>
		/// <param name="a">Object a</param>
		/// <param name="b">Object b</param>
		public static bool operator ==(SetSynctimeWritesToHwRtc a, SetSynctimeWritesToHwRtc b)
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)a == null) || ((object)b == null))
			{
				// Casting to object compares references, so this check does not re-enter this
				// operator.
				return false;
			}

			// Return true if the fields match:
			return a.Equals(b);
		}



		/// <summary>
		/// The not equal operator != is overridden to check the equality with all 
		/// encapsulated members of this type. 
		/// </summary>
		/// <param name="a">Object a</param>
		/// <param name="b">Object b</param>
		public static bool operator !=(SetSynctimeWritesToHwRtc a, SetSynctimeWritesToHwRtc b)
		{
			// Because != is defined through ==, the two operators always agree, including when
			// either operand is null.
			return !(a == b);
		}




		/// <summary>
		/// This method encodes the variable specific data into a binary stream.
		/// </summary>
		/// <param name="writer">The BinaryWriter instance to be used to encode the data.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				#region Encapsulated data
				
				// Only the TBool is written, and this must mirror the read in ParseBinaryStream so
				// that a round trip restores the same flag.
				this.value.ToBinaryStream(writer);

				#endregion
			}
			catch (Exception)
			{
				// A bare throw rethrows the exception unchanged and keeps its original stack trace
				// for the caller.
				throw;
			}

		}

		/// <summary>
		/// This method isused to parse binary data into corresponding encapsulated fields.
		/// </summary>
		/// <param name="reader">The binary stream from where data is read and parsed.</param>
		/// <param name="count">The number of bytes to be read.</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				#region Encapsulated data

				// The read fills the field directly through the out argument. Parsed becomes
				// Complete only after this call returns, and any exception marks it Failed before
				// it is rethrown.
				Globals.UnPack<TBool>(reader, out this.value);
				
				#endregion

				//Successfully read the data and hence set the flag.
				Parsed = ParsedStatus.Complete;

			}
			catch (Exception)
			{
				//Mark the data as failed.
				Parsed = ParsedStatus.Failed;

				//and throw the exception
				throw;
			}
		}

		#endregion
	}
}
