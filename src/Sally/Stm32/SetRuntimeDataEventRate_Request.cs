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
    internal class SetRuntimeDataEventRate_Request : DeviceRequest<SetRuntimeDataEventRate_Request>
    {
        /// <summary>
        /// A default request sends a zero period unless Period is set first.
        /// </summary>
        public SetRuntimeDataEventRate_Request()
        {
            this.period = new TU16();
        }

        public SetRuntimeDataEventRate_Request(
            TU16 period)
        {
            // The period is sent as a single TU16, so it is limited to 0..65535 in whatever unit
            // the device uses.
            this.period = period;
        }

        // Properties of the type.

        private TU16 period;
        public TU16 Period
        {
            get
            {
                return this.period;
            }
            set
            {
                this.period = value;
            }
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

        /// <summary>
        /// Interface 19 with function 0x01 is shared with RuntimeDataEvent_Event; only the message
        /// kind separates them.
        /// </summary>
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
                // A zero timeout is returned for every interface-19 command here, unlike the value
                // of 4 used by the tilt sensor commands.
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
            try
            {
                // The whole request body is this one TU16.
                this.period.ToBinaryStream(writer);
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
                // Reads exactly the one TU16 that ToBinaryStream writes; anything after it is left
                // in the reader.
                Globals.UnPack(reader, out this.period);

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
