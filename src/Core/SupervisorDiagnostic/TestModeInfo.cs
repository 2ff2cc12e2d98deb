/*
 * Carries a device type, a device serial number and a test mode value for one monitored device,
 * and converts them to and from the binary protocol. ToBinaryStream and ParseBinaryStream handle
 * the fields in the same fixed order: the TU8 device type first, then the two TU32 fields. Parsed
 * records whether a read finished. Equality is field by field, and the operators go through
 * Equals.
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
	/// DEVICE monitoring Mode/driver information.
	/// </summary>
	[Data]
	internal class TestModeInfo : DeviceValueType
	{
		/// <summary>
		/// Default constructor for class TestModeInfo.
		/// </summary>
		public TestModeInfo()
		{ 
			// Each field starts as its own default instance, so a default object can be written or
			// compared at once.
			deviceType = new TU8();
			deviceSerial = new TU32();
			testMode = new TU32();
		}
		/// <summary>
		/// Constructor for class TestModeInfo.
		/// </summary>
		/// <param name="deviceType">Instance for field deviceType.</param>
		/// <param name="deviceSerial">Instance for field deviceSerial.</param>
		/// <param name="testMode">Instance for field testMode.</param>
		public TestModeInfo( TU8 deviceType, TU32 deviceSerial, TU32 testMode )
		{
			this.deviceType = deviceType;
			this.deviceSerial = deviceSerial;
			this.testMode = testMode;
		}
		/// <summary>
		/// Identification of the test mode entity.
		/// </summary>
		public Brimeto.Types.TU8 DeviceType 
		{
			get { return deviceType; }
			set { deviceType = value; }
		}
		/// <summary>
		/// Device serial number (0 if not present)
		/// </summary>
		public Brimeto.Types.TU32 DeviceSerial 
		{
			get { return deviceSerial; }
			set { deviceSerial = value; }
		}
		/// <summary>
		/// Mode in which the device operates.
		/// </summary>
		public Brimeto.Types.TU32 TestMode 
		{
			get { return testMode; }
			set { testMode = value; }
		}
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public const ushort TypeId = 65028;
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public override UInt16 Type_Id
		{
			get { return TypeId; }
		}
		/// <summary>
		/// Overriden operator GetHashCode.
		/// </summary>
		public override int GetHashCode()
		{
			// Every instance returns the same hash, so instances that Equals calls equal always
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
			// An object of exactly this type is compared field by field; anything else is left to
			// base.Equals.
			if (typeof(TestModeInfo) == obj.GetType())
			{
				TestModeInfo other = (TestModeInfo)obj;
				// The check stops at the first field that differs, starting with deviceType.
				if (!deviceType.Equals(other.deviceType))
				{
					return false;
				}
				if (!deviceSerial.Equals(other.deviceSerial))
				{
					return false;
				}
				if (!testMode.Equals(other.testMode))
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
		public static bool operator ==(TestModeInfo a, TestModeInfo b)
		{
			// Both operands are cast to object so the null tests do not call this operator again;
			// two nulls are equal, and a null left side with a non-null right side is not.
			if ((object)a == null && (object)b == null)
			{
				return true;
			}
			if ((object)a == null)
			{
				return false;
			}
			return (a.Equals(b));
		}
		/// <summary>
		/// Overriden operator !=.
		/// </summary>
		public static bool operator !=(TestModeInfo a, TestModeInfo b)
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
					// The order deviceType, deviceSerial, testMode must match the UnPack order
					// below, because the reader takes fields purely by position.
					deviceType.ToBinaryStream(writer);
					deviceSerial.ToBinaryStream(writer);
					testMode.ToBinaryStream(writer);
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
					Globals.UnPack(reader, out deviceType);
					Globals.UnPack(reader, out deviceSerial);
					Globals.UnPack(reader, out testMode);
				// Parsed becomes Complete only when all three fields have been unpacked.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Any exception during unpacking marks the object Failed and is then rethrown.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		private Brimeto.Types.TU8 deviceType;
		private Brimeto.Types.TU32 deviceSerial;
		private Brimeto.Types.TU32 testMode;
	}
}
