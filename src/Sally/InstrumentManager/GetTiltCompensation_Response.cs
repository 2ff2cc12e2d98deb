/*
 * Holds the State value returned by GetTiltCompensation (function 7, interface 14). The enum is
 * written with WriteEnum and read back with ReadEnum, so those two helpers define its wire form.
 * SetTiltCompensation_Request uses the same pair of helpers to send a State.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class GetTiltCompensation_Response : DeviceResponse<GetTiltCompensation_Response>
    {
        private State state;
        /// <summary>
        /// (State)0U gives the enum's zero value even if State names no member for zero, so the
        /// field is defined before any parse.
        /// </summary>
        public GetTiltCompensation_Response() { state = (State)0U; }
        public GetTiltCompensation_Response
        (
          State state
        )
        {
            this.state = state;
        }
        public State State { get => state; set => state = value; }
        public new const byte Id = 7;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 7; } }
        public override string Func_Name { get { return "GetTiltCompensation"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // This one enum is the whole payload.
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
                // Reads the form that WriteEnum produces in ToBinaryStream. The field changes only
                // after the read returns.
                state = (State)CalrivoSerializeRoot.ReadEnum<State>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status becomes Failed and the exception goes on to the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
            finally { }
        }
    }
}
