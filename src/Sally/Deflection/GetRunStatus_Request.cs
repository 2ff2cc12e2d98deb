using System;
using System.Xml.Serialization;
using System.IO;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;
using CommonTypes = Brimeto.Core.CommonTypes;

namespace Brimeto.Sally.Deflection
{
    #region Requests

    /// <summary>
    /// The Request -> GetRunStatus message
    /// </summary>
    [Request]
    class GetRunStatus_Request : DeviceRequest<GetRunStatus_Request>
    {
        /// <summary>
        /// GetRunStatus_Request function id
        /// </summary>
        public const byte Id = 0x0A;

        #region Constructor
        /// <summary>
        /// GetRunStatus_Request Default Constructor
        /// </summary>
        public GetRunStatus_Request() : base()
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
                // At 0x0A this is the highest request id in this group, and no GetRunStatus
                // response class is shown.
                return "GetRunStatus";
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
                // The timeout is 0, as it is for every request here.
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
                // The request has no payload, so parsing completes without reading.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // The state is set to Failed before the exception is rethrown.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
        #endregion
    }

    #endregion
}
