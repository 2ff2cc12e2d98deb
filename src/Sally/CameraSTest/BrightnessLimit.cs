/*
 * Holds a brightness range as two TS32 bounds and moves it to and from the instrument's binary
 * stream, minimum first. Equals compares the bounds field by field, the == and != operators build
 * on it, and ParseBinaryStream records in Parsed whether both bounds were read.
 */
using Brimeto.Types;
using System;
using System.IO;

namespace Brimeto.Sally.CameraSTest
{
    [Data]
    class BrightnessLimit : Brimeto.Types.Devices.DeviceValueType
    {
        private Brimeto.Types.TS32 minBrightness;
        private Brimeto.Types.TS32 maxBrightness;
        public const ushort TypeId = 9986;

        /// <summary>
        /// Gives both bounds an object, so ToBinaryStream and Equals can call into them on a
        /// freshly built range.
        /// </summary>
        public BrightnessLimit()
        {
            minBrightness = new Brimeto.Types.TS32();
            maxBrightness = new Brimeto.Types.TS32();
        }
        /// <summary>
        /// Neither this constructor nor the setters check the bounds against each other; a range
        /// with a minimum of 50 and a maximum of 10 is stored, compared and sent as it is.
        /// </summary>
        public BrightnessLimit(Brimeto.Types.TS32 minBrightness, Brimeto.Types.TS32 maxBrightness)
        {
            this.minBrightness = minBrightness;
            this.maxBrightness = maxBrightness;
        }
        public Brimeto.Types.TS32 MinBrightness
        {
            get { return minBrightness; } set { minBrightness = value; }
        }
        public Brimeto.Types.TS32 MaxBrightness
        {
            get { return maxBrightness; } set { maxBrightness = value; }
        }
        public override ushort Type_Id
        {
            get { return TypeId; }
        }
        /// <summary>
        /// Every instance hashes to 0, which stays consistent with Equals whatever the bounds hold.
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
            // even when its bounds match.
            if (typeof(BrightnessLimit) == obj.GetType())
            {
                BrightnessLimit tstruct = (BrightnessLimit)obj;
                if (minBrightness.Equals(tstruct.minBrightness) == false)
                    return false;
                if (maxBrightness.Equals(tstruct.maxBrightness) == false)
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
        public static bool operator ==(BrightnessLimit a, BrightnessLimit b)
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
        public static bool operator !=(BrightnessLimit a, BrightnessLimit b)
        {
            return !(a == b);
        }
        /// <summary>
        /// The minimum is written before the maximum, which is the order ParseBinaryStream reads
        /// them back in.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                minBrightness.ToBinaryStream(writer);
                maxBrightness.ToBinaryStream(writer);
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
                Globals.UnPack(reader, out minBrightness);
                Globals.UnPack(reader, out maxBrightness);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // If the second read fails, minBrightness already holds its new value while
                // maxBrightness keeps its old one; Failed marks that state before the exception
                // propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}; //namespace CameraSTest
