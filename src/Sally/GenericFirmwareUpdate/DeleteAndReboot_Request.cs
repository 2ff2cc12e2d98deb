using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// A single-step erase plus restart, with no payload, unlike Delete, which needs an area.
    /// </summary>
    [Request()]
    internal class DeleteAndReboot_Request : DeviceRequest<DeleteAndReboot_Request>
    {
        #region members

        public const byte Id = 5;

        #endregion

        #region Constructors
        public DeleteAndReboot_Request()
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
        /// Function 5 on interface 35. It must match DeleteAndReboot_Response.
        /// </summary>
        public override byte Func_Id { get { return 5; } }
        public override string Func_Name { get { return "DeleteAndReboot"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// The timeout is zero here, though Delete's erase alone uses 10000.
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
                // Nothing to parse, so the result is always Complete.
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
