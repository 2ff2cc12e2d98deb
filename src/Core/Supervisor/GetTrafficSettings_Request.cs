namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Request for function 13 with an empty body; the settings come back in
    /// GetTrafficSettings_Response.
    /// </summary>
    [Request()]
    internal class GetTrafficSettings_Request : DeviceRequest<GetTrafficSettings_Request>
    {
        public GetTrafficSettings_Request()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Id, Func_Id and the Id of the response must stay equal.
        /// </summary>
        public const byte Id = 13;
        /// <summary>
        /// Function Id for GetTrafficSettings
        /// </summary>
        public override byte Func_Id { get { return 13; } }

        /// <summary>
        /// Function Name for GetTrafficSettings
        /// </summary>
        public override string Func_Name { get { return "GetTrafficSettings"; } }

        /// <summary>
        /// Function Interface Id for GetTrafficSettings
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 1; } }

        /// <summary>
        /// Writes nothing because the request has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Always ends as Complete, because there is nothing to read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {


                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
