namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Reply to function 12 with an empty body; its arrival is the only acknowledgement.
    /// </summary>
    [Response()]
    internal class TrafficLog_Response : DeviceResponse<TrafficLog_Response>
    {
        public TrafficLog_Response()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 12;
        /// <summary>
        /// Function Id for TrafficLog
        /// </summary>
        public override byte Func_Id { get { return 12; } }

        /// <summary>
        /// Function Name for TrafficLog
        /// </summary>
        public override string Func_Name { get { return "TrafficLog"; } }

        /// <summary>
        /// Function Interface Id for TrafficLog
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 3; } }

        /// <summary>
        /// Writes nothing because the reply has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// With no fields to read, parsing always ends as Complete, whatever count is.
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
