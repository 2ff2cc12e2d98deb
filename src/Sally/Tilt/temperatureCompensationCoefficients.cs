/*
 * Holds two TS16 and two TS32 coefficients, one of each per axis, as a device data value.
 * ToBinaryStream writes both TS16 values and then both TS32 values, and ParseBinaryStream reads
 * them back in that grouping. Equals compares all four fields in the same order. The parameterless
 * constructor takes each default from its wrapper type.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tilt
{
    [Brimeto.Types.Data]
    class TemperatureCompensationCoefficients : Brimeto.Types.Devices.DeviceValueType
    {
        /// <summary>
        /// The TS16 pair and the TS32 pair are different types, so the compiler rejects an
        /// assignment that mixes them. The X and Y values of the same pair can still be swapped
        /// silently.
        /// </summary>
        private Brimeto.Types.TS16 tempCorrX = null;
        private Brimeto.Types.TS16 tempCorrY = null;
        private Brimeto.Types.TS32 quadCorrX = null;
        private Brimeto.Types.TS32 quadCorrY = null;

        public const UInt16 TypeId = 0x0403;

        /// <summary>
        /// No explicit numbers are given here, so the defaults are whatever the TS16 and TS32
        /// parameterless constructors produce.
        /// </summary>
        public TemperatureCompensationCoefficients()
        {
            this.tempCorrX = new Brimeto.Types.TS16();
            this.tempCorrY = new Brimeto.Types.TS16();
            this.quadCorrX = new Brimeto.Types.TS32();
            this.quadCorrY = new Brimeto.Types.TS32();
        }

        /// <summary>
        /// References are stored as given in the order tempCorrX, tempCorrY, quadCorrX, quadCorrY,
        /// and none may be null if the instance is compared or written.
        /// </summary>
        public TemperatureCompensationCoefficients(Brimeto.Types.TS16 tempCorrX, 
                                 Brimeto.Types.TS16 tempCorrY, 
                                 Brimeto.Types.TS32 quadCorrX, 
                                 Brimeto.Types.TS32 quadCorrY)
        {
            this.tempCorrX = tempCorrX;
            this.tempCorrY = tempCorrY;
            this.quadCorrX = quadCorrX;
            this.quadCorrY = quadCorrY;
        }

        public Brimeto.Types.TS16 TempCorrX
        {
            get { return this.tempCorrX; }
            set { this.tempCorrX = value; }
        }

        public Brimeto.Types.TS16 TempCorrY
        {
            get { return this.tempCorrY; }
            set { this.tempCorrY = value; }
        }

        public Brimeto.Types.TS32 QuadCorrX
        {
            get { return this.quadCorrX; }
            set { this.quadCorrX = value; }
        }

        public Brimeto.Types.TS32 QuadCorrY
        {
            get { return this.quadCorrY; }
            set { this.quadCorrY = value; }
        }

        public override UInt16 Type_Id
        {
            get { return TemperatureCompensationCoefficients.TypeId; }
        }

        /// <summary>
        /// A constant hash keeps equal instances hashing alike, and it puts every instance in one
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact TemperatureCompensationCoefficients reaches the field checks, and
            // other types use base.Equals.
            if (obj.GetType() == typeof(TemperatureCompensationCoefficients))
            {
                TemperatureCompensationCoefficients val = (TemperatureCompensationCoefficients)obj;

                // Comparison stops at the first differing coefficient. For example, two instances
                // that differ only in quadCorrY pass three checks and fail the fourth.
                if (!this.tempCorrX.Equals((object)val.tempCorrX)) return false;
                if (!this.tempCorrY.Equals((object)val.tempCorrY)) return false;
                if (!this.quadCorrX.Equals((object)val.quadCorrX)) return false;
                if (!this.quadCorrY.Equals((object)val.quadCorrY)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TemperatureCompensationCoefficients a, TemperatureCompensationCoefficients b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(TemperatureCompensationCoefficients a, TemperatureCompensationCoefficients b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The stream groups values by type rather than by axis: X then Y for TS16, then X
                // then Y for TS32. ParseBinaryStream must follow the same grouping.
                this.tempCorrX.ToBinaryStream(writer);
                this.tempCorrY.ToBinaryStream(writer);
                this.quadCorrX.ToBinaryStream(writer);
                this.quadCorrY.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads follow the write grouping. A throw during the TS32 reads leaves both TS16
                // fields already replaced with new values.
                Brimeto.Types.Globals.UnPack(reader, out this.tempCorrX);
                Brimeto.Types.Globals.UnPack(reader, out this.tempCorrY);
                Brimeto.Types.Globals.UnPack(reader, out this.quadCorrX);
                Brimeto.Types.Globals.UnPack(reader, out this.quadCorrY);
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Failed is recorded before the original exception is rethrown, so a caller can
                // see that the coefficients may be partly updated.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

}
