/*
 * Describes the device's firmware-update state as the reply to GetStatus_Request, function 1 of
 * interface 35: a maximum block size, a flash memory layout, which binary is active, and a
 * firmware version string. The four fields travel in a fixed order, and ToBinaryStream and
 * ParseBinaryStream must keep that same order because the reader has no tags to find a field by.
 * Parsing sets Parsed to Complete only after all four fields have been read; any exception sets it
 * to Failed and is rethrown.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    [Response()]
    internal class GetStatus_Response : DeviceResponse<GetStatus_Response>
    {
        #region members

        public const byte Id = 1;


        private Brimeto.Types.TU32 maxBlockSize;
        private FlashMemoryLayout flashMemoryLayout;
        private ActiveBinary activeBinary;
        private Brimeto.Types.TStringA firmwareVersion;

        #endregion

        #region Constructors
        /// <summary>
        /// Fills every field with a new TU32 or TStringA or a fixed enum member, so a fresh object
        /// can be written without setting its properties first.
        /// </summary>
        public GetStatus_Response()
        {

            maxBlockSize = new Brimeto.Types.TU32();
            // Stm32F205Original and Application are only defaults for a response built locally;
            // parsing overwrites both with whatever the stream holds.
            flashMemoryLayout = Brimeto.Sally.GenericFirmwareUpdate.FlashMemoryLayout.Stm32F205Original;
            activeBinary = Brimeto.Sally.GenericFirmwareUpdate.ActiveBinary.Application;
            firmwareVersion = new Brimeto.Types.TStringA();
        }

        /// <summary>
        /// Stores each argument as given, with no checks.
        /// </summary>
        public GetStatus_Response(Brimeto.Types.TU32 maxBlockSize, FlashMemoryLayout flashMemoryLayout, ActiveBinary activeBinary, Brimeto.Types.TStringA firmwareVersion)
        {
            this.maxBlockSize = maxBlockSize;
            this.flashMemoryLayout = flashMemoryLayout;
            this.activeBinary = activeBinary;
            this.firmwareVersion = firmwareVersion;
        }
        #endregion

        #region Properties
        public Brimeto.Types.TU32 MaxBlockSize
        {
            get { return maxBlockSize; }
            set { this.maxBlockSize = value; }
        }
        public FlashMemoryLayout FlashMemoryLayout
        {
            get { return flashMemoryLayout; }
            set { this.flashMemoryLayout = value; }
        }
        public ActiveBinary ActiveBinary
        {
            get { return activeBinary; }
            set { this.activeBinary = value; }
        }
        public Brimeto.Types.TStringA FirmwareVersion
        {
            get { return firmwareVersion; }
            set { this.firmwareVersion = value; }
        }
        /// <summary>
        /// Property for determining if response us "internal"
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 1; } }
        public override string Func_Name { get { return "GetStatus"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)0; } }


        #endregion

        #region Public_Methods

        /// <summary>
        /// Write the contents of this objects properties to the binary stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The block size goes first and the version string last; ParseBinaryStream reads
                // them in exactly this order.
                maxBlockSize.ToBinaryStream(writer);
                // Enums go through CalrivoSerializeRoot rather than a raw cast, so their wire width
                // is decided there and not by the enum's underlying type.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<FlashMemoryLayout>(flashMemoryLayout, writer);
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<ActiveBinary>(activeBinary, writer);
                firmwareVersion.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the contents of the binary stream and updates the members of this object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<Brimeto.Types.TU32>(reader, out this.maxBlockSize);
                // The cast turns ReadEnum's result back into the enum type, and a C# cast to an
                // enum does not reject a number that has no named member.
                this.flashMemoryLayout = (FlashMemoryLayout)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<FlashMemoryLayout>(reader);
                this.activeBinary = (ActiveBinary)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<ActiveBinary>(reader);
                // If reading fails here, the three fields above keep their newly read values while
                // Parsed becomes Failed.
                Globals.UnPack<Brimeto.Types.TStringA>(reader, out this.firmwareVersion);

                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
