using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// Acknowledgement of DeleteAndReboot. It carries no data.
    /// </summary>
    [Response()]
    internal class DeleteAndReboot_Response : DeviceResponse<DeleteAndReboot_Response>
    {
        #region members

        public const byte Id = 5;

        #endregion

        #region Constructors
        public DeleteAndReboot_Response()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property for determining if response us "internal"
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        /// <summary>
        /// Must stay equal to the request's function id, 5, and its interface, 35.
        /// </summary>
        public override byte Func_Id { get { return 5; } }
        public override string Func_Name { get { return "DeleteAndReboot"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// Zero, matching the request, not the 10000 used for Delete.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)0; } }


        #endregion

        #region Public_Methods

        /// <summary>
        /// Write the contents of this objects properties to the binary stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parses the contents of the binary stream and updates the members of this object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // The body is empty, so it is marked Complete without reading from the reader.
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
