/*
 * Describes one network adapter of the supervisor and converts it to and from the binary protocol.
 * It holds three text fields, a MAC address held as a TArray of TU8, three TU32 address values and
 * a TU32 flags word. The eight fields are written and read in one fixed order, so ToBinaryStream
 * and ParseBinaryStream must change together. The MediaAccessControl property exposes the array as
 * a plain TU8 array through casts, while Equals and the binary methods work on the TArray field
 * directly.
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
	/// Data related to each network adapter attached to the supervisor.
	/// </summary>
	[Data]
	internal class NetworkAdapterInfo : DeviceValueType
	{
		/// <summary>
		/// Default constructor for class NetworkAdapterInfo.
		/// </summary>
		public NetworkAdapterInfo()
		{ 
			// name is a TStringA while friendlyName and description are TStringW, so each text
			// field is encoded by its own string type's ToBinaryStream.
			name = new TStringA();
			friendlyName = new TStringW();
			description = new TStringW();
			// The MAC field gets its own TArray instance here, so a default object can be written
			// and compared without setting MediaAccessControl first.
			mediaAccessControl = new TArray<TU8>();
			tcpIpAddress = new TU32();
			tcpIpMask = new TU32();
			gateway = new TU32();
			flags = new TU32();
		}
		/// <summary>
		/// Constructor for class NetworkAdapterInfo.
		/// </summary>
		/// <param name="name">Instance for field name.</param>
		/// <param name="friendlyName">Instance for field friendlyName.</param>
		/// <param name="description">Instance for field description.</param>
		/// <param name="mediaAccessControl">Instance for field mediaAccessControl.</param>
		/// <param name="tcpIpAddress">Instance for field tcpIpAddress.</param>
		/// <param name="tcpIpMask">Instance for field tcpIpMask.</param>
		/// <param name="gateway">Instance for field gateway.</param>
		/// <param name="flags">Instance for field flags.</param>
		public NetworkAdapterInfo( TStringA name, TStringW friendlyName, TStringW description, TArray<TU8> mediaAccessControl, TU32 tcpIpAddress, TU32 tcpIpMask, TU32 gateway, TU32 flags )
		{
			this.name = name;
			this.friendlyName = friendlyName;
			this.description = description;
			this.mediaAccessControl = mediaAccessControl;
			this.tcpIpAddress = tcpIpAddress;
			this.tcpIpMask = tcpIpMask;
			this.gateway = gateway;
			this.flags = flags;
		}
		/// <summary>
		///  The system name (eg. for NDIS interfaces it is the GUID).
		/// </summary>
		public Brimeto.Types.TStringA Name 
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		///  Friendly name of the network adapter.
		/// </summary>
		public Brimeto.Types.TStringW FriendlyName 
		{
			get { return friendlyName; }
			set { friendlyName = value; }
		}
		/// <summary>
		///  Description of the network adapter (clarifying name).
		/// </summary>
		public Brimeto.Types.TStringW Description 
		{
			get { return description; }
			set { description = value; }
		}
		/// <summary>
		/// MAC address
		/// </summary>
		public Brimeto.Types.TU8[] MediaAccessControl 
		{
			// The getter casts the stored TArray to a TU8 array and the setter casts a TU8 array
			// back to a TArray, so callers only ever handle the plain array.
			get { return (Brimeto.Types.TU8[])mediaAccessControl; }
			set { mediaAccessControl = (Brimeto.Types.TArray<TU8>)value; }
		}
		/// <summary>
		///  Assigned IP address.
		/// </summary>
		public Brimeto.Types.TU32 TcpIpAddress 
		{
			get { return tcpIpAddress; }
			set { tcpIpAddress = value; }
		}
		/// <summary>
		/// Assigned Ip mask
		/// </summary>
		public Brimeto.Types.TU32 TcpIpMask 
		{
			get { return tcpIpMask; }
			set { tcpIpMask = value; }
		}
		/// <summary>
		/// Gateway address (if present)
		/// </summary>
		public Brimeto.Types.TU32 Gateway 
		{
			get { return gateway; }
			set { gateway = value; }
		}
		/// <summary>
		/// Various flags/settings (enabled/disabled, loop/point to point etc.)
		/// </summary>
		public Brimeto.Types.TU32 Flags 
		{
			get { return flags; }
			set { flags = value; }
		}
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public const ushort TypeId = 65029;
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
			// Every instance returns the same hash, so adapters that Equals calls equal always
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
			// Only an exact NetworkAdapterInfo takes the eight-field comparison; other types fall
			// through to base.Equals.
			if (typeof(NetworkAdapterInfo) == obj.GetType())
			{
				NetworkAdapterInfo other = (NetworkAdapterInfo)obj;
				if (!name.Equals(other.name))
				{
					return false;
				}
				if (!friendlyName.Equals(other.friendlyName))
				{
					return false;
				}
				if (!description.Equals(other.description))
				{
					return false;
				}
				// The MAC address is compared through TArray's own Equals on the stored field, not
				// through the array that the property exposes.
				if (!mediaAccessControl.Equals(other.mediaAccessControl))
				{
					return false;
				}
				// The three address values and the flags are compared last, each with its TU32
				// Equals, and the first difference returns false.
				if (!tcpIpAddress.Equals(other.tcpIpAddress))
				{
					return false;
				}
				if (!tcpIpMask.Equals(other.tcpIpMask))
				{
					return false;
				}
				if (!gateway.Equals(other.gateway))
				{
					return false;
				}
				if (!flags.Equals(other.flags))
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
		public static bool operator ==(NetworkAdapterInfo a, NetworkAdapterInfo b)
		{
			// Casting to object keeps these null tests from calling this operator again; two nulls
			// are equal, and a null left side against a non-null right side is not.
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
		public static bool operator !=(NetworkAdapterInfo a, NetworkAdapterInfo b)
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
					// The wire order is name, friendlyName, description, MAC, address, mask,
					// gateway, flags; the reader relies on position alone, so this list and the
					// UnPack list must stay identical.
					name.ToBinaryStream(writer);
					friendlyName.ToBinaryStream(writer);
					description.ToBinaryStream(writer);
					// The MAC array writes itself between description and tcpIpAddress, so the
					// TArray encoding sits between the text fields and the address values.
					mediaAccessControl.ToBinaryStream(writer);
					tcpIpAddress.ToBinaryStream(writer);
					tcpIpMask.ToBinaryStream(writer);
					gateway.ToBinaryStream(writer);
					flags.ToBinaryStream(writer);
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
					Globals.UnPack(reader, out friendlyName);
					Globals.UnPack(reader, out description);
					// UnPack fills the TArray field directly; the TU8 array view is only produced
					// when the property is read.
					Globals.UnPack(reader, out mediaAccessControl);
					Globals.UnPack(reader, out tcpIpAddress);
					Globals.UnPack(reader, out tcpIpMask);
					Globals.UnPack(reader, out gateway);
					Globals.UnPack(reader, out flags);
				// Parsed becomes Complete only after all eight fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// A failure on any of the eight reads marks the object Failed before rethrowing.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		private Brimeto.Types.TStringA name;
		private Brimeto.Types.TStringW friendlyName;
		private Brimeto.Types.TStringW description;
		private Brimeto.Types.TArray<TU8> mediaAccessControl;
		private Brimeto.Types.TU32 tcpIpAddress;
		private Brimeto.Types.TU32 tcpIpMask;
		private Brimeto.Types.TU32 gateway;
		private Brimeto.Types.TU32 flags;
	}
}
