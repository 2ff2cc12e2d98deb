using System;
using System.Xml.Serialization;
using System.IO;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;
using CommonTypes = Brimeto.Core.CommonTypes;
using System.Linq;

namespace Brimeto.Sally.Deflection
{
    #region Requests
    /// <summary>
    /// The Request -> StartDynamic message
    /// </summary>
    [Request]
    class StartDynamic_Request : DeviceRequest<StartDynamic_Request>
    {
        /// <summary>
        /// StartDynamic_Request function id
        /// </summary>
        public const byte Id = 0x02;

        #region Variables
        /// <summary>
        /// prism spiral velocity rpm
        /// </summary>
        PrismSpeed prismSpeed;
        #endregion

        #region Constructor
        /// <summary>
        /// StartDynamic_Request Default Constructor
        /// </summary>
        public StartDynamic_Request() : base()
        {
            // Default prism speed when the caller gives none; ParseBinaryStream overwrites it with
            // the value read from the stream.
            this.prismSpeed = PrismSpeed.Rpm10000;
        }

        /// <summary>
        /// StartDynamic_Request Constructor
        /// </summary>
        /// <param name="prismSpeed">prism spiral velocity rpm</param>
        public StartDynamic_Request(PrismSpeed prismSpeed) : base()
        {
            // The enum value is kept as given; nothing here checks that it is a defined PrismSpeed
            // member.
            this.prismSpeed = prismSpeed;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set prism spiral velocity rpm
        /// </summary>
        /// <returns><see cref="PrismSpeed" />prism spiral velocity rpm</returns>
        public PrismSpeed PrismSpeed
        {
            set
            {
                prismSpeed = value;
            }
            get
            {
                return prismSpeed;
            }
        }

#pragma warning restore 1591

        /// <summary>
        ///  Gets or sets a value indicating whether IsInternal
        /// </summary>
        /// <value>The is internal.</value>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the  Func_Id
        /// </summary>
        /// <value>The function identifier.</value>
        public override byte Func_Id
        {
            get
            {
                return Id;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the Func_Name
        /// </summary>
        /// <value>The name of the function.</value>
        public override string Func_Name
        {
            get
            {
                // This name and Func_Id are repeated unchanged in StartDynamic_Response, so the
                // request and its reply share id 0x02.
                return "StartDynamic";
            }
        }
        /// <summary>
        ///  Gets or sets a value indicating the Func_InterfaceId
        /// </summary>
        /// <value>The function interface identifier.</value>
        public override byte Func_InterfaceId
        {
            get
            {
                // Every message in this namespace reports interface 17, so only Func_Id tells them
                // apart within the interface.
                return 17;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating Associated Request Default Time-Out
        /// </summary>
        /// <value>The default time out.</value>
        public override TU16 DefaultTimeOut
        {
            get
            {
                // Returns 0 for this request's timeout; the meaning of zero is decided by the code
                // that reads DefaultTimeOut.
                return 0;
            }
        }

        #endregion

        #region Methods

        #region Abstract Methods not Implented, must be impl by user.


        /// <summary>
        /// function ToBinaryStream(BinaryWriter writer)
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
#pragma warning restore 1591
            try
            {
                // The payload is exactly one PrismSpeed enum, and ParseBinaryStream reads the same
                // single enum back. Change both together or a round trip breaks.
                CalrivoSerializeRoot.WriteEnum<PrismSpeed>(this.prismSpeed, writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// function ParseBinaryStream(BinaryReader reader, int count);
        /// </summary>
#pragma warning restore 1591
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
#pragma warning restore 1591
            try
            {
                // The count argument is not used; the reader position alone sets how much is
                // consumed.
                prismSpeed = (PrismSpeed)CalrivoSerializeRoot.ReadEnum<PrismSpeed>(reader);
                // Complete is set only after the field has been read, so a reader that runs short
                // never reports a parsed message.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Mark the message Failed before rethrowing so callers that catch the exception
                // can still see the parse state. A bare throw keeps the original stack trace.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
        #endregion
    }

    #endregion

    #region Responses
    /// <summary>
    /// The Response <- StartDynamic message
    /// </summary>
    [Response]
    class StartDynamic_Response : DeviceResponse<StartDynamic_Response>
    {

        /// <summary>
        /// StartDynamic_Response function id
        /// </summary>
        public const byte Id = 0x02;

        #region Constructor
        /// <summary>
        /// StartDynamic_Response
        /// </summary>
        public StartDynamic_Response() : base()
        {
        }


        #endregion

        #region Properties-from Request

        /// <summary>
        ///  Gets or sets a value indicating whether IsInternal
        /// </summary>
        /// <value>The is internal.</value>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the  Func_Id
        /// </summary>
        /// <value>The function identifier.</value>
        public override byte Func_Id
        {
            get
            {
                return Id;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the Func_Name
        /// </summary>
        /// <value>The name of the function.</value>
        public override string Func_Name
        {
            get
            {
                // This must match the request's Func_Name and Id so the reply can be paired with
                // StartDynamic.
                return "StartDynamic";
            }
        }
        /// <summary>
        ///  Gets or sets a value indicating the Func_InterfaceId
        /// </summary>
        /// <value>The function interface identifier.</value>
        public override byte Func_InterfaceId
        {
            get
            {
                return 17;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating Associated Request Default Time-Out
        /// </summary>
        /// <value>The default time out.</value>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        #endregion


        #region Methods

        #region Abstract Methods...

        /// <summary>
        /// function ToBinaryStream(BinaryWriter writer);
        /// </summary>
#pragma warning restore 1591
        public override void ToBinaryStream(BinaryWriter writer)
        {
#pragma warning restore 1591
        }
        /// <summary>
        /// function ParseBinaryStream(BinaryReader reader, int count);
        /// </summary>
#pragma warning restore 1591
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
#pragma warning restore 1591
            try
            {
                // The reply has no payload, so nothing is read from the reader and parsing always
                // completes.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
