/*
 * Defines binary message classes for one device interface: request classes derive from
 * DeviceRequest and response classes from DeviceResponse, and a request and response for the same
 * function return identical Id, Func_Id, Func_Name, Func_InterfaceId and DefaultTimeOut values.
 * Each class keeps its payload in private fields that start with a value. ToBinaryStream writes
 * those fields to a BinaryWriter in a fixed order, and ParseBinaryStream reads them back through
 * Globals.UnPack in that same order. Parsing sets the inherited Parsed status to Complete only
 * after every field has been read, or to Failed when a read throws, and then rethrows. Classes
 * with no fields write nothing and mark themselves Complete without reading.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 61 with an empty payload. The base class takes this class itself as
    /// its type argument, and the Response attribute tags it as the reply half of an exchange.
    /// </summary>
    [Response]
    internal class SetPredictiveTrackingTime_Response : DeviceResponse<SetPredictiveTrackingTime_Response>
    {
        /// <summary>
        /// Id repeats the number that Func_Id returns, but neither is derived from the other. When
        /// a function number changes, both must be edited, in this class and in its request
        /// partner.
        /// </summary>
        public const byte Id = 61;
        public SetPredictiveTrackingTime_Response()
        {
        }
		/// <summary>
		/// IsInternal is fixed at false. The System.ComponentModel DefaultValue attribute also
		/// declares false as the default, so designers or serializers that honor it see the
		/// property as left at its default.
		/// </summary>
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 61; }
        }
        public override string Func_Name
        {
            get { return "SetPredictiveTrackingTime"; }
        }
        /// <summary>
        /// Every class in this file returns the same interface number, so the function number alone
        /// tells the messages apart within that interface.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// This response has no fields, so it writes zero bytes and the payload it produces is
        /// empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                // A bare throw rethrows the caught exception with its original stack trace, so
                // serialization errors reach the caller unchanged.
                throw ;
            }            
        }

        /// <summary>
        /// Consumes nothing from the reader and marks the message Complete straight away, whatever
        /// bytes follow in the stream.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                // Failed is stored before the rethrow, so a caller that catches the exception can
                // still tell from Parsed that this message was not fully read.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 62. It carries no parameters and shares its Id and Func_Name with
    /// GetPredictiveTrackingTime_Response.
    /// </summary>
    [Request]
    internal class GetPredictiveTrackingTime_Request : DeviceRequest<GetPredictiveTrackingTime_Request>
    {
        public const byte Id = 62;
        public GetPredictiveTrackingTime_Request()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 62; }
        }
        public override string Func_Name
        {
            get { return "GetPredictiveTrackingTime"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Nothing is sent with this request, so serialization writes zero bytes.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        /// <summary>
        /// With no fields to restore, parsing is only a status change to Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 62 whose whole payload is one TU32 value, exposed as Time.
    /// </summary>
    [Response]
    internal class GetPredictiveTrackingTime_Response : DeviceResponse<GetPredictiveTrackingTime_Response>
    {
        /// <summary>
        /// Starts as a new TU32, so a response built with the parameterless constructor still has a
        /// value for ToBinaryStream to write.
        /// </summary>
        private TU32 time = new TU32();
        public const byte Id = 62;
        public GetPredictiveTrackingTime_Response()
        {
        }
        /// <summary>
        /// Builds the reply with its value in one step. The argument replaces the default value the
        /// field initializer set.
        /// </summary>
        public GetPredictiveTrackingTime_Response(TU32 time)
        {
            this.time = time;
        }
        public TU32 Time
        {
            get { return time; }
            set { time = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 62; }
        }
        public override string Func_Name
        {
            get { return "GetPredictiveTrackingTime"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The TU32 writes its own encoding. That value is the entire payload, so the
                // parser must consume exactly one TU32 and nothing else.
                time.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // UnPack assigns time through an out parameter and replaces the earlier value. If
                // it throws, Complete is never reached and the catch records Failed.
                Globals.UnPack(reader, out time);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 63. It has no parameters and shares its Id with ResumeScanV2_Response.
    /// </summary>
    [Request]
    internal class ResumeScanV2_Request : DeviceRequest<ResumeScanV2_Request>
    {
        public const byte Id = 63;
        public ResumeScanV2_Request()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 63; }
        }
        public override string Func_Name
        {
            get { return "ResumeScanV2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Writes no bytes, because the request has no fields to send.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 63 whose payload is one TStringA, exposed as ScanHeaderFileName.
    /// </summary>
    [Response]
    internal class ResumeScanV2_Response : DeviceResponse<ResumeScanV2_Response>
    {
        /// <summary>
        /// Starts as a new TStringA, so a default-constructed response has a value to write instead
        /// of a null field.
        /// </summary>
        private TStringA scanHeaderFileName = new TStringA();
        public const byte Id = 63;
        public ResumeScanV2_Response()
        {
        }
        /// <summary>
        /// Builds the reply with its single string value already set.
        /// </summary>
        public ResumeScanV2_Response(TStringA scanHeaderFileName)
        {
            this.scanHeaderFileName = scanHeaderFileName;
        }
        public TStringA ScanHeaderFileName
        {
            get { return scanHeaderFileName; }
            set { scanHeaderFileName = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 63; }
        }
        public override string Func_Name
        {
            get { return "ResumeScanV2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The TStringA serializer writes the whole payload. The layout of this message is
                // exactly that value's layout.
                scanHeaderFileName.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The type of the out argument decides which UnPack overload runs. Changing the
                // field's type therefore also changes the decoder used here, and ToBinaryStream
                // must change to match.
                Globals.UnPack(reader, out scanHeaderFileName);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 64 that sends one DrTarget2. Its payload layout matches
    /// GetDrTarget2_Response, which also writes exactly one DrTarget2.
    /// </summary>
    [Request]
    internal class SetActiveTargetDr2_Request : DeviceRequest<SetActiveTargetDr2_Request>
    {
        /// <summary>
        /// Starts as a new DrTarget2, so the request can be serialized even if no target was passed
        /// in or assigned.
        /// </summary>
        private DrTarget2 drTarget2 = new DrTarget2();
        public const byte Id = 64;
        public SetActiveTargetDr2_Request()
        {
        }
        public SetActiveTargetDr2_Request(DrTarget2 drTarget2)
        {
            this.drTarget2 = drTarget2;
        }
        /// <summary>
        /// The property has the same name as its type. C# still resolves the name to the type where
        /// a type is expected, so new DrTarget2() in the field initializer builds a DrTarget2 and
        /// does not refer to the property.
        /// </summary>
        public DrTarget2 DrTarget2
        {
            get { return drTarget2; }
            set { drTarget2 = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 64; }
        }
        public override string Func_Name
        {
            get { return "SetActiveTargetDr2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        /// <summary>
        /// DefaultTimeOut is 5 here and in SetActiveTargetDr2_Response. Keep the two equal so both
        /// halves of function 64 report the same value.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 5; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole DrTarget2 is written as one unit by its own serializer. That is the
                // complete request body.
                drTarget2.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        /// <summary>
        /// Reads back the same single DrTarget2 that ToBinaryStream writes. A byte stream written
        /// by this class can rebuild an equal request here.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The out argument overwrites the drTarget2 field, so any target assigned before
                // parsing is replaced by the decoded one.
                Globals.UnPack(reader, out drTarget2);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Reply to function 64 with no payload. Its only content is the function identity and the
    /// timeout value it shares with the request.
    /// </summary>
    [Response]
    internal class SetActiveTargetDr2_Response : DeviceResponse<SetActiveTargetDr2_Response>
    {
        public const byte Id = 64;
        public SetActiveTargetDr2_Response()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 64; }
        }
        public override string Func_Name
        {
            get { return "SetActiveTargetDr2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 5; }
        }
        /// <summary>
        /// Writes zero bytes, because the reply has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        /// <summary>
        /// Marks the reply Complete without reading, so any bytes present in the stream are left
        /// unconsumed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 65 with no parameters. The target comes back in GetDrTarget2_Response.
    /// </summary>
    [Request]
    internal class GetDrTarget2_Request : DeviceRequest<GetDrTarget2_Request>
    {
        public const byte Id = 65;
        public GetDrTarget2_Request()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 65; }
        }
        public override string Func_Name
        {
            get { return "GetDrTarget2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// No parameters, so the serialized request body is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 65 that carries one DrTarget2, using the same serializer as
    /// SetActiveTargetDr2_Request.
    /// </summary>
    [Response]
    internal class GetDrTarget2_Response : DeviceResponse<GetDrTarget2_Response>
    {
        /// <summary>
        /// Starts as a new DrTarget2, so writing a default-constructed response has a value to
        /// serialize.
        /// </summary>
        private DrTarget2 drTarget2 = new DrTarget2();
        public const byte Id = 65;
        public GetDrTarget2_Response()
        {
        }
        public GetDrTarget2_Response(DrTarget2 drTarget2)
        {
            this.drTarget2 = drTarget2;
        }
        public DrTarget2 DrTarget2
        {
            get { return drTarget2; }
            set { drTarget2 = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 65; }
        }
        public override string Func_Name
        {
            get { return "GetDrTarget2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The single DrTarget2 is the whole payload. Adding a field here means adding a
                // matching UnPack call in the same position in ParseBinaryStream.
                drTarget2.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Decodes the target through the UnPack overload selected by DrTarget2's type,
                // then marks the response Complete.
                Globals.UnPack(reader, out drTarget2);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 66 that sends one TU8 count, exposed as Periods.
    /// </summary>
    [Request]
    internal class LaserPointerAckFlash_Request : DeviceRequest<LaserPointerAckFlash_Request>
    {
        /// <summary>
        /// Unlike the other payload fields in this file, this one starts from new TU8(1). A request
        /// built with the parameterless constructor therefore sends 1, not the value produced by
        /// TU8's own parameterless constructor.
        /// </summary>
        private TU8 periods = new TU8(1);
        public const byte Id = 66;
        public LaserPointerAckFlash_Request()
        {
        }
        /// <summary>
        /// Replaces the default of 1 with the caller's value.
        /// </summary>
        public LaserPointerAckFlash_Request(TU8 periods)
        {
            this.periods = periods;
        }
        public TU8 Periods
        {
            get { return periods; }
            set { periods = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 66; }
        }
        public override string Func_Name
        {
            get { return "LaserPointerAckFlash"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        /// <summary>
        /// Returns 1, the same value as LaserPointerAckFlash_Response, so both halves of function
        /// 66 agree.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 1; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The single TU8 is the whole request body. Its size on the wire is whatever TU8's
                // own serializer writes.
                periods.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reading overwrites the default of 1 with the decoded value. After a successful
                // parse, Periods reflects the stream and not the initializer.
                Globals.UnPack(reader, out periods);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Reply to function 66 with an empty payload.
    /// </summary>
    [Response]
    internal class LaserPointerAckFlash_Response : DeviceResponse<LaserPointerAckFlash_Response>
    {
        public const byte Id = 66;
        public LaserPointerAckFlash_Response()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 66; }
        }
        public override string Func_Name
        {
            get { return "LaserPointerAckFlash"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 1; }
        }
        /// <summary>
        /// Writes zero bytes, because this reply has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        /// <summary>
        /// Nothing to read, so parsing only sets Parsed to Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 67 that sends two SphericalAngle measurements, F1 followed by F2.
    /// </summary>
    [Request]
    internal class CalculateLaserPointerCollimationCalibration_Request : DeviceRequest<CalculateLaserPointerCollimationCalibration_Request>
    {
        /// <summary>
        /// Both measurement fields start as new SphericalAngle instances, so either one can be left
        /// unset and the request still serializes.
        /// </summary>
        private SphericalAngle measurementF1 = new SphericalAngle();
        private SphericalAngle measurementF2 = new SphericalAngle();
        public const byte Id = 67;
        public CalculateLaserPointerCollimationCalibration_Request()
        {
        }
        /// <summary>
        /// Argument order is F1 then F2, matching the order in which the fields are written and
        /// read.
        /// </summary>
        public CalculateLaserPointerCollimationCalibration_Request(SphericalAngle measurementF1, SphericalAngle measurementF2)
        {
            this.measurementF1 = measurementF1;
            this.measurementF2 = measurementF2;
        }
        public SphericalAngle MeasurementF1
        {
            get { return measurementF1; }
            set { measurementF1 = value; }
        }
        public SphericalAngle MeasurementF2
        {
            get { return measurementF2; }
            set { measurementF2 = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 67; }
        }
        public override string Func_Name
        {
            get { return "CalculateLaserPointerCollimationCalibration"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Order matters here. F1 is written before F2, and ParseBinaryStream reads them in
                // the same order. Swapping either pair would exchange the two measurements on the
                // receiving side without any error.
                measurementF1.ToBinaryStream(writer);
                measurementF2.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each UnPack call consumes exactly one SphericalAngle. If the first call throws,
                // the second is never tried and the message is marked Failed.
                Globals.UnPack(reader, out measurementF1);
                Globals.UnPack(reader, out measurementF2);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 67 that carries two TD64 values, NewHa then NewVa. This matches the
    /// constructor of SetLaserPointerCollimationCalibration_Request, which takes two TD64 values in
    /// that order.
    /// </summary>
    [Response]
    internal class CalculateLaserPointerCollimationCalibration_Response : DeviceResponse<CalculateLaserPointerCollimationCalibration_Response>
    {
        /// <summary>
        /// Both TD64 fields start as new instances, so a default-constructed response writes two
        /// values and not null fields.
        /// </summary>
        private TD64 newHa = new TD64();
        private TD64 newVa = new TD64();
        public const byte Id = 67;
        public CalculateLaserPointerCollimationCalibration_Response()
        {
        }
        /// <summary>
        /// Sets both values at once. Argument order matches the write order of NewHa before NewVa.
        /// </summary>
        public CalculateLaserPointerCollimationCalibration_Response(TD64 newHa, TD64 newVa)
        {
            this.newHa = newHa;
            this.newVa = newVa;
        }
        public TD64 NewHa
        {
            get { return newHa; }
            set { newHa = value; }
        }
        public TD64 NewVa
        {
            get { return newVa; }
            set { newVa = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 67; }
        }
        public override string Func_Name
        {
            get { return "CalculateLaserPointerCollimationCalibration"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // NewHa is written first and NewVa second. The parser below and
                // SetLaserPointerCollimationCalibration_Request both rely on that order.
                newHa.ToBinaryStream(writer);
                newVa.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads the two TD64 values in write order. Complete is set only after both have
                // been decoded.
                Globals.UnPack(reader, out newHa);
                Globals.UnPack(reader, out newVa);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 68 that sends two TD64 values. It has the same field order and layout
    /// as CalculateLaserPointerCollimationCalibration_Response, so a computed pair can be passed
    /// straight to this constructor.
    /// </summary>
    [Request]
    internal class SetLaserPointerCollimationCalibration_Request : DeviceRequest<SetLaserPointerCollimationCalibration_Request>
    {
        private TD64 newHa = new TD64();
        private TD64 newVa = new TD64();
        public const byte Id = 68;
        public SetLaserPointerCollimationCalibration_Request()
        {
        }
        /// <summary>
        /// Takes the pair in the order NewHa then NewVa, the same order used by the response to
        /// function 67.
        /// </summary>
        public SetLaserPointerCollimationCalibration_Request(TD64 newHa, TD64 newVa)
        {
            this.newHa = newHa;
            this.newVa = newVa;
        }
        public TD64 NewHa
        {
            get { return newHa; }
            set { newHa = value; }
        }
        public TD64 NewVa
        {
            get { return newVa; }
            set { newVa = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 68; }
        }
        public override string Func_Name
        {
            get { return "SetLaserPointerCollimationCalibration"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes NewHa before NewVa. ParseBinaryStream must keep that order, or the two
                // values are exchanged without any error.
                newHa.ToBinaryStream(writer);
                newVa.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Decodes the two values in write order. A failure on either one leaves Parsed set
                // to Failed and rethrows.
                Globals.UnPack(reader, out newHa);
                Globals.UnPack(reader, out newVa);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Reply to function 68 with no payload.
    /// </summary>
    [Response]
    internal class SetLaserPointerCollimationCalibration_Response : DeviceResponse<SetLaserPointerCollimationCalibration_Response>
    {
        public const byte Id = 68;
        public SetLaserPointerCollimationCalibration_Response()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 68; }
        }
        public override string Func_Name
        {
            get { return "SetLaserPointerCollimationCalibration"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Writes zero bytes, because this reply has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        /// <summary>
        /// Marks Complete without reading, because there is nothing to decode.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 69 with no parameters. The values come back in
    /// GetLaserPointerCollimationCalibration_Response as Ha and Va.
    /// </summary>
    [Request]
    internal class GetLaserPointerCollimationCalibration_Request : DeviceRequest<GetLaserPointerCollimationCalibration_Request>
    {
        public const byte Id = 69;
        public GetLaserPointerCollimationCalibration_Request()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 69; }
        }
        public override string Func_Name
        {
            get { return "GetLaserPointerCollimationCalibration"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Empty request body, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 69 that carries two TD64 values, Ha then Va. It is laid out like the
    /// request to function 68, but its fields and properties have different names.
    /// </summary>
    [Response]
    internal class GetLaserPointerCollimationCalibration_Response : DeviceResponse<GetLaserPointerCollimationCalibration_Response>
    {
        private TD64 ha = new TD64();
        private TD64 va = new TD64();
        public const byte Id = 69;
        public GetLaserPointerCollimationCalibration_Response()
        {
        }
        /// <summary>
        /// Sets both values in the order in which they are serialized.
        /// </summary>
        public GetLaserPointerCollimationCalibration_Response(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }
        public TD64 Ha
        {
            get { return ha; }
            set { ha = value; }
        }
        public TD64 Va
        {
            get { return va; }
            set { va = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 69; }
        }
        public override string Func_Name
        {
            get { return "GetLaserPointerCollimationCalibration"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Ha is written before Va. The parser below reads them in the same order.
                ha.ToBinaryStream(writer);
                va.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads Ha then Va, matching the write order, before setting Complete.
                Globals.UnPack(reader, out ha);
                Globals.UnPack(reader, out va);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 70 that sends one PrismTarget2. Its payload layout matches
    /// GetPrismTarget2_Response.
    /// </summary>
    [Request]
    internal class SetActiveTargetPrism2_Request : DeviceRequest<SetActiveTargetPrism2_Request>
    {
        /// <summary>
        /// Starts as a new PrismTarget2, so serialization has a value to write even when no target
        /// was assigned.
        /// </summary>
        private PrismTarget2 prismTarget2 = new PrismTarget2();
        public const byte Id = 70;
        public SetActiveTargetPrism2_Request()
        {
        }
        public SetActiveTargetPrism2_Request(PrismTarget2 prismTarget2)
        {
            this.prismTarget2 = prismTarget2;
        }
        /// <summary>
        /// The property shares its name with its type. Where a type is expected, C# still reads the
        /// name as the type.
        /// </summary>
        public PrismTarget2 PrismTarget2
        {
            get { return prismTarget2; }
            set { prismTarget2 = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 70; }
        }
        public override string Func_Name
        {
            get { return "SetActiveTargetPrism2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The PrismTarget2 serializer writes the whole request body.
                prismTarget2.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The out argument replaces the prismTarget2 field with the decoded target.
                // Complete follows only if decoding succeeds.
                Globals.UnPack(reader, out prismTarget2);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Reply to function 70 with an empty payload.
    /// </summary>
    [Response]
    internal class SetActiveTargetPrism2_Response : DeviceResponse<SetActiveTargetPrism2_Response>
    {
        public const byte Id = 70;
        public SetActiveTargetPrism2_Response()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 70; }
        }
        public override string Func_Name
        {
            get { return "SetActiveTargetPrism2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Writes zero bytes, because this reply has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        /// <summary>
        /// No fields to restore, so parsing only records Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Request for function 71 with no parameters. The target comes back in
    /// GetPrismTarget2_Response.
    /// </summary>
    [Request]
    internal class GetPrismTarget2_Request : DeviceRequest<GetPrismTarget2_Request>
    {
        public const byte Id = 71;
        public GetPrismTarget2_Request()
        {
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 71; }
        }
        public override string Func_Name
        {
            get { return "GetPrismTarget2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Empty request body, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Response for function 71 carrying one PrismTarget2, serialized the same way as
    /// SetActiveTargetPrism2_Request.
    /// </summary>
    [Response]
    internal class GetPrismTarget2_Response : DeviceResponse<GetPrismTarget2_Response>
    {
        /// <summary>
        /// Starts as a new PrismTarget2, so a default-constructed response still has a value to
        /// serialize.
        /// </summary>
        private PrismTarget2 prismTarget2 = new PrismTarget2();
        public const byte Id = 71;
        public GetPrismTarget2_Response()
        {
        }
        public GetPrismTarget2_Response(PrismTarget2 prismTarget2)
        {
            this.prismTarget2 = prismTarget2;
        }
        public PrismTarget2 PrismTarget2
        {
            get { return prismTarget2; }
            set { prismTarget2 = value; }
        }
		[DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }            
        public override byte Func_Id
        {
            get { return 71; }
        }
        public override string Func_Name
        {
            get { return "GetPrismTarget2"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 14; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The single PrismTarget2 is the full payload. Its layout on the wire is set
                // entirely by PrismTarget2's own serializer.
                prismTarget2.ToBinaryStream(writer);
            }
            catch (System.Exception ex)
            {
                throw ;
            }            
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Decodes the target with the UnPack overload chosen by PrismTarget2's type,
                // replacing the field, then sets Complete.
                Globals.UnPack(reader, out prismTarget2);
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
