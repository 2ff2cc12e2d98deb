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
    /// The Request -> StartDynamicReportIndex message
    /// </summary>
    [Request]
    class StartDynamicReportIndex_Request : DeviceRequest<StartDynamicReportIndex_Request>
    {
        /// <summary>
        /// StartDynamicReportIndex_Request function id
        /// </summary>
        public const byte Id = 0x03;

        #region Variables
        /// <summary>
        /// spiral velocity rpm
        /// </summary>
        PrismSpeed prismSpeed;
        #endregion

        #region Constructor
        /// <summary>
        /// StartDynamicReportIndex_Request Default Constructor
        /// </summary>
        public StartDynamicReportIndex_Request() : base()
        {
            // Same default speed as StartDynamic_Request, so both start requests behave alike when
            // no speed is given.
            this.prismSpeed = PrismSpeed.Rpm10000;
        }

        /// <summary>
        /// StartDynamicReportIndex_Request Constructor
        /// </summary>
        /// <param name="prismSpeed">spiral velocity rpm</param>
        public StartDynamicReportIndex_Request(PrismSpeed prismSpeed) : base()
        {
            // The value is stored unchecked; any PrismSpeed value, defined or not, is written as
            // is.
            this.prismSpeed = prismSpeed;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set spiral velocity rpm
        /// </summary>
        /// <returns><see cref="PrismSpeed" />spiral velocity rpm</returns>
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
                // Id 0x03 sits between StartDynamic (0x02) and StopDynamic (0x04) in the request
                // ids.
                return "StartDynamicReportIndex";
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

        #region Abstract Methods not Implented, must be impl by user.


        /// <summary>
        /// function ToBinaryStream(BinaryWriter writer)
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
#pragma warning restore 1591
            try
            {
                // Same one-enum payload as StartDynamic_Request; only Func_Id and Func_Name tell
                // the two apart on the wire.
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
                // The enum is read back in the same form WriteEnum wrote it; count is not used.
                prismSpeed = (PrismSpeed)CalrivoSerializeRoot.ReadEnum<PrismSpeed>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Parse state is recorded before rethrowing so a caller can inspect it.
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
    /// The Response <- StartDynamicReportIndex message
    /// </summary>
    [Response]
    class StartDynamicReportIndex_Response : DeviceResponse<StartDynamicReportIndex_Response>
    {
        /// <summary>
        /// StartDynamicReportIndex_Response function id
        /// </summary>
        public const byte Id = 0x03;

        #region Constructor
        /// <summary>
        /// StartDynamicReportIndex_Response
        /// </summary>
        public StartDynamicReportIndex_Response() : base()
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
                // This name is paired with StartDynamicReportIndex_Request through the shared Id
                // 0x03.
                return "StartDynamicReportIndex";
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
                // No payload is expected, so parsing always completes.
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
