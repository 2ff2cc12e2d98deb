namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Request for function 14, marked Obsolete, with an empty body. The reply names a file rather
    /// than carrying the log data itself.
    /// </summary>
    [Request()]
    [Obsolete]
    internal class CollectLogData_Request : DeviceRequest<CollectLogData_Request>
    {
        public CollectLogData_Request()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Id and Func_Id must stay equal to the response's 14.
        /// </summary>
        public const byte Id = 14;
        /// <summary>
        /// Function Id for CollectLogData
        /// </summary>
        public override byte Func_Id { get { return 14; } }

        /// <summary>
        /// Function Name for CollectLogData
        /// </summary>
        public override string Func_Name { get { return "CollectLogData"; } }

        /// <summary>
        /// Function Interface Id for CollectLogData
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 30; } }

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
