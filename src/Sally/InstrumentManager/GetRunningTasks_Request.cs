/*
 * Asks for GetRunningTasks with an empty request body. The list comes back in
 * GetRunningTasks_Response, and this message itself writes and reads no bytes.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class GetRunningTasks_Request :
        DeviceRequest<GetRunningTasks_Request>
    {
        public GetRunningTasks_Request()
        {
        }

        /// <summary>
        /// Matches Func_Id and GetRunningTasks_Response.Id, both 33.
        /// </summary>
        public const byte Id = 33;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 33; } }
        public override String Func_Name { get { return "GetRunningTasks"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The request takes no parameters, so there is nothing to serialize.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// There are no arguments to read, so parsing completes at once and Parsed is always
        /// Complete after a call.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
