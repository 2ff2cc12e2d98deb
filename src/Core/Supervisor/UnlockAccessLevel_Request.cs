namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;

    /// <summary>
    /// Request for function 16: the requested access level followed by a 32-bit key.
    /// </summary>
    [Request()]
    internal class UnlockAccessLevel_Request : DeviceRequest<UnlockAccessLevel_Request>
    {
        public UnlockAccessLevel_Request()
        {
            // A default-built request asks for InstrumentAccessLevel.Locked.
            this.requestedLevel = InstrumentAccessLevel.Locked;
            this.key = new TU32();
        }

        public UnlockAccessLevel_Request(InstrumentAccessLevel requestedLevel, TU32 key)
        {
            this.requestedLevel = requestedLevel;
            this.key = key;
        }

        private InstrumentAccessLevel requestedLevel;
        public InstrumentAccessLevel RequestedLevel { get { return this.requestedLevel; } set { this.requestedLevel = value; } }

        private TU32 key;
        public TU32 Key { get { return this.key; } set { this.key = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 16;
        /// <summary>
        /// Function Id for UnlockAccessLevel
        /// </summary>
        public override byte Func_Id { get { return 16; } }

        /// <summary>
        /// Function Name for UnlockAccessLevel
        /// </summary>
        public override string Func_Name { get { return "UnlockAccessLevel"; } }

        /// <summary>
        /// Function Interface Id for UnlockAccessLevel
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 3; } }

        /// <summary>
        /// The level enum is written first and the key second; the receiver reads the fields in
        /// this order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Written through WriteEnum, so the level's wire width is set by CalrivoSerializeRoot
                // and not by the enum's underlying type.
                CalrivoSerializeRoot.WriteEnum<InstrumentAccessLevel>(this.requestedLevel, writer);

                this.key.ToBinaryStream(writer);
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

                // Mirrors the write: the level comes first, then the key.
                this.requestedLevel = (InstrumentAccessLevel)CalrivoSerializeRoot.ReadEnum<InstrumentAccessLevel>(reader);

                Globals.UnPack(reader, out this.key);


                // Set only after both the level and the key were read.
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
