namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Reply to function 17 with an empty body; its arrival is the only acknowledgement.
    /// </summary>
    [Response()]
    internal class SetState_Response : DeviceResponse<SetState_Response>
    {
        public SetState_Response()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 17;
        /// <summary>
        /// Function Id for SetState
        /// </summary>
        public override byte Func_Id { get { return 17; } }

        /// <summary>
        /// Function Name for SetState
        /// </summary>
        public override string Func_Name { get { return "SetState"; } }

        /// <summary>
        /// Function Interface Id for SetState
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 52; } }

        /// <summary>
        /// Writes nothing because the reply has no fields.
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
