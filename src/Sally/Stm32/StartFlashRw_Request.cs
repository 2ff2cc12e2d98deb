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
    internal class StartFlashRw_Request : DeviceRequest<StartFlashRw_Request>
    {
        public StartFlashRw_Request()
        {
            // A default request targets BootLoader; set FlashArea explicitly before sending to any
            // other area.
            this.flashArea = Stm32FlashArea.BootLoader;
            // Direction starts at the TBool default value.
            this.direction = new TBool();
        }

        /// <summary>
        /// The area and direction are stored as given; no check on the combination is made here.
        /// </summary>
        public StartFlashRw_Request(
            Stm32FlashArea flashArea, 
            TBool direction)
        {
            this.flashArea = flashArea;
            this.direction = direction;
        }

        // Properties of the type.

        private Stm32FlashArea flashArea;
        public Stm32FlashArea FlashArea
        {
            get
            {
                return this.flashArea;
            }
            set
            {
                this.flashArea = value;
            }
        }

        private TBool direction;
        public TBool Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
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
                // Function 0x04 on interface 19 pairs this with StartFlashRw_Response.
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
                // The area enum goes first and the direction second; swapping them breaks the wire
                // layout.
                CalrivoSerializeRoot.WriteEnum<Stm32FlashArea>(this.flashArea, writer);
                this.direction.ToBinaryStream(writer);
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
                // ReadEnum must read the same width that WriteEnum wrote for Stm32FlashArea, or
                // direction is read from the wrong bytes.
                this.flashArea = (Stm32FlashArea)CalrivoSerializeRoot.ReadEnum<Stm32FlashArea>(reader);
                // Direction is read only after the area, mirroring the write order.
                Globals.UnPack(reader, out this.direction);

                // Complete is set only after both fields are read; a short stream throws and
                // leaves Failed.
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
