using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ImDebug
{
    /// <summary>
    /// Reply to StopCpuLoadTest on interface 37, function 2. It carries no payload, so receipt
    /// alone is the acknowledgement and nothing is read from the stream.
    /// </summary>
    [Response()]
    internal class StopCpuLoadTest_Response : DeviceResponse<StopCpuLoadTest_Response>
    {
        #region members

        public const byte Id = 2;

        #endregion

        #region Constructors
        public StopCpuLoadTest_Response()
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
        /// Func_Id and Func_InterfaceId together must match the request's pair, 37 and 2, for this
        /// class to be picked as its reply.
        /// </summary>
        public override byte Func_Id { get { return 2; } }
        public override string Func_Name { get { return "StopCpuLoadTest"; } }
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
                // With an empty body nothing can throw here, so parsing always ends as Complete
                // whatever count says.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing so callers can inspect the state after
                // catching.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
