using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Stm32
{
    /// <summary>
    /// Response from Server to Client.
    /// </summary>
    [Response]
    internal class DeleteActiveFlashAreaAndReset_Response : DeviceResponse<DeleteActiveFlashAreaAndReset_Response>
    {
        /// <summary>
        /// The erase reply carries no payload.
        /// </summary>
        public DeleteActiveFlashAreaAndReset_Response()
        {
        }



        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x03;

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Function 0x03 on interface 19 pairs this reply with
        /// DeleteActiveFlashAreaAndReset_Request.
        /// </summary>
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
                return 19;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // The same zero timeout as its request.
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

                // Nothing is read, so parsing cannot fail on a short stream.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Kept only for the common error pattern; the try block cannot throw.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
