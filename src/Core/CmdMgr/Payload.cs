/*
 * Wraps one command request or response for the command manager as a DeviceValueType record with
 * type id 64257. The record holds three fields: an interface id naming the command manager
 * instance or client, a 32-bit payload type id naming the command, and an opaque blob carrying
 * that command's own fields. The record never interprets the blob. It only compares, writes and
 * reads the three fields in one fixed order. Decoding the blob is left to code that knows the
 * command named by payloadTypeId.
 */
namespace Brimeto.Core.CmdMgr {
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    
    /// <summary>
    ///  Payload for command requests and responses. 
    /// </summary>
    [Data]
    internal class Payload : DeviceValueType {
        /// <summary>
        ///  Identifier of Command Manager instances. 
        /// 
        /// For TCP and UDP, this shall be 0xff. This 
        ///  is also the case if the interface id is 
        ///  only used to tell Command Manager how 
        ///  to route a command internally. For SPP, 
        ///  this may be 0..n, where the value corresponds 
        ///  to the index of the SPP client that requests 
        ///  to issue a command.  
        /// </summary>
        private TU8 interfaceId;
        /// <summary>
        ///  Indication of the requested command data. 
        /// 
        /// type Id, The fields defined for the payload of a command request/response is 
        ///  given in the separate Interface Reference Documents, specific 
        ///  for each XNP device. Reference to this Interface Reference 
        ///  Document shall be found in the document 'GNSS Command Manager'. 
        ///  Retrieve the type id for a request, points to the expected command response. \n \nType Id (valid numbers are # 64257 = 0xfb01",64258 = 0xfb02",64512 = 0xfc00 The identification of the command. 
        /// </summary>
        private TU32 payloadTypeId;
        /// <summary>
        ///  Storage of the command payload data. 
        /// 
        /// Data Binary refer to the Interface Reference Document for XNP 
        ///  GNSS Receivers. 
        /// </summary>
        private TBlob payloadData;
        /// <summary>
        /// (Type Id #64257 = 0xfb01) 
        /// Payload for command requests and responses. 
        /// </summary>
        public const UInt16 TypeId = 64257;
        /// <summary>
        /// Default wrappers for the ids and the blob, so an unfilled payload can still be compared
        /// or written.
        /// </summary>
        public  Payload() { 
            this.interfaceId = new TU8(); 
            this.payloadTypeId = new TU32(); 
            this.payloadData = new TBlob(); 
        }
        /// <summary>
        /// Construction 
        /// </summary>
        /// <param name="interfaceId">Identifier of Command Manager instances. 
        /// 
        /// For TCP and UDP, this shall be 0xff. This 
        ///  is also the case if the interface id is 
        ///  only used to tell Command Manager how 
        ///  to route a command internally. For SPP, 
        ///  this may be 0..n, where the value corresponds 
        ///  to the index of the SPP client that requests 
        ///  to issue a command.  </param>
        /// <param name="payloadTypeId">Indication of the requested command data. 
        /// 
        /// type Id, The fields defined for the payload of a command request/response is 
        ///  given in the separate Interface Reference Documents, specific 
        ///  for each XNP device. Reference to this Interface Reference 
        ///  Document shall be found in the document 'GNSS Command Manager'. 
        ///  Retrieve the type id for a request, points to the expected command response. \n \nType Id (valid numbers are # 64257 = 0xfb01",64258 = 0xfb02",64512 = 0xfc00 The identification of the command. </param>
        /// <param name="payloadData">Storage of the command payload data. 
        /// 
        /// Data Binary refer to the Interface Reference Document for XNP 
        ///  GNSS Receivers. </param>
        public  Payload(TU8  interfaceId, TU32  payloadTypeId, TBlob  payloadData) { 
            // Stores the arguments as given, with no checks on the interface id range or the
            // command id. Equals and ToBinaryStream call into every field, so each must be usable.
            this.interfaceId =  interfaceId; 
            this.payloadTypeId =  payloadTypeId; 
            this.payloadData =  payloadData; 
        }
        
