using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Tilt
{
    /// <summary>
    /// Request for temperature compensation coefficients.
    /// Related to <see cref="StoreTemperatureCompensationCoefficients_Request"/> cmd.
    /// </summary>
    [Request]
    internal class GetTemperatureCompensationCoefficients_Request : DeviceRequest<GetTemperatureCompensationCoefficients_Request>
    {  
        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 4;


        /// <summary>
        /// Get uses function 4 on interface 4, one above the store command, and its payload is
        /// empty.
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
                return "GetTemperatureCompensationCoefficients";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                // The interface identifier must stay equal to the one used by the store messages,
                // because both commands address the same sensor interface.
                return 4;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 4;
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
        { }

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
                // No bytes are consumed, so any data following in the reader stays there for the
                // caller.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Kept for a uniform shape with messages that do read data; the try block cannot
                // throw.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
