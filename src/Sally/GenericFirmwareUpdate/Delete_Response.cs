using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// Acknowledgement of an erase. It carries no data.
    /// </summary>
    [Response()]
    internal class Delete_Response : DeviceResponse<Delete_Response>
    {
        #region members

        public const byte Id = 2;

        #endregion

        #region Constructors
        public Delete_Response()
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
        /// Must match the request's interface 35 and function 2.
        /// </summary>
        public override byte Func_Id { get { return 2; } }
        public override string Func_Name { get { return "Delete"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// This mirrors the request's 10000, so both directions agree on the longer wait for an
        /// erase.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)10000; } }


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
                // There is no body to read, so reaching this point alone marks the reply Complete.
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
