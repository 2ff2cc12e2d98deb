namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Empty reply to StoreTraceStartSettings_Request.
    /// </summary>
    [Response]
    internal class StoreTraceStartSettings_Response : Brimeto.Types.Devices.DeviceResponse<StoreTraceStartSettings_Response>
    {
        /// <summary>
        /// Must equal StoreTraceStartSettings_Request.Id so the reply matches its request.
        /// </summary>
        public const byte Id = 221;

        public StoreTraceStartSettings_Response()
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
            get { return StoreTraceStartSettings_Response.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "StoreTraceStartSettings"; }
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

                // Reads no bytes, so any payload sent by the device is ignored.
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
