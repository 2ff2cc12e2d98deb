/*
 * Holds a name, a capability id and a serial number for one missing capability report, and moves
 * them to and from the device's binary protocol. ToBinaryStream writes the three fields in a fixed
 * order and ParseBinaryStream reads them back in that same order, setting Parsed to show whether
 * the read finished. Equals compares the fields one by one, and the == and != operators route
 * through Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.XnpInternal;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;
using Brimeto.Types.Encoding.XnpEncoding;
using Brimeto.Types.Encoding;

namespace Brimeto.Core.SupervisorDiagnostic
{
	/// <summary>
	/// The data relating to a missing capability value of the device's entity.
	/// </summary>
	[Data]
	internal class MissingInfo : DeviceValueType
	{
		/// <summary>
		/// Default constructor for class MissingInfo.
		/// </summary>
		public MissingInfo()
		{ 
			// Each field gets its own default instance, so a default-built report can be compared
			// or written before any property is set.
			name = new TStringA();
			capabilityId = new TU16();
			serialNumber = new TU32();
		}
		/// <summary>
		/// Constructor for class MissingInfo.
		/// </summary>
		/// <param name="name">Instance for field name.</param>
		/// <param name="capabilityId">Instance for field capabilityId.</param>
		/// <param name="serialNumber">Instance for field serialNumber.</param>
		public MissingInfo( TStringA name, TU16 capabilityId, TU32 serialNumber )
		{
			this.name = name;
			this.capabilityId = capabilityId;
			this.serialNumber = serialNumber;
		}
		/// <summary>
		/// Gets or sets the name value.
		/// </summary>
		public TStringA Name 
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// Gets or sets the capabilityId value.
		/// </summary>
		public TU16 CapabilityId 
		{
			get { return capabilityId; }
			set { capabilityId = value; }
		}
		/// <summary>
		/// Gets or sets the serialNumber value.
		/// </summary>
		public TU32 SerialNumber 
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public const ushort TypeId = 65025;
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public override UInt16 Type_Id
		{
			// Returns the TypeId constant; each type in this group returns its own distinct
			// constant.
			get { return TypeId; }
		}
		/// <summary>
		/// Overriden operator GetHashCode.
		/// </summary>
		public override int GetHashCode()
		{
			// Every instance returns the same hash, so objects that Equals calls equal always
			// share a hash code.
			return 0;
		}
		/// <summary>
		/// Overriden operator Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// Only an object of exactly this runtime type takes the field-by-field path; a derived
			// type or any other object falls through to base.Equals.
			if (typeof(MissingInfo) == obj.GetType())
			{
				MissingInfo other = (MissingInfo)obj;
				// Fields are compared in declaration order, and the first mismatch ends the check
				// with false.
				if (!name.Equals(other.name))
				{
					return false;
				}
				if (!capabilityId.Equals(other.capabilityId))
				{
					return false;
				}
				if (!serialNumber.Equals(other.serialNumber))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// Overriden operator ==.
		/// </summary>
		public static bool operator ==(MissingInfo a, MissingInfo b)
		{
			// Casting to object makes these null tests compare references instead of calling this
			// operator again; two nulls are equal, and a null left side is never equal to a
			// non-null right side.
			if ((object)a == null && (object)b == null)
			{
				return true;
			}
			if ((object)a == null)
			{
				return false;
			}
			// With a non-null left side, Equals returns false for a null right side.
			return (a.Equals(b));
		}
		/// <summary>
		/// Overriden operator !=.
		/// </summary>
		public static bool operator !=(MissingInfo a, MissingInfo b)
		{
			return (!(a == b));
		}
		/// <summary>
		/// Performs the serialization of an object of this type into a binary stream
		/// </summary>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
					// The stream carries no field names, so this order (name, capabilityId,
					// serialNumber) must match the UnPack order in ParseBinaryStream.
					name.ToBinaryStream(writer);
					capabilityId.ToBinaryStream(writer);
					serialNumber.ToBinaryStream(writer);
			}
			catch (System.Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Performs the deserialization of an object of this type from a binary stream
		/// </summary>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
					Globals.UnPack(reader, out name);
					Globals.UnPack(reader, out capabilityId);
					Globals.UnPack(reader, out serialNumber);
				// Parsed becomes Complete only after all three reads succeed.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// A failed read marks the object Failed before the exception goes on to the
				// caller.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		private Brimeto.Types.TStringA name;
		private Brimeto.Types.TU16 capabilityId;
		private Brimeto.Types.TU32 serialNumber;
	}
}
