/*
 * Holds one scan sweep's start time, duration and interleave level, compares two sweeps field by
 * field, and moves them to and from a binary stream. ToBinaryStream writes the start time, then
 * the duration, then the interleave level as an enum. ParseBinaryStream reads them back in that
 * same order, so the two methods must change together. Parsing records its outcome in Parsed:
 * Complete after the last field, or Failed before any exception is rethrown.
 */
using System;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.XnpInternal;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.Edm
{
    [Data]
    class ScanSweepTime : DeviceValueType
    {
        Brimeto.Core.CommonTypes.TSyncTime startTime;
        Brimeto.Core.CommonTypes.TSyncTime duration;
        InterleaveLevel interleaveLevel;

        public const ushort TypeId = 2818;

        /// <summary>
        /// Starts every field with a fresh instance, so Equals and ToBinaryStream have an object to
        /// call on.
        /// </summary>
        public ScanSweepTime()
        {
            startTime = new TSyncTime();
            duration = new TSyncTime();
            interleaveLevel = new InterleaveLevel();
        }

        public ScanSweepTime(Brimeto.Core.CommonTypes.TSyncTime startTime, Brimeto.Core.CommonTypes.TSyncTime duration, InterleaveLevel interleaveLevel)
        {
            this.startTime = startTime;
            this.duration = duration;
            this.interleaveLevel = interleaveLevel;
        }

        public Brimeto.Core.CommonTypes.TSyncTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public Brimeto.Core.CommonTypes.TSyncTime Duration
        {
            get { return duration; }
            set { duration = value; }
        }
        public InterleaveLevel InterleaveLevel
        {
            get { return interleaveLevel; }
            set { interleaveLevel = value; }
        }

        public override ushort Type_Id { get { return TypeId; } }

        public override int GetHashCode()
        {
            // A constant hash keeps the rule that equal instances share a hash code, whatever the
            // field values.
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            // Only exact ScanSweepTime matches are compared field by field; anything else,
            // subclasses included, goes to the base Equals.
            if (obj.GetType() == typeof(ScanSweepTime))
            {
              ScanSweepTime typedObj = (ScanSweepTime)obj;
              if (!startTime.Equals(typedObj.startTime)) return false;
              if (!duration.Equals(typedObj.duration)) return false;
              if (!interleaveLevel.Equals(typedObj.interleaveLevel)) return false;
              return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(ScanSweepTime a, ScanSweepTime b)
        {
            // Casting to object avoids calling this operator again. A null left side equals only a
            // null right side, and a null right side reaches Equals, which returns false.
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(ScanSweepTime a, ScanSweepTime b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                #region Write code
                startTime.ToBinaryStream(writer);
                duration.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<InterleaveLevel>(interleaveLevel, writer);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                #region read code

                Globals.UnPack(reader, out startTime);
                Globals.UnPack(reader, out duration);
                interleaveLevel = (InterleaveLevel)CalrivoSerializeRoot.ReadEnum<InterleaveLevel>(reader);
                Parsed = ParsedStatus.Complete;
                #endregion
            }
            catch (Exception)
            {
                // Fields read before the failure keep their new values, so check Parsed rather
                // than the fields.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
