/*
 * Holds one traffic log record: a device's type byte, address and serial number, plus the trace
 * stream it logs to. ToBinaryStream writes these four values in declaration order, and
 * ParseBinaryStream reads them back in that same order, so the two methods must always change
 * together. Equals compares all four fields, and the == and != operators route through it. Parsed
 * records whether the last read finished.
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
    internal class TrafficLogEntry : DeviceValueType
    {
        private TU8 deviceType;
        private TU16 deviceAddress;
        private TU32 deviceSerial;
        /// <summary>
        /// Unlike the three numeric fields, this enum has no serializer of its own, so it is
        /// written and read through the CalrivoSerializeRoot enum helpers.
        /// </summary>
        private TraceStream trafficLogStream;

        /// <summary>
        /// Holds the same value that Type_Id returns, since 0x3E96 is 16022 in decimal; changing
        /// one without the other makes the two disagree.
        /// </summary>
        public const UInt16 TypeId = 0x3E96;

        /// <summary>
        /// Starts with empty numeric wrappers and TraceStream.None, so a fresh instance can be
        /// filled by ParseBinaryStream or by the setters.
        /// </summary>
        public TrafficLogEntry()
        {
            this.deviceType = new TU8();
            this.deviceAddress = new TU16();
            this.deviceSerial = new TU32();
            this.trafficLogStream = TraceStream.None;
        }

        public TrafficLogEntry(TU8 deviceType, TU16 deviceAddress, TU32 deviceSerial, TraceStream trafficLogStream)
        {
            this.deviceType = deviceType;
            this.deviceAddress = deviceAddress;
            this.deviceSerial = deviceSerial;
            this.trafficLogStream = trafficLogStream;
        }

        public TU8 DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        public TU16 DeviceAddress
        {
            get { return this.deviceAddress; }
            set { this.deviceAddress = value; }
        }

        public TU32 DeviceSerial
        {
            get { return this.deviceSerial; }
            set { this.deviceSerial = value; }
        }

        public TraceStream TrafficLogStream
        {
            get { return this.trafficLogStream; }
            set { this.trafficLogStream = value; }
        }

        public override UInt16 Type_Id { get { return 16022; } }
        /// <summary>
        /// Every instance hashes to 0, which keeps the hash consistent with Equals even though
        /// every field has a public setter and can change after the object is stored.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Returns true only for an object of exactly this type whose four fields each match by
        /// their own Equals, stopping at the first mismatch. A subclass or any other non-null type
        /// is handed to base.Equals instead.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(TrafficLogEntry))
            {
                TrafficLogEntry p = (TrafficLogEntry)obj;

                if (!this.deviceType.Equals(p.deviceType))
                {
                    return false;
                }

                if (!this.deviceAddress.Equals(p.deviceAddress))
                {
                    return false;
                }

                if (!this.deviceSerial.Equals(p.deviceSerial))
                {
                    return false;
                }

                if (!this.trafficLogStream.Equals(p.trafficLogStream))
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
        /// A null left side equals only a null right side; otherwise Equals decides, and it returns
        /// false for a null right side.
        /// </summary>
        public static bool operator ==(TrafficLogEntry a, TrafficLogEntry b)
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

        public static bool operator !=(TrafficLogEntry a, TrafficLogEntry b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.deviceType.ToBinaryStream(writer);
                this.deviceAddress.ToBinaryStream(writer);
                this.deviceSerial.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<TraceStream>(this.trafficLogStream, writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads the fields in the order ToBinaryStream writes them; bytes written in any other
        /// order would land in the wrong fields.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.deviceAddress);
                Globals.UnPack(reader, out this.deviceSerial);
                this.trafficLogStream = (TraceStream)CalrivoSerializeRoot.ReadEnum<TraceStream>(reader);
                // Marked Complete only after all four values have been read without an exception.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Fields read before the failure keep their new values; Failed tells callers the
                // read did not finish, and the original exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
