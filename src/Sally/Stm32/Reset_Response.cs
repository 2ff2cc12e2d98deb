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
    internal class Reset_Response : DeviceResponse<Reset_Response>
    {
        /// <summary>
        /// The reset reply has no fields to initialise.
        /// </summary>
        public Reset_Response()
        {
        }



        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x02;

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Function 0x02 on interface 19 pairs this reply with Reset_Request.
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
                return "Reset";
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
                // Matches the zero timeout of the request.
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

                // No data is consumed; any bytes after the header stay in the reader.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Unreachable in practice but kept in line with the other messages.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
