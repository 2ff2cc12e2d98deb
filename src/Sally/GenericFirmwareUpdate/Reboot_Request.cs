using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// Asks the device to restart. It carries no payload.
    /// </summary>
    [Request()]
    internal class Reboot_Request : DeviceRequest<Reboot_Request>
    {
        #region members

        public const byte Id = 4;

        #endregion

        #region Constructors
        public Reboot_Request()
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
        /// Function 4 on interface 35. The reply must use the same pair.
        /// </summary>
        public override byte Func_Id { get { return 4; } }
        public override string Func_Name { get { return "Reboot"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// Left at zero, unlike Delete's 10000.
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
                // There are no fields, so parsing always reports Complete.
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
