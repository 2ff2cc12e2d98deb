/*
 * Carries the calibrated focus result: a validity flag, the focal distance and a signed focal
 * position. The framework serializes it with ToBinaryStream and restores it with
 * ParseBinaryStream. Both walk the fields in the order valid, distance, position, so any change to
 * the field list must be made in both. Equality checks the same three fields in that order and
 * stops at the first difference.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Calibrated focus properties structure
    /// </summary>
    [Brimeto.Types.Data]
    internal class FocusProperties : DeviceValueType
    {
        public FocusProperties()
        {
            // Each field starts as a fresh wrapper value rather than null, so a default instance
            // can be compared or serialized at once.
            this.valid = new TBool();
            this.focalDistance = new TD64();
            this.focalPosition = new TS16();
        }

        public FocusProperties(TBool valid, TD64 focalDistance, TS16 focalPosition)
        {
            // The given wrappers are stored as passed, with no null check.
            this.valid = valid;
            this.focalDistance = focalDistance;
            this.focalPosition = focalPosition;
        }

        /// <summary>
        /// Every instance reports this same id through Type_Id.
        /// </summary>
        public const UInt16 TypeId = 0x1602;

        private TBool valid;

        private TD64 focalDistance;

        private TS16 focalPosition;
        
        /// <summary>
        /// The class itself sets no link between Valid and the other two values; each can be set on
        /// its own.
        /// </summary>
        public TBool Valid { get { return valid; } set { valid = value; } }

        public TD64 FocalDistance { get { return focalDistance; } set { focalDistance = value; } }

        public TS16 FocalPosition { get { return focalPosition; } set { focalPosition = value; } }

        public override UInt16 Type_Id { get { return TypeId; } }

        /// <summary>
        /// Default implementation of the GetHashCode method. Implementing this because the compiler generates a warning if not implemented. This method should not be used.
        /// </summary>
        /// <returns>integer hash code value</returns>
        public override int GetHashCode()
        {
            // One constant for all instances keeps the hash consistent with Equals regardless of
            // field values.
            return 0;            
        }


        /// <summary>
        /// Overrides the default implementation for comparing for equality.
        /// </summary>
        /// <param name="obj">The object to be compared for equal to this object.</param>
        /// <returns>returns true if successful</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact FocusProperties is compared field by field; other types, subclasses
            // included, fall through to base.Equals.
            if (obj.GetType() == typeof(FocusProperties))
            {
                FocusProperties rhs = (FocusProperties)obj;

                // The flag is checked first, so two instances that differ only in validity are
                // unequal even when distance and position match.
                if ( this.valid.Equals(rhs.valid) == false ) return false;

                if ( this.focalDistance.Equals(rhs.focalDistance) == false ) return false;

                if ( this.focalPosition.Equals(rhs.focalPosition) == false ) return false;

                return true;
            }

            return base.Equals(obj);
        }
	
	        																														
        /// <summary>
        /// Overrides the default implementation to compare for equality.
        /// </summary>
        /// <param name="a">left side argument</param>
        /// <param name="b">right side argument</param>
        /// <returns>true if the objects hold the same value</returns>
        public static bool operator ==(FocusProperties a, FocusProperties b)
        {
            // Two nulls are equal, and a null left side against a non-null right side is not;
            // otherwise Equals decides, returning false for a null right side.
            if ((Object)a == null && (Object)b == null)
            {
                return true;
            }
            if ((Object)a == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Overrides the default implementation to compare for inequality.
        /// </summary>
        /// <param name="a">left side argument</param>
        /// <param name="b">right side argument</param>
        /// <returns>false if the objects hold the same value</returns>
        public static bool operator !=(FocusProperties a, FocusProperties b)
        {
            // Built on == so the two operators always agree.
            return !(a == b);
        }

	
        /// <summary>
        /// Function used by the RWC framework to serialize this type to binary. Members are packed
        /// to the <c>BinaryWriter</c> in the order they appear in the RWC schema.
        /// </summary>
        /// <param name="writer">A <see cref="System.IO.BinaryWriter"/> to serialize the data to.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {			
		        // The stream order is valid, distance, position, and ParseBinaryStream must read
		        // them in exactly this order.
		        valid.ToBinaryStream(writer);
		        focalDistance.ToBinaryStream(writer);
		        focalPosition.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Function used by the RWC framework to deserialize the datatype from binary form. Members are read
        /// from the stream in the schema order.
        /// </summary>
        /// <param name="reader">The <see cref="System.IO.BinaryReader"/> stream to read data from.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {			
		        // The reads mirror the write order; reordering these lines would misalign every
		        // field against the stream.
		        reader.UnPack(out valid);
		        reader.UnPack(out focalDistance);
		        reader.UnPack(out focalPosition);
                // Marked complete only after all three fields are read.
                Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The failure is recorded before rethrowing; nothing here restores fields read
                // earlier in this call.
                Parsed = Types.ParsedStatus.Failed;
                throw;
            }		        																									
        }
    }
}
