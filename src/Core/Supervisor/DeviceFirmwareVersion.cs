/*
 * Carries a device's type byte, serial number, TStringA name and firmware VersionNumber as one
 * record. ToBinaryStream writes these four fields in that order, and ParseBinaryStream reads them
 * in the same order. Parsed is set to Complete once all four are read, or to Failed before
 * rethrowing. Equals compares the fields one after another, and the == and != operators build on
 * it.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types.Xml;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;

    [Data]
    internal class DeviceFirmwareVersion : DeviceValueType
    {
        private TU8 deviceType;
        private TU32 serialNumber;
        private TStringA name;
        private VersionNumber firmwareVersion;

        /// <summary>
        /// 0xFF03 is 65283, the same number Type_Id returns, so the constant and the property must
        /// be edited together.
        /// </summary>
        public const UInt16 TypeId = 0xFF03;

        /// <summary>
        /// Builds empty wrappers and a default VersionNumber, so every field is non-null before any
        /// read or set.
        /// </summary>
        public DeviceFirmwareVersion()
        {
            this.deviceType = new TU8();
            this.serialNumber = new TU32();
            this.name = new TStringA();
            this.firmwareVersion = new VersionNumber();
        }

        /// <summary>
        /// Stores the four references as given; nothing is checked or validated here.
        /// </summary>
        public DeviceFirmwareVersion(TU8 deviceType, TU32 serialNumber, TStringA name, VersionNumber firmwareVersion)
        {
            this.deviceType = deviceType;
            this.serialNumber = serialNumber;
            this.name = name;
            this.firmwareVersion = firmwareVersion;
        }

        public TU8 DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        public TU32 SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }

        public TStringA Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public VersionNumber FirmwareVersion
        {
            get { return this.firmwareVersion; }
            set { this.firmwareVersion = value; }
        }

        public override UInt16 Type_Id { get { return 65283; } }
        /// <summary>
        /// Returns 0 for all instances, so equal records always share a hash code even after a
        /// setter changes a field.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Only an object of exactly this runtime type is compared field by field; subclasses and
        /// other types go to base.Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(DeviceFirmwareVersion))
            {
                DeviceFirmwareVersion p = (DeviceFirmwareVersion)obj;

                if (!this.deviceType.Equals(p.deviceType))
                {
                    return false;
                }

                if (!this.serialNumber.Equals(p.serialNumber))
                {
                    return false;
                }

                if (!this.name.Equals(p.name))
                {
                    return false;
                }

                // VersionNumber supplies its own Equals, so two firmware versions count as equal
                // exactly when that method says so.
                if (!this.firmwareVersion.Equals(p.firmwareVersion))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Handles null on the left here, so that Equals is never called on a null reference; a
        /// null right side then reaches Equals, which returns false.
        /// </summary>
        public static bool operator ==(DeviceFirmwareVersion a, DeviceFirmwareVersion b)
        {
            // If both are null, return true.
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(DeviceFirmwareVersion a, DeviceFirmwareVersion b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The name is encoded by TStringA itself, so where the firmware version starts in the
        /// stream depends on that encoding.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.deviceType.ToBinaryStream(writer);
                this.serialNumber.ToBinaryStream(writer);
                this.name.ToBinaryStream(writer);
                this.firmwareVersion.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The read order must match the write order above: type, serial, name, then version.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.serialNumber);
                Globals.UnPack(reader, out this.name);
                Globals.UnPack(reader, out this.firmwareVersion);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any fields unpacked before the exception keep their new values, while Parsed
                // shows that the read stopped partway.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
