/*
 * Request and response message classes for one device interface, numbered 22, covering function
 * ids 2 through 12. Each class pairs fixed metadata (function id, name, interface id, internal
 * flag, default timeout) with a ToBinaryStream/ParseBinaryStream pair that writes or reads its
 * payload fields in a fixed order. A request and its response share id, name, interface and
 * timeout, so the two can be matched by those values. Classes with no payload write nothing and
 * read nothing. Parsing sets Parsed to Complete once every field is read, or to Failed before
 * rethrowing any exception.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ServoFocus
{
    #region Method 2: StepperMove

    /// <summary>
    /// Request for function 2. Its payload is a TU32 step count followed by a Direction enum,
    /// written and read in that order.
    /// </summary>
    [Request]
    internal class StepperMove_Request : DeviceRequest<StepperMove_Request>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for StepsToMove. The default constructor gives it a fresh TU32, so
        /// ToBinaryStream has an instance to call even if the property is never set.
        /// </summary>
        TU32 stepsToMove;
        public TU32 StepsToMove
        {
            get { return stepsToMove; }
            set { stepsToMove = value; }
        }

        /// <summary>
        /// Backing field for Direction. It travels on the wire through the CalrivoSerializeRoot
        /// enum helpers rather than through a ToBinaryStream call of its own.
        /// </summary>
        Direction direction;
        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds an empty request ready for ParseBinaryStream to fill, or for the properties to be
        /// set before sending.
        /// </summary>
        public StepperMove_Request()
        {
            this.stepsToMove = new TU32();
            // Casting zero gives the enum's zero value whether or not Direction names a member
            // with that value, so a default request always has a defined field to write.
            this.direction = (Direction)0;
        }
        /// <summary>
        /// Stores the given values as they are. The fields are then written by ToBinaryStream
        /// without further checks.
        /// </summary>
        public StepperMove_Request(TU32 stepsToMove, Direction direction)
        {
            this.stepsToMove = stepsToMove;
            this.direction = direction;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        /// <summary>
        /// Compile-time copy of the function id, usable without an instance. It must stay equal to
        /// the value Func_Id returns, and to the Id of StepperMove_Response.
        /// </summary>
        public const byte Id = 2;

        /// <summary>
        /// Function number within interface 22. The response class returns the same number, which
        /// pairs the two.
        /// </summary>
        public override byte Func_Id
        {
            get { return 2; }
        }

        public override string Func_Name
        {
            get { return "StepperMove"; }
        }

        public override byte Func_InterfaceId
        {
            // Every class in this group returns 22 here. A new message for the same interface must
            // use the same value.
            get { return 22; }
        }
        /// <summary>
        /// The System.ComponentModel attribute declares false as the default value for tooling that
        /// reads it. It matches what the getter returns, so the two should be changed together.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Returns 2 for this function. The value is fixed per function: the move, position and
        /// focus-mode messages use 2, Reset and GetMotorOffset use 10, and the limits and
        /// calibration messages use 0.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Writes the step count first and the direction second. ParseBinaryStream reads them in
        /// the same order, so reordering or inserting a field here must be mirrored there or the
        /// fields will be read from the wrong bytes.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                stepsToMove.ToBinaryStream(writer);
                // The enum is written through the generic helper, so its encoding is decided by
                // CalrivoSerializeRoot and not by this class.
                CalrivoSerializeRoot.WriteEnum<Direction>(direction, writer);
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace. Nothing is
                // caught or changed on the write path.
                throw;
            }

        }

        /// <summary>
        /// Fills the fields from the reader in the order ToBinaryStream wrote them, then records
        /// the outcome in Parsed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The out argument writes the field in place. If a later read throws, the step
                // count read here is kept, leaving the object partly filled.
                Globals.UnPack(reader, out stepsToMove);
                // ReadEnum's result is cast to Direction. A value with no named member still casts
                // without error, as C# enum casts do not check membership.
                direction = (Direction)CalrivoSerializeRoot.ReadEnum<Direction>(reader);
                // Complete is set only after both reads succeed, so a reader of Parsed can tell a
                // fully decoded message from one cut short.
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the message as failed before the exception leaves, so the status is Failed
                // even if the caller catches the exception and looks at this object later.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    /// <summary>
    /// Response to StepperMove. It carries no payload: it writes no bytes and reads none.
    /// </summary>
    [Response]
    internal class StepperMove_Response : DeviceResponse<StepperMove_Response>
    {
        #region Constructors
        public StepperMove_Response()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 2;

        public override byte Func_Id
        {
            get { return 2; }
        }

        public override string Func_Name
        {
            get { return "StepperMove"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Writes nothing, so the serialized body of this response is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Nothing is read from the reader. Any bytes left in the stream stay unread, and the
        /// message is marked complete at once.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 3: StepperMoveToPos

    /// <summary>
    /// Request for function 3. Its payload is a single TU16 position.
    /// </summary>
    [Request]
    internal class StepperMoveToPos_Request : DeviceRequest<StepperMoveToPos_Request>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for Position. The default constructor gives it a fresh TU16 so writing
        /// never meets an unset field.
        /// </summary>
        TU16 position;
        public TU16 Position
        {
            get { return position; }
            set { position = value; }
        }
        #endregion

        #region Constructors
        public StepperMoveToPos_Request()
        {
            // Same pattern as the other default constructors: every payload field gets a default
            // instance.
            this.position = new TU16();
        }
        public StepperMoveToPos_Request(TU16 position)
        {
            this.position = position;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 3;

        public override byte Func_Id
        {
            get { return 3; }
        }

        public override string Func_Name
        {
            get { return "StepperMoveToPos"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // The only field, so the body is just the TU16's own encoding.
                position.ToBinaryStream(writer);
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
                // Reads the position back in the same single step the writer used.
                Globals.UnPack(reader, out position);
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to StepperMoveToPos. It has no payload and shares id 3, interface 22 and timeout 2
    /// with its request.
    /// </summary>
    [Response]
    internal class StepperMoveToPos_Response : DeviceResponse<StepperMoveToPos_Response>
    {
        #region Constructors
        public StepperMoveToPos_Response()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 3;

        public override byte Func_Id
        {
            get { return 3; }
        }

        public override string Func_Name
        {
            get { return "StepperMoveToPos"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Empty body: this response writes no bytes.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the response complete without reading, as it carries no fields.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 4: GetFocusDistance

    /// <summary>
    /// Request for function 4. It sends a TU16 position, and the matching response returns a TD64
    /// value.
    /// </summary>
    [Request]
    internal class GetFocusDistance_Request : DeviceRequest<GetFocusDistance_Request>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for ServoFocusStepperPosition, the only field of this request. It defaults
        /// to a fresh TU16.
        /// </summary>
        TU16 servoFocusStepperPosition;
        public TU16 ServoFocusStepperPosition
        {
            get { return servoFocusStepperPosition; }
            set { servoFocusStepperPosition = value; }
        }
        #endregion

        #region Constructors
        public GetFocusDistance_Request()
        {
            this.servoFocusStepperPosition = new TU16();
        }
        public GetFocusDistance_Request(TU16 servoFocusStepperPosition)
        {
            this.servoFocusStepperPosition = servoFocusStepperPosition;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 4;

        public override byte Func_Id
        {
            get { return 4; }
        }

        public override string Func_Name
        {
            get { return "GetFocusDistance"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Single-field body: the TU16's own encoding is the whole request.
                servoFocusStepperPosition.ToBinaryStream(writer);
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
                // Reads the one TU16 field; Complete is set only after it succeeds.
                Globals.UnPack(reader, out servoFocusStepperPosition);
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to GetFocusDistance. Its payload is a single TD64, not the TU16 the request sent.
    /// </summary>
    [Response]
    internal class GetFocusDistance_Response : DeviceResponse<GetFocusDistance_Response>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for FocusDistance. The default constructor creates a TD64 so the response
        /// can be filled by ParseBinaryStream.
        /// </summary>
        TD64 focusDistance;
        public TD64 FocusDistance
        {
            get { return focusDistance; }
            set { focusDistance = value; }
        }
        #endregion

        #region Constructors
        public GetFocusDistance_Response()
        {
            this.focusDistance = new TD64();
        }
        public GetFocusDistance_Response(TD64 focusDistance)
        {
            this.focusDistance = focusDistance;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 4;

        public override byte Func_Id
        {
            get { return 4; }
        }

        public override string Func_Name
        {
            get { return "GetFocusDistance"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Writes the TD64. Request and response bodies differ in type, so each side must
                // use its own class to decode.
                focusDistance.ToBinaryStream(writer);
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
                // If this read throws, Parsed becomes Failed and focusDistance keeps whatever the
                // call wrote before failing.
                Globals.UnPack(reader, out focusDistance);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 5: SetFocusMode

    /// <summary>
    /// Request for function 5. Its payload is one FocusMode enum, encoded by the
    /// CalrivoSerializeRoot helpers.
    /// </summary>
    [Request]
    internal class SetFocusMode_Request : DeviceRequest<SetFocusMode_Request>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for FocusMode. It starts at the enum's zero value.
        /// </summary>
        FocusMode focusMode;
        public FocusMode FocusMode
        {
            get { return focusMode; }
            set { focusMode = value; }
        }
        #endregion

        #region Constructors
        public SetFocusMode_Request()
        {
            // Zero cast to FocusMode, so an unset request always writes a defined enum value,
            // named or not.
            this.focusMode = (FocusMode)0;
        }
        public SetFocusMode_Request(FocusMode focusMode)
        {
            this.focusMode = focusMode;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 5;

        public override byte Func_Id
        {
            get { return 5; }
        }

        public override string Func_Name
        {
            get { return "SetFocusMode"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // The whole body is this one enum, so its size depends only on how WriteEnum
                // encodes FocusMode.
                CalrivoSerializeRoot.WriteEnum<FocusMode>(focusMode, writer);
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
                // Any value ReadEnum returns is accepted. Range checking, if any, is left to the
                // helper or to the caller.
                focusMode = (FocusMode)CalrivoSerializeRoot.ReadEnum<FocusMode>(reader);
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to SetFocusMode. It has no payload and only confirms the call.
    /// </summary>
    [Response]
    internal class SetFocusMode_Response : DeviceResponse<SetFocusMode_Response>
    {
        #region Constructors
        public SetFocusMode_Response()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 5;

        public override byte Func_Id
        {
            get { return 5; }
        }

        public override string Func_Name
        {
            get { return "SetFocusMode"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Writes nothing.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks complete with no reads.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 6: GetMotorPosition

    /// <summary>
    /// Request for function 6. It has no payload; the data comes back in the response.
    /// </summary>
    [Request]
    internal class GetMotorPosition_Request : DeviceRequest<GetMotorPosition_Request>
    {
        #region Constructors
        public GetMotorPosition_Request()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 6;

        public override byte Func_Id
        {
            get { return 6; }
        }

        public override string Func_Name
        {
            get { return "GetMotorPosition"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Empty body: the function id alone carries the call.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the request parsed without consuming any bytes from the reader.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to GetMotorPosition. Its payload is a single TU16 motor position.
    /// </summary>
    [Response]
    internal class GetMotorPosition_Response : DeviceResponse<GetMotorPosition_Response>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for MotorPosition. It defaults to a fresh TU16 until ParseBinaryStream or
        /// the setter replaces it.
        /// </summary>
        TU16 motorPosition;
        public TU16 MotorPosition
        {
            get { return motorPosition; }
            set { motorPosition = value; }
        }
        #endregion

        #region Constructors
        public GetMotorPosition_Response()
        {
            this.motorPosition = new TU16();
        }
        public GetMotorPosition_Response(TU16 motorPosition)
        {
            this.motorPosition = motorPosition;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 6;

        public override byte Func_Id
        {
            get { return 6; }
        }

        public override string Func_Name
        {
            get { return "GetMotorPosition"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Writes the only field; ParseBinaryStream reads it back in one step.
                motorPosition.ToBinaryStream(writer);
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
                // Complete is set after this read succeeds; on failure Parsed becomes Failed and
                // the exception is rethrown.
                Globals.UnPack(reader, out motorPosition);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 7: GetMotorPositionLimits

    /// <summary>
    /// Request for function 7. It has no payload and asks for the motor's position range.
    /// </summary>
    [Request]
    internal class GetMotorPositionLimits_Request : DeviceRequest<GetMotorPositionLimits_Request>
    {
        #region Constructors
        public GetMotorPositionLimits_Request()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 7;

        public override byte Func_Id
        {
            get { return 7; }
        }

        public override string Func_Name
        {
            get { return "GetMotorPositionLimits"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            // DefaultTimeOut is 0 for this function and its response, unlike the 2 used by the
            // earlier functions.
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to GetMotorPositionLimits. Its payload is two TU16 values, minimum first and
    /// maximum second.
    /// </summary>
    [Response]
    internal class GetMotorPositionLimits_Response : DeviceResponse<GetMotorPositionLimits_Response>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for MinPosition, the first value on the wire.
        /// </summary>
        TU16 minPosition;
        public TU16 MinPosition
        {
            get { return minPosition; }
            set { minPosition = value; }
        }

        /// <summary>
        /// Backing field for MaxPosition, the second value on the wire. Nothing here checks that it
        /// is at least MinPosition.
        /// </summary>
        TU16 maxPosition;
        public TU16 MaxPosition
        {
            get { return maxPosition; }
            set { maxPosition = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates both fields so an unparsed response still serializes.
        /// </summary>
        public GetMotorPositionLimits_Response()
        {
            this.minPosition = new TU16();
            this.maxPosition = new TU16();
        }
        public GetMotorPositionLimits_Response(TU16 minPosition, TU16 maxPosition)
        {
            this.minPosition = minPosition;
            this.maxPosition = maxPosition;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 7;

        public override byte Func_Id
        {
            get { return 7; }
        }

        public override string Func_Name
        {
            get { return "GetMotorPositionLimits"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Minimum is written before maximum. Swapping these lines without swapping the
                // reads would exchange the two limits when decoded.
                minPosition.ToBinaryStream(writer);
                maxPosition.ToBinaryStream(writer);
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
                // Reads minimum then maximum, matching the writer. If the second read throws,
                // minPosition already holds its new value while Parsed is Failed.
                Globals.UnPack(reader, out minPosition);
                Globals.UnPack(reader, out maxPosition);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 8: Reset

    /// <summary>
    /// Request for function 8. It has no payload and uses a timeout of 10.
    /// </summary>
    [Request]
    internal class Reset_Request : DeviceRequest<Reset_Request>
    {
        #region Constructors
        public Reset_Request()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 8;

        public override byte Func_Id
        {
            get { return 8; }
        }

        public override string Func_Name
        {
            get { return "Reset"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            // Reset uses 10, a longer value than the 2 of the motion functions; request and
            // response return the same value.
            get { return 10; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// No body: the call is identified by function id 8 alone.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the request complete without reading.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to Reset. It has no payload and matches the request's id, interface and timeout.
    /// </summary>
    [Response]
    internal class Reset_Response : DeviceResponse<Reset_Response>
    {
        #region Constructors
        public Reset_Response()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 8;

        public override byte Func_Id
        {
            get { return 8; }
        }

        public override string Func_Name
        {
            get { return "Reset"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 10; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Writes nothing.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the response complete without reading.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 9: GetMotorOffset

    /// <summary>
    /// Request for function 9. It has no payload; the offset comes back in the response.
    /// </summary>
    [Request]
    internal class GetMotorOffset_Request : DeviceRequest<GetMotorOffset_Request>
    {
        #region Constructors
        public GetMotorOffset_Request()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 9;

        public override byte Func_Id
        {
            get { return 9; }
        }

        public override string Func_Name
        {
            get { return "GetMotorOffset"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            // Same timeout value, 10, as Reset and as this function's response.
            get { return 10; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Empty body.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the request complete without reading.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to GetMotorOffset. Its payload is one TS32, the only signed integer type in this
    /// group.
    /// </summary>
    [Response]
    internal class GetMotorOffset_Response : DeviceResponse<GetMotorOffset_Response>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for Offset. It defaults to a fresh TS32.
        /// </summary>
        TS32 offset;
        public TS32 Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        #endregion

        #region Constructors
        public GetMotorOffset_Response()
        {
            this.offset = new TS32();
        }
        public GetMotorOffset_Response(TS32 offset)
        {
            this.offset = offset;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 9;

        public override byte Func_Id
        {
            get { return 9; }
        }

        public override string Func_Name
        {
            get { return "GetMotorOffset"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 10; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Writes the single signed field.
                offset.ToBinaryStream(writer);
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
                // Reads the single field; on failure Parsed becomes Failed and the exception is
                // rethrown.
                Globals.UnPack(reader, out offset);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 10: SetUserAutoFocusCalibration

    /// <summary>
    /// Request for function 10. It sends two TD64 values, OffsetFace1 then OffsetFace2, the same
    /// layout GetUserAutoFocusCalibration_Response reads.
    /// </summary>
    [Request]
    internal class SetUserAutoFocusCalibration_Request : DeviceRequest<SetUserAutoFocusCalibration_Request>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for OffsetFace1, written first.
        /// </summary>
        TD64 offsetFace1;
        public TD64 OffsetFace1
        {
            get { return offsetFace1; }
            set { offsetFace1 = value; }
        }

        /// <summary>
        /// Backing field for OffsetFace2, written second.
        /// </summary>
        TD64 offsetFace2;
        public TD64 OffsetFace2
        {
            get { return offsetFace2; }
            set { offsetFace2 = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates both TD64 fields so an unset request still writes two values.
        /// </summary>
        public SetUserAutoFocusCalibration_Request()
        {
            this.offsetFace1 = new TD64();
            this.offsetFace2 = new TD64();
        }
        /// <summary>
        /// Stores both values as given; the order of the arguments is the wire order.
        /// </summary>
        public SetUserAutoFocusCalibration_Request(TD64 offsetFace1, TD64 offsetFace2)
        {
            this.offsetFace1 = offsetFace1;
            this.offsetFace2 = offsetFace2;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 10;

        public override byte Func_Id
        {
            get { return 10; }
        }

        public override string Func_Name
        {
            get { return "SetUserAutoFocusCalibration"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            // DefaultTimeOut is 0 for all three calibration functions, 10, 11 and 12.
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Face 1 before face 2. The reader here and the Get response depend on this order,
                // so a change must be made in all of them.
                offsetFace1.ToBinaryStream(writer);
                offsetFace2.ToBinaryStream(writer);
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
                // Reads the two values in write order. A failure on the second leaves offsetFace1
                // updated and Parsed Failed.
                Globals.UnPack(reader, out offsetFace1);
                Globals.UnPack(reader, out offsetFace2);
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to SetUserAutoFocusCalibration. It has no payload.
    /// </summary>
    [Response]
    internal class SetUserAutoFocusCalibration_Response : DeviceResponse<SetUserAutoFocusCalibration_Response>
    {
        #region Constructors
        public SetUserAutoFocusCalibration_Response()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 10;

        public override byte Func_Id
        {
            get { return 10; }
        }

        public override string Func_Name
        {
            get { return "SetUserAutoFocusCalibration"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Writes nothing.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks complete without reading.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 11: GetUserAutoFocusCalibration

    /// <summary>
    /// Request for function 11. It has no payload; the two offsets come back in the response.
    /// </summary>
    [Request]
    internal class GetUserAutoFocusCalibration_Request : DeviceRequest<GetUserAutoFocusCalibration_Request>
    {
        #region Constructors
        public GetUserAutoFocusCalibration_Request()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 11;

        public override byte Func_Id
        {
            get { return 11; }
        }

        public override string Func_Name
        {
            get { return "GetUserAutoFocusCalibration"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Empty body.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks complete without reading.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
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
    /// Response to GetUserAutoFocusCalibration. Its fields and byte order are the same as
    /// SetUserAutoFocusCalibration_Request, so values read here can be set back unchanged through
    /// that request.
    /// </summary>
    [Response]
    internal class GetUserAutoFocusCalibration_Response : DeviceResponse<GetUserAutoFocusCalibration_Response>
    {
        #region Data members/properties
        /// <summary>
        /// Backing field for OffsetFace1, first on the wire.
        /// </summary>
        TD64 offsetFace1;
        public TD64 OffsetFace1
        {
            get { return offsetFace1; }
            set { offsetFace1 = value; }
        }

        /// <summary>
        /// Backing field for OffsetFace2, second on the wire.
        /// </summary>
        TD64 offsetFace2;
        public TD64 OffsetFace2
        {
            get { return offsetFace2; }
            set { offsetFace2 = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates both fields so the response can be parsed into or written before it is filled.
        /// </summary>
        public GetUserAutoFocusCalibration_Response()
        {
            this.offsetFace1 = new TD64();
            this.offsetFace2 = new TD64();
        }
        public GetUserAutoFocusCalibration_Response(TD64 offsetFace1, TD64 offsetFace2)
        {
            this.offsetFace1 = offsetFace1;
            this.offsetFace2 = offsetFace2;
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 11;

        public override byte Func_Id
        {
            get { return 11; }
        }

        public override string Func_Name
        {
            get { return "GetUserAutoFocusCalibration"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        public override void ToBinaryStream(BinaryWriter writer)
        {

            try
            {
                // Same order as the Set request: face 1 then face 2.
                offsetFace1.ToBinaryStream(writer);
                offsetFace2.ToBinaryStream(writer);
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
                // Mirrors the writer. Complete is set only once both values are read.
                Globals.UnPack(reader, out offsetFace1);
                Globals.UnPack(reader, out offsetFace2);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

    #region Method 12: CalculateUserAutoFocusCalibration

    /// <summary>
    /// Request for function 12. It has no payload and, like the other calibration functions, a
    /// timeout of 0.
    /// </summary>
    [Request]
    internal class CalculateUserAutoFocusCalibration_Request : DeviceRequest<CalculateUserAutoFocusCalibration_Request>
    {
        #region Constructors
        public CalculateUserAutoFocusCalibration_Request()
        {
        }
        #endregion

        #region Method Id, InterfaceId, TimeOut properties
        public const byte Id = 12;

        public override byte Func_Id
        {
            get { return 12; }
        }

        public override string Func_Name
        {
            get { return "CalculateUserAutoFocusCalibration"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 22; }
        }
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        #endregion

        #region Serialize And De-serialize
        /// <summary>
        /// Empty body: function id 12 alone makes the call.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks complete without reading.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }

    #endregion

}
