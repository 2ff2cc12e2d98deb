using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// First step of the firmware-update interface, 35: a status query with no payload.
    /// </summary>
    [Request()]
    internal class GetStatus_Request : DeviceRequest<GetStatus_Request>
    {
        #region members

        public const byte Id = 1;

        #endregion

        #region Constructors
        public GetStatus_Request()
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
        /// Interface 35 holds the firmware functions 1 to 6. This one is 1.
        /// </summary>
        public override byte Func_Id { get { return 1; } }
        public override string Func_Name { get { return "GetStatus"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// Zero is used here, whereas Delete specifies 10000.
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
                // Nothing is consumed from the reader, and Parsed is always Complete.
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
