/*
 * Holds exposure limits, a gain range as two TS32 values and a time range as two TD64 values, and
 * moves them to and from the instrument's binary stream. Each pair is laid out maximum first, gain
 * before time, and ParseBinaryStream reads the fields back in exactly that order before recording
 * Complete or Failed in Parsed. Equals compares the four fields in the same order, and the == and
 * != operators build on it.
 */
using Brimeto.Types;
using System;
using System.IO;

namespace Brimeto.Sally.CameraSTest
{
    [Data]
    class ExposureLimit : Brimeto.Types.Devices.DeviceValueType
    {
        private Brimeto.Types.TS32 maxGain;
        private Brimeto.Types.TS32 minGain;
        private Brimeto.Types.TD64 maxTime;
        private Brimeto.Types.TD64 minTime;
        /// <summary>
        /// Returned through Type_Id; the other two message types use 9985 and 9986.
        /// </summary>
        public const ushort TypeId = 9987;

        /// <summary>
        /// Gives all four fields an object, so ToBinaryStream and Equals can call into each one on
        /// a freshly built instance.
        /// </summary>
        public ExposureLimit()
        {
            maxGain = new Brimeto.Types.TS32();
            minGain = new Brimeto.Types.TS32();
            maxTime = new Brimeto.Types.TD64();
            minTime = new Brimeto.Types.TD64();
        }
        /// <summary>
        /// Each pair is taken maximum first, matching the stream order. Swapping maxGain and
        /// minGain at a call site still compiles because both are TS32, and the bounds then travel
        /// swapped. Nothing checks that a maximum is at least its minimum.
        /// </summary>
        public ExposureLimit(Brimeto.Types.TS32 maxGain, Brimeto.Types.TS32 minGain, Brimeto.Types.TD64 maxTime, Brimeto.Types.TD64 minTime)
        {
            this.maxGain = maxGain;
            this.minGain = minGain;
            this.maxTime = maxTime;
            this.minTime = minTime;
        }
        public Brimeto.Types.TS32 MaxGain
        {
            get { return maxGain; } set { maxGain = value; }
        }
        public Brimeto.Types.TS32 MinGain
        {
            get { return minGain; } set { minGain = value; }
        }
        public Brimeto.Types.TD64 MaxTime
        {
            get { return maxTime; } set { maxTime = value; }
        }
        public Brimeto.Types.TD64 MinTime
        {
            get { return minTime; } set { minTime = value; }
        }
        public override ushort Type_Id
        {
            get { return TypeId; }
        }
        /// <summary>
        /// Every instance hashes to 0, which stays consistent with the field-by-field Equals
        /// whatever the limits hold.
        /// </summary>
        public override int GetHashCode()
        {
            // Overwriting hash code to prevent warning message.
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Requires the exact runtime type, so a derived instance falls through to base.Equals
            // even when its four limits match.
            if (typeof(ExposureLimit) == obj.GetType())
            {
                ExposureLimit tstruct = (ExposureLimit)obj;
                // Comparison stops at the first mismatch; for example, equal gains but different
                // maxTime values return false without looking at minTime.
                if (maxGain.Equals(tstruct.maxGain) == false)
                    return false;
                if (minGain.Equals(tstruct.minGain) == false)
                    return false;
                if (maxTime.Equals(tstruct.maxTime) == false)
                    return false;
                if (minTime.Equals(tstruct.minTime) == false)
                    return false;
                return true;
            }
            else //if the object we are comparing to is not this type we just do the default .net equals that will compare the object handle.
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// With a set and b null, ReferenceEquals fails, a is not null, and a.Equals(null) returns
        /// false, so only the left operand needs an explicit null test.
        /// </summary>
        public static bool operator ==(ExposureLimit a, ExposureLimit b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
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
        public static bool operator !=(ExposureLimit a, ExposureLimit b)
        {
            return !(a == b);
        }
        /// <summary>
        /// The layout is maxGain, minGain, maxTime, minTime; ParseBinaryStream must read in this
        /// same order, or every later field shifts.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                maxGain.ToBinaryStream(writer);
                minGain.ToBinaryStream(writer);
                maxTime.ToBinaryStream(writer);
                minTime.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                // A bare throw passes the original exception and stack trace on unchanged.
                throw;
            }
        }
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out maxGain);
                Globals.UnPack(reader, out minGain);
                Globals.UnPack(reader, out maxTime);
                Globals.UnPack(reader, out minTime);
                // Reached only after all four reads have succeeded.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Fields read before the failing one keep their new values and the rest keep their
                // old ones; Failed marks that mixed state before the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}; //namespace CameraSTest
