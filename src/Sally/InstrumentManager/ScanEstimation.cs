/*
 * Holds four progress counters of a running scan: points scanned so far and predicted, and time
 * elapsed and predicted. It moves them to and from the instrument's binary stream. ToBinaryStream
 * writes the four fields in a fixed order and ParseBinaryStream reads them back in that same
 * order, so the two methods must change together; a field added to one but not the other shifts
 * every later value. Equals compares the four fields pairwise, and the == and != operators route
 * through it. ParseBinaryStream also records in the inherited Parsed status whether the read ran
 * to the end.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// ScanEstimation Class
    /// </summary>
    [Data]
    internal class ScanEstimation : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ScanEstimation class
        /// </summary>
        public const UInt16 TypeId = 3586;

        /// <summary>
        /// The four counters share one type. Only the order used in ToBinaryStream and
        /// ParseBinaryStream fixes their place in the stream, not this declaration order.
        /// </summary>
        private TU32 nrOfPointsScanned;
        private TU32 predictedNrOfPoints;
        private TU32 timeElapsed;
        private TU32 predictedDuration;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ScanEstimation()
        {
            // Each field gets its own fresh instance, so a default object never holds a null field
            // and can be compared or written straight away.
            nrOfPointsScanned = new TU32();
            predictedNrOfPoints = new TU32();
            timeElapsed = new TU32();
            predictedDuration = new TU32();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="nrOfPointsScanned">
        /// A measure of TU32 type for byte stream
        /// </param>
        /// <param name="predictedNrOfPoints">
        /// A measure of TU32 type for byte stream
        /// </param>
        /// <param name="timeElapsed">
        /// A measure of TU32 type for byte stream
        /// </param>
        /// <param name="predictedDuration">
        /// A measure of TU32 type for byte stream
        /// </param>
        public ScanEstimation(TU32 nrOfPointsScanned, TU32 predictedNrOfPoints, TU32 timeElapsed, TU32 predictedDuration)
        {
            // The arguments are stored as given with no checks, so the caller decides each
            // starting value.
            this.nrOfPointsScanned = nrOfPointsScanned;
            this.predictedNrOfPoints = predictedNrOfPoints;
            this.timeElapsed = timeElapsed;
            this.predictedDuration = predictedDuration;
        }
        #endregion

        /// <summary>
        /// NrOfPointsScanned property. 
        /// </summary>
        public TU32 NrOfPointsScanned
        {
            get { return nrOfPointsScanned; }
            set { nrOfPointsScanned = value; }
        }

        /// <summary>
        /// PredictedNrOfPoints property. 
        /// </summary>
        public TU32 PredictedNrOfPoints
        {
            get { return predictedNrOfPoints; }
            set { predictedNrOfPoints = value; }
        }

        /// <summary>
        /// TimeElapsed property. 
        /// </summary>
        public TU32 TimeElapsed
        {
            get { return timeElapsed; }
            set { timeElapsed = value; }
        }

        /// <summary>
        /// PredictedDuration property. 
        /// </summary>
        public TU32 PredictedDuration
        {
            get { return predictedDuration; }
            set { predictedDuration = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Reports the constant 3586 through the base type, so code holding only a
            // DeviceValueType can tell this record apart. The other records in this set use 3587
            // to 3596, so the constant must stay distinct from them.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // Every instance hashes to 0, so equal objects always share a hash code however their
            // fields change, and all instances share one hash value.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ScanEstimation objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // The check is on the exact runtime type, so a subclass instance is not compared field
            // by field and falls through to the base comparison below.
            if (obj.GetType() == typeof(ScanEstimation))
            {
                ScanEstimation d = (ScanEstimation)obj;
                // Fields are compared in stream order and the first mismatch returns false. Two
                // estimates that differ only in predictedDuration pass three checks and fail on
                // the fourth.
                if (!this.nrOfPointsScanned.Equals(d.nrOfPointsScanned))
                    return (false);
                if (!this.predictedNrOfPoints.Equals(d.predictedNrOfPoints))
                    return (false);
                if (!this.timeElapsed.Equals(d.timeElapsed))
                    return (false);
                if (!this.predictedDuration.Equals(d.predictedDuration))
                    return (false);
                return (true);
            }
            // Reached only when obj has another runtime type; the result then comes from the base
            // class comparison.
            return (base.Equals(obj));
        }

        /// <summary>
        /// Equality operator. 
        /// Compares data in both structures and returns true if all elements match. 
        /// Unitialized elements should not be compared as they will generate invalid results.
        /// </summary>
        /// <param name="a">Left instance</param>
        /// <param name="b">Right instance</param>
        /// <returns>True/False if a equal b</returns>
        public static bool operator ==(ScanEstimation a, ScanEstimation b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // With a null and b not null the answer is false without calling Equals. With a not
            // null, Equals handles a null b by returning false.
            if (System.Object.ReferenceEquals(a, null))
                return (false);
            return (a.Equals(b));
        }

        /// <summary>
        /// Inequality operator.
        /// Compares data elements of both structures and returns true if any of the elements are not equal.
        /// Any unitialized elements should not be compared as they will generate invalid results.
        /// </summary>
        /// <param name="a">Left instance</param>
        /// <param name="b">Right instance</param>
        /// <returns>True/False if a not equal b</returns>
        public static bool operator !=(ScanEstimation a, ScanEstimation b)
        {
            // Defined as the negation of ==, so null handling matches: two null references are
            // equal, and != then gives false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ScanEstimation .Converts all the values of type ScanEstimation
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ScanEstimation should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Any exception is rethrown unchanged, and bytes already written for earlier fields
            // stay in the writer.
            try
            {
                // The write order is nrOfPointsScanned, predictedNrOfPoints, timeElapsed,
                // predictedDuration; ParseBinaryStream must read in exactly this order.
                nrOfPointsScanned.ToBinaryStream(writer);
                predictedNrOfPoints.ToBinaryStream(writer);
                timeElapsed.ToBinaryStream(writer);
                predictedDuration.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ScanEstimation into values of type ScanEstimation using binary reader.
        /// after conversion, the converted values is stored into the corresponding ScanEstimation structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each UnPack call takes the next value from the reader and assigns the field
                // through out. A failure part way leaves earlier fields holding newly read values
                // and later ones holding their old values.
                Globals.UnPack(reader, out nrOfPointsScanned );
                Globals.UnPack(reader, out predictedNrOfPoints );
                Globals.UnPack(reader, out timeElapsed );
                Globals.UnPack(reader, out predictedDuration );
                // Complete is set only after all four reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Parsed is set to Failed before the rethrow, so a caller that catches the
                // exception can still see that this object holds a partial read.
                throw;
            }
        }
        #endregion

    }

}