        /// <summary>
        ///  Identifier of Command Manager instances. 
        /// 
        /// For TCP and UDP, this shall be 0xff. This 
        ///  is also the case if the interface id is 
        ///  only used to tell Command Manager how 
        ///  to route a command internally. For SPP, 
        ///  this may be 0..n, where the value corresponds 
        ///  to the index of the SPP client that requests 
        ///  to issue a command.  
        /// </summary>
        public TU8 InterfaceId { get { return this.interfaceId; } set { this.interfaceId = value; } }
        /// <summary>
        ///  Indication of the requested command data. 
        /// 
        /// type Id, The fields defined for the payload of a command request/response is 
        ///  given in the separate Interface Reference Documents, specific 
        ///  for each XNP device. Reference to this Interface Reference 
        ///  Document shall be found in the document 'GNSS Command Manager'. 
        ///  Retrieve the type id for a request, points to the expected command response. \n \nType Id (valid numbers are # 64257 = 0xfb01",64258 = 0xfb02",64512 = 0xfc00 The identification of the command. 
        /// </summary>
        public TU32 PayloadTypeId { get { return this.payloadTypeId; } set { this.payloadTypeId = value; } }
        /// <summary>
        ///  Storage of the command payload data. 
        /// 
        /// Data Binary refer to the Interface Reference Document for XNP 
        ///  GNSS Receivers. 
        /// </summary>
        public TBlob PayloadData { get { return this.payloadData; } set { this.payloadData = value; } }
        /// <summary>
        /// Returns this record's own 16-bit type id. It is kept separate from payloadTypeId, a
        /// 32-bit field that names the command carried inside the blob.
        /// </summary>
        public override UInt16 Type_Id { get { return TypeId; } }
        /// <summary>
        /// The same hash for every payload, so payloads that the value-based Equals matches always
        /// hash alike, even after setters replace the blob.
        /// </summary>
        public override Int32 GetHashCode() {
            return 0;
        }
        /// <summary>
        /// Exact type match only; subclasses go to base.Equals. The interface id and command id are
        /// compared before the blob. For example, two responses to one command sent to different
        /// SPP clients differ in interfaceId and return false at the first check. The blob
        /// comparison itself is decided by TBlob's Equals.
        /// </summary>
        public override Boolean Equals(Object obj) {
            if (obj == null) {
                return (false);
            }
            if (obj.GetType() == typeof(Payload)) {
                Payload P = ((Payload)(obj));
                if (!this.interfaceId.Equals(P.interfaceId)) {
                    return (false);
                }
                if (!this.payloadTypeId.Equals(P.payloadTypeId)) {
                    return (false);
                }
                if (!this.payloadData.Equals(P.payloadData)) {
                    return (false);
                }
                return (true);
            }
            return (base.Equals(obj));
        }
        /// <summary>
        /// Object casts settle null references without recursing. A null a equals only a null b,
        /// and a non-null a delegates to Equals, which rejects a null b.
        /// </summary>
        public static Boolean operator == (Payload a, Payload b) {
            if ((((Object)(a)) == null) 
                        && (((Object)(b)) == null)) {
                return (true);
            }
            if ((((Object)(a)) == null)) {
                return (false);
            }
            return (a.Equals(b));
        }
        public static Boolean operator != (Payload a, Payload b) {
            return (!(a == b));
        }
        /// <summary>
        /// Wire layout is the 8-bit interface id, then the 32-bit command id, then the blob.
        /// ParseBinaryStream reads them in this same order, so the two methods must change
        /// together.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            this.interfaceId.ToBinaryStream(writer);
            this.payloadTypeId.ToBinaryStream(writer);
            this.payloadData.ToBinaryStream(writer);
        }
        /// <summary>
        /// Unpacks interface id, command id and blob in the written order. If any step throws,
        /// Parsed is set to Failed and the exception is rethrown, and fields already unpacked keep
        /// their new values.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
            try {
                Globals.UnPack<TU8>(reader, out this.interfaceId);
                Globals.UnPack<TU32>(reader, out this.payloadTypeId);
                Globals.UnPack<TBlob>(reader, out this.payloadData);
                // Reached only after the blob, the last field, has been unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
