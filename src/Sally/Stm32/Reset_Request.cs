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
    internal class Reset_Request : DeviceRequest<Reset_Request>
    {
        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x02;

        /// <summary>
        /// Reset is function 0x02 on interface 19 and carries no payload.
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
                return "Reset";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                // Interface 19 is shared by all the microcontroller commands in this set.
                return 19;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // Zero timeout, the same as the other interface-19 requests.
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

                // Nothing to read; the request is complete as soon as parsing starts.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Not reached in practice; kept for the common parse shape.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
