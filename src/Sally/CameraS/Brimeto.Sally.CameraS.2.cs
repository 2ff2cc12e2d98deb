/*
 * Defines request and response message pairs for camera operations: collimation calibration, image
 * orientation, still capture, video start and a plummet rotation-center correction. Each class
 * holds its payload in private fields behind plain properties and reports fixed identifiers
 * through overrides. ToBinaryStream writes the fields to a BinaryWriter in a fixed order, and
 * ParseBinaryStream reads them back in that same order, so the order is the wire layout. A request
 * and its response share one Func_Id and every class here returns Func_InterfaceId 27. Parsing
 * ends by setting Parsed to Complete, or sets it to Failed and rethrows.
 */
#pragma warning disable 1591

namespace Brimeto.Sally.CameraS {
	
	
	/// <summary>
	/// CalculateCameraCollimationCalibration request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class CalculateCameraCollimationCalibration_Request : global::Brimeto.Types.Devices.DeviceRequest<CalculateCameraCollimationCalibration_Request> {
		
		/// <summary>
		/// First field on the wire for this request: written as an enum through
		/// CalrivoSerializeRoot.WriteEnum, before either angle measurement.
		/// </summary>
		private global::Brimeto.Sally.CameraS.CameraId cameraId;
		
		/// <summary>
		/// Serialized by the SphericalAngle's own ToBinaryStream and restored through
		/// Globals.UnPack; F1 always comes before F2 on both write and read.
		/// </summary>
		private global::Brimeto.Sally.InstrumentManager.SphericalAngle measurementF1;
		
		private global::Brimeto.Sally.InstrumentManager.SphericalAngle measurementF2;
		
		/// <summary>
		/// Must equal the value Func_Id returns and the Id of
		/// CalculateCameraCollimationCalibration_Response. Both classes in the pair use 18, so
		/// changing one number means changing all four places.
		/// </summary>
		public const byte Id = ((byte)(18));
		
		/// <summary>
		/// Gives every field a value so ToBinaryStream works on a fresh instance. A request sent
		/// without setting CameraId carries IllegalCameraId on the wire.
		/// </summary>
		public CalculateCameraCollimationCalibration_Request() : 
				base() {
			this.cameraId = global::Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
			this.measurementF1 = new global::Brimeto.Sally.InstrumentManager.SphericalAngle();
			this.measurementF2 = new global::Brimeto.Sally.InstrumentManager.SphericalAngle();
		}
		
		/// <summary>
		/// Stores the arguments as given, with no check of camera or angle values.
		/// </summary>
		public CalculateCameraCollimationCalibration_Request(global::Brimeto.Sally.CameraS.CameraId cameraId, global::Brimeto.Sally.InstrumentManager.SphericalAngle measurementF1, global::Brimeto.Sally.InstrumentManager.SphericalAngle measurementF2) : 
				base() {
			this.cameraId = cameraId;
			this.measurementF1 = measurementF1;
			this.measurementF2 = measurementF2;
		}
		
		public global::Brimeto.Sally.CameraS.CameraId CameraId {
			get {
				return this.cameraId;
			}
			set {
				this.cameraId = value;
			}
		}
		
		public global::Brimeto.Sally.InstrumentManager.SphericalAngle MeasurementF1 {
			get {
				return this.measurementF1;
			}
			set {
				this.measurementF1 = value;
			}
		}
		
		public global::Brimeto.Sally.InstrumentManager.SphericalAngle MeasurementF2 {
			get {
				return this.measurementF2;
			}
			set {
				this.measurementF2 = value;
			}
		}
		
		/// <summary>
		/// The getter always returns false, which matches the DefaultValueAttribute(false) on it.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		/// <summary>
		/// Duplicates the const Id above; the two must stay equal.
		/// </summary>
		public override byte Func_Id {
			get {
				return 18;
			}
		}
		
		public override string Func_Name {
			get {
				return "CalculateCameraCollimationCalibration";
			}
		}
		
