/*
 * Empty reply to SetActiveTargetDr (function 10, interface 14); it carries no data and shares the
 * request's DefaultTimeOut of 5.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class SetActiveTargetDr_Response : DeviceResponse<SetActiveTargetDr_Response>
    {
        public SetActiveTargetDr_Response() { }
        /// <summary>
        /// Hides the base Id with 10, matching Func_Id.
        /// </summary>
        public new const byte Id = 10;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 10; } }
        public override string Func_Name { get { return "SetActiveTargetDr"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            // Returns 5 like its request, not the 0 used by most other calls in this set.
            get { return 5; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // There is nothing to read, so the status becomes Complete at once.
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
