/*
 * Describes the ChangeFace call, function 9 on interface 14, as a request with no payload:
 * serializing writes nothing, and parsing reads nothing before it marks the object complete.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class ChangeFace_Request : DeviceRequest<ChangeFace_Request>
    {
        public ChangeFace_Request() { }
        /// <summary>
        /// Compile-time copy of Func_Id that hides the base type's Id, so ChangeFace_Request.Id
        /// yields 9 without an instance.
        /// </summary>
        public new const byte Id = 9;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 9; } }
        public override string Func_Name { get { return "ChangeFace"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Only sets Parsed. Count is not consulted, so any bytes in the reader are left
            // unread.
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
