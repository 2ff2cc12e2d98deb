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
    internal class StartFlashRw_Response : DeviceResponse<StartFlashRw_Response>
    {
        public StartFlashRw_Response()
        {
            // Both limits start as fresh TU32 values so a default response can be serialized.
            this.maxPacketSizeRw = new TU32();
            this.maxSizeRw = new TU32();
        }

        /// <summary>
        /// The packet size comes before the total size in both the arguments and the wire layout.
        /// </summary>
        public StartFlashRw_Response(
            TU32 maxPacketSizeRw, 
            TU32 maxSizeRw)
        {
            this.maxPacketSizeRw = maxPacketSizeRw;
            this.maxSizeRw = maxSizeRw;
        }

        // Properties of the type.

        private TU32 maxPacketSizeRw;
        /// <summary>
        /// Read back from the device in reply to StartFlashRw_Request; the name indicates the
        /// largest packet per read or write.
        /// </summary>
        public TU32 MaxPacketSizeRw
        {
            get
            {
                return this.maxPacketSizeRw;
            }
            set
            {
                this.maxPacketSizeRw = value;
            }
        }

        private TU32 maxSizeRw;
        /// <summary>
        /// Read back from the device; the name indicates the largest total size for the read/write.
        /// </summary>
        public TU32 MaxSizeRw
        {
            get
            {
                return this.maxSizeRw;
            }
            set
            {
                this.maxSizeRw = value;
            }
        }



        /// <summary>
        /// Function Identifier.
        /// </summary>
        public const byte Id = 0x04;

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
                return "StartFlashRw";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                // Interface 19, function 0x04, paired with StartFlashRw_Request.
                return 19;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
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
                // maxPacketSizeRw must be written first and maxSizeRw second; ParseBinaryStream
                // reads them in that order.
                this.maxPacketSizeRw.ToBinaryStream(writer);
                this.maxSizeRw.ToBinaryStream(writer);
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
                // The read order mirrors ToBinaryStream; swapping the two lines silently exchanges
                // the limits.
                Globals.UnPack(reader, out this.maxPacketSizeRw);
                Globals.UnPack(reader, out this.maxSizeRw);

                // Marked Complete only after both TU32 values are read; a failure on the second
                // leaves the first already replaced.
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