		/// <summary>
		/// Same interface number as every other class in this file, so all of these messages share
		/// one interface.
		/// </summary>
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		/// <summary>
		/// Calibration, orientation and plummet messages return 0 here; the capture and video
		/// messages return 10.
		/// </summary>
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Wire layout is cameraId, then measurementF1, then measurementF2. ParseBinaryStream reads
		/// the same sequence, so reordering either method alone shifts every later field. The catch
		/// rethrows unchanged, so a failure after the first write leaves the earlier bytes already
		/// in the writer.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				this.measurementF1.ToBinaryStream(writer);
				this.measurementF2.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads fields in exactly the order ToBinaryStream writes them, overwriting the current
		/// field values one by one.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.cameraId = ((global::Brimeto.Sally.CameraS.CameraId)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.CameraId>(reader)));
				global::Brimeto.Types.Globals.UnPack(reader, out this.measurementF1);
				global::Brimeto.Types.Globals.UnPack(reader, out this.measurementF2);
				// Reached only after all three fields were read without an exception.
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				// Marks the message Failed and rethrows. Fields read before the failing step keep
				// their new values: if unpacking measurementF2 throws, cameraId and measurementF1
				// already hold data from the stream.
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// CalculateCameraCollimationCalibration response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class CalculateCameraCollimationCalibration_Response : global::Brimeto.Types.Devices.DeviceResponse<CalculateCameraCollimationCalibration_Response> {
		
		/// <summary>
		/// First of the two TD64 results; written and read before newVa.
		/// </summary>
		private global::Brimeto.Types.TD64 newHa;
		
		private global::Brimeto.Types.TD64 newVa;
		
		public const byte Id = ((byte)(18));
		
		/// <summary>
		/// Starts both results as new TD64 values, so an instance that was never parsed still
		/// serializes.
		/// </summary>
		public CalculateCameraCollimationCalibration_Response() : 
				base() {
			this.newHa = new global::Brimeto.Types.TD64();
			this.newVa = new global::Brimeto.Types.TD64();
		}
		
		/// <summary>
		/// Stores both values unchanged.
		/// </summary>
		public CalculateCameraCollimationCalibration_Response(global::Brimeto.Types.TD64 newHa, global::Brimeto.Types.TD64 newVa) : 
				base() {
			this.newHa = newHa;
			this.newVa = newVa;
		}
		
		public global::Brimeto.Types.TD64 NewHa {
			get {
				return this.newHa;
			}
			set {
				this.newHa = value;
			}
		}
		
		public global::Brimeto.Types.TD64 NewVa {
			get {
				return this.newVa;
			}
			set {
				this.newVa = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 18;
			}
		}
		
