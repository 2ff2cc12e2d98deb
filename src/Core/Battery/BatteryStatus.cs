using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Battery
{
    /// <summary>
    /// Power state of the instrument: external power, the main and the backup battery with their
    /// charge, flags, voltage and currents.
    /// </summary>
    [Data]
    internal class BatteryStatus : DeviceValueType
    {
        private Ac acLine;
        private Flag batteryFlag;
        private TU8 batteryLifePercent;
        private Flag backupBatteryFlag;
        private TU8 backupBatteryLifePercent;
        private TD32 backupBatteryVoltage;
        private TD32 batteryCurrent;
        private TD32 batteryAverageCurrent;

        public const ushort TypeId = 0x6001;

        public BatteryStatus()
        {
            acLine = Ac.UnknownAcPower;
            batteryFlag = Flag.UnknownBatteryFlag;
            batteryLifePercent = new TU8();
            backupBatteryFlag = Flag.UnknownBatteryFlag;
            backupBatteryLifePercent = new TU8();
            backupBatteryVoltage = new TD32();
            batteryCurrent = new TD32();
            batteryAverageCurrent = new TD32();
        }

        public Ac AcLine
        {
            get { return acLine; }
            set { acLine = value; }
        }

        public Flag BatteryFlag
        {
            get { return batteryFlag; }
            set { batteryFlag = value; }
        }

        public TU8 BatteryLifePercent
        {
            get { return batteryLifePercent; }
            set { batteryLifePercent = value; }
        }

        public Flag BackupBatteryFlag
        {
            get { return backupBatteryFlag; }
            set { backupBatteryFlag = value; }
        }

        public TU8 BackupBatteryLifePercent
        {
            get { return backupBatteryLifePercent; }
            set { backupBatteryLifePercent = value; }
        }

        public TD32 BackupBatteryVoltage
        {
            get { return backupBatteryVoltage; }
            set { backupBatteryVoltage = value; }
        }

        public TD32 BatteryCurrent
        {
            get { return batteryCurrent; }
            set { batteryCurrent = value; }
        }

        public TD32 BatteryAverageCurrent
        {
            get { return batteryAverageCurrent; }
            set { batteryAverageCurrent = value; }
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
            var other = obj as BatteryStatus;
            if (other == null || obj.GetType() != typeof(BatteryStatus))
            {
                return false;
            }
            return
                acLine.Equals(other.acLine) &&
                batteryFlag.Equals(other.batteryFlag) &&
                batteryLifePercent.Equals(other.batteryLifePercent) &&
                backupBatteryFlag.Equals(other.backupBatteryFlag) &&
                backupBatteryLifePercent.Equals(other.backupBatteryLifePercent) &&
                backupBatteryVoltage.Equals(other.backupBatteryVoltage) &&
                batteryCurrent.Equals(other.batteryCurrent) &&
                batteryAverageCurrent.Equals(other.batteryAverageCurrent);
        }

        public static bool operator ==(BatteryStatus a, BatteryStatus b)
        {
            return (object)a == null ? (object)b == null : a.Equals(b);
        }

        public static bool operator !=(BatteryStatus a, BatteryStatus b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            CalrivoSerializeRoot.WriteEnum<Ac>(acLine, writer);
            CalrivoSerializeRoot.WriteEnum<Flag>(batteryFlag, writer);
            batteryLifePercent.ToBinaryStream(writer);
            CalrivoSerializeRoot.WriteEnum<Flag>(backupBatteryFlag, writer);
            backupBatteryLifePercent.ToBinaryStream(writer);
            backupBatteryVoltage.ToBinaryStream(writer);
            batteryCurrent.ToBinaryStream(writer);
            batteryAverageCurrent.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                acLine = (Ac)CalrivoSerializeRoot.ReadEnum<Ac>(reader);
                batteryFlag = (Flag)CalrivoSerializeRoot.ReadEnum<Flag>(reader);
                Globals.UnPack(reader, out batteryLifePercent);
                backupBatteryFlag = (Flag)CalrivoSerializeRoot.ReadEnum<Flag>(reader);
                Globals.UnPack(reader, out backupBatteryLifePercent);
                Globals.UnPack(reader, out backupBatteryVoltage);
                Globals.UnPack(reader, out batteryCurrent);
                Globals.UnPack(reader, out batteryAverageCurrent);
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
