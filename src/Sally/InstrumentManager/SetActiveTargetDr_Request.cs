/*
 * Sends a DrTarget with the SetActiveTargetDr call, function 10 on interface 14. The target writes
 * itself on the way out and is rebuilt through Globals.UnPack on the way in, so the payload is
 * exactly one DrTarget. Its DefaultTimeOut is 5, while most calls in this set return 0.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class SetActiveTargetDr_Request : DeviceRequest<SetActiveTargetDr_Request>
    {
        private DrTarget drTarget;
        /// <summary>
        /// The default constructor creates a new DrTarget, so serialization has a value even when
        /// none was set.
        /// </summary>
        public SetActiveTargetDr_Request() { drTarget = new DrTarget(); }
        public SetActiveTargetDr_Request
        (
          DrTarget drTarget
        )
        {
            // Keeps the caller's target as given.
            this.drTarget = drTarget;
        }
        public DrTarget DrTarget { get => drTarget; set => drTarget = value; }
        public new const byte Id = 10;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 10; } }
        public override string Func_Name { get { return "SetActiveTargetDr"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            // Same value as SetActiveTargetDr_Response and the prism pair.
            get { return 5; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                drTarget.ToBinaryStream(writer);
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
                // Replaces the field with what UnPack reads. Count is not checked against the
                // number of bytes consumed.
                Globals.UnPack<DrTarget>(reader, out drTarget);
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
