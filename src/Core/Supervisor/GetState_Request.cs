namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Request for function 18 with an empty body.
    /// </summary>
    [Request()]
    internal class GetState_Request : DeviceRequest<GetState_Request>
    {
        public GetState_Request()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Id and Func_Id must stay equal.
        /// </summary>
        public const byte Id = 18;
        /// <summary>
        /// Function Id for GetState
        /// </summary>
        public override byte Func_Id { get { return 18; } }

        /// <summary>
        /// Function Name for GetState
        /// </summary>
        public override string Func_Name { get { return "GetState"; } }

        /// <summary>
        /// Function Interface Id for GetState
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
