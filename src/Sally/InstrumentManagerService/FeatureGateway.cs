/*
 * Defines the request and response messages of one device interface, each class fixing the
 * function number, name and interface number 48 that identify it, and turning its fields into
 * bytes and back. ToBinaryStream writes the fields in a fixed order, and ParseBinaryStream reads
 * them back in that same order, so the two methods of a class must change together. Parsing sets
 * the inherited Parsed status to Complete once every field is read, or to Failed before the
 * exception is rethrown. A request and the response of the same function share Id, Func_Id and
 * Func_Name, so both sides of a function must be kept in step.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// Reply to StartPositioningEngine; it carries no payload, so receiving it only marks the
    /// message as parsed.
    /// </summary>
    [Response]
    internal class StartPositioningEngine_Response : DeviceResponse<StartPositioningEngine_Response>
    {
        /// <summary>
        /// The constant repeats the value returned by Func_Id, so code can name the function
        /// without an instance; both must hold the same number.
        /// </summary>
        public const byte Id = 10;
        /// <summary>
        /// The attribute only records false as the default for tools that read component metadata;
        /// the property itself is fixed at false by its getter.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StartPositioningEngine_Response()
        {
        }
        public override byte Func_Id => 10;
        public override string Func_Name => "StartPositioningEngine";
        public override byte Func_InterfaceId => 48;
        /// <summary>
        /// This is the only class in this file with a nonzero default timeout; every other message
        /// returns 0.
        /// </summary>
        public override TU16 DefaultTimeOut => 20;
        /// <summary>
        /// No bytes are written because the message has no fields; a serialized instance is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        /// <summary>
        /// Nothing is read from the reader, so the status becomes Complete whatever count says and
        /// the stream position does not move.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is set before rethrowing so the caller can see Failed even if it
                // catches the exception; the bare throw keeps the original stack trace.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    /// <summary>
    /// Request side of function 11; it has no fields, so sending it transmits only what the base
    /// class adds.
    /// </summary>
    [Request]
    internal class StopPositioningEngine_Request : DeviceRequest<StopPositioningEngine_Request>
    {
        public const byte Id = 11;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopPositioningEngine_Request()
        {
        }
        public override byte Func_Id => 11;
        public override string Func_Name => "StopPositioningEngine";
        public override byte Func_InterfaceId => 48;
        /// <summary>
        /// Zero here, like most messages, differs from the 20 used by the StartPositioningEngine
        /// reply above; what a zero timeout means is decided by the base class, not here.
        /// </summary>
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        /// <summary>
        /// A request can also be parsed, for example when it is read back from a byte stream; with
        /// no fields, that only sets the status.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Reply to StopPositioningEngine, paired with the request above through the shared Id 11 and
    /// interface 48.
    /// </summary>
    [Response]
    internal class StopPositioningEngine_Response : DeviceResponse<StopPositioningEngine_Response>
    {
        public const byte Id = 11;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopPositioningEngine_Response()
        {
        }
        public override byte Func_Id => 11;
        public override string Func_Name => "StopPositioningEngine";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Request for function 13 carrying one enum value, the only payload of this message.
    /// </summary>
    [Request]
    internal class CalibrateTiltOffset_Request : DeviceRequest<CalibrateTiltOffset_Request>
    {
        /// <summary>
        /// Backing field for NumberOfPoints; it is the value written by ToBinaryStream and replaced
        /// by ParseBinaryStream.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.CalibrationPoints numberOfPoints;
        public const byte Id = 13;
        public Brimeto.Sally.InstrumentManager.CalibrationPoints NumberOfPoints { get => numberOfPoints; set => numberOfPoints = value; }
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public CalibrateTiltOffset_Request()
        {
            // Starts from the enum's zero value, whether or not that value is a named member, so
            // an instance built with this constructor serializes a defined number.
            numberOfPoints = (Brimeto.Sally.InstrumentManager.CalibrationPoints)0;
        }
        /// <summary>
        /// Lets a sender set the point count in one step before calling ToBinaryStream.
        /// </summary>
        public CalibrateTiltOffset_Request(Brimeto.Sally.InstrumentManager.CalibrationPoints numberOfPoints)
        {
            this.numberOfPoints = numberOfPoints;
        }
        public override byte Func_Id => 13;
        public override string Func_Name => "CalibrateTiltOffset";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        /// <summary>
        /// The payload is just the enum as written by WriteEnum; ParseBinaryStream must read it
        /// back with ReadEnum of the same type to stay aligned.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.CalibrationPoints>(numberOfPoints, writer);
            }
            catch (Exception)
            {
                // The catch only rethrows unchanged, so serialization errors reach the caller with
                // their original stack trace and no status is touched.
                throw;
            }
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // If ReadEnum throws, the assignment never happens, so numberOfPoints keeps its
                // earlier value while Parsed becomes Failed.
                numberOfPoints = (Brimeto.Sally.InstrumentManager.CalibrationPoints)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.CalibrationPoints>(reader);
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
    /// Reply to CalibrateTiltOffset; it has no fields, so any outcome must be signalled outside
    /// this payload.
    /// </summary>
    [Response]
    internal class CalibrateTiltOffset_Response : DeviceResponse<CalibrateTiltOffset_Response>
    {
        public const byte Id = 13;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public CalibrateTiltOffset_Response()
        {
        }
        public override byte Func_Id => 13;
        public override string Func_Name => "CalibrateTiltOffset";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Request for function 14 with the same single-enum payload and the same field handling as the
    /// CalibrateTiltOffset request.
    /// </summary>
    [Request]
    internal class GetTiltOffset_Request : DeviceRequest<GetTiltOffset_Request>
    {
        private Brimeto.Sally.InstrumentManager.CalibrationPoints numberOfPoints;
        public const byte Id = 14;
        public Brimeto.Sally.InstrumentManager.CalibrationPoints NumberOfPoints { get => numberOfPoints; set => numberOfPoints = value; }
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetTiltOffset_Request()
        {
            // Same zero-value default as the calibration request, so a default instance sends the
            // enum's zero value.
            numberOfPoints = (Brimeto.Sally.InstrumentManager.CalibrationPoints)0;
        }
        public GetTiltOffset_Request(Brimeto.Sally.InstrumentManager.CalibrationPoints numberOfPoints)
        {
            this.numberOfPoints = numberOfPoints;
        }
        public override byte Func_Id => 14;
        public override string Func_Name => "GetTiltOffset";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes the lone enum; ParseBinaryStream below reads it back with the matching
                // ReadEnum call.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.CalibrationPoints>(numberOfPoints, writer);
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
                // A failed read leaves the previous point count in place and sets Parsed to Failed
                // before rethrowing.
                numberOfPoints = (Brimeto.Sally.InstrumentManager.CalibrationPoints)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.CalibrationPoints>(reader);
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
    /// Reply to GetTiltOffset; as written it declares no fields, so parsing consumes nothing and
    /// only sets the status.
    /// </summary>
    [Response]
    internal class GetTiltOffset_Response : DeviceResponse<GetTiltOffset_Response>
    {
        public const byte Id = 14;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetTiltOffset_Response()
        {
        }
        public override byte Func_Id => 14;
        public override string Func_Name => "GetTiltOffset";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Request for function 15 with an empty payload.
    /// </summary>
    [Request]
    internal class StopTiltCalibration_Request : DeviceRequest<StopTiltCalibration_Request>
    {
        public const byte Id = 15;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopTiltCalibration_Request()
        {
        }
        public override byte Func_Id => 15;
        public override string Func_Name => "StopTiltCalibration";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // With no fields to read, parsing cannot fail here except through the base class,
                // and the status becomes Complete.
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
    /// Reply to StopTiltCalibration with an empty payload, paired with the request by Id 15.
    /// </summary>
    [Response]
    internal class StopTiltCalibration_Response : DeviceResponse<StopTiltCalibration_Response>
    {
        public const byte Id = 15;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopTiltCalibration_Response()
        {
        }
        public override byte Func_Id => 15;
        public override string Func_Name => "StopTiltCalibration";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Request for function 16 carrying two TD64 values, horizontal first and vertical second.
    /// </summary>
    [Request]
    internal class JoystickTurnRadPerSec_Request : DeviceRequest<JoystickTurnRadPerSec_Request>
    {
        private TD64 hSpeed;
        private TD64 vSpeed;
        public const byte Id = 16;
        public TD64 HSpeed { get => hSpeed; set => hSpeed = value; }
        public TD64 VSpeed { get => vSpeed; set => vSpeed = value; }
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public JoystickTurnRadPerSec_Request()
        {
            // Both speeds start as fresh TD64 instances so ToBinaryStream always has objects to
            // write from a default instance.
            hSpeed = new TD64();
            vSpeed = new TD64();
        }
        /// <summary>
        /// The given instances are stored as they are, and whatever they hold is what
        /// ToBinaryStream sends.
        /// </summary>
        public JoystickTurnRadPerSec_Request(TD64 hSpeed, TD64 vSpeed)
        {
            this.hSpeed = hSpeed;
            this.vSpeed = vSpeed;
        }
        public override byte Func_Id => 16;
        public override string Func_Name => "JoystickTurnRadPerSec";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // hSpeed is written before vSpeed; ParseBinaryStream reads in this same order, and
                // swapping either side would exchange the two speeds.
                hSpeed.ToBinaryStream(writer);
                vSpeed.ToBinaryStream(writer);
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
                // Each UnPack replaces its field through the out parameter; if the second call
                // throws, hSpeed already holds the new value, so a Failed message can be half
                // updated.
                Globals.UnPack(reader, out hSpeed);
                Globals.UnPack(reader, out vSpeed);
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
    /// Reply to JoystickTurnRadPerSec with no payload.
    /// </summary>
    [Response]
    internal class JoystickTurnRadPerSec_Response : DeviceResponse<JoystickTurnRadPerSec_Response>
    {
        public const byte Id = 16;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public JoystickTurnRadPerSec_Response()
        {
        }
        public override byte Func_Id => 16;
        public override string Func_Name => "JoystickTurnRadPerSec";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Request for function 17; it sends no fields.
    /// </summary>
    [Request]
    internal class GetRunningTasks_Request : DeviceRequest<GetRunningTasks_Request>
    {
        public const byte Id = 17;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetRunningTasks_Request()
        {
        }
        public override byte Func_Id => 17;
        public override string Func_Name => "GetRunningTasks";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Reply to GetRunningTasks carrying a list of task type values.
    /// </summary>
    [Response]
    internal class GetRunningTasks_Response : DeviceResponse<GetRunningTasks_Response>
    {
        /// <summary>
        /// Stored as a TArray but exposed as a plain array; the property compiles only because
        /// TArray converts implicitly to and from the element array type.
        /// </summary>
        private TArray<Brimeto.Sally.InstrumentManager.ImTaskType> imTasks;
        public const byte Id = 17;
        public Brimeto.Sally.InstrumentManager.ImTaskType[] ImTasks { get => imTasks; set => imTasks = value; }
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetRunningTasks_Response()
        {
            // A default instance starts with an empty TArray rather than null, so ToBinaryStream
            // has an object to call.
            imTasks = new TArray<Brimeto.Sally.InstrumentManager.ImTaskType>();
        }
        public GetRunningTasks_Response(TArray<Brimeto.Sally.InstrumentManager.ImTaskType> imTasks)
        {
            this.imTasks = imTasks;
        }
        public override byte Func_Id => 17;
        public override string Func_Name => "GetRunningTasks";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole list is written by the TArray itself, including however it encodes its
                // length; ParseBinaryStream hands the same job to UnPack.
                imTasks.ToBinaryStream(writer);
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
                // UnPack replaces the field with a newly read array; on an exception the status
                // becomes Failed and the error propagates.
                Globals.UnPack(reader, out imTasks);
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
    /// Request for function 18 with an empty payload.
    /// </summary>
    [Request]
    internal class GetActiveTracking_Request : DeviceRequest<GetActiveTracking_Request>
    {
        public const byte Id = 18;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetActiveTracking_Request()
        {
        }
        public override byte Func_Id => 18;
        public override string Func_Name => "GetActiveTracking";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Reply to GetActiveTracking with three fields in wire order: active flag, output rate, then
    /// mode.
    /// </summary>
    [Response]
    internal class GetActiveTracking_Response : DeviceResponse<GetActiveTracking_Response>
    {
        private TBool isActive;
        /// <summary>
        /// Enum read and written through WriteEnum and ReadEnum, like the mode field below.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.TrackingRate outputRate;
        private Brimeto.Sally.InstrumentManager.TrackingMode mode;
        public const byte Id = 18;
        public TBool IsActive { get => isActive; set => isActive = value; }
        public Brimeto.Sally.InstrumentManager.TrackingRate OutputRate { get => outputRate; set => outputRate = value; }
        public Brimeto.Sally.InstrumentManager.TrackingMode Mode { get => mode; set => mode = value; }
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetActiveTracking_Response()
        {
            isActive = new TBool();
            outputRate = (Brimeto.Sally.InstrumentManager.TrackingRate)0;
            // Unlike outputRate, which falls back to the zero value, the mode defaults to the
            // named IdleAngles member.
            mode = Brimeto.Sally.InstrumentManager.TrackingMode.IdleAngles;
        }
        /// <summary>
        /// Stores the three values for a caller that builds a reply before serializing it.
        /// </summary>
        public GetActiveTracking_Response(TBool isActive, Brimeto.Sally.InstrumentManager.TrackingRate outputRate, Brimeto.Sally.InstrumentManager.TrackingMode mode)
        {
            this.isActive = isActive;
            this.outputRate = outputRate;
            this.mode = mode;
        }
        public override byte Func_Id => 18;
        public override string Func_Name => "GetActiveTracking";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Order is isActive, outputRate, mode; the parse method below reads in exactly
                // this order, and any change must be made in both places.
                isActive.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.TrackingRate>(outputRate, writer);
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.TrackingMode>(mode, writer);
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
                // The three reads run in sequence, so if a later read throws, the fields read
                // before it already hold new values while Parsed becomes Failed.
                Globals.UnPack(reader, out isActive);
                outputRate = (Brimeto.Sally.InstrumentManager.TrackingRate)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.TrackingRate>(reader);
                mode = (Brimeto.Sally.InstrumentManager.TrackingMode)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.TrackingMode>(reader);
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
    /// Request for function 23 with no fields.
    /// </summary>
    [Request]
    internal class GetInstrumentLimitsV2_Request : DeviceRequest<GetInstrumentLimitsV2_Request>
    {
        public const byte Id = 23;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetInstrumentLimitsV2_Request()
        {
        }
        public override byte Func_Id => 23;
        public override string Func_Name => "GetInstrumentLimitsV2";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Reply to GetInstrumentLimitsV2 carrying six TD64 values: two position limits, two scan
    /// limits and two joystick speed limits.
    /// </summary>
    [Response]
    internal class GetInstrumentLimitsV2_Response : DeviceResponse<GetInstrumentLimitsV2_Response>
    {
        /// <summary>
        /// The six fields form the whole payload; their wire order follows the order written in
        /// ToBinaryStream, not these declarations.
        /// </summary>
        private TD64 f1PositionLimit;
        private TD64 f2PositionLimit;
        private TD64 f1ScanLimit;
        private TD64 f2ScanLimit;
        private TD64 joystickHaSpeedLimit;
        private TD64 joystickVaSpeedLimit;
        public const byte Id = 23;
        public TD64 F1PositionLimit { get => f1PositionLimit; set => f1PositionLimit = value; }
        public TD64 F2PositionLimit { get => f2PositionLimit; set => f2PositionLimit = value; }
        public TD64 F1ScanLimit { get => f1ScanLimit; set => f1ScanLimit = value; }
        public TD64 F2ScanLimit { get => f2ScanLimit; set => f2ScanLimit = value; }
        public TD64 JoystickHaSpeedLimit { get => joystickHaSpeedLimit; set => joystickHaSpeedLimit = value; }
        public TD64 JoystickVaSpeedLimit { get => joystickVaSpeedLimit; set => joystickVaSpeedLimit = value; }
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public GetInstrumentLimitsV2_Response()
        {
            // Each limit starts as its own new TD64 so a default instance serializes six values
            // without null checks.
            f1PositionLimit = new TD64();
            f2PositionLimit = new TD64();
            f1ScanLimit = new TD64();
            f2ScanLimit = new TD64();
            joystickHaSpeedLimit = new TD64();
            joystickVaSpeedLimit = new TD64();
        }
        /// <summary>
        /// Parameters follow the wire order, so a caller can pass the values in the same sequence
        /// they are sent.
        /// </summary>
        public GetInstrumentLimitsV2_Response(TD64 f1PositionLimit, TD64 f2PositionLimit, TD64 f1ScanLimit, TD64 f2ScanLimit, TD64 joystickHaSpeedLimit, TD64 joystickVaSpeedLimit)
        {
            this.f1PositionLimit = f1PositionLimit;
            this.f2PositionLimit = f2PositionLimit;
            this.f1ScanLimit = f1ScanLimit;
            this.f2ScanLimit = f2ScanLimit;
            this.joystickHaSpeedLimit = joystickHaSpeedLimit;
            this.joystickVaSpeedLimit = joystickVaSpeedLimit;
        }
        public override byte Func_Id => 23;
        public override string Func_Name => "GetInstrumentLimitsV2";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Written as position F1, position F2, scan F1, scan F2, joystick HA, joystick VA;
                // for example, the fifth value on the wire is joystickHaSpeedLimit.
                f1PositionLimit.ToBinaryStream(writer);
                f2PositionLimit.ToBinaryStream(writer);
                f1ScanLimit.ToBinaryStream(writer);
                f2ScanLimit.ToBinaryStream(writer);
                joystickHaSpeedLimit.ToBinaryStream(writer);
                joystickVaSpeedLimit.ToBinaryStream(writer);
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
                // Reads mirror the writes one for one; if the fourth UnPack throws, the first
                // three limits are already replaced and the status is set to Failed.
                Globals.UnPack(reader, out f1PositionLimit);
                Globals.UnPack(reader, out f2PositionLimit);
                Globals.UnPack(reader, out f1ScanLimit);
                Globals.UnPack(reader, out f2ScanLimit);
                Globals.UnPack(reader, out joystickHaSpeedLimit);
                Globals.UnPack(reader, out joystickVaSpeedLimit);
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
    /// Request for function 33 with an empty payload.
    /// </summary>
    [Request]
    internal class StopPositioning_Request : DeviceRequest<StopPositioning_Request>
    {
        public const byte Id = 33;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopPositioning_Request()
        {
        }
        public override byte Func_Id => 33;
        public override string Func_Name => "StopPositioning";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Reply to StopPositioning, paired with the request by Id and Func_Id 33.
    /// </summary>
    [Response]
    internal class StopPositioning_Response : DeviceResponse<StopPositioning_Response>
    {
        public const byte Id = 33;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopPositioning_Response()
        {
        }
        public override byte Func_Id => 33;
        public override string Func_Name => "StopPositioning";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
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
    /// Request for function 34; like the other stop requests it sends no fields.
    /// </summary>
    [Request]
    internal class StopMeasurement_Request : DeviceRequest<StopMeasurement_Request>
    {
        public const byte Id = 34;
        [DefaultValue(false)]
        public override bool IsInternal => false;
        public StopMeasurement_Request()
        {
        }
        public override byte Func_Id => 34;
        public override string Func_Name => "StopMeasurement";
        public override byte Func_InterfaceId => 48;
        public override TU16 DefaultTimeOut => 0;
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Parsing consumes no bytes and marks the request Complete, matching the other
                // field-less messages in this file.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
