using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Tilt
{
    /// <summary>
    /// Confirm the storage of the specified temperature compensation
    /// coefficient to sensor non volatile memory.
    /// <seealso cref="StoreTemperatureCompensationCoefficients_Request"/>.
    /// </summary>
    [Response]
    internal class StoreTemperatureCompensationCoefficients_Response
        : DeviceResponse<StoreTemperatureCompensationCoefficients_Response>
    {
        /// <summary>
        /// The store confirmation carries no payload, so there are no fields to initialise.
        /// </summary>
        public StoreTemperatureCompensationCoefficients_Response()
        { }

        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 3;

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Shares function 3 on interface 4 with the store request, which is how the reply is
        /// paired with it.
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
                return "StoreTemperatureCompensationCoefficients";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 4;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // The same timeout as the request is reported for the reply.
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
                // Nothing is read from the stream; reaching this line counts as a complete parse,
                // so an empty body is the only accepted shape.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // This branch is not reached in practice because the try block only sets a status,
                // but it keeps the same Failed-then-rethrow pattern as the other messages.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
