/*
 * Defines the value records the driver moves between memory and a binary stream: a package
 * version, a device identity, capability entries and lists, a mounted device, state-transition
 * errors and device handler info. Every record derives from DeviceValueType and reports a fixed
 * numeric type id. It writes its fields one after another, each through that field's own
 * ToBinaryStream. It reads them back in the same order through Globals.UnPack, or through the enum
 * helpers on CalrivoSerializeRoot. Records nest: DeviceInstance is written inside CapabilityV2,
 * DeviceTransitionErrors and DeviceHandlerInfo, and the list records write whole arrays of other
 * records. Parsing marks each record's Parsed status Complete or Failed, and equality compares
 * fields in declaration order.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.IO;
namespace Brimeto.Core.CommonTypes {
/// <summary>
/// The stream layout is tag, major, minor, revision, with no field markers, so ToBinaryStream and
/// ParseBinaryStream must list the fields in the same order. Major, minor and revision are all
/// TU32, so swapping two of them in only one method would still parse but would silently exchange
/// their values.
/// </summary>
[Data]
class PackageVersion : DeviceValueType {
	private TStringA tag;
	private TU32 major;
	private TU32 minor;
	private TU32 revision;

	/// <summary>
	/// Type_Id below returns its own literal rather than this constant, so a change to the id must
	/// be made in both places to keep them in step.
	/// </summary>
	public const ushort TypeId = 56;

	/// <summary>
	/// Every field gets a fresh default wrapper, so a record built this way can be written or
	/// compared without any field being null.
	/// </summary>
	public PackageVersion() {
		 tag = new TStringA();
		 major = new TU32();
		 minor = new TU32();
		 revision = new TU32();
	}

	/// <summary>
	/// Stores the given references as they are, with no null checks; a null argument only shows up
	/// later, when Equals or ToBinaryStream dereferences that field.
	/// </summary>
	public PackageVersion(TStringA tag, 
		TU32 major, 
		TU32 minor, 
		TU32 revision) {
		this.tag = tag;
		this.major = major;
		this.minor = minor;
		this.revision = revision;
	}

	public TStringA Tag { get { return tag; } set { tag = value; } }
	public TU32 Major { get { return major; } set { major = value; } }
	public TU32 Minor { get { return minor; } set { minor = value; } }
	public TU32 Revision { get { return revision; } set { revision = value; } }

	public override ushort Type_Id {get{ return 56;}}

	/// <summary>
	/// A constant hash stays consistent with the field-by-field Equals even after the setters
	/// change fields.
	/// </summary>
	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Field comparison runs only when obj is exactly PackageVersion; a derived type or any other
	/// type falls through to base.Equals. The check stops at the first differing field: for
	/// versions 1.2.3 and 1.3.3 with equal tags, it returns false at minor without looking at
	/// revision.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(PackageVersion)) {
			PackageVersion t = (PackageVersion)obj;
			if (!tag.Equals(t.tag)) return false;
			if (!major.Equals(t.major)) return false;
			if (!minor.Equals(t.minor)) return false;
			if (!revision.Equals(t.revision)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	/// <summary>
	/// Two null operands are equal, and a null left operand against a non-null right is unequal;
	/// otherwise the result is a.Equals(b), which returns false when b is null.
	/// </summary>
	public static bool operator == (PackageVersion a, PackageVersion b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (PackageVersion a, PackageVersion b) {
		return !(a == b);
	}

/// <summary>
/// Each field writes itself in turn; the catch rethrows unchanged, so a failure midway leaves the
/// bytes already written in the stream.
/// </summary>
public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.tag.ToBinaryStream(writer);
      this.major.ToBinaryStream(writer);
      this.minor.ToBinaryStream(writer);
      this.revision.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// Reads fields in the order ToBinaryStream writes them. Parsed becomes Complete only after the
/// last field is read. If any read throws, Parsed is set to Failed and the exception is rethrown,
/// and fields read before the failure keep their new values.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.tag);
      Globals.UnPack(reader, out this.major);
      Globals.UnPack(reader, out this.minor);
      Globals.UnPack(reader, out this.revision);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// A device identity made of a TU8 type followed by a TU32 serial. CapabilityV2,
/// DeviceTransitionErrors and DeviceHandlerInfo embed it, so a change to its layout changes theirs
/// too.
/// </summary>
[Data]
class DeviceInstance : DeviceValueType {
	private TU8 type;
	private TU32 serial;

	public const ushort TypeId = 57;

	public DeviceInstance() {
		 type = new TU8();
		 serial = new TU32();
	}

	public DeviceInstance(TU8 type, 
		TU32 serial) {
		this.type = type;
		this.serial = serial;
	}

	public TU8 Type { get { return type; } set { type = value; } }
	public TU32 Serial { get { return serial; } set { serial = value; } }

	public override ushort Type_Id {get{ return 57;}}

	/// <summary>
	/// Constant for the same reason as in PackageVersion: it cannot disagree with Equals when the
	/// fields are reassigned.
	/// </summary>
	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Both type and serial must match, so two instances with the same serial but different types
	/// are unequal.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(DeviceInstance)) {
			DeviceInstance t = (DeviceInstance)obj;
			if (!type.Equals(t.type)) return false;
			if (!serial.Equals(t.serial)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (DeviceInstance a, DeviceInstance b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (DeviceInstance a, DeviceInstance b) {
		return !(a == b);
	}

/// <summary>
/// Type is written before serial, and ParseBinaryStream reads them back in that order.
/// </summary>
public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.type.ToBinaryStream(writer);
      this.serial.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// Fields read before a failure keep their new values, so a failure while reading serial leaves the
/// new type paired with the old serial.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.type);
      Globals.UnPack(reader, out this.serial);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// One capability entry: its kind, a TU16 id, three status values, three text fields, the ids it
/// depends on, and the DeviceInstance that reported it. The three status values and the kind are
/// enums, so they go through the CalrivoSerializeRoot helpers rather than a wrapper's own
/// ToBinaryStream.
/// </summary>
[Data]
class CapabilityV2 : DeviceValueType {
	private CapabilityType type;
	private TU16 id;
	private CapabilityStatus valid;
	private CapabilityStatus factoryCalibrated;
	private CapabilityStatus userCalibrated;
	private TStringA name;
	private TStringA revision;
	private TStringA serial;
	private TArray<TU16> dependencies;
	private DeviceInstance reporter;

	public const ushort TypeId = 64;

	/// <summary>
	/// The kind starts as CapabilityType.None and all three statuses start as
	/// CapabilityStatus.InvalidValue, so a fresh entry has no kind and no known status until it is
	/// set or parsed.
	/// </summary>
	public CapabilityV2() {
		 type = CapabilityType.None;
		 id = new TU16();
		 valid = CapabilityStatus.InvalidValue;
		 factoryCalibrated = CapabilityStatus.InvalidValue;
		 userCalibrated = CapabilityStatus.InvalidValue;
		 name = new TStringA();
		 revision = new TStringA();
		 serial = new TStringA();
		 dependencies = new TArray<TU16> ();
		 reporter = new DeviceInstance();
	}

	/// <summary>
	/// All ten values are stored as given, including the reporter and dependencies references, so
	/// later changes to those objects show through this entry.
	/// </summary>
	public CapabilityV2(CapabilityType type, 
		TU16 id, 
		CapabilityStatus valid, 
		CapabilityStatus factoryCalibrated, 
		CapabilityStatus userCalibrated, 
		TStringA name, 
		TStringA revision, 
		TStringA serial, 
		TArray<TU16> dependencies, 
		DeviceInstance reporter) {
		this.type = type;
		this.id = id;
		this.valid = valid;
		this.factoryCalibrated = factoryCalibrated;
		this.userCalibrated = userCalibrated;
		this.name = name;
		this.revision = revision;
		this.serial = serial;
		this.dependencies = dependencies;
		this.reporter = reporter;
	}

	public CapabilityType Type { get { return type; } set { type = value; } }
	public TU16 Id { get { return id; } set { id = value; } }
	public CapabilityStatus Valid { get { return valid; } set { valid = value; } }
	public CapabilityStatus FactoryCalibrated { get { return factoryCalibrated; } set { factoryCalibrated = value; } }
	public CapabilityStatus UserCalibrated { get { return userCalibrated; } set { userCalibrated = value; } }
	public TStringA Name { get { return name; } set { name = value; } }
	public TStringA Revision { get { return revision; } set { revision = value; } }
	public TStringA Serial { get { return serial; } set { serial = value; } }
	/// <summary>
	/// The property is a plain TU16 array while the field is a TArray&lt;TU16&gt;, so the getter
	/// and setter depend on conversions between the two that TArray provides. Serialization and
	/// Equals always work on the TArray field.
	/// </summary>
	public TU16[] Dependencies { get { return dependencies; } set { dependencies = value; } }
	public DeviceInstance Reporter { get { return reporter; } set { reporter = value; } }

	public override ushort Type_Id {get{ return 64;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Compares ten fields in declaration order. Dependencies are compared through TArray.Equals
	/// and the reporter through DeviceInstance.Equals, so two entries with the same id but
	/// different reporters are unequal.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(CapabilityV2)) {
			CapabilityV2 t = (CapabilityV2)obj;
			if (!type.Equals(t.type)) return false;
			if (!id.Equals(t.id)) return false;
			if (!valid.Equals(t.valid)) return false;
			if (!factoryCalibrated.Equals(t.factoryCalibrated)) return false;
			if (!userCalibrated.Equals(t.userCalibrated)) return false;
			if (!name.Equals(t.name)) return false;
			if (!revision.Equals(t.revision)) return false;
			if (!serial.Equals(t.serial)) return false;
			if (!dependencies.Equals(t.dependencies)) return false;
			if (!reporter.Equals(t.reporter)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (CapabilityV2 a, CapabilityV2 b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (CapabilityV2 a, CapabilityV2 b) {
		return !(a == b);
	}

/// <summary>
/// Layout: kind, id, valid, factory calibrated, user calibrated, name, revision, serial,
/// dependencies, reporter. The reporter's two fields close the entry's bytes, so the next entry in
/// a list begins right after its serial.
/// </summary>
public override void ToBinaryStream(BinaryWriter writer) {
      try {
      CalrivoSerializeRoot.WriteEnum<CapabilityType>(type, writer);
      this.id.ToBinaryStream(writer);
      CalrivoSerializeRoot.WriteEnum<CapabilityStatus>(valid, writer);
      CalrivoSerializeRoot.WriteEnum<CapabilityStatus>(factoryCalibrated, writer);
      CalrivoSerializeRoot.WriteEnum<CapabilityStatus>(userCalibrated, writer);
      this.name.ToBinaryStream(writer);
      this.revision.ToBinaryStream(writer);
      this.serial.ToBinaryStream(writer);
      this.dependencies.ToBinaryStream(writer);
      this.reporter.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// Each ReadEnum result is cast to its target enum. The read order mirrors ToBinaryStream field for
/// field, so adding or moving a field means changing both methods the same way.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      this.type = (CapabilityType)CalrivoSerializeRoot.ReadEnum<CapabilityType>(reader);
      Globals.UnPack(reader, out this.id);
      this.valid = (CapabilityStatus)CalrivoSerializeRoot.ReadEnum<CapabilityStatus>(reader);
      this.factoryCalibrated = (CapabilityStatus)CalrivoSerializeRoot.ReadEnum<CapabilityStatus>(reader);
      this.userCalibrated = (CapabilityStatus)CalrivoSerializeRoot.ReadEnum<CapabilityStatus>(reader);
      Globals.UnPack(reader, out this.name);
      Globals.UnPack(reader, out this.revision);
      Globals.UnPack(reader, out this.serial);
      Globals.UnPack(reader, out this.dependencies);
      Globals.UnPack(reader, out this.reporter);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// The capabilities of one device: a TU32 serial and a TU8 type, followed by an array of Capability
/// elements. The serial comes before the type here, which is the reverse of DeviceInstance, so the
/// two layouts cannot be read in place of each other. CapabilityListV2 has the same layout but
/// holds CapabilityV2 entries and carries id 66 instead of 54.
/// </summary>
[Data]
class CapabilityList : DeviceValueType {
	private TU32 deviceSerial;
	private TU8 deviceType;
	private TArray<Capability> capabilities;

	public const ushort TypeId = 54;

	public CapabilityList() {
		 deviceSerial = new TU32();
		 deviceType = new TU8();
		 capabilities = new TArray<Capability> ();
	}

	public CapabilityList(TU32 deviceSerial, 
		TU8 deviceType, 
		TArray<Capability> capabilities) {
		this.deviceSerial = deviceSerial;
		this.deviceType = deviceType;
		this.capabilities = capabilities;
	}

	public TU32 DeviceSerial { get { return deviceSerial; } set { deviceSerial = value; } }
	public TU8 DeviceType { get { return deviceType; } set { deviceType = value; } }
	/// <summary>
	/// As in CapabilityV2, the array property relies on TArray conversions, while the stream and
	/// Equals use the TArray field.
	/// </summary>
	public Capability[] Capabilities { get { return capabilities; } set { capabilities = value; } }

	public override ushort Type_Id {get{ return 54;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Checks serial, then type, then the whole capabilities array through TArray.Equals.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(CapabilityList)) {
			CapabilityList t = (CapabilityList)obj;
			if (!deviceSerial.Equals(t.deviceSerial)) return false;
			if (!deviceType.Equals(t.deviceType)) return false;
			if (!capabilities.Equals(t.capabilities)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (CapabilityList a, CapabilityList b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (CapabilityList a, CapabilityList b) {
		return !(a == b);
	}

/// <summary>
/// The array is written last, after serial and type, by TArray's own ToBinaryStream.
/// </summary>
public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.deviceSerial.ToBinaryStream(writer);
      this.deviceType.ToBinaryStream(writer);
      this.capabilities.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// A failure while reading an element of capabilities leaves serial and type already replaced by
/// the newly read values.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.deviceSerial);
      Globals.UnPack(reader, out this.deviceType);
      Globals.UnPack(reader, out this.capabilities);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// A mounted device described by a TU16 capability id, a TU32 serial, a TU8 type, a TU32 hub chain
/// and a service text. Serial and type are separate fields rather than an embedded DeviceInstance,
/// and they come after the capability id.
/// </summary>
[Data]
class MountedDeviceV2 : DeviceValueType {
	private TU16 deviceCapabilityId;
	private TU32 deviceSerial;
	private TU8 deviceType;
	private TU32 hubChain;
	private TStringA serviceInfo;

	public const ushort TypeId = 65;

	public MountedDeviceV2() {
		 deviceCapabilityId = new TU16();
		 deviceSerial = new TU32();
		 deviceType = new TU8();
		 hubChain = new TU32();
		 serviceInfo = new TStringA();
	}

	/// <summary>
	/// Stores references as given, like the other records' full constructors.
	/// </summary>
	public MountedDeviceV2(TU16 deviceCapabilityId, 
		TU32 deviceSerial, 
		TU8 deviceType, 
		TU32 hubChain, 
		TStringA serviceInfo) {
		this.deviceCapabilityId = deviceCapabilityId;
		this.deviceSerial = deviceSerial;
		this.deviceType = deviceType;
		this.hubChain = hubChain;
		this.serviceInfo = serviceInfo;
	}

	public TU16 DeviceCapabilityId { get { return deviceCapabilityId; } set { deviceCapabilityId = value; } }
	public TU32 DeviceSerial { get { return deviceSerial; } set { deviceSerial = value; } }
	public TU8 DeviceType { get { return deviceType; } set { deviceType = value; } }
	public TU32 HubChain { get { return hubChain; } set { hubChain = value; } }
	public TStringA ServiceInfo { get { return serviceInfo; } set { serviceInfo = value; } }

	public override ushort Type_Id {get{ return 65;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Five fields are compared in declaration order, and the first difference ends the check.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(MountedDeviceV2)) {
			MountedDeviceV2 t = (MountedDeviceV2)obj;
			if (!deviceCapabilityId.Equals(t.deviceCapabilityId)) return false;
			if (!deviceSerial.Equals(t.deviceSerial)) return false;
			if (!deviceType.Equals(t.deviceType)) return false;
			if (!hubChain.Equals(t.hubChain)) return false;
			if (!serviceInfo.Equals(t.serviceInfo)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (MountedDeviceV2 a, MountedDeviceV2 b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (MountedDeviceV2 a, MountedDeviceV2 b) {
		return !(a == b);
	}

/// <summary>
/// Layout: capability id (TU16), serial (TU32), type (TU8), hub chain (TU32), service info;
/// ParseBinaryStream reads the same sequence.
/// </summary>
public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.deviceCapabilityId.ToBinaryStream(writer);
      this.deviceSerial.ToBinaryStream(writer);
      this.deviceType.ToBinaryStream(writer);
      this.hubChain.ToBinaryStream(writer);
      this.serviceInfo.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// If reading the trailing serviceInfo text fails, the four numeric fields already hold the new
/// values while Parsed becomes Failed.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.deviceCapabilityId);
      Globals.UnPack(reader, out this.deviceSerial);
      Globals.UnPack(reader, out this.deviceType);
      Globals.UnPack(reader, out this.hubChain);
      Globals.UnPack(reader, out this.serviceInfo);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// Same layout as CapabilityList, serial then type then array, but its elements are CapabilityV2
/// entries, each carrying its own reporter.
/// </summary>
[Data]
class CapabilityListV2 : DeviceValueType {
	private TU32 deviceSerial;
	private TU8 deviceType;
	private TArray<CapabilityV2> capabilities;

	public const ushort TypeId = 66;

	public CapabilityListV2() {
		 deviceSerial = new TU32();
		 deviceType = new TU8();
		 capabilities = new TArray<CapabilityV2> ();
	}

	public CapabilityListV2(TU32 deviceSerial, 
		TU8 deviceType, 
		TArray<CapabilityV2> capabilities) {
		this.deviceSerial = deviceSerial;
		this.deviceType = deviceType;
		this.capabilities = capabilities;
	}

	public TU32 DeviceSerial { get { return deviceSerial; } set { deviceSerial = value; } }
	public TU8 DeviceType { get { return deviceType; } set { deviceType = value; } }
	/// <summary>
	/// The array property relies on TArray conversions; serialization and Equals use the TArray
	/// field.
	/// </summary>
	public CapabilityV2[] Capabilities { get { return capabilities; } set { capabilities = value; } }

	public override ushort Type_Id {get{ return 66;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Two lists are equal only if their serials, types and full CapabilityV2 arrays match, element
	/// equality coming from CapabilityV2.Equals.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(CapabilityListV2)) {
			CapabilityListV2 t = (CapabilityListV2)obj;
			if (!deviceSerial.Equals(t.deviceSerial)) return false;
			if (!deviceType.Equals(t.deviceType)) return false;
			if (!capabilities.Equals(t.capabilities)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (CapabilityListV2 a, CapabilityListV2 b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (CapabilityListV2 a, CapabilityListV2 b) {
		return !(a == b);
	}

public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.deviceSerial.ToBinaryStream(writer);
      this.deviceType.ToBinaryStream(writer);
      this.capabilities.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// Each CapabilityV2 element is unpacked through Globals.UnPack, so one bad entry fails the whole
/// list and marks it Failed.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.deviceSerial);
      Globals.UnPack(reader, out this.deviceType);
      Globals.UnPack(reader, out this.capabilities);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// A failed move between two states: a text followed by the from and to states as TU8 values. The
/// text is written before the two state bytes.
/// </summary>
[Data]
class TransitionError : DeviceValueType {
	private TStringA errorInfo;
	private TU8 fromState;
	private TU8 toState;

	public const ushort TypeId = 67;

	public TransitionError() {
		 errorInfo = new TStringA();
		 fromState = new TU8();
		 toState = new TU8();
	}

	public TransitionError(TStringA errorInfo, 
		TU8 fromState, 
		TU8 toState) {
		this.errorInfo = errorInfo;
		this.fromState = fromState;
		this.toState = toState;
	}

	public TStringA ErrorInfo { get { return errorInfo; } set { errorInfo = value; } }
	public TU8 FromState { get { return fromState; } set { fromState = value; } }
	public TU8 ToState { get { return toState; } set { toState = value; } }

	public override ushort Type_Id {get{ return 67;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// Direction matters: a failure from state 1 to 2 does not equal one from 2 to 1, and the same
	/// states with different text are also unequal.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(TransitionError)) {
			TransitionError t = (TransitionError)obj;
			if (!errorInfo.Equals(t.errorInfo)) return false;
			if (!fromState.Equals(t.fromState)) return false;
			if (!toState.Equals(t.toState)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (TransitionError a, TransitionError b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (TransitionError a, TransitionError b) {
		return !(a == b);
	}

public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.errorInfo.ToBinaryStream(writer);
      this.fromState.ToBinaryStream(writer);
      this.toState.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// The text is read before the two states, matching ToBinaryStream; a failure on toState leaves the
/// new text and fromState in place.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.errorInfo);
      Globals.UnPack(reader, out this.fromState);
      Globals.UnPack(reader, out this.toState);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// Groups transition errors under the DeviceInstance they belong to. The instance is written first,
/// then the array of errors.
/// </summary>
[Data]
class DeviceTransitionErrors : DeviceValueType {
	private DeviceInstance deviceInstance;
	private TArray<TransitionError> transitionErrors;

	public const ushort TypeId = 68;

	public DeviceTransitionErrors() {
		 deviceInstance = new DeviceInstance();
		 transitionErrors = new TArray<TransitionError> ();
	}

	public DeviceTransitionErrors(DeviceInstance deviceInstance, 
		TArray<TransitionError> transitionErrors) {
		this.deviceInstance = deviceInstance;
		this.transitionErrors = transitionErrors;
	}

	public DeviceInstance DeviceInstance { get { return deviceInstance; } set { deviceInstance = value; } }
	public TransitionError[] TransitionErrors { get { return transitionErrors; } set { transitionErrors = value; } }

	public override ushort Type_Id {get{ return 68;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// The device identities must match before the error arrays are compared through TArray.Equals.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(DeviceTransitionErrors)) {
			DeviceTransitionErrors t = (DeviceTransitionErrors)obj;
			if (!deviceInstance.Equals(t.deviceInstance)) return false;
			if (!transitionErrors.Equals(t.transitionErrors)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (DeviceTransitionErrors a, DeviceTransitionErrors b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (DeviceTransitionErrors a, DeviceTransitionErrors b) {
		return !(a == b);
	}

public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.deviceInstance.ToBinaryStream(writer);
      this.transitionErrors.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// If reading the error array fails, deviceInstance already holds the newly read identity.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.deviceInstance);
      Globals.UnPack(reader, out this.transitionErrors);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

/// <summary>
/// A handler's DeviceInstance, then a TU32 address, then its current state as a TU8, written and
/// read in that order.
/// </summary>
[Data]
class DeviceHandlerInfo : DeviceValueType {
	private DeviceInstance deviceHandlerInstance;
	private TU32 deviceHandlerAddress;
	private TU8 currentState;

	public const ushort TypeId = 69;

	public DeviceHandlerInfo() {
		 deviceHandlerInstance = new DeviceInstance();
		 deviceHandlerAddress = new TU32();
		 currentState = new TU8();
	}

	public DeviceHandlerInfo(DeviceInstance deviceHandlerInstance, 
		TU32 deviceHandlerAddress, 
		TU8 currentState) {
		this.deviceHandlerInstance = deviceHandlerInstance;
		this.deviceHandlerAddress = deviceHandlerAddress;
		this.currentState = currentState;
	}

	public DeviceInstance DeviceHandlerInstance { get { return deviceHandlerInstance; } set { deviceHandlerInstance = value; } }
	public TU32 DeviceHandlerAddress { get { return deviceHandlerAddress; } set { deviceHandlerAddress = value; } }
	public TU8 CurrentState { get { return currentState; } set { currentState = value; } }

	public override ushort Type_Id {get{ return 69;}}

	public override int GetHashCode() {
		return 0;
	}
	/// <summary>
	/// All three fields must match, so the same handler identity at a different address or in a
	/// different state is unequal.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null) return false;
		if (obj.GetType() == typeof(DeviceHandlerInfo)) {
			DeviceHandlerInfo t = (DeviceHandlerInfo)obj;
			if (!deviceHandlerInstance.Equals(t.deviceHandlerInstance)) return false;
			if (!deviceHandlerAddress.Equals(t.deviceHandlerAddress)) return false;
			if (!currentState.Equals(t.currentState)) return false;
			return true;
		}
		return base.Equals(obj);
	}
	public static bool operator == (DeviceHandlerInfo a, DeviceHandlerInfo b) {
		if (ReferenceEquals(a, null) && ReferenceEquals(b, null)) return true;
		if (ReferenceEquals(a, null)) return false;
		return (a.Equals(b));
	}

	public static bool operator != (DeviceHandlerInfo a, DeviceHandlerInfo b) {
		return !(a == b);
	}

public override void ToBinaryStream(BinaryWriter writer) {
      try {
      this.deviceHandlerInstance.ToBinaryStream(writer);
      this.deviceHandlerAddress.ToBinaryStream(writer);
      this.currentState.ToBinaryStream(writer);
      } catch {throw;}
}

/// <summary>
/// Mirrors ToBinaryStream; the embedded instance is read first, so its type and serial bytes come
/// before the address.
/// </summary>
public override void ParseBinaryStream(BinaryReader reader, int count) {
      try {
      Globals.UnPack(reader, out this.deviceHandlerInstance);
      Globals.UnPack(reader, out this.deviceHandlerAddress);
      Globals.UnPack(reader, out this.currentState);
      this.Parsed = ParsedStatus.Complete;
      } 
      catch {
        this.Parsed = ParsedStatus.Failed;
        throw;
        }
}

}

}
