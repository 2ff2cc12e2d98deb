/*
 * Holds two TD64 offsets and four TD64 cross-coupling terms as a device data value. ToBinaryStream
 * writes them in the order sighting, trunnion, Xx, Xy, Yx, Yy, and ParseBinaryStream reads them
 * back in that order. Equals compares all six fields in the same order. By default the offsets are
 * zero and the coupling terms hold ones on Xx and Yy and zeros elsewhere.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tilt
{
    [Brimeto.Types.Data]
    class TiltFactoryCalibration : Brimeto.Types.Devices.DeviceValueType
    {
        private Brimeto.Types.TD64 sightingOffset = null;
        private Brimeto.Types.TD64 trunnionOffset = null;
        /// <summary>
        /// The four terms are named by row and column letters. Read as the matrix [[Xx, Xy], [Yx,
        /// Yy]], the defaults give [[1, 0], [0, 1]].
        /// </summary>
        private Brimeto.Types.TD64 crossCouplingXx = null;
        private Brimeto.Types.TD64 crossCouplingXy = null;
        private Brimeto.Types.TD64 crossCouplingYx = null;
        private Brimeto.Types.TD64 crossCouplingYy = null;

        public const UInt16 TypeId = 0x0402;

        /// <summary>
        /// Unlike TiltFieldCalibration, the default here is not all zeros. Xx and Yy start at 1.0,
        /// so a default instance differs from one where all six values are zero.
        /// </summary>
        public TiltFactoryCalibration()
        {
            this.sightingOffset = new Brimeto.Types.TD64(0.0);
            this.trunnionOffset = new Brimeto.Types.TD64(0.0);
            this.crossCouplingXx = new Brimeto.Types.TD64(1.0);
            this.crossCouplingXy = new Brimeto.Types.TD64(0.0);
            this.crossCouplingYx = new Brimeto.Types.TD64(0.0);
            this.crossCouplingYy = new Brimeto.Types.TD64(1.0);
        }

        /// <summary>
        /// Six parameters share one type, so argument order alone ties each value to its field.
        /// Calls must follow sighting, trunnion, Xx, Xy, Yx, Yy.
        /// </summary>
        public TiltFactoryCalibration(Brimeto.Types.TD64 sightingOffset, 
                                 Brimeto.Types.TD64 trunnionOffset, 
                                 Brimeto.Types.TD64 crossCouplingXx, 
                                 Brimeto.Types.TD64 crossCouplingXy, 
                                 Brimeto.Types.TD64 crossCouplingYx, 
                                 Brimeto.Types.TD64 crossCouplingYy)
        {
            this.sightingOffset = sightingOffset;
            this.trunnionOffset = trunnionOffset;
            this.crossCouplingXx = crossCouplingXx;
            this.crossCouplingXy = crossCouplingXy;
            this.crossCouplingYx = crossCouplingYx;
            this.crossCouplingYy = crossCouplingYy;
        }

        public Brimeto.Types.TD64 SightingOffset
        {
            get { return this.sightingOffset; }
            set { this.sightingOffset = value; }
        }

        public Brimeto.Types.TD64 TrunnionOffset
        {
            get { return this.trunnionOffset; }
            set { this.trunnionOffset = value; }
        }

        public Brimeto.Types.TD64 CrossCouplingXx
        {
            get { return this.crossCouplingXx; }
            set { this.crossCouplingXx = value; }
        }

        public Brimeto.Types.TD64 CrossCouplingXy
        {
            get { return this.crossCouplingXy; }
            set { this.crossCouplingXy = value; }
        }

        public Brimeto.Types.TD64 CrossCouplingYx
        {
            get { return this.crossCouplingYx; }
            set { this.crossCouplingYx = value; }
        }

        public Brimeto.Types.TD64 CrossCouplingYy
        {
            get { return this.crossCouplingYy; }
            set { this.crossCouplingYy = value; }
        }

        public override UInt16 Type_Id
        {
            get { return TiltFactoryCalibration.TypeId; }
        }

        /// <summary>
        /// A constant hash keeps instances that are equal by value hashing alike, and every
        /// instance falls into one bucket.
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

            // Derived types do not pass this exact type test, so they are compared by base.Equals
            // instead.
            if (obj.GetType() == typeof(TiltFactoryCalibration))
            {
                TiltFactoryCalibration val = (TiltFactoryCalibration)obj;

                // Checks run in field order and stop at the first difference. For example,
                // comparing a default instance with one whose Xy is 0.001 passes sighting,
                // trunnion and Xx, and the Xy check returns false.
                if (!this.sightingOffset.Equals((object)val.sightingOffset)) return false;
                if (!this.trunnionOffset.Equals((object)val.trunnionOffset)) return false;
                if (!this.crossCouplingXx.Equals((object)val.crossCouplingXx)) return false;
                if (!this.crossCouplingXy.Equals((object)val.crossCouplingXy)) return false;
                if (!this.crossCouplingYx.Equals((object)val.crossCouplingYx)) return false;
                if (!this.crossCouplingYy.Equals((object)val.crossCouplingYy)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TiltFactoryCalibration a, TiltFactoryCalibration b)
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

        public static bool operator !=(TiltFactoryCalibration a, TiltFactoryCalibration b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // This is the stream layout. Swapping Xy and Yx here without the same change in
                // ParseBinaryStream would transpose the two off-diagonal terms on a round trip.
                this.sightingOffset.ToBinaryStream(writer);
                this.trunnionOffset.ToBinaryStream(writer);
                this.crossCouplingXx.ToBinaryStream(writer);
                this.crossCouplingXy.ToBinaryStream(writer);
                this.crossCouplingYx.ToBinaryStream(writer);
                this.crossCouplingYy.ToBinaryStream(writer);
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
                // Each UnPack replaces its field in turn. A throw on a later read leaves the
                // earlier fields with new values and the remaining fields with old ones.
                Brimeto.Types.Globals.UnPack(reader, out this.sightingOffset);
                Brimeto.Types.Globals.UnPack(reader, out this.trunnionOffset);
                Brimeto.Types.Globals.UnPack(reader, out this.crossCouplingXx);
                Brimeto.Types.Globals.UnPack(reader, out this.crossCouplingXy);
                Brimeto.Types.Globals.UnPack(reader, out this.crossCouplingYx);
                Brimeto.Types.Globals.UnPack(reader, out this.crossCouplingYy);
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Parsed is set to Failed before the rethrow, so the partly updated instance is
                // marked as not fully parsed.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

}
