/*
 * Builds the request that sets the target illumination, which carries a single IlluminationState
 * enum value, and a response with no payload. Unlike most requests in this folder, it names no
 * camera. ToBinaryStream writes the enum through CalrivoSerializeRoot, and ParseBinaryStream reads
 * it back the same way. The response parser only records success. Request and response report the
 * same function id, name, interface id and default timeout.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class SetTargetIllumination_Request : DeviceRequest<SetTargetIllumination_Request>
    {
        #region Public constants

        public const byte Id = 14;

        #endregion

        #region Public constructors

        public SetTargetIllumination_Request()
        {
            // A new request starts with illumination Off. Sending it unchanged therefore asks for
            // the Off state.
            state = IlluminationState.Off;
        }

        public SetTargetIllumination_Request(IlluminationState state)
        {
            this.state = state;
        }

        #endregion

        #region Public properties

        public IlluminationState State
        {
            get { return state; }
            set { state = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetTargetIllumination"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The state is the only field, so the whole request payload is this one enum
                // value.
                CalrivoSerializeRoot.WriteEnum<IlluminationState>(state, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The value read is cast back to IlluminationState. If the read throws, state
                // keeps its previous value, Parsed is set to Failed and the exception goes on to
                // the caller.
                state = (IlluminationState)CalrivoSerializeRoot.ReadEnum<IlluminationState>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

        #region Private variables

        private IlluminationState state;

        #endregion
    }

    [Response]
    internal class SetTargetIllumination_Response : DeviceResponse<SetTargetIllumination_Response>
    {
        #region Public constants

        public const byte Id = 14;

        #endregion
        #region Public constructors

        public SetTargetIllumination_Response()
        {
        }
        #endregion

        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetTargetIllumination"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The response has an empty payload, so parsing it cannot fail on content and
                // always sets Parsed to Complete.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }

}
