/*
 * Holds one scan point's offset time, status, illumination and distance, with value equality and
 * binary serialization for the device stream. ToBinaryStream writes the four values in a fixed
 * order, and ParseBinaryStream reads them back in that same order, so the two methods must change
 * together. The == and != operators handle nulls and then defer to Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Edm
{
    [Data]
    class ScanPoint : DeviceValueType
    {

        /// <summary>
        /// Each field starts as a new value and the status as Valid, so a point made with the
        /// parameterless constructor has no null fields.
        /// </summary>
        private TU32 offsetTime = new TU32();
        private ScanPointStatus pointStatus = ScanPointStatus.Valid;
        private TU16 illumination = new TU16();
        private TU32 distance = new TU32();

        public ScanPoint()
        {

        }

        public ScanPoint(TU32 offsetTime, ScanPointStatus pointStatus, TU16 illumination, TU32 distance)
        {
            this.offsetTime = offsetTime;
            this.pointStatus = pointStatus;
            this.illumination = illumination;
            this.distance = distance;
        }

        public TU32 OffsetTime
        {
            get { return offsetTime; }
            set { offsetTime = value; }
        }

        public ScanPointStatus PointStatus
        {
            get { return pointStatus; }
            set { pointStatus = value; }
        }

        public TU16 Illumination
        {
            get { return illumination; }
            set { illumination = value; }
        }


        public TU32 Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        public override ushort Type_Id
        {
       	    get { return TypeId; }
        }

        public const ushort TypeId = 0x0B01;
     	/// <summary>
     	/// A constant hash stays consistent with Equals for any field values, since equal points
     	/// always get equal hashes.
     	/// </summary>
     	public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            bool retVal = false;

            if (obj == null)
            {
                return retVal;
            }
            // Because this tests the exact type, a subclass instance or any other type goes to
            // base.Equals instead of the field comparison.
            if (obj.GetType() == typeof(ScanPoint))
            {
                ScanPoint other = (ScanPoint)obj;

                // The first field that differs returns false. For example, two points with equal
                // offset times but different status stop at the status check.
                if (!(this.offsetTime.Equals(other.offsetTime)))
                {
                    return retVal;
                }

                if (!(this.pointStatus.Equals(other.pointStatus)))
                {
                    return retVal;
                }

                if (!(this.illumination.Equals(other.illumination)))
                {
                    return retVal;
                }

                if (!(this.distance.Equals(other.distance)))
                {
                    return retVal;
                }

                retVal = true;
            }
            else
            {
                retVal = base.Equals(obj);
            }
            return retVal;
        }

        // == and != are necessary for compound types
        public static bool operator ==(ScanPoint a, ScanPoint b)
        {
            // Casting to object makes these checks compare references instead of calling this
            // operator again. A non-null a with a null b reaches Equals, which returns false.
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            if ((object)a == null)
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ScanPoint a, ScanPoint b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
            	offsetTime.ToBinaryStream(writer);
            	// If this write order changes without the matching reads, the reader puts values
            	// into the wrong fields.
            	CalrivoSerializeRoot.WriteEnum<ScanPointStatus>(pointStatus, writer);
            	illumination.ToBinaryStream(writer);
            	distance.ToBinaryStream(writer);
            }
            catch(Exception)
            {
            	throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
            	Globals.UnPack<TU32>(reader, out offsetTime);
            	pointStatus = (ScanPointStatus)CalrivoSerializeRoot.ReadEnum<ScanPointStatus>(reader);
            	Globals.UnPack<TU16>(reader, out illumination);
            	Globals.UnPack<TU32>(reader, out distance);
                // Parsed becomes Complete only after all four reads succeed. Any exception marks
                // it Failed and is then rethrown.
                this.Parsed = ParsedStatus.Complete;
            }
            catch(Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
