namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Reply with no payload. It parses as complete without reading any bytes, and the count
    /// argument is ignored.
    /// </summary>
    [Response]
    internal class StopStreamWithData_Response : Brimeto.Types.Devices.DeviceResponse<StopStreamWithData_Response>
    {
        /// <summary>
        /// Must stay equal to StopStreamWithData_Request.Id so the reply is paired with its
        /// request.
        /// </summary>
        public const byte Id = 212;

        public StopStreamWithData_Response()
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
            get { return StopStreamWithData_Response.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "StopStreamWithData"; }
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
        /// Writes nothing, because this reply carries no fields.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {

                // No bytes are read, so any payload bytes the device sends are left unread in the
                // stream.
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
