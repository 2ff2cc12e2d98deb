/*
 * Carries the PrismTarget returned for GetPrismTarget (function 13, interface 14). ToBinaryStream
 * hands the work to the target's own writer, and ParseBinaryStream fills the field through
 * Globals.UnPack. The two must agree on one layout, or the round trip will not restore the same
 * value.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class GetPrismTarget_Response : DeviceResponse<GetPrismTarget_Response>
    {
        private PrismTarget prismTarget;
        /// <summary>
        /// The default instance starts with a newly built PrismTarget, so ToBinaryStream has a
        /// value to write even before one is assigned.
        /// </summary>
        public GetPrismTarget_Response() { prismTarget = new PrismTarget(); }
        public GetPrismTarget_Response
        (
          PrismTarget prismTarget
        )
        {
            // Stores the argument as given, without any check.
            this.prismTarget = prismTarget;
        }
        public PrismTarget PrismTarget { get => prismTarget; set => prismTarget = value; }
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
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                prismTarget.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
            finally { }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // UnPack assigns the field through its out parameter. Count is not used to limit
                // how much it reads.
                Globals.UnPack<PrismTarget>(reader, out prismTarget);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed is set to Failed before the exception is rethrown, so a caller that
                // catches it can still read the status.
                Parsed = ParsedStatus.Failed;
                throw;
            }
            finally { }
        }
    }
}
