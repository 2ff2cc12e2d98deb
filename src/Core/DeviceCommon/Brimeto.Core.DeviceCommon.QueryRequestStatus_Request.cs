/*
 * Defines the QueryRequestStatus request, which identifies another message by its message type,
 * interface id, message id, command handle and source address. ToBinaryStream writes these five
 * fields in that order, and ParseBinaryStream reads them back in the same order, so the two
 * methods must be changed together. Unlike the service-log messages in this group, IsInternal
 * returns true here, and DefaultTimeOut returns 3. Its function id 5 and interface id 2 are shared
 * with QueryRequestStatus_Response.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Request]
    class QueryRequestStatus_Request : DeviceRequest<QueryRequestStatus_Request>
    {
        #region Declarations
        /// <summary>
        /// Serialized through CalrivoSerializeRoot.WriteEnum and ReadEnum rather than through its
        /// own ToBinaryStream, unlike the other four fields.
        /// </summary>
        private FiMessageType requestMessageType;
        private TU8 requestInterfaceId;
        private TU8 requestMessageId;
        private TU8 requestCommandHandle;
        private TU16 sourceAddress;
        #endregion
        #region Constants
        /// <summary>
        /// Function id 5 within interface 2; QueryRequestStatus_Response.Id uses the same value.
        /// </summary>
        public const byte Id = 5;
        #endregion
        #region Constructors
        /// <summary>
        /// Sets the type to None and gives every numeric field a fresh instance, so each field
        /// holds a value before any setter is called.
        /// </summary>
        public QueryRequestStatus_Request()
        {
            requestMessageType                                    = FiMessageType.None;
            requestInterfaceId                                    = new TU8();
            requestMessageId                                      = new TU8();
            requestCommandHandle                                  = new TU8();
            sourceAddress                                         = new TU16();
        }
        /// <summary>
        /// Stores the five values exactly as given; no range or consistency check is made here.
        /// </summary>
        public QueryRequestStatus_Request(FiMessageType requestMessageType,TU8 requestInterfaceId,TU8 requestMessageId,TU8 requestCommandHandle,TU16 sourceAddress)
        {
            this.requestMessageType                               = requestMessageType;
            this.requestInterfaceId                               = requestInterfaceId;
            this.requestMessageId                                 = requestMessageId;
            this.requestCommandHandle                             = requestCommandHandle;
            this.sourceAddress                                    = sourceAddress;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Plain accessors with no validation; whatever is set here is what ToBinaryStream writes.
        /// </summary>
        public             FiMessageType                           RequestMessageType
        {
            get
            {
                return requestMessageType;
            }
            set
            {
                requestMessageType = value;
            }
        }

        public             TU8                                     RequestInterfaceId
        {
            get
            {
                return requestInterfaceId;
            }
            set
            {
                requestInterfaceId = value;
            }
        }

        public             TU8                                     RequestMessageId
        {
            get
            {
                return requestMessageId;
            }
            set
            {
                requestMessageId = value;
            }
        }

        public             TU8                                     RequestCommandHandle
        {
            get
            {
                return requestCommandHandle;
            }
            set
            {
                requestCommandHandle = value;
            }
        }

        public             TU16                                    SourceAddress
        {
            get
            {
                return sourceAddress;
            }
            set
            {
                sourceAddress = value;
            }
        }

        /// <summary>
        /// Returns true despite the attribute, so this message is reported as internal while the
        /// service-log messages report false.
        /// </summary>
        [DefaultValue(false)]
        public override bool                                       IsInternal                   
        {
            get
            {
                return true;
            }
        }
        public override byte                                       Func_Id                      
        {
            get { return Id; }
        }
        public override string                                     Func_Name                    
        {
            get { return "QueryRequestStatus"; }
        }
        public override byte                                       Func_InterfaceId             
        {
            get { return 2; }
        }
        /// <summary>
        /// Returns 3, one more than the 2 used by SendServiceLogEntries and WriteServiceLogEntry.
        /// </summary>
        public override TU16                                       DefaultTimeOut               
        {
            get { return 3; }
        }
 
        #endregion
        #region Methods

        public override void                                        ToBinaryStream               (System.IO.BinaryWriter writer)
        {
            try
            {
                // The enum comes first on the wire; ParseBinaryStream relies on reading it before
                // the four numeric fields.
                CalrivoSerializeRoot.WriteEnum<FiMessageType>(requestMessageType, writer);
                requestInterfaceId.ToBinaryStream(writer);
                requestMessageId.ToBinaryStream(writer);
                requestCommandHandle.ToBinaryStream(writer);
                // Source address is written last and is the only 16-bit field in this payload.
                sourceAddress.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads fields in exactly the order ToBinaryStream wrote them: enum, three TU8 values,
        /// then the TU16.
        /// </summary>
        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                requestMessageType = (FiMessageType)CalrivoSerializeRoot.ReadEnum<FiMessageType>       (reader);
                Globals.UnPack(reader, out requestInterfaceId);
                Globals.UnPack(reader, out requestMessageId);
                Globals.UnPack(reader, out requestCommandHandle);
                Globals.UnPack(reader, out sourceAddress);
                // Reached only after all five fields were read, so a read that throws part way
                // never leaves the status Complete.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Fields read before the failure keep their new values; only the status shows the
                // parse did not finish.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
