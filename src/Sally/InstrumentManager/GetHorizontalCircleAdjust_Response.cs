/*
 * Holds the reply to GetHorizontalCircleAdjust, which carries a single TD64 value, haDeltaRadians.
 * Serializing writes that value through its own ToBinaryStream, and parsing reads it back with
 * Globals.UnPack, so the payload is exactly one TD64. Parsed records whether the last parse
 * finished or threw.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class GetHorizontalCircleAdjust_Response :
        DeviceResponse<GetHorizontalCircleAdjust_Response>
    {
        public GetHorizontalCircleAdjust_Response()
        {
            // The parameterless constructor gives the field a new TD64, so ToBinaryStream has a
            // value to write on a reply that was never parsed.
            haDeltaRadians = new TD64();
        }

        public GetHorizontalCircleAdjust_Response(TD64 haDeltaRadians)
        {
            this.haDeltaRadians = haDeltaRadians;
        }

        /// <summary>
        /// Kept equal to Func_Id; unlike Func_Id, the constant can be read without an instance.
        /// </summary>
        public const byte Id = 29;

        private TD64 haDeltaRadians;

        public TD64 HaDeltaRadians
        {
            get { return this.haDeltaRadians; }
            set { this.haDeltaRadians = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 29; } }
        public override String Func_Name { get { return "GetHorizontalCircleAdjust"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.haDeltaRadians.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // If UnPack throws, Parsed becomes Failed and the exception still reaches the
                // caller.
                Globals.UnPack<TD64>(reader, out this.haDeltaRadians);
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
