/*
 * Defines paired request and response message classes for device functions 51 to 61 on interface
 * 14, covering searching, stopping, relative turning, scan start and estimates, scan state and
 * predictive tracking time. Each class reports fixed metadata through overrides of its generic
 * base: function id, name, interface id, default timeout and the internal flag. Payload values sit
 * in private fields exposed by properties. ToBinaryStream writes those fields in a fixed order,
 * and ParseBinaryStream reads them back in the same order and sets Parsed to Complete, or to
 * Failed before rethrowing. Every response here shares its Id, Func_Id, Func_Name, interface id
 * and timeout with the request of the same number, so both sides of a pair must be changed
 * together.
 */
namespace Brimeto.Sally.InstrumentManager
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types.Devices;
    using Brimeto.Types;
    
    
    #region Class StartSearchRelative_Request
    
    /// <summary>
    /// Request for function 51, carrying Width then Height. The class passes itself as the type
    /// argument of DeviceRequest, which gives the base access to the concrete message type.
    /// </summary>
    [Request()]
    internal class StartSearchRelative_Request : DeviceRequest<StartSearchRelative_Request>
    {

        /// <summary>
        /// The parameterless constructor gives both fields a fresh TD64. A request built this way
        /// already holds a value in each field when ToBinaryStream runs.
        /// </summary>
        public StartSearchRelative_Request()
        {
            this.width = new TD64();
            this.height = new TD64();
        }

        /// <summary>
        /// Stores the given values as they are. No range or consistency check happens here or in
        /// the setters below.
        /// </summary>
        public StartSearchRelative_Request(TD64 width, TD64 height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Width is the first value in the payload. Its position must stay the same in both
        /// ToBinaryStream and ParseBinaryStream.
        /// </summary>
        private TD64 width;

        public TD64 Width
        {
            get
            {
                return width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Height is the second value in the payload, written and read right after width.
        /// </summary>
        private TD64 height;

        public TD64 Height
        {
            get
            {
                return height;
            }
            set
            {
                this.height = value;
            }
        }

        /// <summary>
        /// The attribute tells property tools that false is the default. The getter always returns
        /// false, so the attribute and the value agree.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Compile-time copy of the function number, usable where a constant is required. It must
        /// stay equal to the value returned by Func_Id, which is 51 for this class and for its
        /// response.
        /// </summary>
        public const byte Id = 51;
    
        public override byte Func_Id
        {
            get
            {
                return 51;
            }
        }

        /// <summary>
        /// The name string matches the response class for the same function. Both are plain
        /// literals, so renaming one means editing both.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StartSearchRelative";
            }
        }

        /// <summary>
        /// Every class in this file reports interface 14. Together with Func_Id 51, this identifies
        /// the function.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        /// <summary>
        /// Zero here. In this file, only the functions 58 and 59 return 5.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes width and then height, each through its own ToBinaryStream. An exception from
        /// either call reaches the caller unchanged, and any bytes already written stay in the
        /// writer.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.width.ToBinaryStream(writer);
                this.height.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the two values in the order ToBinaryStream wrote them. Parsed becomes Complete
        /// only after both reads return. If the height read throws, width already holds the newly
        /// read value, Parsed is set to Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TD64>(reader, out width);
                Globals.UnPack<TD64>(reader, out height);
                // Reached only when every field has been read, so Complete means the whole payload
                // was consumed in order.
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing. A caller that catches the exception can
                // still see that this instance holds partial data.
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StartSearchRelative_Response
    
    /// <summary>
    /// Response for function 51. It has no payload fields, so its body is empty in both directions.
    /// </summary>
    [Response()]
    internal class StartSearchRelative_Response : DeviceResponse<StartSearchRelative_Response>
    {

        /// <summary>
        /// Nothing to initialise because the class holds no payload fields.
        /// </summary>
        public StartSearchRelative_Response()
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
    
        /// <summary>
        /// Same number as StartSearchRelative_Request.Id. Keeping the two constants equal is what
        /// pairs the request and the response in this file.
        /// </summary>
        public const byte Id = 51;
    
        public override byte Func_Id
        {
            get
            {
                return 51;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StartSearchRelative";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes no bytes, which matches the empty parse below.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Reads no bytes and marks the message Complete at once. Any payload bytes present in the
        /// reader are left unconsumed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopSearch_Request
    
    /// <summary>
    /// Request for function 52 with no payload. Only its metadata and function number distinguish
    /// it from the other empty requests here.
    /// </summary>
    [Request()]
    internal class StopSearch_Request : DeviceRequest<StopSearch_Request>
    {

        public StopSearch_Request()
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
    
        /// <summary>
        /// Function number 52, shared with StopSearch_Response and with Func_Id below.
        /// </summary>
        public const byte Id = 52;
    
        public override byte Func_Id
        {
            get
            {
                return 52;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopSearch";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// The request body is empty, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Completes immediately because there are no fields to read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopSearch_Response
    
    /// <summary>
    /// Response for function 52. It has no payload, so parsing succeeds without reading any bytes.
    /// </summary>
    [Response()]
    internal class StopSearch_Response : DeviceResponse<StopSearch_Response>
    {

        public StopSearch_Response()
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
    
        /// <summary>
        /// Must match StopSearch_Request.Id and this class's Func_Id, both 52.
        /// </summary>
        public const byte Id = 52;
    
        public override byte Func_Id
        {
            get
            {
                return 52;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopSearch";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parsed is set to Complete without consuming anything from the reader.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopScan_Request
    
    /// <summary>
    /// Request for function 53, carrying no payload. The layout is the same as the other empty
    /// requests; only the number and name differ.
    /// </summary>
    [Request()]
    internal class StopScan_Request : DeviceRequest<StopScan_Request>
    {

        public StopScan_Request()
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
    
        /// <summary>
        /// Function number 53. Keep it equal to Func_Id and to StopScan_Response.Id.
        /// </summary>
        public const byte Id = 53;
    
        public override byte Func_Id
        {
            get
            {
                return 53;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopScan";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Empty payload, so no bytes are produced.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// No fields to read, so Parsed becomes Complete at once.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopScan_Response
    
    /// <summary>
    /// Response for function 53 with an empty body.
    /// </summary>
    [Response()]
    internal class StopScan_Response : DeviceResponse<StopScan_Response>
    {

        public StopScan_Response()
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
    
        /// <summary>
        /// Paired by value with StopScan_Request.Id, which is 53.
        /// </summary>
        public const byte Id = 53;
    
        public override byte Func_Id
        {
            get
            {
                return 53;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopScan";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the response Complete without reading from the reader.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopMeasurement_Request
    
    /// <summary>
    /// Request for function 54, with no payload fields.
    /// </summary>
    [Request()]
    internal class StopMeasurement_Request : DeviceRequest<StopMeasurement_Request>
    {

        public StopMeasurement_Request()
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
    
        /// <summary>
        /// Function number 54, repeated in Func_Id and in StopMeasurement_Response.
        /// </summary>
        public const byte Id = 54;
    
        public override byte Func_Id
        {
            get
            {
                return 54;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopMeasurement";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes nothing because the request carries no data.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Completes straight away; there is nothing to unpack.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopMeasurement_Response
    
    /// <summary>
    /// Response for function 54. Like the other stop responses, it has no body.
    /// </summary>
    [Response()]
    internal class StopMeasurement_Response : DeviceResponse<StopMeasurement_Response>
    {

        public StopMeasurement_Response()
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
    
        /// <summary>
        /// Must equal StopMeasurement_Request.Id, 54.
        /// </summary>
        public const byte Id = 54;
    
        public override byte Func_Id
        {
            get
            {
                return 54;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopMeasurement";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// No bytes are read before Parsed is set to Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopPositioning_Request
    
    /// <summary>
    /// Request for function 55, with no payload.
    /// </summary>
    [Request()]
    internal class StopPositioning_Request : DeviceRequest<StopPositioning_Request>
    {

        public StopPositioning_Request()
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
    
        /// <summary>
        /// Function number 55, shared with StopPositioning_Response and Func_Id.
        /// </summary>
        public const byte Id = 55;
    
        public override byte Func_Id
        {
            get
            {
                return 55;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopPositioning";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Empty body, so the writer is left untouched.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Nothing to read, so parsing completes immediately.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StopPositioning_Response
    
    /// <summary>
    /// Response for function 55 with an empty body.
    /// </summary>
    [Response()]
    internal class StopPositioning_Response : DeviceResponse<StopPositioning_Response>
    {

        public StopPositioning_Response()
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
    
        /// <summary>
        /// Paired by value with StopPositioning_Request.Id, 55.
        /// </summary>
        public const byte Id = 55;
    
        public override byte Func_Id
        {
            get
            {
                return 55;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StopPositioning";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Sets Complete without consuming bytes from the reader.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class RelativeTurnTo_Request
    
    /// <summary>
    /// Request for function 56, carrying three values in the order accuracy, hAngle, vAngle. This
    /// order is the same for the constructor parameters, the fields and the wire layout.
    /// </summary>
    [Request()]
    internal class RelativeTurnTo_Request : DeviceRequest<RelativeTurnTo_Request>
    {

        /// <summary>
        /// Each field gets a fresh TD64, so a default-built request holds a value in all three
        /// fields before any property is set.
        /// </summary>
        public RelativeTurnTo_Request()
        {
            this.accuracy = new TD64();
            this.hAngle = new TD64();
            this.vAngle = new TD64();
        }

        /// <summary>
        /// Arguments are stored unchanged and in the same order they are later serialized. For
        /// example, new RelativeTurnTo_Request(a, h, v) writes a, then h, then v.
        /// </summary>
        public RelativeTurnTo_Request(TD64 accuracy, TD64 hAngle, TD64 vAngle)
        {
            this.accuracy = accuracy;
            this.hAngle = hAngle;
            this.vAngle = vAngle;
        }

        /// <summary>
        /// First value on the wire.
        /// </summary>
        private TD64 accuracy;

        public TD64 Accuracy
        {
            get
            {
                return accuracy;
            }
            set
            {
                this.accuracy = value;
            }
        }

        /// <summary>
        /// Second value on the wire, between accuracy and vAngle.
        /// </summary>
        private TD64 hAngle;

        public TD64 HAngle
        {
            get
            {
                return hAngle;
            }
            set
            {
                this.hAngle = value;
            }
        }

        /// <summary>
        /// Third and last value on the wire.
        /// </summary>
        private TD64 vAngle;

        public TD64 VAngle
        {
            get
            {
                return vAngle;
            }
            set
            {
                this.vAngle = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Function number 56, repeated in Func_Id and in RelativeTurnTo_Response.
        /// </summary>
        public const byte Id = 56;
    
        public override byte Func_Id
        {
            get
            {
                return 56;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "RelativeTurnTo";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes the three values back to back, each through its own ToBinaryStream. If swapping
        /// two lines here were not mirrored in ParseBinaryStream, the receiver would store the
        /// hAngle value in accuracy, for example. Exceptions reach the caller unchanged.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.accuracy.ToBinaryStream(writer);
                this.hAngle.ToBinaryStream(writer);
                this.vAngle.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads accuracy, hAngle and vAngle in the order they were written. If a later read
        /// throws, the earlier fields keep their newly read values, Parsed becomes Failed and the
        /// exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TD64>(reader, out accuracy);
                Globals.UnPack<TD64>(reader, out hAngle);
                Globals.UnPack<TD64>(reader, out vAngle);
                // Set only after all three values have been unpacked.
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class RelativeTurnTo_Response
    
    /// <summary>
    /// Response for function 56, with no payload fields.
    /// </summary>
    [Response()]
    internal class RelativeTurnTo_Response : DeviceResponse<RelativeTurnTo_Response>
    {

        public RelativeTurnTo_Response()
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
    
        /// <summary>
        /// Must match RelativeTurnTo_Request.Id, 56.
        /// </summary>
        public const byte Id = 56;
    
        public override byte Func_Id
        {
            get
            {
                return 56;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "RelativeTurnTo";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Completes without reading any bytes, because the body is empty.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class EstimateScanBatteryLifeTime_Request
    
    /// <summary>
    /// Request for function 57, with no payload. The answer arrives as a single value in the
    /// matching response.
    /// </summary>
    [Request()]
    internal class EstimateScanBatteryLifeTime_Request : DeviceRequest<EstimateScanBatteryLifeTime_Request>
    {

        public EstimateScanBatteryLifeTime_Request()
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
    
        /// <summary>
        /// Function number 57, shared with EstimateScanBatteryLifeTime_Response.
        /// </summary>
        public const byte Id = 57;
    
        public override byte Func_Id
        {
            get
            {
                return 57;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "EstimateScanBatteryLifeTime";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Nothing is written, because the request has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Completes immediately, because there is nothing to read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class EstimateScanBatteryLifeTime_Response
    
    /// <summary>
    /// Response for function 57, carrying one TU32 value, lifeTime. The response serializes only
    /// this single field.
    /// </summary>
    [Response()]
    internal class EstimateScanBatteryLifeTime_Response : DeviceResponse<EstimateScanBatteryLifeTime_Response>
    {

        /// <summary>
        /// A fresh TU32 is assigned, so the field holds a value before any parse.
        /// </summary>
        public EstimateScanBatteryLifeTime_Response()
        {
            this.lifeTime = new TU32();
        }

        public EstimateScanBatteryLifeTime_Response(TU32 lifeTime)
        {
            this.lifeTime = lifeTime;
        }

        /// <summary>
        /// The only payload value of this response, written and read on its own.
        /// </summary>
        private TU32 lifeTime;

        public TU32 LifeTime
        {
            get
            {
                return lifeTime;
            }
            set
            {
                this.lifeTime = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Must equal EstimateScanBatteryLifeTime_Request.Id, 57.
        /// </summary>
        public const byte Id = 57;
    
        public override byte Func_Id
        {
            get
            {
                return 57;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "EstimateScanBatteryLifeTime";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes lifeTime through its own ToBinaryStream. Any exception is passed to the caller
        /// unchanged.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.lifeTime.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks lifeTime and then marks the response Complete. On an exception, Parsed becomes
        /// Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TU32>(reader, out lifeTime);
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StartScanPlanarFrameAngularResolution_Request
    
    /// <summary>
    /// Request for function 58, carrying a resolution enum, a point format enum and a list of
    /// vertices, in that order. This request and the one for function 59 share the same field
    /// layout, but use different numbers and names.
    /// </summary>
    [Request()]
    internal class StartScanPlanarFrameAngularResolution_Request : DeviceRequest<StartScanPlanarFrameAngularResolution_Request>
    {

        /// <summary>
        /// Both enums are set by casting 0. This yields the member with underlying value 0, whether
        /// or not such a member is named. Vertices start as an empty TArray rather than null.
        /// </summary>
        public StartScanPlanarFrameAngularResolution_Request()
        {
            this.resolution = ((AngularScanResolution)(0));
            this.pointFormat = ((ScanPointFormat)(0));
            this.vertices = new TArray<SphericalAngle>();
        }

        /// <summary>
        /// Stores the three arguments as given. No check is made on the number of vertices or on
        /// the enum values.
        /// </summary>
        public StartScanPlanarFrameAngularResolution_Request(AngularScanResolution resolution, ScanPointFormat pointFormat, TArray<SphericalAngle> vertices)
        {
            this.resolution = resolution;
            this.pointFormat = pointFormat;
            this.vertices = vertices;
        }

        /// <summary>
        /// First item on the wire, written and read through the enum helpers.
        /// </summary>
        private AngularScanResolution resolution;

        public AngularScanResolution Resolution
        {
            get
            {
                return resolution;
            }
            set
            {
                this.resolution = value;
            }
        }

        /// <summary>
        /// Second item on the wire, also written and read through the enum helpers.
        /// </summary>
        private ScanPointFormat pointFormat;

        public ScanPointFormat PointFormat
        {
            get
            {
                return pointFormat;
            }
            set
            {
                this.pointFormat = value;
            }
        }

        /// <summary>
        /// Held as TArray so it can serialize itself. Callers see it as a plain array through the
        /// Vertices property.
        /// </summary>
        private TArray<SphericalAngle> vertices;

        /// <summary>
        /// Both accessors go through explicit casts between TArray&lt;SphericalAngle&gt; and
        /// SphericalAngle[]. The result of reading or assigning this property depends on those
        /// conversions, not on this class.
        /// </summary>
        public SphericalAngle[] Vertices
        {
            get
            {
                return ((SphericalAngle[])(this.vertices));
            }
            set
            {
                this.vertices = ((TArray<SphericalAngle>)(value));
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Function number 58, shared with StartScanPlanarFrameAngularResolution_Response.
        /// </summary>
        public const byte Id = 58;
    
        public override byte Func_Id
        {
            get
            {
                return 58;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StartScanPlanarFrameAngularResolution";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        /// <summary>
        /// Returns 5 rather than 0. Function 59 uses the same value, and both of their responses
        /// match it.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(5));
            }
        }

        /// <summary>
        /// Writes resolution and pointFormat through the generic enum writer, then the vertex array
        /// through its own ToBinaryStream. How many bytes each enum takes is decided by that
        /// writer, so the reader side must use the matching enum reader.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Resolution must come first, because ParseBinaryStream reads it first.
                CalrivoSerializeRoot.WriteEnum<AngularScanResolution>(this.resolution, writer);
                CalrivoSerializeRoot.WriteEnum<ScanPointFormat>(this.pointFormat, writer);
                // The array comes last. Its own ToBinaryStream decides how its length and elements
                // are laid out.
                this.vertices.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads both enums and then the array, mirroring ToBinaryStream. Each enum read is cast to
        /// its type, so a stored number with no named member is kept as that raw number, not
        /// rejected. If any step throws, fields read earlier keep their new values, Parsed becomes
        /// Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                resolution = ((AngularScanResolution)(CalrivoSerializeRoot.ReadEnum<AngularScanResolution>(reader)));
                pointFormat = ((ScanPointFormat)(CalrivoSerializeRoot.ReadEnum<ScanPointFormat>(reader)));
                // The vertex array is unpacked into the field, replacing the array that was there
                // before.
                Globals.UnPack<TArray<SphericalAngle>>(reader, out vertices);
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class StartScanPlanarFrameAngularResolution_Response
    
    /// <summary>
    /// Response for function 58, carrying one TStringA value, scanHeaderFileName.
    /// </summary>
    [Response()]
    internal class StartScanPlanarFrameAngularResolution_Response : DeviceResponse<StartScanPlanarFrameAngularResolution_Response>
    {

        /// <summary>
        /// A fresh TStringA is assigned, so the field holds a value before any parse.
        /// </summary>
        public StartScanPlanarFrameAngularResolution_Response()
        {
            this.scanHeaderFileName = new TStringA();
        }

        public StartScanPlanarFrameAngularResolution_Response(TStringA scanHeaderFileName)
        {
            this.scanHeaderFileName = scanHeaderFileName;
        }

        /// <summary>
        /// The only payload value of this response.
        /// </summary>
        private TStringA scanHeaderFileName;

        public TStringA ScanHeaderFileName
        {
            get
            {
                return scanHeaderFileName;
            }
            set
            {
                this.scanHeaderFileName = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Must match StartScanPlanarFrameAngularResolution_Request.Id, 58.
        /// </summary>
        public const byte Id = 58;
    
        public override byte Func_Id
        {
            get
            {
                return 58;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "StartScanPlanarFrameAngularResolution";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        /// <summary>
        /// Matches the request's timeout of 5.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(5));
            }
        }

        /// <summary>
        /// Writes scanHeaderFileName through its own ToBinaryStream. Exceptions reach the caller
        /// unchanged.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.scanHeaderFileName.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks the single string field and then marks the response Complete. On failure, Parsed
        /// becomes Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TStringA>(reader, out scanHeaderFileName);
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class EstimateScanTimePlanarFrameAngularResolution_Request
    
    /// <summary>
    /// Request for function 59. Its layout matches the function 58 request: resolution,
    /// pointFormat, then vertices.
    /// </summary>
    [Request()]
    internal class EstimateScanTimePlanarFrameAngularResolution_Request : DeviceRequest<EstimateScanTimePlanarFrameAngularResolution_Request>
    {

        /// <summary>
        /// The same defaults as the function 58 request: both enums cast from 0 and an empty vertex
        /// array.
        /// </summary>
        public EstimateScanTimePlanarFrameAngularResolution_Request()
        {
            this.resolution = ((AngularScanResolution)(0));
            this.pointFormat = ((ScanPointFormat)(0));
            this.vertices = new TArray<SphericalAngle>();
        }

        /// <summary>
        /// Arguments are stored unchanged, in wire order.
        /// </summary>
        public EstimateScanTimePlanarFrameAngularResolution_Request(AngularScanResolution resolution, ScanPointFormat pointFormat, TArray<SphericalAngle> vertices)
        {
            this.resolution = resolution;
            this.pointFormat = pointFormat;
            this.vertices = vertices;
        }

        private AngularScanResolution resolution;

        public AngularScanResolution Resolution
        {
            get
            {
                return resolution;
            }
            set
            {
                this.resolution = value;
            }
        }

        private ScanPointFormat pointFormat;

        public ScanPointFormat PointFormat
        {
            get
            {
                return pointFormat;
            }
            set
            {
                this.pointFormat = value;
            }
        }

        /// <summary>
        /// Held as TArray for serialization. It is exposed as an array through the casting property
        /// below.
        /// </summary>
        private TArray<SphericalAngle> vertices;

        /// <summary>
        /// Reading or assigning this property goes through explicit conversions between
        /// TArray&lt;SphericalAngle&gt; and SphericalAngle[].
        /// </summary>
        public SphericalAngle[] Vertices
        {
            get
            {
                return ((SphericalAngle[])(this.vertices));
            }
            set
            {
                this.vertices = ((TArray<SphericalAngle>)(value));
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Function number 59, shared with EstimateScanTimePlanarFrameAngularResolution_Response.
        /// </summary>
        public const byte Id = 59;
    
        public override byte Func_Id
        {
            get
            {
                return 59;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "EstimateScanTimePlanarFrameAngularResolution";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        /// <summary>
        /// Returns 5, the same as function 58 and as this function's response.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(5));
            }
        }

        /// <summary>
        /// Writes the two enums with the enum helper and then the vertex array. The order must
        /// match ParseBinaryStream below.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<AngularScanResolution>(this.resolution, writer);
                CalrivoSerializeRoot.WriteEnum<ScanPointFormat>(this.pointFormat, writer);
                this.vertices.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads both enums and then the vertices, in the same order as ToBinaryStream. On an
        /// exception, Parsed becomes Failed and the exception is rethrown, with earlier fields
        /// already updated.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                resolution = ((AngularScanResolution)(CalrivoSerializeRoot.ReadEnum<AngularScanResolution>(reader)));
                pointFormat = ((ScanPointFormat)(CalrivoSerializeRoot.ReadEnum<ScanPointFormat>(reader)));
                Globals.UnPack<TArray<SphericalAngle>>(reader, out vertices);
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class EstimateScanTimePlanarFrameAngularResolution_Response
    
    /// <summary>
    /// Response for function 59, carrying one ScanEstimation value.
    /// </summary>
    [Response()]
    internal class EstimateScanTimePlanarFrameAngularResolution_Response : DeviceResponse<EstimateScanTimePlanarFrameAngularResolution_Response>
    {

        /// <summary>
        /// A fresh ScanEstimation is assigned, so the field holds a value before any parse.
        /// </summary>
        public EstimateScanTimePlanarFrameAngularResolution_Response()
        {
            this.estimation = new ScanEstimation();
        }

        public EstimateScanTimePlanarFrameAngularResolution_Response(ScanEstimation estimation)
        {
            this.estimation = estimation;
        }

        /// <summary>
        /// The only payload value. Its own ToBinaryStream determines the inner layout.
        /// </summary>
        private ScanEstimation estimation;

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

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Must match EstimateScanTimePlanarFrameAngularResolution_Request.Id, 59.
        /// </summary>
        public const byte Id = 59;
    
        public override byte Func_Id
        {
            get
            {
                return 59;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "EstimateScanTimePlanarFrameAngularResolution";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(5));
            }
        }

        /// <summary>
        /// Delegates all writing to estimation. Exceptions reach the caller unchanged.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.estimation.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks estimation and then marks the response Complete. On failure, Parsed becomes
        /// Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<ScanEstimation>(reader, out estimation);
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class GetScanState_Request
    
    /// <summary>
    /// Request for function 60, with no payload. The state arrives in the matching response.
    /// </summary>
    [Request()]
    internal class GetScanState_Request : DeviceRequest<GetScanState_Request>
    {

        public GetScanState_Request()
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
    
        /// <summary>
        /// Function number 60, shared with GetScanState_Response.
        /// </summary>
        public const byte Id = 60;
    
        public override byte Func_Id
        {
            get
            {
                return 60;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetScanState";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Nothing to write for this request.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Completes immediately, because there are no fields.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class GetScanState_Response
    
    /// <summary>
    /// Response for function 60, carrying one SuspendableTaskState value written as an enum.
    /// </summary>
    [Response()]
    internal class GetScanState_Response : DeviceResponse<GetScanState_Response>
    {

        /// <summary>
        /// Defaults to the named Idle member rather than a cast from 0, so a response that is never
        /// parsed reports Idle.
        /// </summary>
        public GetScanState_Response()
        {
            this.state = SuspendableTaskState.Idle;
        }

        public GetScanState_Response(SuspendableTaskState state)
        {
            this.state = state;
        }

        /// <summary>
        /// The only payload value. It goes through the enum helpers, not a ToBinaryStream of its
        /// own.
        /// </summary>
        private SuspendableTaskState state;

        public SuspendableTaskState State
        {
            get
            {
                return state;
            }
            set
            {
                this.state = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Must match GetScanState_Request.Id, 60.
        /// </summary>
        public const byte Id = 60;
    
        public override byte Func_Id
        {
            get
            {
                return 60;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetScanState";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes state with the generic enum writer, which ParseBinaryStream mirrors with the enum
        /// reader.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<SuspendableTaskState>(this.state, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the enum, casts it and then marks the response Complete. A number with no named
        /// member is kept as is. On failure, Parsed becomes Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                state = ((SuspendableTaskState)(CalrivoSerializeRoot.ReadEnum<SuspendableTaskState>(reader)));
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
    
    #region Class SetPredictiveTrackingTime_Request
    
    /// <summary>
    /// Request for function 61, carrying one TU32 value, time.
    /// </summary>
    [Request()]
    internal class SetPredictiveTrackingTime_Request : DeviceRequest<SetPredictiveTrackingTime_Request>
    {

        /// <summary>
        /// A fresh TU32 is assigned, so time holds a value before it is set or parsed.
        /// </summary>
        public SetPredictiveTrackingTime_Request()
        {
            this.time = new TU32();
        }

        /// <summary>
        /// Stores the given value unchanged. No range check is made.
        /// </summary>
        public SetPredictiveTrackingTime_Request(TU32 time)
        {
            this.time = time;
        }

        /// <summary>
        /// The only payload value of this request.
        /// </summary>
        private TU32 time;

        public TU32 Time
        {
            get
            {
                return time;
            }
            set
            {
                this.time = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }
    
        /// <summary>
        /// Function number 61, the highest in this file. It must stay equal to Func_Id.
        /// </summary>
        public const byte Id = 61;
    
        public override byte Func_Id
        {
            get
            {
                return 61;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetPredictiveTrackingTime";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 14;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return ((TU16)(0));
            }
        }

        /// <summary>
        /// Writes time through its own ToBinaryStream. Any exception is passed to the caller
        /// unchanged.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.time.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks time and then marks the request Complete. If the read throws, Parsed becomes
        /// Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TU32>(reader, out time);
                this.Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion
}