		public override string Func_Name {
			get {
				return "CalculateCameraCollimationCalibration";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Payload is just newHa then newVa, with no camera id, so the reply relies on its request
		/// to say which camera it belongs to.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				this.newHa.ToBinaryStream(writer);
				this.newVa.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Same order as ToBinaryStream. A failure while reading newVa leaves newHa already
		/// replaced.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				global::Brimeto.Types.Globals.UnPack(reader, out this.newHa);
				global::Brimeto.Types.Globals.UnPack(reader, out this.newVa);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// SetCameraCollimationCalibration request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class SetCameraCollimationCalibration_Request : global::Brimeto.Types.Devices.DeviceRequest<SetCameraCollimationCalibration_Request> {
		
		/// <summary>
		/// Written first as an enum, ahead of the two TD64 values.
		/// </summary>
		private global::Brimeto.Sally.CameraS.CameraId cameraId;
		
		/// <summary>
		/// Same type and wire position, relative to newVa, as the NewHa returned by
		/// CalculateCameraCollimationCalibration_Response, so the values from that response can be
		/// passed straight into this request's constructor.
		/// </summary>
		private global::Brimeto.Types.TD64 newHa;
		
		private global::Brimeto.Types.TD64 newVa;
		
		/// <summary>
		/// Paired with SetCameraCollimationCalibration_Response, which uses the same value.
		/// </summary>
		public const byte Id = ((byte)(19));
		
		/// <summary>
		/// CameraId defaults to IllegalCameraId and both TD64 values start new.
		/// </summary>
		public SetCameraCollimationCalibration_Request() : 
				base() {
			this.cameraId = global::Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
			this.newHa = new global::Brimeto.Types.TD64();
			this.newVa = new global::Brimeto.Types.TD64();
		}
		
		/// <summary>
		/// Stores the arguments unchanged; nothing checks that newHa and newVa came from a
		/// calculate response.
		/// </summary>
		public SetCameraCollimationCalibration_Request(global::Brimeto.Sally.CameraS.CameraId cameraId, global::Brimeto.Types.TD64 newHa, global::Brimeto.Types.TD64 newVa) : 
				base() {
			this.cameraId = cameraId;
			this.newHa = newHa;
			this.newVa = newVa;
		}
		
		public global::Brimeto.Sally.CameraS.CameraId CameraId {
			get {
				return this.cameraId;
			}
			set {
				this.cameraId = value;
			}
		}
		
		public global::Brimeto.Types.TD64 NewHa {
			get {
				return this.newHa;
			}
			set {
				this.newHa = value;
			}
		}
		
		public global::Brimeto.Types.TD64 NewVa {
			get {
				return this.newVa;
			}
			set {
				this.newVa = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 19;
			}
		}
		
		public override string Func_Name {
			get {
				return "SetCameraCollimationCalibration";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Layout is cameraId, newHa, newVa; it is the calculate response's two-value payload with
		/// a camera enum in front.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				this.newHa.ToBinaryStream(writer);
				this.newVa.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the enum, then the two TD64 values, in write order; on failure the fields read so
		/// far keep their new values.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.cameraId = ((global::Brimeto.Sally.CameraS.CameraId)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.CameraId>(reader)));
				global::Brimeto.Types.Globals.UnPack(reader, out this.newHa);
				global::Brimeto.Types.Globals.UnPack(reader, out this.newVa);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// SetCameraCollimationCalibration response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class SetCameraCollimationCalibration_Response : global::Brimeto.Types.Devices.DeviceResponse<SetCameraCollimationCalibration_Response> {
		
		/// <summary>
		/// Has no payload fields; only the identifiers and parse status matter for this reply.
		/// </summary>
		public const byte Id = ((byte)(19));
		
		/// <summary>
		/// Nothing to initialize because the message carries no fields.
		/// </summary>
		public SetCameraCollimationCalibration_Response() : 
				base() {
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 19;
			}
		}
		
		public override string Func_Name {
			get {
				return "SetCameraCollimationCalibration";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Writes nothing: the reply has an empty payload.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
		}
		
		/// <summary>
		/// Reads no bytes from the reader and sets Parsed to Complete; any bytes left in the reader
		/// are not consumed here.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// SetImageOrientationMode request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class SetImageOrientationMode_Request : global::Brimeto.Types.Devices.DeviceRequest<SetImageOrientationMode_Request> {
		
		/// <summary>
		/// First enum on the wire, before mode.
		/// </summary>
		private global::Brimeto.Sally.CameraS.CameraId cameraId;
		
		/// <summary>
		/// Second enum on the wire, written through the same WriteEnum helper as cameraId.
		/// </summary>
		private global::Brimeto.Sally.CameraS.ImageOrientationMode mode;
		
		public const byte Id = ((byte)(20));
		
		/// <summary>
		/// Default mode is Automatic; CameraId still starts as IllegalCameraId.
		/// </summary>
		public SetImageOrientationMode_Request() : 
				base() {
			this.cameraId = global::Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
			this.mode = global::Brimeto.Sally.CameraS.ImageOrientationMode.Automatic;
		}
		
		/// <summary>
		/// Stores camera and mode without checking them.
		/// </summary>
		public SetImageOrientationMode_Request(global::Brimeto.Sally.CameraS.CameraId cameraId, global::Brimeto.Sally.CameraS.ImageOrientationMode mode) : 
				base() {
			this.cameraId = cameraId;
			this.mode = mode;
		}
		
		public global::Brimeto.Sally.CameraS.CameraId CameraId {
			get {
				return this.cameraId;
			}
			set {
				this.cameraId = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.ImageOrientationMode Mode {
			get {
				return this.mode;
			}
			set {
				this.mode = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 20;
			}
		}
		
		public override string Func_Name {
			get {
				return "SetImageOrientationMode";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Payload is two enums: cameraId first, then mode. Both go through WriteEnum, so their
		/// encoded size is whatever that helper uses for each enum type.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.ImageOrientationMode>(this.mode, writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the two enums in write order; if reading mode throws, cameraId already holds the
		/// parsed value.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.cameraId = ((global::Brimeto.Sally.CameraS.CameraId)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.CameraId>(reader)));
				this.mode = ((global::Brimeto.Sally.CameraS.ImageOrientationMode)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.ImageOrientationMode>(reader)));
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// SetImageOrientationMode response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class SetImageOrientationMode_Response : global::Brimeto.Types.Devices.DeviceResponse<SetImageOrientationMode_Response> {
		
		/// <summary>
		/// Same value as SetImageOrientationMode_Request.Id; this reply carries no fields.
		/// </summary>
		public const byte Id = ((byte)(20));
		
		/// <summary>
		/// No fields to initialize.
		/// </summary>
		public SetImageOrientationMode_Response() : 
				base() {
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 20;
			}
		}
		
		public override string Func_Name {
			get {
				return "SetImageOrientationMode";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Empty payload: nothing is written.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
		}
		
		/// <summary>
		/// Marks the reply Complete without reading anything from the reader.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// CaptureImageAuto2 request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class CaptureImageAuto2_Request : global::Brimeto.Types.Devices.DeviceRequest<CaptureImageAuto2_Request> {
		
		/// <summary>
		/// The only payload field of this request.
		/// </summary>
		private global::Brimeto.Sally.CameraS.CameraId cameraId;
		
		public const byte Id = ((byte)(21));
		
		/// <summary>
		/// Leaves CameraId at IllegalCameraId until a caller sets it.
		/// </summary>
		public CaptureImageAuto2_Request() : 
				base() {
			this.cameraId = global::Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
		}
		
		public CaptureImageAuto2_Request(global::Brimeto.Sally.CameraS.CameraId cameraId) : 
				base() {
			this.cameraId = cameraId;
		}
		
		public global::Brimeto.Sally.CameraS.CameraId CameraId {
			get {
				return this.cameraId;
			}
			set {
				this.cameraId = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 21;
			}
		}
		
		public override string Func_Name {
			get {
				return "CaptureImageAuto2";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		/// <summary>
		/// Returns 10 instead of 0 like the calibration messages; the response of this pair returns
		/// the same value.
		/// </summary>
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(10));
			}
		}
		
		/// <summary>
		/// Writes a single enum; the request has no other payload.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the one enum and marks the message Complete.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.cameraId = ((global::Brimeto.Sally.CameraS.CameraId)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.CameraId>(reader)));
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// CaptureImageAuto2 response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class CaptureImageAuto2_Response : global::Brimeto.Types.Devices.DeviceResponse<CaptureImageAuto2_Response> {
		
		/// <summary>
		/// First field of the reply, written by TStringA's own ToBinaryStream.
		/// </summary>
		private global::Brimeto.Types.TStringA imageFileName;
		
		/// <summary>
		/// Starts as FileArea.None until set or parsed; sent as an enum after the file name.
		/// </summary>
		private global::Brimeto.Core.FileTransfer.FileArea fileArea;
		
		/// <summary>
		/// Third on the wire, after the file name and area.
		/// </summary>
		private global::Brimeto.Sally.CameraS.ImgProperties2 imgProperties;
		
		/// <summary>
		/// Last field on the wire. It appears only in this Auto2 reply;
		/// CaptureImageManual2_Response has no such field and ends after imgProperties.
		/// </summary>
		private global::Brimeto.Sally.CameraS.ExposureSettings exposureSettings;
		
		public const byte Id = ((byte)(21));
		
		/// <summary>
		/// Gives every field a value: an empty-constructed name, FileArea.None, and new property
		/// and exposure objects.
		/// </summary>
		public CaptureImageAuto2_Response() : 
				base() {
			this.imageFileName = new global::Brimeto.Types.TStringA();
			this.fileArea = global::Brimeto.Core.FileTransfer.FileArea.None;
			this.imgProperties = new global::Brimeto.Sally.CameraS.ImgProperties2();
			this.exposureSettings = new global::Brimeto.Sally.CameraS.ExposureSettings();
		}
		
		/// <summary>
		/// Stores all four arguments unchanged.
		/// </summary>
		public CaptureImageAuto2_Response(global::Brimeto.Types.TStringA imageFileName, global::Brimeto.Core.FileTransfer.FileArea fileArea, global::Brimeto.Sally.CameraS.ImgProperties2 imgProperties, global::Brimeto.Sally.CameraS.ExposureSettings exposureSettings) : 
				base() {
			this.imageFileName = imageFileName;
			this.fileArea = fileArea;
			this.imgProperties = imgProperties;
			this.exposureSettings = exposureSettings;
		}
		
		public global::Brimeto.Types.TStringA ImageFileName {
			get {
				return this.imageFileName;
			}
			set {
				this.imageFileName = value;
			}
		}
		
		public global::Brimeto.Core.FileTransfer.FileArea FileArea {
			get {
				return this.fileArea;
			}
			set {
				this.fileArea = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.ImgProperties2 ImgProperties {
			get {
				return this.imgProperties;
			}
			set {
				this.imgProperties = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.ExposureSettings ExposureSettings {
			get {
				return this.exposureSettings;
			}
			set {
				this.exposureSettings = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 21;
			}
		}
		
		public override string Func_Name {
			get {
				return "CaptureImageAuto2";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(10));
			}
		}
		
		/// <summary>
		/// Wire layout is imageFileName, fileArea, imgProperties, exposureSettings. It matches
		/// CaptureImageManual2_Response for the first three fields and adds exposureSettings at the
		/// end.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				this.imageFileName.ToBinaryStream(writer);
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Core.FileTransfer.FileArea>(this.fileArea, writer);
				this.imgProperties.ToBinaryStream(writer);
				this.exposureSettings.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the four fields in the same order. A failure while reading exposureSettings leaves
		/// the name, area and properties already replaced.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				global::Brimeto.Types.Globals.UnPack(reader, out this.imageFileName);
				this.fileArea = ((global::Brimeto.Core.FileTransfer.FileArea)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Core.FileTransfer.FileArea>(reader)));
				global::Brimeto.Types.Globals.UnPack(reader, out this.imgProperties);
				global::Brimeto.Types.Globals.UnPack(reader, out this.exposureSettings);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// CaptureImageManual2 request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class CaptureImageManual2_Request : global::Brimeto.Types.Devices.DeviceRequest<CaptureImageManual2_Request> {
		
		/// <summary>
		/// First on the wire, before the timestamp and the capture settings.
		/// </summary>
		private global::Brimeto.Sally.CameraS.CameraId cameraId;
		
		/// <summary>
		/// Second on the wire; serialized by TSyncTime's own ToBinaryStream.
		/// </summary>
		private global::Brimeto.Core.CommonTypes.TSyncTime timeStamp;
		
		/// <summary>
		/// A TD32 built from a float; the default constructor sets it to 1.
		/// </summary>
		private global::Brimeto.Types.TD32 exposure;
		
		/// <summary>
		/// A TU32 built from a uint; the default constructor sets it to 100.
		/// </summary>
		private global::Brimeto.Types.TU32 gain;
		
		/// <summary>
		/// Last of the five fields on the wire.
		/// </summary>
		private global::Brimeto.Sally.CameraS.WhiteBalance whiteBalance;
		
		public const byte Id = ((byte)(22));
		
		/// <summary>
		/// Unlike the other requests, this default constructor sets explicit starting values for
		/// exposure and gain rather than empty ones; timeStamp and whiteBalance start as new
		/// objects.
		/// </summary>
		public CaptureImageManual2_Request() : 
				base() {
			this.cameraId = global::Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
			this.timeStamp = new global::Brimeto.Core.CommonTypes.TSyncTime();
			this.exposure = new global::Brimeto.Types.TD32(((float)(1)));
			this.gain = new global::Brimeto.Types.TU32(((uint)(100)));
			this.whiteBalance = new global::Brimeto.Sally.CameraS.WhiteBalance();
		}
		
		/// <summary>
		/// Stores all five arguments as given; nothing checks exposure or gain values.
		/// </summary>
		public CaptureImageManual2_Request(global::Brimeto.Sally.CameraS.CameraId cameraId, global::Brimeto.Core.CommonTypes.TSyncTime timeStamp, global::Brimeto.Types.TD32 exposure, global::Brimeto.Types.TU32 gain, global::Brimeto.Sally.CameraS.WhiteBalance whiteBalance) : 
				base() {
			this.cameraId = cameraId;
			this.timeStamp = timeStamp;
			this.exposure = exposure;
			this.gain = gain;
			this.whiteBalance = whiteBalance;
		}
		
		public global::Brimeto.Sally.CameraS.CameraId CameraId {
			get {
				return this.cameraId;
			}
			set {
				this.cameraId = value;
			}
		}
		
		public global::Brimeto.Core.CommonTypes.TSyncTime TimeStamp {
			get {
				return this.timeStamp;
			}
			set {
				this.timeStamp = value;
			}
		}
		
		public global::Brimeto.Types.TD32 Exposure {
			get {
				return this.exposure;
			}
			set {
				this.exposure = value;
			}
		}
		
		public global::Brimeto.Types.TU32 Gain {
			get {
				return this.gain;
			}
			set {
				this.gain = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.WhiteBalance WhiteBalance {
			get {
				return this.whiteBalance;
			}
			set {
				this.whiteBalance = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 22;
			}
		}
		
		public override string Func_Name {
			get {
				return "CaptureImageManual2";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(10));
			}
		}
		
		/// <summary>
		/// Wire layout is cameraId, timeStamp, exposure, gain, whiteBalance. ParseBinaryStream must
		/// read the same five fields in the same order.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				this.timeStamp.ToBinaryStream(writer);
				this.exposure.ToBinaryStream(writer);
				this.gain.ToBinaryStream(writer);
				this.whiteBalance.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the five fields in write order. If whiteBalance fails to unpack, the first four
		/// fields already hold stream data and Parsed is Failed.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.cameraId = ((global::Brimeto.Sally.CameraS.CameraId)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.CameraId>(reader)));
				global::Brimeto.Types.Globals.UnPack(reader, out this.timeStamp);
				global::Brimeto.Types.Globals.UnPack(reader, out this.exposure);
				global::Brimeto.Types.Globals.UnPack(reader, out this.gain);
				global::Brimeto.Types.Globals.UnPack(reader, out this.whiteBalance);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// CaptureImageManual2 response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class CaptureImageManual2_Response : global::Brimeto.Types.Devices.DeviceResponse<CaptureImageManual2_Response> {
		
		/// <summary>
		/// Same first field as in CaptureImageAuto2_Response.
		/// </summary>
		private global::Brimeto.Types.TStringA imageFileName;
		
		private global::Brimeto.Core.FileTransfer.FileArea fileArea;
		
		private global::Brimeto.Sally.CameraS.ImgProperties2 imgProperties;
		
		/// <summary>
		/// Shares value 22 with CaptureImageManual2_Request.
		/// </summary>
		public const byte Id = ((byte)(22));
		
		/// <summary>
		/// Same starting values as the Auto2 reply, minus the exposure settings.
		/// </summary>
		public CaptureImageManual2_Response() : 
				base() {
			this.imageFileName = new global::Brimeto.Types.TStringA();
			this.fileArea = global::Brimeto.Core.FileTransfer.FileArea.None;
			this.imgProperties = new global::Brimeto.Sally.CameraS.ImgProperties2();
		}
		
		/// <summary>
		/// Stores the three arguments unchanged.
		/// </summary>
		public CaptureImageManual2_Response(global::Brimeto.Types.TStringA imageFileName, global::Brimeto.Core.FileTransfer.FileArea fileArea, global::Brimeto.Sally.CameraS.ImgProperties2 imgProperties) : 
				base() {
			this.imageFileName = imageFileName;
			this.fileArea = fileArea;
			this.imgProperties = imgProperties;
		}
		
		public global::Brimeto.Types.TStringA ImageFileName {
			get {
				return this.imageFileName;
			}
			set {
				this.imageFileName = value;
			}
		}
		
		public global::Brimeto.Core.FileTransfer.FileArea FileArea {
			get {
				return this.fileArea;
			}
			set {
				this.fileArea = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.ImgProperties2 ImgProperties {
			get {
				return this.imgProperties;
			}
			set {
				this.imgProperties = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 22;
			}
		}
		
		public override string Func_Name {
			get {
				return "CaptureImageManual2";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(10));
			}
		}
		
		/// <summary>
		/// Writes three fields: imageFileName, fileArea, imgProperties. There is no
		/// exposure-settings field, unlike the Auto2 reply.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				this.imageFileName.ToBinaryStream(writer);
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Core.FileTransfer.FileArea>(this.fileArea, writer);
				this.imgProperties.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the same three fields in write order and then stops, so a stream holding an
		/// Auto2-style reply would leave its exposure settings unread.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				global::Brimeto.Types.Globals.UnPack(reader, out this.imageFileName);
				this.fileArea = ((global::Brimeto.Core.FileTransfer.FileArea)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Core.FileTransfer.FileArea>(reader)));
				global::Brimeto.Types.Globals.UnPack(reader, out this.imgProperties);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// StartVideo2 request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class StartVideo2_Request : global::Brimeto.Types.Devices.DeviceRequest<StartVideo2_Request> {
		
		/// <summary>
		/// Written first as an enum.
		/// </summary>
		private global::Brimeto.Sally.CameraS.CameraId cameraId;
		
		/// <summary>
		/// Second field on the wire; starts as a default TU32.
		/// </summary>
		private global::Brimeto.Types.TU32 zoom;
		
		public const byte Id = ((byte)(23));
		
		/// <summary>
		/// CameraId defaults to IllegalCameraId and zoom to a new TU32.
		/// </summary>
		public StartVideo2_Request() : 
				base() {
			this.cameraId = global::Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
			this.zoom = new global::Brimeto.Types.TU32();
		}
		
		/// <summary>
		/// Stores camera and zoom without range checks.
		/// </summary>
		public StartVideo2_Request(global::Brimeto.Sally.CameraS.CameraId cameraId, global::Brimeto.Types.TU32 zoom) : 
				base() {
			this.cameraId = cameraId;
			this.zoom = zoom;
		}
		
		public global::Brimeto.Sally.CameraS.CameraId CameraId {
			get {
				return this.cameraId;
			}
			set {
				this.cameraId = value;
			}
		}
		
		public global::Brimeto.Types.TU32 Zoom {
			get {
				return this.zoom;
			}
			set {
				this.zoom = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 23;
			}
		}
		
		public override string Func_Name {
			get {
				return "StartVideo2";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		/// <summary>
		/// Returns 10, the same value as the capture messages.
		/// </summary>
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(10));
			}
		}
		
		/// <summary>
		/// Wire layout is cameraId, then zoom.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				global::Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<global::Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
				this.zoom.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the enum, then zoom; if zoom fails to unpack, cameraId is already replaced.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.cameraId = ((global::Brimeto.Sally.CameraS.CameraId)(global::Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<global::Brimeto.Sally.CameraS.CameraId>(reader)));
				global::Brimeto.Types.Globals.UnPack(reader, out this.zoom);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// StartVideo2 response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class StartVideo2_Response : global::Brimeto.Types.Devices.DeviceResponse<StartVideo2_Response> {
		
		/// <summary>
		/// First field of the reply, handled as a TBlob by its own ToBinaryStream and by
		/// Globals.UnPack.
		/// </summary>
		private global::Brimeto.Types.TBlob header;
		
		/// <summary>
		/// Follows the header on the wire; the same ImgProperties2 type the capture replies carry.
		/// </summary>
		private global::Brimeto.Sally.CameraS.ImgProperties2 imgProperties;
		
		public const byte Id = ((byte)(23));
		
		/// <summary>
		/// Both fields start as new objects, so a fresh reply serializes an empty-constructed blob
		/// and properties.
		/// </summary>
		public StartVideo2_Response() : 
				base() {
			this.header = new global::Brimeto.Types.TBlob();
			this.imgProperties = new global::Brimeto.Sally.CameraS.ImgProperties2();
		}
		
		public StartVideo2_Response(global::Brimeto.Types.TBlob header, global::Brimeto.Sally.CameraS.ImgProperties2 imgProperties) : 
				base() {
			this.header = header;
			this.imgProperties = imgProperties;
		}
		
		public global::Brimeto.Types.TBlob Header {
			get {
				return this.header;
			}
			set {
				this.header = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.ImgProperties2 ImgProperties {
			get {
				return this.imgProperties;
			}
			set {
				this.imgProperties = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 23;
			}
		}
		
		public override string Func_Name {
			get {
				return "StartVideo2";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(10));
			}
		}
		
		/// <summary>
		/// Layout is header, then imgProperties.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				this.header.ToBinaryStream(writer);
				this.imgProperties.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads header before imgProperties; a failure on imgProperties leaves the new header in
		/// place.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				global::Brimeto.Types.Globals.UnPack(reader, out this.header);
				global::Brimeto.Types.Globals.UnPack(reader, out this.imgProperties);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// UpdateUserCorrectionOfPlummetRotationCenterVga request
	///</summary>
	[global::Brimeto.Types.Request()]
	internal class UpdateUserCorrectionOfPlummetRotationCenterVga_Request : global::Brimeto.Types.Devices.DeviceRequest<UpdateUserCorrectionOfPlummetRotationCenterVga_Request> {
		
		/// <summary>
		/// Unlike every other request in this file, this one carries no cameraId; its payload is
		/// only the two Pixel values.
		/// </summary>
		private global::Brimeto.Sally.CameraS.Pixel measurementF1;
		
		private global::Brimeto.Sally.CameraS.Pixel measurementF2;
		
		public const byte Id = ((byte)(24));
		
		/// <summary>
		/// Both Pixel fields start as new objects.
		/// </summary>
		public UpdateUserCorrectionOfPlummetRotationCenterVga_Request() : 
				base() {
			this.measurementF1 = new global::Brimeto.Sally.CameraS.Pixel();
			this.measurementF2 = new global::Brimeto.Sally.CameraS.Pixel();
		}
		
		/// <summary>
		/// Stores both Pixel values as given.
		/// </summary>
		public UpdateUserCorrectionOfPlummetRotationCenterVga_Request(global::Brimeto.Sally.CameraS.Pixel measurementF1, global::Brimeto.Sally.CameraS.Pixel measurementF2) : 
				base() {
			this.measurementF1 = measurementF1;
			this.measurementF2 = measurementF2;
		}
		
		public global::Brimeto.Sally.CameraS.Pixel MeasurementF1 {
			get {
				return this.measurementF1;
			}
			set {
				this.measurementF1 = value;
			}
		}
		
		public global::Brimeto.Sally.CameraS.Pixel MeasurementF2 {
			get {
				return this.measurementF2;
			}
			set {
				this.measurementF2 = value;
			}
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 24;
			}
		}
		
		public override string Func_Name {
			get {
				return "UpdateUserCorrectionOfPlummetRotationCenterVga";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		/// <summary>
		/// Returns 0, like the calibration messages.
		/// </summary>
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Payload is measurementF1 then measurementF2, each written by Pixel's own ToBinaryStream.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
			try {
				this.measurementF1.ToBinaryStream(writer);
				this.measurementF2.ToBinaryStream(writer);
			}
			catch (global::System.Exception ) {
				throw;
			}
		}
		
		/// <summary>
		/// Reads the two Pixel values in write order; if the second fails, the first already holds
		/// stream data.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				global::Brimeto.Types.Globals.UnPack(reader, out this.measurementF1);
				global::Brimeto.Types.Globals.UnPack(reader, out this.measurementF2);
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
	
	/// <summary>
	/// UpdateUserCorrectionOfPlummetRotationCenterVga response
	///</summary>
	[global::Brimeto.Types.Response()]
	internal class UpdateUserCorrectionOfPlummetRotationCenterVga_Response : global::Brimeto.Types.Devices.DeviceResponse<UpdateUserCorrectionOfPlummetRotationCenterVga_Response> {
		
		/// <summary>
		/// Matches the request's value 24; the reply has no payload fields.
		/// </summary>
		public const byte Id = ((byte)(24));
		
		/// <summary>
		/// No fields to initialize.
		/// </summary>
		public UpdateUserCorrectionOfPlummetRotationCenterVga_Response() : 
				base() {
		}
		
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		public override bool IsInternal {
			get {
				return false;
			}
		}
		
		public override byte Func_Id {
			get {
				return 24;
			}
		}
		
		public override string Func_Name {
			get {
				return "UpdateUserCorrectionOfPlummetRotationCenterVga";
			}
		}
		
		public override byte Func_InterfaceId {
			get {
				return 27;
			}
		}
		
		public override global::Brimeto.Types.TU16 DefaultTimeOut {
			get {
				return ((global::Brimeto.Types.TU16)(0));
			}
		}
		
		/// <summary>
		/// Empty payload: nothing is written.
		/// </summary>
		public override void ToBinaryStream(global::System.IO.BinaryWriter writer) {
		}
		
		/// <summary>
		/// Reads no bytes and marks the reply Complete.
		/// </summary>
		public override void ParseBinaryStream(global::System.IO.BinaryReader reader, int count) {
			try {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Complete;
			}
			catch (global::System.Exception ) {
				this.Parsed = global::Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}

#pragma warning restore 1591
