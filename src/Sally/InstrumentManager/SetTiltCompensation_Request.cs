/*
 * Sends a State with SetTiltCompensation, function 6 on interface 14; GetTiltCompensation,
 * function 7, reads the setting back. The State is written with WriteEnum and read with ReadEnum,
 * the same encoding GetTiltCompensation_Response uses. A default instance carries State's zero
 * value.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class SetTiltCompensation_Request : DeviceRequest<SetTiltCompensation_Request>
    {
        private State state;
        /// <summary>
        /// The default is State's zero value, whether or not State gives it a name.
        /// </summary>
        public SetTiltCompensation_Request() { state = (State)0U; }
        public SetTiltCompensation_Request
        (
          State state
        )
        {
            // Stores the argument as given.
            this.state = state;
        }
        public State State { get => state; set => state = value; }
        public new const byte Id = 6;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 6; } }
        public override string Func_Name { get { return "SetTiltCompensation"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // This single enum is the whole payload.
                CalrivoSerializeRoot.WriteEnum<State>(state, writer);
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
                // Mirrors the WriteEnum call above; the field changes only after the read returns.
                state = (State)CalrivoSerializeRoot.ReadEnum<State>(reader);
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
