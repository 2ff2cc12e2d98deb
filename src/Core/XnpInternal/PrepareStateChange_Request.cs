/*
 * Defines the PrepareStateChange request, function 117 on interface 1, which carries a 32-bit
 * flags value and a target DevicePowerState. ToBinaryStream writes flags and then the target
 * state. ParseBinaryStream reads them in that same order, taking the state through
 * CalrivoSerializeRoot rather than UnPack. Its default timeout of 30 is the largest of the
 * requests in this set, which use 2, 3 and 12.
 */
namespace Brimeto.Core.XnpInternal
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.ComponentModel;
    using System.IO;

    [Brimeto.Types.Request]
    internal class PrepareStateChange_Request : DeviceRequest<PrepareStateChange_Request>
    {
        public const byte Id = 117;

        //Request contents.
        private TU32 flags;
        private DevicePowerState targetStateId;
        public PrepareStateChange_Request()
        {
            // Defaults are flags 0 and target state None, so a newly constructed request
            // serializes without any setup.
            flags = new TU32(0);
            targetStateId = DevicePowerState.None;
        }

        public PrepareStateChange_Request(TU32 flags, DevicePowerState targetStateId)
        {

            this.flags = flags;
            this.targetStateId = targetStateId;
        }
        
        public TU32 Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public DevicePowerState TargetStateId
        {
            get { return targetStateId; }
            set { targetStateId = value; }
        }
        
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 117; }
        }

        public override string Func_Name
        {
            get { return "PrepareStateChange"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            // PrepareStateChange_Response reports the same timeout of 30.
            get { return 30; }
        }
        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Flags are written first and the target state second. ParseBinaryStream reads in
                // the same order, so change both methods together.
                flags.ToBinaryStream(writer);
                // The enum goes through CalrivoSerializeRoot so both directions use the same encoding
                // for it.
                CalrivoSerializeRoot.WriteEnum<DevicePowerState>(targetStateId, writer);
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
                reader.UnPack(out flags);
                // ReadEnum's result is cast back to DevicePowerState before it is stored. If flags
                // or the enum read throws, Parsed becomes Failed and a value read earlier in this
                // call keeps its new value.
                targetStateId = (DevicePowerState)CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);

                // Set parsed property to complete
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
