/*
 * Carries an interface message header of seven fields and turns it into, or rebuilds it from, a
 * binary stream. Two fields are enums, written with WriteEnum and read with ReadEnum, and the
 * other five are numeric wrappers. ParseBinaryStream must consume fields in exactly the order
 * ToBinaryStream produces them, and it sets the base Parsed property to Complete or Failed.
 * Equality checks compare all seven fields, and the operators defer to Equals.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpProtocol
{
    [Brimeto.Types.Data]
    internal class FiHeader : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// Numeric fields start at zero, MessageType at None and RequestStatus at Ok, so an
        /// unfilled header still serialises every field.
        /// </summary>
        public FiHeader() : base ()
        {
InterfaceId = new Brimeto.Types.TU8((byte)0);
MessageType = FiMessageType.None;
MessageId = new Brimeto.Types.TU8((byte)0);
Timeout = new Brimeto.Types.TU16((ushort)0);
CommandHandle = new Brimeto.Types.TU8((byte)0);
RequestStatus = RequestStatus.Ok;
DataOffset = new Brimeto.Types.TU8((byte)0);

        }

        /// <summary>
        /// Each argument is kept as passed, and none is validated.
        /// </summary>
        public FiHeader(Brimeto.Types.TU8 interfaceId, FiMessageType messageType, Brimeto.Types.TU8 messageId, Brimeto.Types.TU16 timeout, Brimeto.Types.TU8 commandHandle, RequestStatus requestStatus, Brimeto.Types.TU8 dataOffset) : base()
        {
            InterfaceId = interfaceId;
            MessageType = messageType;
            MessageId = messageId;
            Timeout = timeout;
            CommandHandle = commandHandle;
            RequestStatus = requestStatus;
            DataOffset = dataOffset;
        }
        #endregion

        #region Fields

        private Brimeto.Types.TU8 interfaceId;
        private FiMessageType messageType;
        private Brimeto.Types.TU8 messageId;
        private Brimeto.Types.TU16 timeout;
        private Brimeto.Types.TU8 commandHandle;
        private RequestStatus requestStatus;
        private Brimeto.Types.TU8 dataOffset;
        #endregion

        #region Properties
        public Brimeto.Types.TU8 InterfaceId
        {
            get { return interfaceId; }
            set { interfaceId = value; }
        }

        public FiMessageType MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        public Brimeto.Types.TU8 MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }

        public Brimeto.Types.TU16 Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public Brimeto.Types.TU8 CommandHandle
        {
            get { return commandHandle; }
            set { commandHandle = value; }
        }

        public RequestStatus RequestStatus
        {
            get { return requestStatus; }
            set { requestStatus = value; }
        }

        public Brimeto.Types.TU8 DataOffset
        {
            get { return dataOffset; }
            set { dataOffset = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This differs from the TypeId of the other structures here, and Type_Id exposes it.
        /// </summary>
        public const UInt16 TypeId = (UInt16)44514;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// The hash is a constant for every instance, so it always agrees with Equals whatever the
        /// field values.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// The type test is exact, so a subclass instance goes to base.Equals instead. For example, headers
// that match except in Timeout clear three checks and return false at the fourth.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(FiHeader))
{
FiHeader castObj = (FiHeader)obj;if (!interfaceId.Equals(castObj.interfaceId))
return false;
if (!messageType.Equals(castObj.messageType))
return false;
if (!messageId.Equals(castObj.messageId))
return false;
if (!timeout.Equals(castObj.timeout))
return false;
if (!commandHandle.Equals(castObj.commandHandle))
return false;
if (!requestStatus.Equals(castObj.requestStatus))
return false;
if (!dataOffset.Equals(castObj.dataOffset))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (FiHeader a, FiHeader b)
        {    
// Null on both sides is equal and null only on the left is unequal. Otherwise Equals decides,
// including a null right side.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (FiHeader a, FiHeader b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
// The enums sit second and sixth in the stream. Moving any write without the matching read in
// ParseBinaryStream misaligns everything after it.
try
{
interfaceId.ToBinaryStream(writer);
Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum(messageType, writer);
messageId.ToBinaryStream(writer);
timeout.ToBinaryStream(writer);
commandHandle.ToBinaryStream(writer);
Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum(requestStatus, writer);
dataOffset.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
// The reads mirror ToBinaryStream. The two enum fields come from ReadEnum, cast back to their
// types.
Brimeto.Types.Globals.UnPack(reader, out interfaceId);
messageType = (FiMessageType)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<FiMessageType>(reader);
Brimeto.Types.Globals.UnPack(reader, out messageId);
Brimeto.Types.Globals.UnPack(reader, out timeout);
Brimeto.Types.Globals.UnPack(reader, out commandHandle);
requestStatus = (RequestStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<RequestStatus>(reader);
Brimeto.Types.Globals.UnPack(reader, out dataOffset);

// Parsed becomes Complete only after the last field is read.
Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// Any read failure marks the header Failed and rethrows, and fields already read keep their new
// values.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
