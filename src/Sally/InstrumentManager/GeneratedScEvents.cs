/*
 * Defines the events a device server sends on interface 14. Each event is a class that holds its
 * own fields and converts them to and from a binary payload. Every class reports a fixed function
 * id, a name and interface 14 through overrides of DeviceEventFromServer, and none of them is
 * internal. ToBinaryStream writes the fields in a fixed order and ParseBinaryStream reads them
 * back in that same order, so the two methods together define the wire layout and must change in
 * step. Parsing sets Parsed to Complete only after the last field is read, and sets it to Failed
 * before rethrowing any exception.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.FileTransfer;

namespace Brimeto.Sally.InstrumentManager
{
	/// <summary>
	/// Carries no fields. The id and interface alone signal this event, so its payload is empty in
	/// both directions.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class JoystickTurnComplete_Event : DeviceEventFromServer<JoystickTurnComplete_Event>
	{
		// Constants

		public const byte Id = 7;

		// Constructor

		public JoystickTurnComplete_Event()
		{
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			// Returns the class constant, so the type-level Id and the per-instance value cannot
			// differ. Every class in this file follows the same pattern.
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			// Hard-wired to false. The DefaultValue(false) attribute above matches this getter, so
			// anything reading the attribute sees the same value as the property.
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				// The name is the class name without its _Event suffix. This holds for every event
				// in this file.
				return "JoystickTurnComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				// The interface number together with Func_Id identifies the event. All classes
				// here return 14, and the ids 7 through 20 each appear exactly once, so a new
				// event on this interface needs an id that is not yet taken.
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Nothing is read, so the reader stays at its current position and the event is simply
		/// marked Complete.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// The bare throw rethrows the original exception with its stack trace intact,
				// after Parsed has already recorded the failure.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Reports scan progress as a file number, an estimation and a file name, which travel on the
	/// wire in that order.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class ScanUpdate_Event : DeviceEventFromServer<ScanUpdate_Event>
	{
		// In/Out Members

		private TU32 fileNr;
		/// <summary>
		/// A composite value that serializes itself through its own ToBinaryStream, like the TU32
		/// and TStringA fields around it.
		/// </summary>
		private ScanEstimation estimation;
		private TStringA fileName;

		// Constants

		public const byte Id = 8;

		// Constructors

		public ScanUpdate_Event()
		{
			// The default constructor gives every field a fresh empty object, so ToBinaryStream
			// has something to call on before any parse. ParseBinaryStream then overwrites all
			// three.
			this.fileNr = new TU32();
			this.estimation = new ScanEstimation();
			this.fileName = new TStringA();
		}

		/// <summary>
		/// Stores the given values as they are; nothing here validates them.
		/// </summary>
		public ScanUpdate_Event(TU32 fileNr, ScanEstimation estimation, TStringA fileName)
		{
			this.fileNr = fileNr;
			this.estimation = estimation;
			this.fileName = fileName;
		}

		// Properties

		public TU32 FileNr
		{
			get
			{
				return fileNr;
			}
			set
			{
				this.fileNr = value;
			}
		}

		public ScanEstimation Estimation
		{
			get
			{
				return estimation;
			}
			set
			{
				this.estimation = value;
			}
		}

		public TStringA FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				this.fileName = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "ScanUpdate";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The write order fileNr, estimation, fileName must match the read order in
				// ParseBinaryStream. Swapping the first two lines, for example, would make the
				// receiver unpack the estimation's bytes as a TU32.
				this.fileNr.ToBinaryStream(writer);
				this.estimation.ToBinaryStream(writer);
				this.fileName.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				// Rethrows unchanged. Bytes already written for earlier fields stay in the
				// writer's stream.
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Each UnPack writes straight into the field through its out argument. If a later
				// field fails, the earlier fields already hold new values and the rest keep their
				// old ones.
				Globals.UnPack(reader, out this.fileNr);
				Globals.UnPack(reader, out this.estimation);
				Globals.UnPack(reader, out this.fileName);
				// Reached only after all three fields have been unpacked without an exception.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Marks the event as failed before passing the exception on, so the caller sees
				// both the status and the error.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Reports the end of a scan with a single file count as its whole payload.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class ScanComplete_Event : DeviceEventFromServer<ScanComplete_Event>
	{
		// In/Out Members

		private TU32 fileCount;

		// Constants

		public const byte Id = 9;

		// Constructors

		public ScanComplete_Event()
		{
			// A fresh count object, so a default-built event can be written before it is filled.
			this.fileCount = new TU32();
		}

		/// <summary>
		/// Stores the count as given.
		/// </summary>
		public ScanComplete_Event(TU32 fileCount)
		{
			this.fileCount = fileCount;
		}

		// Properties

		public TU32 FileCount
		{
			get
			{
				return fileCount;
			}
			set
			{
				this.fileCount = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "ScanComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The payload is just this one value, and it is read back by the single UnPack
				// below.
				this.fileCount.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Parsed becomes Complete only after this unpack succeeds.
				Globals.UnPack(reader, out this.fileCount);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Carries one TiltData value as its entire payload.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class BubbleTiltUpdate_Event : DeviceEventFromServer<BubbleTiltUpdate_Event>
	{
		// In/Out Members

		private TiltData bubbleTilt;

		// Constants

		public const byte Id = 10;

		// Constructors

		public BubbleTiltUpdate_Event()
		{
			// A fresh TiltData, so serialization has an object to call on.
			this.bubbleTilt = new TiltData();
		}

		public BubbleTiltUpdate_Event(TiltData bubbleTilt)
		{
			this.bubbleTilt = bubbleTilt;
		}

		// Properties

		public TiltData BubbleTilt
		{
			get
			{
				return bubbleTilt;
			}
			set
			{
				this.bubbleTilt = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "BubbleTiltUpdate";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Written and read as the only field.
				this.bubbleTilt.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// If this unpack throws, the catch below marks the event Failed.
				Globals.UnPack(reader, out this.bubbleTilt);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Reports a finished tilt calibration, with one TiltOffset as its payload.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class TiltCalibrationComplete_Event : DeviceEventFromServer<TiltCalibrationComplete_Event>
	{
		// In/Out Members

		private TiltOffset offset;

		// Constants

		public const byte Id = 11;

		// Constructors

		public TiltCalibrationComplete_Event()
		{
			// The default instance starts with an empty offset until a parse fills it.
			this.offset = new TiltOffset();
		}

		public TiltCalibrationComplete_Event(TiltOffset offset)
		{
			this.offset = offset;
		}

		// Properties

		public TiltOffset Offset
		{
			get
			{
				return offset;
			}
			set
			{
				this.offset = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "TiltCalibrationComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The single field; its layout is whatever TiltOffset writes.
				this.offset.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Mirrors the single write in ToBinaryStream.
				Globals.UnPack(reader, out this.offset);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Reports the result of a collimation error calculation. The payload is a status enum, then
	/// the error, slope distance, vertical angle and two TBool flags.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class TrackerCollimationErrorCalcComplete_Event : DeviceEventFromServer<TrackerCollimationErrorCalcComplete_Event>
	{
		// In/Out Members

		private MeasureStatus status;
		/// <summary>
		/// The error is followed by the slope distance and the vertical angle, each paired with a
		/// TBool flag further down.
		/// </summary>
		private CollimationError error;
		private TU32 slopeDistance;
		private TD64 verticalAngle;
		private TBool slopeDistanceOk;
		private TBool verticalAngleOk;

		// Constants

		public const byte Id = 12;

		// Constructors

		public TrackerCollimationErrorCalcComplete_Event()
		{
			// The status defaults to MeasureStatus.Ok by name rather than to the enum's zero
			// value. The other fields get fresh empty objects.
			this.status = MeasureStatus.Ok;
			this.error = new CollimationError();
			this.slopeDistance = new TU32();
			this.verticalAngle = new TD64();
			this.slopeDistanceOk = new TBool();
			this.verticalAngleOk = new TBool();
		}

		/// <summary>
		/// Takes the fields in wire order and stores each as given.
		/// </summary>
		public TrackerCollimationErrorCalcComplete_Event(MeasureStatus status, CollimationError error, TU32 slopeDistance, TD64 verticalAngle, TBool slopeDistanceOk, TBool verticalAngleOk)
		{
			this.status = status;
			this.error = error;
			this.slopeDistance = slopeDistance;
			this.verticalAngle = verticalAngle;
			this.slopeDistanceOk = slopeDistanceOk;
			this.verticalAngleOk = verticalAngleOk;
		}

		// Properties

		public MeasureStatus Status
		{
			get
			{
				return status;
			}
			set
			{
				this.status = value;
			}
		}

		public CollimationError Error
		{
			get
			{
				return error;
			}
			set
			{
				this.error = value;
			}
		}

		public TU32 SlopeDistance
		{
			get
			{
				return slopeDistance;
			}
			set
			{
				this.slopeDistance = value;
			}
		}

		public TD64 VerticalAngle
		{
			get
			{
				return verticalAngle;
			}
			set
			{
				this.verticalAngle = value;
			}
		}

		public TBool SlopeDistanceOk
		{
			get
			{
				return slopeDistanceOk;
			}
			set
			{
				this.slopeDistanceOk = value;
			}
		}

		public TBool VerticalAngleOk
		{
			get
			{
				return verticalAngleOk;
			}
			set
			{
				this.verticalAngleOk = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "TrackerCollimationErrorCalcComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The enum goes first and goes through WriteEnum, because it has no ToBinaryStream
				// of its own. ParseBinaryStream reads it back with ReadEnum at the same position.
				CalrivoSerializeRoot.WriteEnum<MeasureStatus>(status, writer);
				this.error.ToBinaryStream(writer);
				this.slopeDistance.ToBinaryStream(writer);
				this.verticalAngle.ToBinaryStream(writer);
				this.slopeDistanceOk.ToBinaryStream(writer);
				// The two flags come last, slope-distance flag before vertical-angle flag,
				// matching the reads below.
				this.verticalAngleOk.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// ReadEnum's result is cast back to MeasureStatus. This must stay the first read,
				// to match the first write.
				status = (MeasureStatus)CalrivoSerializeRoot.ReadEnum<MeasureStatus>(reader);
				Globals.UnPack(reader, out this.error);
				Globals.UnPack(reader, out this.slopeDistance);
				Globals.UnPack(reader, out this.verticalAngle);
				Globals.UnPack(reader, out this.slopeDistanceOk);
				// The last field; once it is read, the event is marked Complete.
				Globals.UnPack(reader, out this.verticalAngleOk);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Fields read before the failure keep their new values; the rest keep their
				// previous ones.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

    /// <summary>
    /// Marked Obsolete, so references to it draw a warning, but it still has the DeviceEvent
    /// attribute and keeps id 13.
    /// </summary>
    [Obsolete]
    [Brimeto.Types.DeviceEvent]
	class PanoramaUpdate_Event : Brimeto.Types.Devices.DeviceEventFromServer<PanoramaUpdate_Event>
	{
		// In/Out Members

		private TU32 imageNumber;
		private TU32 imageCount;
		private TStringA imageFileName;
		/// <summary>
		/// The file area is an enum, written after the three field objects instead of through a
		/// ToBinaryStream call.
		/// </summary>
		private FileArea fileArea;

		// Constants

		public const byte Id = 13;

		// Constructors

		public PanoramaUpdate_Event()
		{
			// Numbers and name start as fresh empty objects.
			imageNumber = new TU32();
			imageCount = new TU32();
			imageFileName = new TStringA();
			// The file area starts at FileArea.None.
			fileArea = Brimeto.Core.FileTransfer.FileArea.None;
		}

		public PanoramaUpdate_Event(TU32 imageNumber, TU32 imageCount, TStringA imageFileName, FileArea fileArea)
		{
			this.imageNumber = imageNumber;
			this.imageCount = imageCount;
			this.imageFileName = imageFileName;
			this.fileArea = fileArea;
		}

		// Properties

		public TU32 ImageNumber
		{
			get
			{
				return imageNumber;
			}
			set
			{
				this.imageNumber = value;
			}
		}

		public TU32 ImageCount
		{
			get
			{
				return imageCount;
			}
			set
			{
				this.imageCount = value;
			}
		}

		public TStringA ImageFileName
		{
			get
			{
				return imageFileName;
			}
			set
			{
				this.imageFileName = value;
			}
		}

		public FileArea FileArea
		{
			get
			{
				return fileArea;
			}
			set
			{
				this.fileArea = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "PanoramaUpdate";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.imageNumber.ToBinaryStream(writer);
				this.imageCount.ToBinaryStream(writer);
				this.imageFileName.ToBinaryStream(writer);
				// The enum is written last, after the image number, image count and file name.
				CalrivoSerializeRoot.WriteEnum<FileArea>(fileArea, writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.imageNumber);
				Globals.UnPack(reader, out this.imageCount);
				Globals.UnPack(reader, out this.imageFileName);
				// Read last through ReadEnum and cast back to FileArea, mirroring the write.
				fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

    /// <summary>
    /// Also marked Obsolete. It keeps id 14 and reports only the image count.
    /// </summary>
    [Obsolete]
    [Brimeto.Types.DeviceEvent]
	class PanoramaComplete_Event : Brimeto.Types.Devices.DeviceEventFromServer<PanoramaComplete_Event>
	{
		// In/Out Members

		private TU32 imageCount;

		// Constants

		public const byte Id = 14;

		// Constructors

		public PanoramaComplete_Event()
		{
			// An empty count for a default-built event.
			this.imageCount = new TU32();
		}

		public PanoramaComplete_Event(TU32 imageCount)
		{
			this.imageCount = imageCount;
		}

		// Properties

		public TU32 ImageCount
		{
			get
			{
				return imageCount;
			}
			set
			{
				this.imageCount = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "PanoramaComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The only field, mirrored by the single unpack below.
				this.imageCount.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Parsed becomes Complete only after this succeeds.
				Globals.UnPack(reader, out this.imageCount);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Reports the end of a search as a single SearchResult enum, which is the entire payload.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class SearchComplete_Event : DeviceEventFromServer<SearchComplete_Event>
	{
		// In/Out Members

		private SearchResult result;

		// Constants

		public const byte Id = 15;

		// Constructors

		public SearchComplete_Event()
		{
			// The cast yields the enum's zero value, whether or not the enum names a member with
			// that value.
			this.result = (SearchResult)0;
		}

		public SearchComplete_Event(SearchResult result)
		{
			this.result = result;
		}

		// Properties

		public SearchResult Result
		{
			get
			{
				return result;
			}
			set
			{
				this.result = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "SearchComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// Written through WriteEnum because the field is an enum rather than a
				// serializable object.
				CalrivoSerializeRoot.WriteEnum<SearchResult>(this.result, writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Read back through ReadEnum and cast to SearchResult.
				this.result = (SearchResult)CalrivoSerializeRoot.ReadEnum<SearchResult>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Carries a status, a signed 16-bit temperature and an unsigned 16-bit air pressure. Its id is
	/// 17, while ScanComplete2 below uses 16, so the order of classes in the file does not follow
	/// the ids.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class ImStatus_Event : DeviceEventFromServer<ImStatus_Event>
	{
		// In/Out Members

		private ImMeasureStatus status;
		/// <summary>
		/// TS16 is signed and airPressure is TU16, so readers must not swap their types; the widths
		/// and signedness are part of the layout.
		/// </summary>
		private TS16 temperature;
		private TU16 airPressure;

		// Constants

		public const byte Id = 17;

		// Constructors

		public ImStatus_Event()
		{
			// The status defaults to ImMeasureStatus.Ok by name.
			this.status = ImMeasureStatus.Ok;
			this.temperature = new TS16();
			this.airPressure = new TU16();
		}

		public ImStatus_Event(ImMeasureStatus status, TS16 temperature, TU16 airPressure)
		{
			this.status = status;
			this.temperature = temperature;
			this.airPressure = airPressure;
		}

		// Properties

		public ImMeasureStatus Status
		{
			get
			{
				return status;
			}
			set
			{
				this.status = value;
			}
		}

		public TS16 Temperature
		{
			get
			{
				return temperature;
			}
			set
			{
				this.temperature = value;
			}
		}

		public TU16 AirPressure
		{
			get
			{
				return airPressure;
			}
			set
			{
				this.airPressure = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "ImStatus";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The status enum comes first, then temperature and air pressure, which is the
				// same order ParseBinaryStream uses.
				CalrivoSerializeRoot.WriteEnum<ImMeasureStatus>(status, writer);
				this.temperature.ToBinaryStream(writer);
				this.airPressure.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Reads the status enum first to match the write order, then the two numbers.
				status = (ImMeasureStatus)CalrivoSerializeRoot.ReadEnum<ImMeasureStatus>(reader);
				Globals.UnPack(reader, out this.temperature);
				Globals.UnPack(reader, out this.airPressure);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Leaves Failed on the event and rethrows.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Like ScanComplete, but it adds a tilt angle difference and its status after the file count.
	/// The three fields travel in that order.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class ScanComplete2_Event : DeviceEventFromServer<ScanComplete2_Event>
	{
		// In/Out Members

		private TU32 fileCount;
		private TiltAngles tiltAnglesDifference;
		/// <summary>
		/// Written as an enum through WriteEnum, after the TiltAngles value.
		/// </summary>
		private TiltAnglesDifferenceStatus tiltAnglesDifferenceStatus;

		// Constants

		public const byte Id = 16;

		// Constructors

		public ScanComplete2_Event()
		{
			this.fileCount = new TU32();
			this.tiltAnglesDifference = new TiltAngles();
			// The qualified name refers to the enum type unambiguously, since the class also has a
			// property called TiltAnglesDifferenceStatus. The default is Ok.
			this.tiltAnglesDifferenceStatus = Brimeto.Sally.InstrumentManager.TiltAnglesDifferenceStatus.Ok;
		}

		/// <summary>
		/// Stores the three values in wire order, as given.
		/// </summary>
		public ScanComplete2_Event(TU32 fileCount, TiltAngles tiltAnglesDifference, TiltAnglesDifferenceStatus tiltAnglesDifferenceStatus)
		{
			this.fileCount = fileCount;
			this.tiltAnglesDifference = tiltAnglesDifference;
			this.tiltAnglesDifferenceStatus = tiltAnglesDifferenceStatus;
		}

		// Properties

		public TU32 FileCount
		{
			get
			{
				return fileCount;
			}
			set
			{
				this.fileCount = value;
			}
		}

		public TiltAngles TiltAnglesDifference
		{
			get
			{
				return tiltAnglesDifference;
			}
			set
			{
				this.tiltAnglesDifference = value;
			}
		}

		public TiltAnglesDifferenceStatus TiltAnglesDifferenceStatus
		{
			get
			{
				return tiltAnglesDifferenceStatus;
			}
			set
			{
				this.tiltAnglesDifferenceStatus = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "ScanComplete2";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.fileCount.ToBinaryStream(writer);
				this.tiltAnglesDifference.ToBinaryStream(writer);
				// The status enum comes last, after the count and the angle difference.
				CalrivoSerializeRoot.WriteEnum<TiltAnglesDifferenceStatus>(tiltAnglesDifferenceStatus, writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.fileCount);
				Globals.UnPack(reader, out this.tiltAnglesDifference);
				// Read last and cast back to the enum type, mirroring the write.
				tiltAnglesDifferenceStatus = (TiltAnglesDifferenceStatus)CalrivoSerializeRoot.ReadEnum<TiltAnglesDifferenceStatus>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// The ScanComplete2 layout with one more field, a CompletionStatus, appended at the end. It
	/// uses id 18.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class ScanComplete3_Event : DeviceEventFromServer<ScanComplete3_Event>
	{
		// In/Out Members

		private TU32 fileCount;
		private TiltAngles tiltAnglesDifference;
		private TiltAnglesDifferenceStatus tiltAnglesDifferenceStatus;
		/// <summary>
		/// The fourth and final field on the wire.
		/// </summary>
		private CompletionStatus scanCompletionStatus;

		// Constants

		public const byte Id = 18;

		// Constructors

		public ScanComplete3_Event()
		{
			this.fileCount = new TU32();
			this.tiltAnglesDifference = new TiltAngles();
			this.tiltAnglesDifferenceStatus = Brimeto.Sally.InstrumentManager.TiltAnglesDifferenceStatus.Ok;
			// The completion status defaults to Completed and the tilt difference status to Ok.
			this.scanCompletionStatus = CompletionStatus.Completed;
		}

		/// <summary>
		/// Takes all four fields in wire order.
		/// </summary>
		public ScanComplete3_Event(TU32 fileCount, TiltAngles tiltAnglesDifference, TiltAnglesDifferenceStatus tiltAnglesDifferenceStatus, CompletionStatus scanCompletionStatus)
		{
			this.fileCount = fileCount;
			this.tiltAnglesDifference = tiltAnglesDifference;
			this.tiltAnglesDifferenceStatus = tiltAnglesDifferenceStatus;
			this.scanCompletionStatus = scanCompletionStatus;
		}

		// Properties

		public TU32 FileCount
		{
			get
			{
				return fileCount;
			}
			set
			{
				this.fileCount = value;
			}
		}

		public TiltAngles TiltAnglesDifference
		{
			get
			{
				return tiltAnglesDifference;
			}
			set
			{
				this.tiltAnglesDifference = value;
			}
		}

		public TiltAnglesDifferenceStatus TiltAnglesDifferenceStatus
		{
			get
			{
				return tiltAnglesDifferenceStatus;
			}
			set
			{
				this.tiltAnglesDifferenceStatus = value;
			}
		}

		public CompletionStatus ScanCompletionStatus
		{
			get
			{
				return scanCompletionStatus;
			}
			set
			{
				this.scanCompletionStatus = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "ScanComplete3";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.fileCount.ToBinaryStream(writer);
				this.tiltAnglesDifference.ToBinaryStream(writer);
				// The two enums are written one after the other, difference status first and
				// completion status second.
				CalrivoSerializeRoot.WriteEnum<TiltAnglesDifferenceStatus>(tiltAnglesDifferenceStatus, writer);
				CalrivoSerializeRoot.WriteEnum<CompletionStatus>(scanCompletionStatus, writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.fileCount);
				Globals.UnPack(reader, out this.tiltAnglesDifference);
				tiltAnglesDifferenceStatus = (TiltAnglesDifferenceStatus)CalrivoSerializeRoot.ReadEnum<TiltAnglesDifferenceStatus>(reader);
				// Must stay after the difference-status read. Reversing the two reads would assign
				// each enum the other's bytes.
				scanCompletionStatus = (CompletionStatus)CalrivoSerializeRoot.ReadEnum<CompletionStatus>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Count, tilt angle difference and completion status, without the difference status that
	/// ScanComplete3 carries. The layouts differ, so a ScanComplete3 payload read by this class
	/// would put the wrong bytes into the completion status.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class ScanComplete4_Event : DeviceEventFromServer<ScanComplete4_Event>
	{
		// In/Out Members

		private TU32 fileCount;
		private TiltAngles tiltAnglesDifference;
		/// <summary>
		/// Follows directly after the TiltAngles value on the wire.
		/// </summary>
		private CompletionStatus scanCompletionStatus;

		// Constants

		public const byte Id = 19;

		// Constructors

		public ScanComplete4_Event()
		{
			this.fileCount = new TU32();
			this.tiltAnglesDifference = new TiltAngles();
			// The default completion status is Completed.
			this.scanCompletionStatus = CompletionStatus.Completed;
		}

		/// <summary>
		/// Stores the three fields in wire order.
		/// </summary>
		public ScanComplete4_Event(TU32 fileCount, TiltAngles tiltAnglesDifference, CompletionStatus scanCompletionStatus)
		{
			this.fileCount = fileCount;
			this.tiltAnglesDifference = tiltAnglesDifference;
			this.scanCompletionStatus = scanCompletionStatus;
		}

		// Properties

		public TU32 FileCount
		{
			get
			{
				return fileCount;
			}
			set
			{
				this.fileCount = value;
			}
		}

		public TiltAngles TiltAnglesDifference
		{
			get
			{
				return tiltAnglesDifference;
			}
			set
			{
				this.tiltAnglesDifference = value;
			}
		}

		public CompletionStatus ScanCompletionStatus
		{
			get
			{
				return scanCompletionStatus;
			}
			set
			{
				this.scanCompletionStatus = value;
			}
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "ScanComplete4";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				this.fileCount.ToBinaryStream(writer);
				this.tiltAnglesDifference.ToBinaryStream(writer);
				// The completion status is the last write; there is no difference-status enum
				// between it and the angles.
				CalrivoSerializeRoot.WriteEnum<CompletionStatus>(scanCompletionStatus, writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.fileCount);
				Globals.UnPack(reader, out this.tiltAnglesDifference);
				// Read directly after the angles, matching the write order above.
				scanCompletionStatus = (CompletionStatus)CalrivoSerializeRoot.ReadEnum<CompletionStatus>(reader);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// A payload-free event with id 20. The id and interface alone carry its meaning.
	/// </summary>
	[Brimeto.Types.DeviceEvent]
	class LaserPointerAckFlashComplete_Event : DeviceEventFromServer<LaserPointerAckFlashComplete_Event>
	{
		// Constants

		public const byte Id = 20;

		// Constructor

		public LaserPointerAckFlashComplete_Event()
		{
		}

		// DeviceEvent overrides

		public override byte Func_Id
		{
			get
			{
				return Id;
			}
		}

		// !!! Must be set by generated code

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "LaserPointerAckFlashComplete";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 14;
			}
		}

		// IDeviceFunction overrides

		public override void ToBinaryStream(BinaryWriter writer)
		{
		}

		/// <summary>
		/// Reads nothing; the event is marked Complete and the reader position stays unchanged.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Sets Failed and rethrows, the same as every other event here.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
