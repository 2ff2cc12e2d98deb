namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Request for function 30 with an empty body; it takes the place of the Obsolete function 15
    /// and uses the V2 capability types in its reply.
    /// </summary>
    [Request()]
    internal class GetCapabilitiesV2_Request : DeviceRequest<GetCapabilitiesV2_Request>
    {
        public GetCapabilitiesV2_Request()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Id and Func_Id must equal the response's 30, not 15.
        /// </summary>
        public const byte Id = 30;
        /// <summary>
        /// Function Id for GetCapabilitiesV2
        /// </summary>
        public override byte Func_Id { get { return 30; } }

        /// <summary>
        /// Function Name for GetCapabilitiesV2
        /// </summary>
        public override string Func_Name { get { return "GetCapabilitiesV2"; } }

        /// <summary>
        /// Function Interface Id for GetCapabilitiesV2
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 3; } }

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
