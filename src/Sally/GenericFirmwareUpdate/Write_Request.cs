/*
 * Builds the request that writes one block of firmware: a TBlob of data, a base address, a value
 * named csum, and the target flash area, sent as function 3 of interface 35. ToBinaryStream writes
 * these four in that order and ParseBinaryStream reads them back in the same order, so the two
 * must change together. Write_Response carries no payload, so this request holds all the data of
 * the exchange.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    [Request()]
    internal class Write_Request : DeviceRequest<Write_Request>
    {
        #region members

        public const byte Id = 3;


        private Brimeto.Types.TBlob data;
        private Brimeto.Types.TU32 baseAddress;
        private Brimeto.Types.TU32 csum;
        /// <summary>
        /// Defaults to BootLoader in the parameterless constructor, as in Delete_Request and
        /// GetCheckSum_Request, so a caller that targets another area has to set FlashArea.
        /// </summary>
        private ActiveFlashArea flashArea;

        #endregion

        #region Constructors
        public Write_Request()
        {

            data = new Brimeto.Types.TBlob();
            baseAddress = new Brimeto.Types.TU32();
            csum = new Brimeto.Types.TU32();
            flashArea = ActiveFlashArea.BootLoader;
        }

        /// <summary>
        /// Stores the four values as given; nothing here ties csum, baseAddress or the length of
        /// data to each other.
        /// </summary>
        public Write_Request(Brimeto.Types.TBlob data, Brimeto.Types.TU32 baseAddress, Brimeto.Types.TU32 csum, ActiveFlashArea flashArea)
        {
            this.data = data;
            this.baseAddress = baseAddress;
            this.csum = csum;
            this.flashArea = flashArea;
        }
        #endregion

        #region Properties
        public Brimeto.Types.TBlob Data
        {
            get { return data; }
            set { this.data = value; }
        }
        public Brimeto.Types.TU32 BaseAddress
        {
            get { return baseAddress; }
            set { this.baseAddress = value; }
        }
        public Brimeto.Types.TU32 Csum
        {
            get { return csum; }
            set { this.csum = value; }
        }
        public ActiveFlashArea FlashArea
        {
            get { return flashArea; }
            set { this.flashArea = value; }
        }
        /// <summary>
        /// Property for determining if response us "internal"
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 3; } }
        public override string Func_Name { get { return "Write"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// This is zero, while Delete_Request on the same interface uses 10000.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)0; } }


        #endregion

        #region Public_Methods

        /// <summary>
        /// Write the contents of this objects properties to the binary stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The data blob is written before the address and csum, so a reader must decode
                // the whole blob before it can reach them.
                data.ToBinaryStream(writer);
                baseAddress.ToBinaryStream(writer);
                csum.ToBinaryStream(writer);
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<ActiveFlashArea>(flashArea, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the contents of the binary stream and updates the members of this object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<Brimeto.Types.TBlob>(reader, out this.data);
                Globals.UnPack<Brimeto.Types.TU32>(reader, out this.baseAddress);
                Globals.UnPack<Brimeto.Types.TU32>(reader, out this.csum);
                // A failure at any step leaves the fields read before it updated and the later
                // ones unchanged, with Parsed set to Failed.
                this.flashArea = (ActiveFlashArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<ActiveFlashArea>(reader);

                // Complete is set only after all four fields have been read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
