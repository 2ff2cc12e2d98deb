using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ImDebug
{
    /// <summary>
    /// Empty acknowledgement for SyncDevices, interface 37, function 4.
    /// </summary>
    [Response()]
    internal class SyncDevices_Response : DeviceResponse<SyncDevices_Response>
    {
        #region members

        public const byte Id = 4;

        #endregion

        #region Constructors
        public SyncDevices_Response()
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
        /// Must match the request's Func_Id, 4, and its interface, 37.
        /// </summary>
        public override byte Func_Id { get { return 4; } }
        public override string Func_Name { get { return "SyncDevices"; } }
        public override byte Func_InterfaceId { get { return 37; } }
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
                // There is no payload to read, so the count argument is ignored and the result is
                // always Complete.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is set before the rethrow. It is unreachable here in practice but kept
                // uniform with the other parsers.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
