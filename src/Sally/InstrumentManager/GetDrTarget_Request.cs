/*
 * Request for the GetDrTarget call, function 11 on interface 14, sent with an empty body: no
 * fields are written, and parsing consumes none of the count bytes.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class GetDrTarget_Request : DeviceRequest<GetDrTarget_Request>
    {
        public GetDrTarget_Request() { }
        /// <summary>
        /// Hides the inherited Id with a constant equal to Func_Id, which gives static access to
        /// 11.
        /// </summary>
        public new const byte Id = 11;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 11; } }
        public override string Func_Name { get { return "GetDrTarget"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Writes nothing, so the request's payload is zero bytes long.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
            finally { }
        }
    }
}
