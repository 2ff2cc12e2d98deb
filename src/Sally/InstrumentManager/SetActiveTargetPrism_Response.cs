/*
 * Empty reply to SetActiveTargetPrism (function 12, interface 14); it moves no data and keeps the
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
    internal class SetActiveTargetPrism_Response : DeviceResponse<SetActiveTargetPrism_Response>
    {
        public SetActiveTargetPrism_Response() { }
        /// <summary>
        /// Constant matching Func_Id. It hides the inherited Id rather than overriding it, so code
        /// reading through the base type sees the base value.
        /// </summary>
        public new const byte Id = 12;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 12; } }
        public override string Func_Name { get { return "SetActiveTargetPrism"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 5; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Completes without touching the reader, whatever count is.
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
