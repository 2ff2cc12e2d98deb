namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Empty reply to ClearLocallyStoredTrace_Request.
    /// </summary>
    [Response]
    internal class ClearLocallyStoredTrace_Response : Brimeto.Types.Devices.DeviceResponse<ClearLocallyStoredTrace_Response>
    {
        /// <summary>
        /// Must equal ClearLocallyStoredTrace_Request.Id so the reply matches its request.
        /// </summary>
        public const byte Id = 219;

        public ClearLocallyStoredTrace_Response()
        {
        }



        /// <summary>
        /// Gets the value that specifies whether it is internal or not
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the functional Id
        /// </summary>
        public override byte Func_Id
        {
            get { return ClearLocallyStoredTrace_Response.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "ClearLocallyStoredTrace"; }
        }

        /// <summary>
        /// Gets the interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the default timeout
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return (TU16)(ushort)2; }
        }


        /// <summary>
        /// Writes nothing, because this reply has no fields.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {

                // Reads no bytes, so this reply is always Complete when it is parsed.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
