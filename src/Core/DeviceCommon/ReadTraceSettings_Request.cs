namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Request with no payload. The settings come back in ReadTraceSettings_Response.
    /// </summary>
    [Request]
    internal class ReadTraceSettings_Request : Brimeto.Types.Devices.DeviceRequest<ReadTraceSettings_Request>
    {
        /// <summary>
        /// The request and response both use id 220.
        /// </summary>
        public const byte Id = 220;

        public ReadTraceSettings_Request()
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
            get { return ReadTraceSettings_Request.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "ReadTraceSettings"; }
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
