using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// Asks for the checksum of one flash area, chosen by the single enum in the payload.
    /// </summary>
    [Request()]
    internal class GetCheckSum_Request : DeviceRequest<GetCheckSum_Request>
    {
        #region members

        public const byte Id = 6;


        private ActiveFlashArea flashArea;

        #endregion

        #region Constructors
        public GetCheckSum_Request()
        {

            // BootLoader is the default, so an unset request checksums the bootloader area.
            flashArea = ActiveFlashArea.BootLoader;
        }

        public GetCheckSum_Request(ActiveFlashArea flashArea)
        {
            this.flashArea = flashArea;
        }
        #endregion

        #region Properties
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
        /// <summary>
        /// Function 6 on interface 35. The reply class uses the same pair.
        /// </summary>
        public override byte Func_Id { get { return 6; } }
        public override string Func_Name { get { return "GetCheckSum"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// Zero, unlike Delete's 10000.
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
                // The payload is only this enum, written in CalrivoSerializeRoot's format.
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
                // Parsing mirrors the write: one enum and nothing further.
                this.flashArea = (ActiveFlashArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<ActiveFlashArea>(reader);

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
