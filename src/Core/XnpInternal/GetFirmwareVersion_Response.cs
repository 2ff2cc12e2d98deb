/*
 * Holds the GetFirmwareVersion reply, function 114 on interface 1. It has five fields: device
 * type, display string, version, revision and an array of firmware sub-parts. ToBinaryStream
 * writes the fields in a fixed order and ParseBinaryStream reads them back in that same order, so
 * the two methods define the wire layout together. Parsing sets Parsed to Complete, or to Failed
 * before rethrowing.
 */
namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.ComponentModel;
    using System.IO;

    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Brimeto.Types.Response]
    internal class GetFirmwareVersion_Response : DeviceResponse<GetFirmwareVersion_Response>
    {
        public const byte Id = 114;

        //Response contents.
        private TU8 deviceType;
        private TStringA display;
        private VersionNumber version;
        private TU32 revision;
        private TArray<FirmwarePart> subParts;
        public GetFirmwareVersion_Response()
        {
            // Every field starts as an empty instance, so a newly constructed response can be
            // serialized without the caller first filling in each field.
            deviceType = new TU8();
            display = new TStringA();
            version = new VersionNumber();
            revision = new TU32();
            subParts = new TArray<FirmwarePart>();
        }

        public GetFirmwareVersion_Response(TU8 deviceType, TStringA display, VersionNumber version, TU32 revision, TArray<FirmwarePart> subParts)
        {

            this.deviceType = deviceType;
            this.display = display;
            this.version = version;
            this.revision = revision;
            this.subParts = subParts;
        }


        public TU8 DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public TStringA Display
        {
            get { return display; }
            set { display = value; }
        }

        public VersionNumber Version
        {
            get { return version; }
            set { version = value; }
        }

        public TU32 Revision
        {
            get { return revision; }
            set { revision = value; }
        }

        /// <summary>
        /// SubParts is exposed as FirmwarePart[] over a TArray field, so get and set rely on
        /// conversions defined on TArray.
        /// </summary>
        public FirmwarePart[] SubParts
        {
            get { return subParts; }
            set { subParts = value; }
        }
        
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override byte Func_Id
        {
            get { return 114; }
        }

        public override string Func_Name
        {
            get { return "GetFirmwareVersion"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 1; }
        }

        public override TU16 DefaultTimeOut
        {
            get { return 3; }
        }
        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The wire order is deviceType, display, version, revision, then subParts.
                // ParseBinaryStream must read in exactly this order, so move fields in both
                // methods together.
                deviceType.ToBinaryStream(writer);
                display.ToBinaryStream(writer);
                version.ToBinaryStream(writer);
                revision.ToBinaryStream(writer);
                subParts.ToBinaryStream(writer);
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
                // Each UnPack replaces one field in turn. If a later read throws, the fields
                // already read keep their new values, the remaining fields keep their old ones,
                // and Parsed becomes Failed.
                reader.UnPack(out deviceType);
                reader.UnPack(out display);
                reader.UnPack(out version);
                reader.UnPack(out revision);
                reader.UnPack(out subParts);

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
