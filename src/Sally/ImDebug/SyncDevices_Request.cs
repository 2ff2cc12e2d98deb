using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ImDebug
{
    /// <summary>
    /// Request on interface 37, function 4, sent with no payload.
    /// </summary>
    [Request()]
    internal class SyncDevices_Request : DeviceRequest<SyncDevices_Request>
    {
        #region members

        public const byte Id = 4;

        #endregion

        #region Constructors
        public SyncDevices_Request()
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
        /// Shared with the response's Func_Id. Changing one without the other breaks the pairing.
        /// </summary>
        public override byte Func_Id { get { return 4; } }
        public override string Func_Name { get { return "SyncDevices"; } }
        public override byte Func_InterfaceId { get { return 37; } }
        /// <summary>
        /// The timeout is zero, in contrast with the 10000 used by Delete on interface 35.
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
                // No fields exist, so parsing only marks the object Complete and consumes no
                // bytes.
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
