using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// Acknowledgement of a block write, with no payload.
    /// </summary>
    [Response()]
    internal class Write_Response : DeviceResponse<Write_Response>
    {
        #region members

        public const byte Id = 3;

        #endregion

        #region Constructors
        public Write_Response()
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
        /// Pairs with Write_Request, interface 35, function 3.
        /// </summary>
        public override byte Func_Id { get { return 3; } }
        public override string Func_Name { get { return "Write"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// The timeout is zero, the same as the request.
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
                // No bytes are read, and a successful parse is always Complete.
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
