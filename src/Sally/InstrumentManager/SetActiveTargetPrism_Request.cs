/*
 * Sends a PrismTarget with SetActiveTargetPrism, function 12 on interface 14, mirroring the
 * DrTarget variant on function 10. The payload is one PrismTarget, written by the target itself
 * and read back with Globals.UnPack. This is the same layout GetPrismTarget_Response uses for the
 * target it returns.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class SetActiveTargetPrism_Request : DeviceRequest<SetActiveTargetPrism_Request>
    {
        private PrismTarget prismTarget;
        /// <summary>
        /// Starts from a new PrismTarget, so a default request still has a target to write.
        /// </summary>
        public SetActiveTargetPrism_Request() { prismTarget = new PrismTarget(); }
        public SetActiveTargetPrism_Request
        (
          PrismTarget prismTarget
        )
        {
            this.prismTarget = prismTarget;
        }
        public PrismTarget PrismTarget { get => prismTarget; set => prismTarget = value; }
        public new const byte Id = 12;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 12; } }
        public override string Func_Name { get { return "SetActiveTargetPrism"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            // 5, as in the DrTarget pair; the other calls in this set return 0.
            get { return 5; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // This is the only write, so the payload is just the target's own encoding.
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
                // The field is replaced through the out parameter; count is not used.
                Globals.UnPack<PrismTarget>(reader, out prismTarget);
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
