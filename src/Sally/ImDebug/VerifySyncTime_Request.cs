using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ImDebug
{
    /// <summary>
    /// Request with an empty payload on interface 37, function 3. The reply carries the sync state
    /// and per-unit times.
    /// </summary>
    [Request()]
    internal class VerifySyncTime_Request : DeviceRequest<VerifySyncTime_Request>
    {
        #region members

        public const byte Id = 3;

        #endregion

        #region Constructors
        public VerifySyncTime_Request()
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
        /// Must stay equal to Id and to the response's Func_Id so that the request and reply pair
        /// up.
        /// </summary>
        public override byte Func_Id { get { return 3; } }
        public override string Func_Name { get { return "VerifySyncTime"; } }
        public override byte Func_InterfaceId { get { return 37; } }
        /// <summary>
        /// Zero is left as the timeout value here, unlike Delete, which asks for 10000.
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
                // Nothing is read, so any bytes present are left unread and the result is always
                // Complete.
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
