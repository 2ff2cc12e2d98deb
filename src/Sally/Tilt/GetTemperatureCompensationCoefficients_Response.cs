using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Tilt
{
    /// <summary>
    /// Confirms the GetTemperatureCompensation request
    /// and returns the temperature compensation coefficients from the sensor.
    /// </summary>
    [Response]
    internal class GetTemperatureCompensationCoefficients_Response
        : DeviceResponse<GetTemperatureCompensationCoefficients_Response>
    {
        /// <summary>
        /// A default response starts with an empty coefficients object so it can be serialized
        /// before parsing fills it.
        /// </summary>
        public GetTemperatureCompensationCoefficients_Response()
        {
            this.temperatureCompensationCoefficients
                = new TemperatureCompensationCoefficients();
        }

        /// <summary>
        /// The passed object is kept by reference, not copied.
        /// </summary>
        public GetTemperatureCompensationCoefficients_Response(
            TemperatureCompensationCoefficients temperatureCompensationCoefficients)
        {
            this.temperatureCompensationCoefficients = temperatureCompensationCoefficients;
        }

        // Properties of the type.

        private TemperatureCompensationCoefficients temperatureCompensationCoefficients;
        public TemperatureCompensationCoefficients TemperatureCompensationCoefficients
        {
            get
            {
                return this.temperatureCompensationCoefficients;
            }

            set
            {
                this.temperatureCompensationCoefficients = value;
            }
        }



        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 4;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Function 4 on interface 4 pairs this reply with
        /// GetTemperatureCompensationCoefficients_Request.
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
                return "GetTemperatureCompensationCoefficients";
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
        {
            try
            {
                // The body layout is the same as the store request's payload, so coefficients read
                // here can be sent back unchanged through the store command.
                temperatureCompensationCoefficients.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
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
                // UnPack replaces the field through the out parameter; a failure partway may leave
                // a partly filled or replaced object behind.
                Globals.UnPack(reader, out temperatureCompensationCoefficients);
                // Marked Complete only after the coefficients have been fully read.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is recorded before rethrowing so callers that inspect Parsed see the
                // failure.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
