/*
 * Pairs a variable's storage information with the variable itself and treats the pair as one
 * record. Equality and serialization both delegate to the two nested records, info first and
 * variable second, so the stream holds the info's category, storage time and checksum followed by
 * the variable's interface id, id and data.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
	/// <summary>
	/// A device variable along with the infor used to manage it
	/// </summary>
	[Brimeto.Types.Data]
	class TVariableHolder : DeviceValueType
	{
		/// <summary>
		/// Returned by Type_Id; distinct from the 36 and 35 of the two records it contains.
		/// </summary>
		public const ushort TypeId = 37;

		/// Variable information
		TVariableInfo varInfo;

		/// Variable
		TVariable var;

		#region Types.Data.DeviceValueType Members

		/// <summary>
		/// Builds default nested records, each of which in turn builds its own default fields.
		/// </summary>
		public TVariableHolder()
		{
			this.varInfo = new TVariableInfo();
			this.var = new TVariable();
		}
		/// <summary>
		/// Both arguments are class instances, so the holder refers to the caller's objects and
		/// changes made through either reference are seen by both.
		/// </summary>
		public TVariableHolder(TVariableInfo varInfo, TVariable var)
		{
			this.varInfo = varInfo;
			this.var = var;
		}

		// varInfo property
		public TVariableInfo VarInfo
		{
			get { return this.varInfo; }
			set { this.varInfo = value; }
		}

		// var property
		public TVariable Var
		{
			get { return this.var; }
			set { this.var = value; }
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
			// Constant for every instance, which stays consistent with Equals whatever the nested
			// records contain.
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
			if (obj.GetType() == typeof(TVariableHolder))
			{
				TVariableHolder other = (TVariableHolder)obj;

				// Each nested Equals compares its own three fields, so two holders are equal only
				// when all six fields match.
				if (!this.varInfo.Equals(other.varInfo))
				{
					return false;
				}
				if (!this.var.Equals(other.var))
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
		public static bool operator ==(TVariableHolder a, TVariableHolder b)
		{
			// Assume they are the same if both sides are null
			if ((object)a == null && (object)b == null)
			{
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
		public static bool operator !=(TVariableHolder a, TVariableHolder b)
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
				// Info is written before the variable, and ParseBinaryStream reads them back in
				// that same order.
				this.varInfo.ToBinaryStream(writer);
				this.var.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out this.varInfo);
				Globals.UnPack(reader, out this.var);
				// Complete is set only after both nested records were unpacked without an
				// exception.
				this.Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Marks the holder Failed and rethrows, leaving the exception for the caller to
				// handle.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
}
