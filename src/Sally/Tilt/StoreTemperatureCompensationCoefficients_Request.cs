using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Tilt
{
    /// <summary>
    /// Request the sensor to store temperature compensation coefficients in the NVRAM.
    /// The nominal temperature specified is the temperature which is used as the
    /// reference to compute the temperature delta which is used for temperature compensation.
    /// </summary>
    [Request]
    internal class StoreTemperatureCompensationCoefficients_Request : DeviceRequest<StoreTemperatureCompensationCoefficients_Request>
    {
        /// <summary>
        /// A default-constructed request holds a fresh coefficients object, so serializing it
        /// before any assignment does not hit a null field.
        /// </summary>
        public StoreTemperatureCompensationCoefficients_Request()
        {
            this.temperatureCompensationCoefficients
                = new TemperatureCompensationCoefficients();
        }

        /// <summary>
        /// The coefficients object is stored by reference, so later changes made by the caller show
        /// up in what this request serializes.
        /// </summary>
        public StoreTemperatureCompensationCoefficients_Request(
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

            // Assigning null here makes the next ToBinaryStream call throw on the null field.
            set
            {
                this.temperatureCompensationCoefficients = value;
            }
        }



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

        /// <summary>
        /// Interface 4 together with function 3 picks this command on the wire; the response
        /// carries the same pair so the two can be matched.
        /// </summary>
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
                // Waiting time returned for this request; the store and get commands of this
                // interface all use the same value.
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
                // The request payload is only the coefficients; the byte layout is whatever
                // TemperatureCompensationCoefficients writes, and it must match what UnPack reads
                // back.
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
                // The out parameter replaces the field, so any instance assigned before parsing is
                // dropped even when parsing fails partway.
                Globals.UnPack(reader, out temperatureCompensationCoefficients);
                // Complete is set only after the whole payload is read; an exception leaves Failed
                // and is passed on to the caller.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
