using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    /// <summary>
    /// Header of a service log entry: when it was written, its number and its kind.
    /// </summary>
    [Data]
    internal class ServiceLogHeader : DeviceValueType
    {
        private Brimeto.Core.CommonTypes.TSyncTime timeStamp;
        private TU32 entryNumber;
        private TU16 entryType;

        public const ushort TypeId = 0x0216;

        public ServiceLogHeader()
        {
            timeStamp = new Brimeto.Core.CommonTypes.TSyncTime();
            entryNumber = new TU32();
            entryType = new TU16();
        }

        public Brimeto.Core.CommonTypes.TSyncTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public TU32 EntryNumber
        {
            get { return entryNumber; }
            set { entryNumber = value; }
        }

        public TU16 EntryType
        {
            get { return entryType; }
            set { entryType = value; }
        }

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ServiceLogHeader;
            if (other == null || obj.GetType() != typeof(ServiceLogHeader))
            {
                return false;
            }
            return
                timeStamp.Equals(other.timeStamp) &&
                entryNumber.Equals(other.entryNumber) &&
                entryType.Equals(other.entryType);
        }

        public static bool operator ==(ServiceLogHeader a, ServiceLogHeader b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(ServiceLogHeader a, ServiceLogHeader b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            timeStamp.ToBinaryStream(writer);
            entryNumber.ToBinaryStream(writer);
            entryType.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out timeStamp);
                Globals.UnPack(reader, out entryNumber);
                Globals.UnPack(reader, out entryType);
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
