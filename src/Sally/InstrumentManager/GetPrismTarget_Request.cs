/*
 * Request for GetPrismTarget, function 13 on interface 14, with no parameters. The target data
 * comes back in GetPrismTarget_Response, which shares the id and name.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class GetPrismTarget_Request : DeviceRequest<GetPrismTarget_Request>
    {
        public GetPrismTarget_Request() { }
        /// <summary>
        /// Constant twin of Func_Id that hides the base Id. Access through the base type still sees
        /// the base member.
        /// </summary>
        public new const byte Id = 13;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 13; } }
        public override string Func_Name { get { return "GetPrismTarget"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// There are no parameters, so nothing is written to the stream.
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
