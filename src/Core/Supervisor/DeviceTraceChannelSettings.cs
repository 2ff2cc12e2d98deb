/*
 * Ties a DeviceInstance to a list of trace channel settings. The device is written first and the
 * list follows through TArray's own serialization; ParseBinaryStream reads them back in that
 * order. Equals compares the device and then the list, and the TraceChannelSettings property
 * presents the list as a plain array.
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
    internal class DeviceTraceChannelSettings : DeviceValueType
    {
        private DeviceInstance device;
        /// <summary>
        /// The element type is written with its full namespace, Brimeto.Core.DeviceCommon, which
        /// none of the using directives import.
        /// </summary>
        private TArray<Brimeto.Core.DeviceCommon.TraceChannelSetting> traceChannelSettings;

        /// <summary>
        /// 0xFF08 is 65288, which Type_Id returns; change both together.
        /// </summary>
        public const UInt16 TypeId = 0xFF08;

        /// <summary>
        /// Starts with a new DeviceInstance and an empty settings list, never null.
        /// </summary>
        public DeviceTraceChannelSettings()
        {
            this.device = new DeviceInstance();
            this.traceChannelSettings = new TArray<Brimeto.Core.DeviceCommon.TraceChannelSetting>();
        }

        public DeviceTraceChannelSettings(DeviceInstance device, TArray<Brimeto.Core.DeviceCommon.TraceChannelSetting> traceChannelSettings)
        {
            this.device = device;
            this.traceChannelSettings = traceChannelSettings;
        }

        public DeviceInstance Device
        {
            get { return this.device; }
            set { this.device = value; }
        }

        /// <summary>
        /// Both accessors convert through TArray's cast operators. Setting it replaces the list
        /// that ToBinaryStream and Equals work on.
        /// </summary>
        public Brimeto.Core.DeviceCommon.TraceChannelSetting[] TraceChannelSettings
        {
            get { return (Brimeto.Core.DeviceCommon.TraceChannelSetting[])this.traceChannelSettings; }
            set { this.traceChannelSettings = (TArray<Brimeto.Core.DeviceCommon.TraceChannelSetting>)value; }
        }

        public override UInt16 Type_Id { get { return 65288; } }
        /// <summary>
        /// Returns 0 for every instance, so equal objects always hash alike.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Requires exactly this runtime type, then an equal device and a list that TArray's Equals
        /// accepts.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(DeviceTraceChannelSettings))
            {
                DeviceTraceChannelSettings p = (DeviceTraceChannelSettings)obj;

                if (!this.device.Equals(p.device))
                {
                    return false;
                }

                if (!this.traceChannelSettings.Equals(p.traceChannelSettings))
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
        /// Equal when both operands are null, unequal when only the left is; otherwise Equals
        /// decides.
        /// </summary>
        public static bool operator ==(DeviceTraceChannelSettings a, DeviceTraceChannelSettings b)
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

        public static bool operator !=(DeviceTraceChannelSettings a, DeviceTraceChannelSettings b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The device must precede the list here, because ParseBinaryStream unpacks them in that
        /// order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.device.ToBinaryStream(writer);
                this.traceChannelSettings.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Unpacks the device, then the list, and sets Complete only after both succeed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.device);
                Globals.UnPack(reader, out this.traceChannelSettings);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed records the partial read, and the exception is rethrown to the caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
