/*
 * Defines paired request and response messages for a group of diagnostic commands. Each message
 * carries a byte command id from 4 to 11, and where a command has both a request and a response,
 * the two share the same id. Every class reports interface id 254 along with its own name and
 * timeout. Each one holds its payload as typed fields that ToBinaryStream writes in declaration
 * order. ParseBinaryStream reads the same fields back in the same order through Globals.UnPack and
 * records the outcome in Parsed, so the writer and reader of each class must change together.
 * Requests without fields write nothing.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.XnpProtocol;
using Brimeto.Core.Supervisor;

namespace Brimeto.Core.SupervisorDiagnostic
{
	#region CommandId 4 ReadAllOwire
	/// <summary>
	/// Carries the result of command 4 as a single array of OWireData, which is the entire payload
	/// this class writes and reads.
	/// </summary>
	[Response]
	internal class ReadAllOwire_Response : DeviceResponse<ReadAllOwire_Response>
	{
		/// <summary>
		/// Exposes the TArray field as a plain OWireData array. The getter and setter depend on
		/// implicit conversions between TArray&lt;OWireData&gt; and OWireData[] in both directions,
		/// so the stored type and the exposed type differ.
		/// </summary>
		public OWireData[] OWires 
		{ 
			get { return this.oWires; } 
			set { this.oWires = value; }
		}
		/// <summary>
		/// Starts as an empty TArray, so a message built with the parameterless constructor can
		/// still call ToBinaryStream without first setting OWires.
		/// </summary>
		private TArray<OWireData> oWires = new TArray<OWireData>();

		/// <summary>
		/// Returned through Func_Id. Every other command in this group uses a different value,
		/// while a command's request and response use the same one.
		/// </summary>
		public const byte Id = 4;

		public ReadAllOwire_Response() : base()
		{
		}

		/// <summary>
		/// Sets the whole payload at construction, for callers that already hold the OWireData list
		/// as a TArray.
		/// </summary>
		public ReadAllOwire_Response(TArray<OWireData> oWires) : base()
		{
			this.oWires = oWires;
		}

		/// <summary>
		/// The DefaultValue attribute records false as the default, which matches what the getter
		/// returns, so anything that honours the attribute sees this property at its default.
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "ReadAllOwire"; 
			}
		}

		#region File: CommandId 4 ReadAllOwire

		/// <summary>
		/// All classes in this group return the same interface id, so only Func_Id tells their
		/// commands apart.
		/// </summary>
		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		/// <summary>
		/// Commands 4 and 5 use 20 here, ten times the 2 used by commands 6 through 11. The ushort
		/// literal converts implicitly to TU16.
		/// </summary>
		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 20;
			}
		}

		#endregion

		/// <summary>
		/// Writes only the OWires array. The catch uses a bare throw, so the original exception and
		/// its stack trace reach the caller unchanged.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.oWires.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// The count argument is not consulted, so how many bytes are consumed is decided entirely
		/// inside Globals.UnPack.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// UnPack assigns the field through its out parameter, which replaces the default
				// empty TArray with the decoded one.
				Globals.UnPack(reader, out this.oWires);
				// Set only after every field has been read, so Complete means the whole payload
				// decoded without an exception.
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				// Failed is recorded before rethrowing, so the message's own state shows the error
				// even when an outer caller swallows the exception.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 5 VerifyCapabilitiesWithOWire
	/// <summary>
	/// Request for command 5, carrying a list of TStringA entries followed by a TBool flag; the
	/// matching response returns two MissingInfo lists.
	/// </summary>
	[Request]
	internal class VerifyCapabilitiesWithOWire_Request : DeviceRequest<VerifyCapabilitiesWithOWire_Request>
	{
		public TStringA[] SkipList 
		{ 
			get { return this.skipList; } 
			set { this.skipList = value; }
		}
		/// <summary>
		/// Serialized first, ahead of isBlacklist. Both fields default to fresh instances, so a
		/// request built with the parameterless constructor still serializes.
		/// </summary>
		private TArray<TStringA> skipList = new TArray<TStringA>();

		public TBool IsBlacklist 
		{ 
			get { return this.isBlacklist; } 
			set { this.isBlacklist = value; }
		}
		private TBool isBlacklist = new TBool();

		public const byte Id = 5;

		public VerifyCapabilitiesWithOWire_Request() : base()
		{
		}

		/// <summary>
		/// Stores both payload fields at once; the arguments end up on the wire in the fixed order
		/// skipList, then isBlacklist.
		/// </summary>
		public VerifyCapabilitiesWithOWire_Request(TArray<TStringA> skipList, TBool isBlacklist) : base()
		{
			this.skipList = skipList;
			this.isBlacklist = isBlacklist;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "VerifyCapabilitiesWithOWire"; 
			}
		}

		#region File: CommandId 5 VerifyCapabilitiesWithOWire

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 20;
			}
		}

		#endregion

		/// <summary>
		/// Wire layout is skipList followed by isBlacklist. ParseBinaryStream below assumes exactly
		/// this order, because the fields carry no tags of their own.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.skipList.ToBinaryStream(writer);
				this.isBlacklist.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Mirrors the write order. Reading isBlacklist first would consume bytes that
				// belong to the string list and leave both fields wrong.
				Globals.UnPack(reader, out this.skipList);
				Globals.UnPack(reader, out this.isBlacklist);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 5 VerifyCapabilitiesWithOWire
	/// <summary>
	/// Response to command 5 holding two arrays of the same element type, MissingInfo: missing
	/// capabilities first, missing OWires second.
	/// </summary>
	[Response]
	internal class VerifyCapabilitiesWithOWire_Response : DeviceResponse<VerifyCapabilitiesWithOWire_Response>
	{
		public MissingInfo[] MissingCapabilities 
		{ 
			get { return this.missingCapabilities; } 
			set { this.missingCapabilities = value; }
		}
		private TArray<MissingInfo> missingCapabilities = new TArray<MissingInfo>();

		public MissingInfo[] MissingOwires 
		{ 
			get { return this.missingOwires; } 
			set { this.missingOwires = value; }
		}
		private TArray<MissingInfo> missingOwires = new TArray<MissingInfo>();

		public const byte Id = 5;

		public VerifyCapabilitiesWithOWire_Response() : base()
		{
		}

		public VerifyCapabilitiesWithOWire_Response(TArray<MissingInfo> missingCapabilities, TArray<MissingInfo> missingOwires) : base()
		{
			this.missingCapabilities = missingCapabilities;
			this.missingOwires = missingOwires;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "VerifyCapabilitiesWithOWire"; 
			}
		}

		#region File: CommandId 5 VerifyCapabilitiesWithOWire

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 20;
			}
		}

		#endregion

		/// <summary>
		/// Writes missingCapabilities, then missingOwires. Since both arrays hold MissingInfo, a
		/// reader that swapped the order would still decode, but would put each list into the
		/// other's property.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.missingCapabilities.ToBinaryStream(writer);
				this.missingOwires.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Reads the two lists in write order; the order of these calls is the only thing
				// that keeps capabilities and OWires apart.
				Globals.UnPack(reader, out this.missingCapabilities);
				Globals.UnPack(reader, out this.missingOwires);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 6 VerifyMountedDevices
	/// <summary>
	/// Request for command 6 with no fields, so the command id alone selects the operation.
	/// </summary>
	[Request]
	internal class VerifyMountedDevices_Request : DeviceRequest<VerifyMountedDevices_Request>
	{
		public const byte Id = 6;

		public VerifyMountedDevices_Request() : base()
		{
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "VerifyMountedDevices"; 
			}
		}

		#region File: CommandId 6 VerifyMountedDevices

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		/// <summary>
		/// Commands 6 through 11 all return 2 here, for both the request and the response.
		/// </summary>
		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		/// <summary>
		/// Empty because the request has no fields, so this method adds nothing to the writer.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Reads nothing and marks the request Complete. The try block only wraps the status
		/// assignment, in the same shape as the methods that do decode fields.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 6 VerifyMountedDevices
	/// <summary>
	/// Reply to command 6 with four arrays: two MissingInfo lists, then MountedDeviceV2 entries,
	/// then LocalProcessInfo entries.
	/// </summary>
	[Response]
	internal class VerifyMountedDevices_Response : DeviceResponse<VerifyMountedDevices_Response>
	{
		public MissingInfo[] MissingMounted 
		{ 
			get { return this.missingMounted; } 
			set { this.missingMounted = value; }
		}
		private TArray<MissingInfo> missingMounted = new TArray<MissingInfo>();

		public MissingInfo[] MissingDevice 
		{ 
			get { return this.missingDevice; } 
			set { this.missingDevice = value; }
		}
		private TArray<MissingInfo> missingDevice = new TArray<MissingInfo>();

		/// <summary>
		/// Exposed as a MountedDeviceV2 array through the same implicit TArray conversion used by
		/// the other array properties.
		/// </summary>
		public MountedDeviceV2[] IncorrectMountedDevices 
		{ 
			get { return this.incorrectMountedDevices; } 
			set { this.incorrectMountedDevices = value; }
		}
		private TArray<MountedDeviceV2> incorrectMountedDevices = new TArray<MountedDeviceV2>();

		public LocalProcessInfo[] IncorrectLocalProcessInfo 
		{ 
			get { return this.incorrectLocalProcessInfo; } 
			set { this.incorrectLocalProcessInfo = value; }
		}
		private TArray<LocalProcessInfo> incorrectLocalProcessInfo = new TArray<LocalProcessInfo>();

		public const byte Id = 6;

		public VerifyMountedDevices_Response() : base()
		{
		}

		/// <summary>
		/// Takes all four payload arrays in the same order in which they are serialized.
		/// </summary>
		public VerifyMountedDevices_Response(TArray<MissingInfo> missingMounted, TArray<MissingInfo> missingDevice, TArray<MountedDeviceV2> incorrectMountedDevices, TArray<LocalProcessInfo> incorrectLocalProcessInfo) : base()
		{
			this.missingMounted = missingMounted;
			this.missingDevice = missingDevice;
			this.incorrectMountedDevices = incorrectMountedDevices;
			this.incorrectLocalProcessInfo = incorrectLocalProcessInfo;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "VerifyMountedDevices"; 
			}
		}

		#region File: CommandId 6 VerifyMountedDevices

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		/// <summary>
		/// The four arrays are written in field order. Reordering these lines without changing
		/// ParseBinaryStream would, in particular, swap the contents of the two MissingInfo lists.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.missingMounted.ToBinaryStream(writer);
				this.missingDevice.ToBinaryStream(writer);
				this.incorrectMountedDevices.ToBinaryStream(writer);
				this.incorrectLocalProcessInfo.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// The UnPack overload for each call follows from the field's type, but the first
				// two reads are told apart only by their position.
				Globals.UnPack(reader, out this.missingMounted);
				Globals.UnPack(reader, out this.missingDevice);
				Globals.UnPack(reader, out this.incorrectMountedDevices);
				Globals.UnPack(reader, out this.incorrectLocalProcessInfo);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 7 GetProtocolVersions
	/// <summary>
	/// Request for command 7; like command 6, it carries no fields.
	/// </summary>
	[Request]
	internal class GetProtocolVersions_Request : DeviceRequest<GetProtocolVersions_Request>
	{
		public const byte Id = 7;

		public GetProtocolVersions_Request() : base()
		{
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetProtocolVersions"; 
			}
		}

		#region File: CommandId 7 GetProtocolVersions

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		/// <summary>
		/// Writes nothing, because the request has no payload.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Marks the request Complete without reading from the stream.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 7 GetProtocolVersions
	/// <summary>
	/// Reply to command 7, holding one array of ProtocolVersion entries.
	/// </summary>
	[Response]
	internal class GetProtocolVersions_Response : DeviceResponse<GetProtocolVersions_Response>
	{
		public ProtocolVersion[] Versions 
		{ 
			get { return this.versions; } 
			set { this.versions = value; }
		}
		private TArray<ProtocolVersion> versions = new TArray<ProtocolVersion>();

		public const byte Id = 7;

		public GetProtocolVersions_Response() : base()
		{
		}

		public GetProtocolVersions_Response(TArray<ProtocolVersion> versions) : base()
		{
			this.versions = versions;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetProtocolVersions"; 
			}
		}

		#region File: CommandId 7 GetProtocolVersions

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		/// <summary>
		/// Serializes the versions array as the whole payload.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.versions.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Replaces the versions field with the decoded array before marking the message
				// Complete.
				Globals.UnPack(reader, out this.versions);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 8 GetTransitionErrors
	/// <summary>
	/// Request for command 8, naming one device by a TU8 type and a TU32 serial. Commands 9 and 10
	/// use the same two-field layout in the same order.
	/// </summary>
	[Request]
	internal class GetTransitionErrors_Request : DeviceRequest<GetTransitionErrors_Request>
	{
		public TU8 DeviceType 
		{ 
			get { return this.deviceType; } 
			set { this.deviceType = value; }
		}
		/// <summary>
		/// Written before deviceSerial; the request's parse and write methods both depend on this
		/// position.
		/// </summary>
		private TU8 deviceType = new TU8();

		public TU32 DeviceSerial 
		{ 
			get { return this.deviceSerial; } 
			set { this.deviceSerial = value; }
		}
		private TU32 deviceSerial = new TU32();

		public const byte Id = 8;

		public GetTransitionErrors_Request() : base()
		{
		}

		/// <summary>
		/// Assigns both identifying fields. The parameterless constructor leaves them as fresh TU8
		/// and TU32 instances instead.
		/// </summary>
		public GetTransitionErrors_Request(TU8 deviceType, TU32 deviceSerial) : base()
		{
			this.deviceType = deviceType;
			this.deviceSerial = deviceSerial;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetTransitionErrors"; 
			}
		}

		#region File: CommandId 8 GetTransitionErrors

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		/// <summary>
		/// Writes the type, then the serial, in the same order as the fields are declared.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.deviceType.ToBinaryStream(writer);
				this.deviceSerial.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Reads the type first and the serial second, matching ToBinaryStream.
				Globals.UnPack(reader, out this.deviceType);
				Globals.UnPack(reader, out this.deviceSerial);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 8 GetTransitionErrors
	/// <summary>
	/// Reply to command 8, holding an array of DeviceTransitionErrors exposed as
	/// DevicesTransitionErrors.
	/// </summary>
	[Response]
	internal class GetTransitionErrors_Response : DeviceResponse<GetTransitionErrors_Response>
	{
		public DeviceTransitionErrors[] DevicesTransitionErrors 
		{ 
			get { return this.devicesTransitionErrors; } 
			set { this.devicesTransitionErrors = value; }
		}
		private TArray<DeviceTransitionErrors> devicesTransitionErrors = new TArray<DeviceTransitionErrors>();

		public const byte Id = 8;

		public GetTransitionErrors_Response() : base()
		{
		}

		public GetTransitionErrors_Response(TArray<DeviceTransitionErrors> devicesTransitionErrors) : base()
		{
			this.devicesTransitionErrors = devicesTransitionErrors;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetTransitionErrors"; 
			}
		}

		#region File: CommandId 8 GetTransitionErrors

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The single array is the entire payload of this response.
				this.devicesTransitionErrors.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Decodes the array, replacing the empty default, then marks the message Complete.
				Globals.UnPack(reader, out this.devicesTransitionErrors);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 9 ClearTransitionError
	/// <summary>
	/// Request for command 9, addressing a device by the same type-and-serial pair as commands 8
	/// and 10.
	/// </summary>
	[Request]
	internal class ClearTransitionError_Request : DeviceRequest<ClearTransitionError_Request>
	{
		public TU8 DeviceType 
		{ 
			get { return this.deviceType; } 
			set { this.deviceType = value; }
		}
		private TU8 deviceType = new TU8();

		public TU32 DeviceSerial 
		{ 
			get { return this.deviceSerial; } 
			set { this.deviceSerial = value; }
		}
		private TU32 deviceSerial = new TU32();

		public const byte Id = 9;

		public ClearTransitionError_Request() : base()
		{
		}

		public ClearTransitionError_Request(TU8 deviceType, TU32 deviceSerial) : base()
		{
			this.deviceType = deviceType;
			this.deviceSerial = deviceSerial;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "ClearTransitionError"; 
			}
		}

		#region File: CommandId 9 ClearTransitionError

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Same five-field-free layout as the other device requests: type first, then
				// serial.
				this.deviceType.ToBinaryStream(writer);
				this.deviceSerial.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.deviceType);
				// The serial is read second; reading it first would misalign the stream, because
				// the two fields differ in type.
				Globals.UnPack(reader, out this.deviceSerial);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 9 ClearTransitionError
	/// <summary>
	/// Reply to command 9, listing the DeviceInstance entries returned as ClearedDevices.
	/// </summary>
	[Response]
	internal class ClearTransitionError_Response : DeviceResponse<ClearTransitionError_Response>
	{
		public DeviceInstance[] ClearedDevices 
		{ 
			get { return this.clearedDevices; } 
			set { this.clearedDevices = value; }
		}
		private TArray<DeviceInstance> clearedDevices = new TArray<DeviceInstance>();

		public const byte Id = 9;

		public ClearTransitionError_Response() : base()
		{
		}

		public ClearTransitionError_Response(TArray<DeviceInstance> clearedDevices) : base()
		{
			this.clearedDevices = clearedDevices;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "ClearTransitionError"; 
			}
		}

		#region File: CommandId 9 ClearTransitionError

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Writes the cleared-device array as the only field.
				this.clearedDevices.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Decodes the array into clearedDevices, then marks the message Complete.
				Globals.UnPack(reader, out this.clearedDevices);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 10 GetDeviceHandlerStates
	/// <summary>
	/// Request for command 10, again identifying the target by device type and serial.
	/// </summary>
	[Request]
	internal class GetDeviceHandlerStates_Request : DeviceRequest<GetDeviceHandlerStates_Request>
	{
		public TU8 DeviceType 
		{ 
			get { return this.deviceType; } 
			set { this.deviceType = value; }
		}
		private TU8 deviceType = new TU8();

		public TU32 DeviceSerial 
		{ 
			get { return this.deviceSerial; } 
			set { this.deviceSerial = value; }
		}
		private TU32 deviceSerial = new TU32();

		public const byte Id = 10;

		public GetDeviceHandlerStates_Request() : base()
		{
		}

		public GetDeviceHandlerStates_Request(TU8 deviceType, TU32 deviceSerial) : base()
		{
			this.deviceType = deviceType;
			this.deviceSerial = deviceSerial;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetDeviceHandlerStates"; 
			}
		}

		#region File: CommandId 10 GetDeviceHandlerStates

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Type is written before serial, and ParseBinaryStream reads them back in that
				// order.
				this.deviceType.ToBinaryStream(writer);
				this.deviceSerial.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.deviceType);
				// Completes the type-then-serial read; Parsed changes only after both values are
				// in place.
				Globals.UnPack(reader, out this.deviceSerial);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 10 GetDeviceHandlerStates
	/// <summary>
	/// Reply to command 10, carrying an array of DeviceHandlerInfo exposed as DeviceHandlerStates.
	/// </summary>
	[Response]
	internal class GetDeviceHandlerStates_Response : DeviceResponse<GetDeviceHandlerStates_Response>
	{
		public DeviceHandlerInfo[] DeviceHandlerStates 
		{ 
			get { return this.deviceHandlerStates; } 
			set { this.deviceHandlerStates = value; }
		}
		private TArray<DeviceHandlerInfo> deviceHandlerStates = new TArray<DeviceHandlerInfo>();

		public const byte Id = 10;

		public GetDeviceHandlerStates_Response() : base()
		{
		}

		public GetDeviceHandlerStates_Response(TArray<DeviceHandlerInfo> deviceHandlerStates) : base()
		{
			this.deviceHandlerStates = deviceHandlerStates;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetDeviceHandlerStates"; 
			}
		}

		#region File: CommandId 10 GetDeviceHandlerStates

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The DeviceHandlerInfo array is the whole payload.
				this.deviceHandlerStates.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Decodes the handler states array and replaces the default empty instance.
				Globals.UnPack(reader, out this.deviceHandlerStates);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion


	#region CommandId 11 GetInternalCapabilitiesV2
	/// <summary>
	/// Request for command 11; it has no fields, so only its id reaches the device.
	/// </summary>
	[Request]
	internal class GetInternalCapabilitiesV2_Request : DeviceRequest<GetInternalCapabilitiesV2_Request>
	{
		public const byte Id = 11;

		public GetInternalCapabilitiesV2_Request() : base()
		{
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetInternalCapabilitiesV2"; 
			}
		}

		#region File: CommandId 11 GetInternalCapabilitiesV2

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		/// <summary>
		/// Writes nothing, for the same reason as the other field-less requests.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Marks the request Complete without reading; there is no payload to decode.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

	#region CommandId 11 GetInternalCapabilitiesV2
	/// <summary>
	/// Reply to command 11, holding an array of CapabilityV2 entries exposed as InternalCaps.
	/// </summary>
	[Response]
	internal class GetInternalCapabilitiesV2_Response : DeviceResponse<GetInternalCapabilitiesV2_Response>
	{
		public CapabilityV2[] InternalCaps 
		{ 
			get { return this.internalCaps; } 
			set { this.internalCaps = value; }
		}
		private TArray<CapabilityV2> internalCaps = new TArray<CapabilityV2>();

		public const byte Id = 11;

		public GetInternalCapabilitiesV2_Response() : base()
		{
		}

		public GetInternalCapabilitiesV2_Response(TArray<CapabilityV2> internalCaps) : base()
		{
			this.internalCaps = internalCaps;
		}

		[DefaultValue(false)]
		public override bool IsInternal 
		{ 
			get
			{
				return false;
			}
		}

		public override byte Func_Id 
		{
			get
			{
				return Id;
			}
		}

		public override string Func_Name 
		{ 
			get
			{ 
				return "GetInternalCapabilitiesV2"; 
			}
		}

		#region File: CommandId 11 GetInternalCapabilitiesV2

		public override byte Func_InterfaceId 
		{
			get
			{
				return (byte) 254;
			}
		}

		public override TU16 DefaultTimeOut
		{
			get 
			{
				return (ushort) 2;
			}
		}

		#endregion

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Serializes the capability array as the only field of this response.
				this.internalCaps.ToBinaryStream(writer);
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Decodes the capability array, then sets Complete. An exception from UnPack skips
				// that line and lands in the catch, which sets Failed instead.
				Globals.UnPack(reader, out this.internalCaps);
				this.Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}

	}
	#endregion

}
