/*
 * Asks for a turn through TurnTo, function 8 on interface 14, carrying three TD64 values:
 * accuracy, hAngle and vAngle. ToBinaryStream lets each value write itself in that order, and
 * ParseBinaryStream unpacks them in the same order through Globals.UnPack. The reply,
 * TurnTo_Response, carries no data.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class TurnTo_Request : DeviceRequest<TurnTo_Request>
    {
        private TD64 accuracy;
        private TD64 hAngle;
        private TD64 vAngle;
        public TurnTo_Request()
        {
            // Each field starts as a new TD64, so a default request serializes three default
            // values.
            accuracy = new TD64();
            hAngle = new TD64();
            vAngle = new TD64();
        }
        public TurnTo_Request
        (
          TD64 accuracy,
          TD64 hAngle,
          TD64 vAngle
        )
        {
            // Stores the three values as given; no range check is made on accuracy or either
            // angle.
            this.accuracy = accuracy;
            this.hAngle = hAngle;
            this.vAngle = vAngle;
        }
        public TD64 Accuracy { get => accuracy; set => accuracy = value; }
        public TD64 HAngle { get => hAngle; set => hAngle = value; }
        public TD64 VAngle { get => vAngle; set => vAngle = value; }
        public new const byte Id = 8;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 8; } }
        public override string Func_Name { get { return "TurnTo"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Accuracy goes first on the wire, ahead of both angles. ParseBinaryStream depends
                // on this order, so swapping any two writes would make the reader put each value
                // in the wrong field.
                accuracy.ToBinaryStream(writer);
                hAngle.ToBinaryStream(writer);
                vAngle.ToBinaryStream(writer);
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
                Globals.UnPack<TD64>(reader, out accuracy);
                Globals.UnPack<TD64>(reader, out hAngle);
                // If this read fails, accuracy and hAngle already hold their new values, so a
                // failed parse can leave the request partly replaced.
                Globals.UnPack<TD64>(reader, out vAngle);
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
