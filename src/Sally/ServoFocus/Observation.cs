/*
 * Carries one focus calibration observation: a step position paired with the object distance seen
 * at that step. The framework writes it with ToBinaryStream and restores it with
 * ParseBinaryStream. Both handle the step position first and the distance second, so the two
 * methods must change together. Equality compares the same two fields in that order and stops at
 * the first mismatch.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Observed data structure used for line calibration
    /// </summary>
    [Brimeto.Types.Data]
    internal class Observation : DeviceValueType
    {
        public Observation()
        {
            // Both fields start as fresh wrapper values rather than null, so a default instance
            // can be compared or serialized at once.
            this.stepPosition = new TU16();
            this.objectDist = new TD64();
        }

        public Observation(TU16 stepPosition, TD64 objectDist)
        {
            // The given wrappers are stored as passed; null arguments are not checked here.
            this.stepPosition = stepPosition;
            this.objectDist = objectDist;
        }

        /// <summary>
        /// Every instance reports this same id through Type_Id.
        /// </summary>
        public const UInt16 TypeId = 0x1601;

        private TU16 stepPosition;

        private TD64 objectDist;
        
        public TU16 StepPosition { get { return stepPosition; } set { stepPosition = value; } }

        public TD64 ObjectDist { get { return objectDist; } set { objectDist = value; } }

        public override UInt16 Type_Id { get { return TypeId; } }

        /// <summary>
        /// Default implementation of the GetHashCode method. Implementing this because the compiler generates a warning if not implemented. This method should not be used.
        /// </summary>
        /// <returns>integer hash code value</returns>
        public override int GetHashCode()
        {
            // One constant for all instances keeps the hash consistent with Equals whatever the
            // fields hold.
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

            // Only an exact Observation is compared field by field; any other type, a subclass
            // included, falls through to base.Equals.
            if (obj.GetType() == typeof(Observation))
            {
                Observation rhs = (Observation)obj;

                // Step positions are compared first, and a mismatch returns false without looking
                // at the distance.
                if ( this.stepPosition.Equals(rhs.stepPosition) == false ) return false;

                if ( this.objectDist.Equals(rhs.objectDist) == false ) return false;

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
        public static bool operator ==(Observation a, Observation b)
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
        public static bool operator !=(Observation a, Observation b)
        {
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
		        // The step position goes on the stream before the distance, and ParseBinaryStream
		        // reads them back in that order.
		        stepPosition.ToBinaryStream(writer);
		        objectDist.ToBinaryStream(writer);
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
		        // The read order mirrors the write order; swapping these two lines would misalign
		        // both fields against the stream.
		        reader.UnPack(out stepPosition);
		        reader.UnPack(out objectDist);
                // Set complete only once both fields have been read.
                Parsed = Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The failure is recorded before rethrowing; a step position read before the
                // failure is not restored here.
                Parsed = Types.ParsedStatus.Failed;
                throw;
            }		        																									
        }
    }
}
