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
    /// The Request -> StopDynamic message
    /// </summary>
    [Request]
    class StopDynamic_Request : DeviceRequest<StopDynamic_Request>
    {
        /// <summary>
        /// StopDynamic_Request function id
        /// </summary>
        public const byte Id = 0x04;

        #region Constructor
        /// <summary>
        /// StopDynamic_Request
        /// </summary>
        public StopDynamic_Request() : base()
        {
        }

        #endregion

        #region Properties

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
                // StopDynamic uses id 0x04, the same number as EnterDynamicReportingIndex_Event.
                // The two are kept apart by being a request and an event, not by the id.
                return "StopDynamic";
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
                // The request timeout is 0 here, as it is for every request in this group.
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
                // The stop request has an empty payload, so parsing reads nothing and is marked
                // complete at once.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // This is reached only if something in the try throws; the state is set to Failed
                // before the exception is rethrown.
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
    /// The Response <- StopDynamic message
    /// </summary>
    [Response]
    class StopDynamic_Response : DeviceResponse<StopDynamic_Response>
    {
        /// <summary>
        /// StopDynamic_Response function id
        /// </summary>
        public const byte Id = 0x04;

        #region Constructor
        /// <summary>
        /// StopDynamic_Response dynamic 
        /// </summary>
        public StopDynamic_Response() : base()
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
                // This name is paired with StopDynamic_Request through the shared Id 0x04.
                return "StopDynamic";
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
                // The reply reports the same interface, 17, as its request.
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
                // No payload is read; an empty body counts as a full reply.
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
