using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Stm32
{
    /// <summary>
    /// Request from Client to Server.
    /// </summary>
    [Request]
    internal class DeleteActiveFlashAreaAndReset_Request : DeviceRequest<DeleteActiveFlashAreaAndReset_Request>
    {
        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x03;

        /// <summary>
        /// Function 0x03 on interface 19; the request carries no payload, so the device's choice of
        /// area is not set from this side.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return Id;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "DeleteActiveFlashAreaAndReset";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                // Uses the same interface as Reset and StartFlashRw.
                return 19;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // Zero timeout, like the other interface-19 requests.
                return 0;
            }
        }

        /// <summary>
        /// This is the override of the default ToBinaryStream() function used as part
        /// of the serialization process for supporting interface API.
        /// </summary>
        /// <param name="writer">
        /// The binary writer to which the output is streamed.
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// This is the override of the default ParseBinaryStream function() used as part
        /// of the de-serialization process for supporting interface API.
        /// </summary>
        /// <param name="reader">
        /// The binary reader from which the stream is deserialized.
        /// </param>
        /// <param name="count">
        /// The number of requests or responses
        /// to de-serialize.
        /// </param>
        /// <returns>
        /// None
        /// </returns>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                // An empty body parses as complete immediately.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Not reachable from the try block; kept for a uniform shape.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
