#pragma warning disable CS1591
#pragma warning disable CS3021
using System;
using System.ComponentModel;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Edm
{
    /// <summary>
    /// Do not create instances of this class, instances for Event classes
    /// are created and handled by the framework.
    /// </summary>
    [DeviceEvent]
    internal class DistanceOutput_Event : DeviceEventFromServer<DistanceOutput_Event> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0A;
        /// <summary>
        /// The storage class that corresponds to the event parameter measureTime.
        /// </summary>
        private TSyncTime measureTime;
        /// <summary>
        /// The storage class that corresponds to the event parameter distance.
        /// </summary>
        private TU32 distance;
        /// <summary>
        /// The storage class that corresponds to the event parameter count.
        /// </summary>
        private TU32 count;
        /// <summary>
        /// The storage class that corresponds to the event parameter gwPosition.
        /// </summary>
        private TU32 gwPosition;
        /// <summary>
        /// The storage class that corresponds to the event parameter receivedAmplitude.
        /// </summary>
        private TU32 receivedAmplitude;
        /// <summary>
        /// The storage class that corresponds to the event parameter valid.
        /// </summary>
        private TBool valid;

        /// <summary>
        /// The constructor to create the event.
        /// </summary>
        public DistanceOutput_Event()
        {
            // Every field gets an instance so that ToBinaryStream also works on a freshly
            // constructed event that never received values.
            measureTime = new TSyncTime();
            distance = new TU32();
            count = new TU32();
            gwPosition = new TU32();
            receivedAmplitude = new TU32();
            valid = new TBool();
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="measureTime">Assignment for event parameter measureTime.</param>
        /// <param name="distance">Assignment for event parameter distance.</param>
        /// <param name="count">Assignment for event parameter count.</param>
        /// <param name="gwPosition">Assignment for event parameter gwPosition.</param>
        /// <param name="receivedAmplitude">Assignment for event parameter receivedAmplitude.</param>
        /// <param name="valid">Assignment for event parameter valid.</param>
        public DistanceOutput_Event(TSyncTime measureTime, TU32 distance, TU32 count, TU32 gwPosition, TU32 receivedAmplitude, TBool valid)
        {
            // The given objects are stored as passed, with no argument checks. A null passed here
            // would only surface as an exception when the event is written.
            this.measureTime = measureTime;
            this.distance = distance;
            this.count = count;
            this.gwPosition = gwPosition;
            this.receivedAmplitude = receivedAmplitude;
            this.valid = valid;
        }

        /// <summary>
        /// The propert for accessing the event parameter measureTime.
        /// </summary>
        public TSyncTime MeasureTime
        {
            set 
            { 
                measureTime = value;
            }
            get
            {
                return measureTime;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter distance.
        /// </summary>
        public TU32 Distance
        {
            set 
            { 
                distance = value;
            }
            get
            {
                return distance;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter count.
        /// </summary>
        public TU32 Count
        {
            set 
            { 
                count = value;
            }
            get
            {
                return count;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter gwPosition.
        /// </summary>
        public TU32 GwPosition
        {
            set 
            { 
                gwPosition = value;
            }
            get
            {
                return gwPosition;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter receivedAmplitude.
        /// </summary>
        public TU32 ReceivedAmplitude
        {
            set 
            { 
                receivedAmplitude = value;
            }
            get
            {
                return receivedAmplitude;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter valid.
        /// </summary>
        public TBool Valid
        {
            set 
            { 
                valid = value;
            }
            get
            {
                return valid;
            }
        }

        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant above. Requests and events reuse the same byte
                // values in this interface: 0x0A is both this event and StartDataOutput, so the id
                // alone does not identify a message without its kind.
                return 0x0A;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "DistanceOutput";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                // Every message in this file uses interface id 0x0B. Together with Func_Id and the
                // message kind, this selects the class that parses an incoming frame.
                return 0x0B;
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an event instance binary coded in the network stream into this event instance.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this event instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // Fields are written in this order, and ParseBinaryStream reads them back in the
                // same order. The order is the wire layout, so reordering, adding or removing a
                // field must be done in both methods together.
                measureTime.ToBinaryStream(writer);
                distance.ToBinaryStream(writer);
                count.ToBinaryStream(writer);
                gwPosition.ToBinaryStream(writer);
                receivedAmplitude.ToBinaryStream(writer);
                valid.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // The bare throw rethrows unchanged with the stack trace preserved. A failed write
                // may leave some parameters already written to the writer.
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a event instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the output parameters
            //------------------------------

            try
            {
                // Each UnPack assigns straight into the field through out. If a later field fails,
                // the earlier fields already hold the newly read values while Parsed becomes
                // Failed.
                Globals.UnPack(reader, out measureTime);
                Globals.UnPack(reader, out distance);
                // The parameter named count shadows this field, so this.count is needed here.
                // Dropping the prefix would make the unpack write into the local int parameter
                // instead, leaving the stored count unchanged.
                Globals.UnPack(reader, out this.count);
                Globals.UnPack(reader, out gwPosition);
                Globals.UnPack(reader, out receivedAmplitude);
                Globals.UnPack(reader, out valid);

                // This is reached only after every parameter has been read without an exception.
                // Callers can therefore treat Complete as meaning that all fields came from the
                // stream.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                // The status is set before rethrowing, so a caller that catches the exception
                // still finds Failed and not a stale Complete.
                Parsed = ParsedStatus.Failed;

                // The bare throw rethrows the original exception with its stack trace intact. The
                // handler exists only so that Parsed is set first.
                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Event classes
    /// are created and handled by the framework.
    /// </summary>
    [DeviceEvent]
    [Obsolete]
    internal class RunJtagFinished_Event : DeviceEventFromServer<RunJtagFinished_Event> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0B;
        /// <summary>
        /// The storage class that corresponds to the event parameter fileTransferSuccessful.
        /// </summary>
        private TBool fileTransferSuccessful;

        /// <summary>
        /// The constructor to create the event.
        /// </summary>
        public RunJtagFinished_Event()
        {
            fileTransferSuccessful = new TBool();
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="fileTransferSuccessful">Assignment for event parameter fileTransferSuccessful.</param>
        public RunJtagFinished_Event(TBool fileTransferSuccessful)
        {
            this.fileTransferSuccessful = fileTransferSuccessful;
        }

        /// <summary>
        /// The propert for accessing the event parameter fileTransferSuccessful.
        /// </summary>
        public TBool FileTransferSuccessful
        {
            set 
            { 
                fileTransferSuccessful = value;
            }
            get
            {
                return fileTransferSuccessful;
            }
        }


        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant, 0x0B. SetMeasureMode_Request uses the same byte
                // in the same interface.
                return 0x0B;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "RunJtagFinished";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an event instance binary coded in the network stream into this event instance.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this event instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // This is the only parameter, so the payload consists solely of this flag's
                // encoding. ParseBinaryStream must read exactly this one value.
                fileTransferSuccessful.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a event instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the output parameters
            //------------------------------

            try
            {
                Globals.UnPack(reader, out fileTransferSuccessful);

                // This is set only after the single flag has been read without an exception.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Event classes
    /// are created and handled by the framework.
    /// </summary>
    [DeviceEvent]
    internal class ScanData_Event : DeviceEventFromServer<ScanData_Event> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x01;
        /// <summary>
        /// The storage class that corresponds to the event parameter firstPointTime.
        /// </summary>
        private TSyncTime firstPointTime;
        /// <summary>
        /// The storage class that corresponds to the event parameter scanPoints.
        /// </summary>
        private TArray<ScanPoint> scanPoints;
        /// <summary>
        /// The storage class that corresponds to the event parameter fragment.
        /// </summary>
        private TU32 fragment;
        /// <summary>
        /// The storage class that corresponds to the event parameter last.
        /// </summary>
        private TBool last;

        /// <summary>
        /// The constructor to create the event.
        /// </summary>
        public ScanData_Event()
        {
            firstPointTime = new TSyncTime();
            // An empty array is created so that an event built without points still writes a
            // valid, empty point list.
            scanPoints = new TArray<ScanPoint>();
            fragment = new TU32();
            last = new TBool();
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="firstPointTime">Assignment for event parameter firstPointTime.</param>
        /// <param name="scanPoints">Assignment for event parameter scanPoints.</param>
        /// <param name="fragment">Assignment for event parameter fragment.</param>
        /// <param name="last">Assignment for event parameter last.</param>
        public ScanData_Event(TSyncTime firstPointTime, TArray<ScanPoint> scanPoints, TU32 fragment, TBool last)
        {
            this.firstPointTime = firstPointTime;
            this.scanPoints = scanPoints;
            this.fragment = fragment;
            this.last = last;
        }

        /// <summary>
        /// The propert for accessing the event parameter firstPointTime.
        /// </summary>
        public TSyncTime FirstPointTime
        {
            set 
            { 
                firstPointTime = value;
            }
            get
            {
                return firstPointTime;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter scanPoints.
        /// </summary>
        public ScanPoint[] ScanPoints
        {
            set 
            { 
                // The field is a TArray<ScanPoint> while the property exposes ScanPoint[]. Both
                // the setter and the getter rely on conversions between the two types supplied by
                // TArray.
                scanPoints = value;
            }
            get
            {
                return scanPoints;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter fragment.
        /// </summary>
        public TU32 Fragment
        {
            set 
            { 
                fragment = value;
            }
            get
            {
                return fragment;
            }
        }
        /// <summary>
        /// The propert for accessing the event parameter last.
        /// </summary>
        public TBool Last
        {
            set 
            { 
                last = value;
            }
            get
            {
                return last;
            }
        }


        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant, 0x01. StartScan_Request shares this byte within
                // interface 0x0B.
                return 0x01;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "ScanData";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an event instance binary coded in the network stream into this event instance.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this event instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // The wire order is firstPointTime, points, fragment, last. ParseBinaryStream
                // reads the fields in this same order.
                firstPointTime.ToBinaryStream(writer);
                scanPoints.ToBinaryStream(writer);
                fragment.ToBinaryStream(writer);
                last.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a event instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the output parameters
            //------------------------------

            try
            {
                Globals.UnPack(reader, out firstPointTime);
                // The point array is read as a whole here, so the fields that follow start only
                // after the last point. A length mismatch inside the array shifts fragment and
                // last.
                Globals.UnPack(reader, out scanPoints);
                Globals.UnPack(reader, out fragment);
                Globals.UnPack(reader, out last);

                // This is reached only when the time, the points, the fragment and the last flag
                // were all read.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Request classes
    /// are created and handled by the framework.
    /// </summary>
    [Request]
    internal class StartDataOutput_Request : DeviceRequest<StartDataOutput_Request> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0A;
        /// <summary>
        /// The storage class that corresponds to the request parameter firstMeasureTime.
        /// </summary>
        private TSyncTime firstMeasureTime;
        /// <summary>
        /// The storage class that corresponds to the request parameter measureDuration.
        /// </summary>
        private TU32 measureDuration;
        /// <summary>
        /// The storage class that corresponds to the request parameter periodTime.
        /// </summary>
        private TU32 periodTime;

        /// <summary>
        /// The constructor to create the request.
        /// </summary>
        public StartDataOutput_Request()
        {
            // Defaults give every parameter an instance, so a request sent without setting values
            // still serialises.
            firstMeasureTime = new TSyncTime();
            measureDuration = new TU32();
            periodTime = new TU32();
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="firstMeasureTime">Assignment for request parameter firstMeasureTime.</param>
        /// <param name="measureDuration">Assignment for request parameter measureDuration.</param>
        /// <param name="periodTime">Assignment for request parameter periodTime.</param>
        public StartDataOutput_Request(TSyncTime firstMeasureTime, TU32 measureDuration, TU32 periodTime)
        {
            this.firstMeasureTime = firstMeasureTime;
            this.measureDuration = measureDuration;
            this.periodTime = periodTime;
        }

        /// <summary>
        /// The propert for accessing the request parameter firstMeasureTime.
        /// </summary>
        public TSyncTime FirstMeasureTime
        {
            set 
            { 
                firstMeasureTime = value;
            }
            get
            {
                return firstMeasureTime;
            }
        }
        /// <summary>
        /// The propert for accessing the request parameter measureDuration.
        /// </summary>
        public TU32 MeasureDuration
        {
            set 
            { 
                measureDuration = value;
            }
            get
            {
                return measureDuration;
            }
        }
        /// <summary>
        /// The propert for accessing the request parameter periodTime.
        /// </summary>
        public TU32 PeriodTime
        {
            set 
            { 
                periodTime = value;
            }
            get
            {
                return periodTime;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }
        
        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant, and StartDataOutput_Response uses the same
                // value, 0x0A. Request and response are paired by this shared id.
                return 0x0A;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StartDataOutput";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this request class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this request instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // The wire order is firstMeasureTime, measureDuration, periodTime, and
                // ParseBinaryStream must mirror it.
                firstMeasureTime.ToBinaryStream(writer);
                measureDuration.ToBinaryStream(writer);
                periodTime.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a request instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {
                // The reads follow the same order as ToBinaryStream. Each read replaces the field
                // through out.
                Globals.UnPack(reader, out firstMeasureTime);
                Globals.UnPack(reader, out measureDuration);
                Globals.UnPack(reader, out periodTime);

                // This is set only after all three parameters have been read.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }

        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Response classes
    /// are created and handled by the framework.
    /// </summary>
    [Response]
    internal class StartDataOutput_Response : DeviceResponse<StartDataOutput_Response> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0A;
        /// <summary>
        /// The constructor to create the response.
        /// </summary>
        public StartDataOutput_Response()
        {
        }

         /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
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
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must equal StartDataOutput_Request's id, 0x0A, so that the response can be
                // matched to its request.
                return 0x0A;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StartDataOutput";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this response class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this response instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------
        }

        /// <summary>
        /// Try to create and parse a response instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {

                // The response has no parameters and nothing is read. Parsing therefore always
                // ends in Complete and the catch block is not reached by any read here.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Request classes
    /// are created and handled by the framework.
    /// </summary>
    [Request]
    internal class SetMeasureMode_Request : DeviceRequest<SetMeasureMode_Request> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0B;
        /// <summary>
        /// The storage value for the parameter mode.
        /// </summary>
        private MeasureMode mode;

        /// <summary>
        /// The constructor to create the request.
        /// </summary>
        public SetMeasureMode_Request()
        {
            // Prism is the mode sent when a request is built without choosing one.
            mode = MeasureMode.Prism;
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="mode">Assignment for request parameter mode.</param>
        public SetMeasureMode_Request(MeasureMode mode)
        {
            this.mode = mode;
        }

        /// <summary>
        /// The propert for accessing the request parameter mode.
        /// </summary>
        public MeasureMode Mode
        {
            set 
            { 
                mode = value;
            }
            get
            {
                return mode;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }
        
        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                return 0x0B;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "SetMeasureMode";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this request class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this request instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // The enum goes through WriteEnum, not a TU-type wrapper. ParseBinaryStream must
                // use the matching ReadEnum with the same enum type, or the encoding will not line
                // up.
                CalrivoSerializeRoot.WriteEnum<MeasureMode>(mode, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a request instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {
                // The value returned by ReadEnum is cast back to MeasureMode. Changing the enum's
                // type or values changes how existing streams are read.
                mode = (MeasureMode)CalrivoSerializeRoot.ReadEnum<MeasureMode>(reader);

                // This is set only after the mode has been read without an exception.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }

        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Response classes
    /// are created and handled by the framework.
    /// </summary>
    [Response]
    internal class SetMeasureMode_Response : DeviceResponse<SetMeasureMode_Response> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0B;
        /// <summary>
        /// The constructor to create the response.
        /// </summary>
        public SetMeasureMode_Response()
        {
        }

         /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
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
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must equal SetMeasureMode_Request's id, 0x0B.
                return 0x0B;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "SetMeasureMode";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this response class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this response instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------
        }

        /// <summary>
        /// Try to create and parse a response instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {

                // There is no payload to read, so parsing always ends in Complete.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Request classes
    /// are created and handled by the framework.
    /// </summary>
    [Request]
    internal class StopDataOutput_Request : DeviceRequest<StopDataOutput_Request> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0C;
        /// <summary>
        /// The constructor to create the request.
        /// </summary>
        public StopDataOutput_Request()
        {
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }
        
        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant, and StopDataOutput_Response uses the same
                // value, 0x0C.
                return 0x0C;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StopDataOutput";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this request class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this request instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------
        }

        /// <summary>
        /// Try to create and parse a request instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {

                // The request carries no parameters and nothing is read from the stream, so the
                // status is always Complete.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }

        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Response classes
    /// are created and handled by the framework.
    /// </summary>
    [Response]
    internal class StopDataOutput_Response : DeviceResponse<StopDataOutput_Response> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x0C;
        /// <summary>
        /// The constructor to create the response.
        /// </summary>
        public StopDataOutput_Response()
        {
        }

         /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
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
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must equal StopDataOutput_Request's id, 0x0C.
                return 0x0C;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StopDataOutput";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this response class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this response instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------
        }

        /// <summary>
        /// Try to create and parse a response instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {

                // There is no payload to read, so parsing always ends in Complete.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Request classes
    /// are created and handled by the framework.
    /// </summary>
    [Request]
    internal class StartScan_Request : DeviceRequest<StartScan_Request> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x01;
        /// <summary>
        /// The storage class that corresponds to the request parameter startTime.
        /// </summary>
        private TSyncTime startTime;

        /// <summary>
        /// The constructor to create the request.
        /// </summary>
        public StartScan_Request()
        {
            // A default start time instance lets the request serialise even when StartTime was
            // never set.
            startTime = new TSyncTime();
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="startTime">Assignment for request parameter startTime.</param>
        public StartScan_Request(TSyncTime startTime)
        {
            this.startTime = startTime;
        }

        /// <summary>
        /// The propert for accessing the request parameter startTime.
        /// </summary>
        public TSyncTime StartTime
        {
            set 
            { 
                startTime = value;
            }
            get
            {
                return startTime;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }
        
        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant, and StartScan_Response uses the same value,
                // 0x01. The ScanData event also uses 0x01 in this interface.
                return 0x01;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StartScan";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this request class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this request instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // startTime is the only parameter, and ParseBinaryStream reads exactly this one
                // value back.
                startTime.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a request instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {
                Globals.UnPack(reader, out startTime);

                // This is set only after the start time has been read.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }

        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Response classes
    /// are created and handled by the framework.
    /// </summary>
    [Response]
    internal class StartScan_Response : DeviceResponse<StartScan_Response> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x01;
        /// <summary>
        /// The constructor to create the response.
        /// </summary>
        public StartScan_Response()
        {
        }

         /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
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
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must equal StartScan_Request's id, 0x01.
                return 0x01;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StartScan";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this response class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this response instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------
        }

        /// <summary>
        /// Try to create and parse a response instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {

                // There is no payload to read, so parsing always ends in Complete.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Do not create instances of this class, instances for Request classes
    /// are created and handled by the framework.
    /// </summary>
    [Request]
    internal class StoreSweeps_Request : DeviceRequest<StoreSweeps_Request> 
    {
        /// <summary>
        /// The constant function id.
        /// </summary>
        public const Byte Id = 0x02;
        /// <summary>
        /// The storage class that corresponds to the request parameter sweepTimes.
        /// </summary>
        private TArray<ScanSweepTime> sweepTimes;

        /// <summary>
        /// The constructor to create the request.
        /// </summary>
        public StoreSweeps_Request()
        {
            // An empty array lets a request built without sweep times still write a valid, empty
            // list.
            sweepTimes = new TArray<ScanSweepTime>();
        }

        /// <summary>
        /// Default constructor with parameter assignment and conversion.
        /// </summary>
        /// <param name="sweepTimes">Assignment for request parameter sweepTimes.</param>
        public StoreSweeps_Request(TArray<ScanSweepTime> sweepTimes)
        {
            this.sweepTimes = sweepTimes;
        }

        /// <summary>
        /// The propert for accessing the request parameter sweepTimes.
        /// </summary>
        public ScanSweepTime[] SweepTimes
        {
            set 
            { 
                // The field is a TArray<ScanSweepTime> while the property exposes ScanSweepTime[].
                // Both accessors rely on TArray's conversions to and from the plain array.
                sweepTimes = value;
            }
            get
            {
                return sweepTimes;
            }
        }

        /// <summary>
        /// Returns if this function should be used internally only 
        /// or if it is also visible to other drivers.
        /// </summary>
        /// <remarks>
        /// If true, the client Driver may do extra parameter checks on the
        /// request parameters before the request is send to the callee.
        /// </remarks>
        [DefaultValue(false)]
        public override bool IsInternal 
        { 
            get
            {
                return false;
            }  
        }
        
        /// <summary>
        /// Returns the constant function id. Must not be changed.
        /// </summary>
        public override Byte Func_Id
        {
            get
            {
                // This must match the Id constant, 0x02.
                return 0x02;
            }
        }

        /// <summary>
        /// Returns the function's name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StoreSweeps";
            }
        }

        /// <summary>
        /// Returns the interface id.
        /// </summary>
        public override Byte Func_InterfaceId
        {
            get
            {
                return 0x0B;
            }
        }
        /// <summary>
        /// Returns the default timeout to use as Response timeout.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0; // DefaultTimeOut_UseDefault; 
                // Also check your SmartClientTypes.SystemTimeOut in post_build.cmd
            }
        }

        #region Serialisation
        // This part is bit different, since we need also Read and Write of the Function class 
        // for storing the function into a stream (datalogger), 
        // for non-GUI apps which may want to build a function and send it to the driver,
        // and for simulation, where the simulator wants to decompose the serial stream.
        // Sending/Receiving to/from the driver is performed by the basis-classes

        /// <summary>
        /// Create an instance of this request class and store it's binary coded form into the given writer.
        /// </summary>
        /// <param name="writer">BinaryWriter to where this request instance is stored.</param>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) 
        {
            //---------------------------------
            // Convert and write the parameters
            //---------------------------------

            try
            {
                // The whole payload is this array's encoding. ParseBinaryStream must read it back
                // with the matching TArray unpack.
                sweepTimes.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Try to create and parse a request instance from the bytes in the given stream. 
        /// Parsed therefor has to signal by the status Complete or Failed if the binary input is understood or not.
        /// </summary>
        /// <param name="reader">Binary coded stream to parse. 
        /// Where one can extract the binary content to fill the parameters.</param>
        /// <param name="count">Currently unused.</param>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            //------------------------------
            // Unpack the input parameters
            //------------------------------

            try
            {
                // The out argument replaces the stored array with a newly read one.
                Globals.UnPack(reader, out sweepTimes);

                // This is set only after the whole sweep array has been read.
                Parsed = ParsedStatus.Complete; // NOTE: You must know, what you if you want
                                                // to destroy this line.
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;

                throw;
            }
        }

        #endregion
    }
}
