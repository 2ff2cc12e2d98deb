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
    internal class SetRuntimeDataEventRate_Response : DeviceResponse<SetRuntimeDataEventRate_Response>
    {
        /// <summary>
        /// The rate acknowledgement has no payload.
        /// </summary>
        public SetRuntimeDataEventRate_Response()
        {
        }



        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x01;

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Shares identifier 0x01 with the request and with RuntimeDataEvent_Event on interface 19.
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
                return "SetRuntimeDataEventRate";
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
                // Reported with the same zero timeout as its request.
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

                // No bytes are read; the parse always succeeds and the reader position is
                // unchanged.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The try block cannot throw, but the branch mirrors the other messages.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
