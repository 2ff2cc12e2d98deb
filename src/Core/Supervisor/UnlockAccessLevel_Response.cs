namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Reply to function 16 with an empty body; its arrival is the only acknowledgement.
    /// </summary>
    [Response()]
    internal class UnlockAccessLevel_Response : DeviceResponse<UnlockAccessLevel_Response>
    {
        public UnlockAccessLevel_Response()
        {
        }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Id and Func_Id must stay equal to the request's 16.
        /// </summary>
        public const byte Id = 16;
        /// <summary>
        /// Function Id for UnlockAccessLevel
        /// </summary>
        public override byte Func_Id { get { return 16; } }

        /// <summary>
        /// Function Name for UnlockAccessLevel
        /// </summary>
        public override string Func_Name { get { return "UnlockAccessLevel"; } }

        /// <summary>
        /// Function Interface Id for UnlockAccessLevel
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
