/*
 * Holds two TD64 offsets as a device data value, identified by a type id rather than by the
 * variable id, category and interface id that the tracker records use. ToBinaryStream writes the
 * sighting offset and then the trunnion offset, ParseBinaryStream reads them back in that order,
 * and Equals compares both. Both offsets default to 0.0.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tilt
{
    [Brimeto.Types.Data]
    class TiltFieldCalibration : Brimeto.Types.Devices.DeviceValueType
    {
        private Brimeto.Types.TD64 sightingOffset = null;
        private Brimeto.Types.TD64 trunnionOffset = null;

        public const UInt16 TypeId = 0x0401;

        public TiltFieldCalibration()
        {
            this.sightingOffset = new Brimeto.Types.TD64(0.0);
            this.trunnionOffset = new Brimeto.Types.TD64(0.0);
        }

        /// <summary>
        /// Both references are stored as given. The sighting offset comes first, and neither may be
        /// null if the instance will be compared or written.
        /// </summary>
        public TiltFieldCalibration(Brimeto.Types.TD64 sightingOffset, 
                                 Brimeto.Types.TD64 trunnionOffset)
        {
            this.sightingOffset = sightingOffset;
            this.trunnionOffset = trunnionOffset;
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

        public override UInt16 Type_Id
        {
            get { return TiltFieldCalibration.TypeId; }
        }

        /// <summary>
        /// A constant hash keeps equal instances hashing alike, and all instances share one bucket.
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

            // Only an exact TiltFieldCalibration is compared field by field, and other types go to
            // base.Equals.
            if (obj.GetType() == typeof(TiltFieldCalibration))
            {
                TiltFieldCalibration val = (TiltFieldCalibration)obj;

                // Each offset is judged by the wrapper's own Equals, and the first mismatch
                // returns false without checking the trunnion offset.
                if (!this.sightingOffset.Equals((object)val.sightingOffset)) return false;
                if (!this.trunnionOffset.Equals((object)val.trunnionOffset)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TiltFieldCalibration a, TiltFieldCalibration b)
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

        public static bool operator !=(TiltFieldCalibration a, TiltFieldCalibration b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The sighting offset must be written before the trunnion offset, matching the
                // read order in ParseBinaryStream.
                this.sightingOffset.ToBinaryStream(writer);
                this.trunnionOffset.ToBinaryStream(writer);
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
                // If the second read throws, the sighting offset already holds the new value while
                // the trunnion offset keeps its old one, and Parsed is set to Failed.
                Brimeto.Types.Globals.UnPack(reader, out this.sightingOffset);
                Brimeto.Types.Globals.UnPack(reader, out this.trunnionOffset);
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

}
