namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Request with no payload.
    /// </summary>
    [Request]
    internal class ClearLocallyStoredTrace_Request : Brimeto.Types.Devices.DeviceRequest<ClearLocallyStoredTrace_Request>
    {
        /// <summary>
        /// The request and response both use id 219.
        /// </summary>
        public const byte Id = 219;

        public ClearLocallyStoredTrace_Request()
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
            get { return ClearLocallyStoredTrace_Request.Id; }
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
        /// Writes nothing, because this request has no fields.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {

                // Marks the message as parsed without reading from the reader.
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
