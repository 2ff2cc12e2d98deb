/*
 * Asks for a state change (function 17, interface 255) with two StateId values, a target state and
 * an expected state. Both go on the wire through CalrivoSerializeRoot's enum helpers, target
 * first, and ParseBinaryStream reads them back in that order; swapping the order on one side only
 * would exchange the two values without raising any error. Its reply, SetState_Response, carries
 * no fields.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Request()]
    internal class SetState_Request : DeviceRequest<SetState_Request>
    {
        /// <summary>
        /// Both states default to StateId.None.
        /// </summary>
        public SetState_Request()
        {
            this.targetState = StateId.None;
            this.expectedState = StateId.None;
        }

        /// <summary>
        /// Takes the two states as given; nothing here checks that they differ or that they are
        /// defined StateId values.
        /// </summary>
        public SetState_Request(StateId targetState, StateId expectedState)
        {
            this.targetState = targetState;
            this.expectedState = expectedState;
        }

        private StateId targetState;
        public StateId TargetState { get { return this.targetState; } set { this.targetState = value; } }

        private StateId expectedState;
        public StateId ExpectedState { get { return this.expectedState; } set { this.expectedState = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 17;
        /// <summary>
        /// Function Id for SetState
        /// </summary>
        public override byte Func_Id { get { return 17; } }

        /// <summary>
        /// Function Name for SetState
        /// </summary>
        public override string Func_Name { get { return "SetState"; } }

        /// <summary>
        /// Function Interface Id for SetState
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 52; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // WriteEnum sets the width of each state on the wire through CalrivoSerializeRoot
                // rather than through the enum's own type.
                CalrivoSerializeRoot.WriteEnum<StateId>(this.targetState, writer);

                CalrivoSerializeRoot.WriteEnum<StateId>(this.expectedState, writer);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                // ReadEnum's result is cast back to StateId, and the reads must follow the same
                // order as the writes above.
                this.targetState = (StateId)CalrivoSerializeRoot.ReadEnum<StateId>(reader);

                this.expectedState = (StateId)CalrivoSerializeRoot.ReadEnum<StateId>(reader);


                // Reached only after both states were read; an exception from either read sets
                // Failed and is rethrown.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
