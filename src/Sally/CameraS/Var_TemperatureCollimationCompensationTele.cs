/*
 * Holds two arrays of 64-bit values, ha and va, and moves them to and from a binary stream as one
 * variable. The base VariableType reaches the data through the overridden id, category and
 * interface properties and through the ToBinaryStream and ParseBinaryStream pair. That pair must
 * handle the fields in the same order: ha first, then va. Field-wise Equals backs the == and !=
 * operators, and ParseBinaryStream records its outcome in Parsed.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// The three identity values returned below are fixed per class, and Variable_Id must always
    /// equal the VariableId constant.
    /// </summary>
    [Variable]
    internal class Var_TemperatureCollimationCompensationTele : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6974;

        // Variable type: ArrayType
        private TArray<TD64> ha;

        // Variable type: ArrayType
        private TArray<TD64> va;


		/// <summary>
		/// Starts both arrays empty, because Equals and ToBinaryStream call methods on both fields
		/// without checking them first.
		/// </summary>
		public Var_TemperatureCollimationCompensationTele()
        {
            this.ha = new TArray<TD64>();
            this.va = new TArray<TD64>();

        }

		public Var_TemperatureCollimationCompensationTele(TArray<TD64> ha, TArray<TD64> va)
        {
            this.ha = ha;
            this.va = va;

        }

        /// <summary> Returns value </summary>
		public TD64[] Ha
        {
            get
            {
                // The getter and the setter both go through the explicit conversions between
                // TArray<TD64> and TD64[], so callers can work with a plain array.
                return (TD64[])this.ha;
            }
            set
            {
                this.ha = (TArray<TD64>)value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64[] Va
        {
            get
            {
                return (TD64[])this.va;
            }
            set
            {
                this.va = (TArray<TD64>)value;
            }
        }


        /// <summary>Get Variable Id</summary>
		public override ushort Variable_Id
        {
            get
            {
                // This returns the same number as the VariableId constant, so the two must be
                // changed together.
                return 6974;
            }
        }


        /// <summary>Get Variable category</summary>
		public override ushort Category
        {
            get
            {
                return 1;
            }
        }


        /// <summary>Get Function Interface Id</summary>
		public override byte Func_InterfaceId
        {
            get
            {
                return 27;
            }
        }


        /// <summary>Gets the Hash code of this object</summary>
        public override int GetHashCode()
        {
            // A constant hash stays consistent with Equals, even though the setters and
            // ParseBinaryStream change the fields that Equals compares.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // Only an object of exactly this type is compared field by field, while a subclass or
            // any other type falls through to base.Equals.
            if (obj.GetType() == typeof(Var_TemperatureCollimationCompensationTele))
            {
                Var_TemperatureCollimationCompensationTele Var_TemperatureCollimationCompensationTeleObj = (Var_TemperatureCollimationCompensationTele)obj;

                // Returns false at the first array that differs, so va is compared only when ha
                // already matches.
                if (!this.ha.Equals(Var_TemperatureCollimationCompensationTeleObj.ha))
                {
                    return false;
                }

                if (!this.va.Equals(Var_TemperatureCollimationCompensationTeleObj.va))
                {
                    return false;
                }


                return true;
            }
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_TemperatureCollimationCompensationTele a, Var_TemperatureCollimationCompensationTele b)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Both sides are non-null at this point, so the field-wise Equals decides the result.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_TemperatureCollimationCompensationTele a, Var_TemperatureCollimationCompensationTele b)
        {
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The write order defines the stream layout and must match the read order in
                // ParseBinaryStream.
                this.ha.ToBinaryStream(writer);

                this.va.ToBinaryStream(writer);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>Convert the data in the reader into the Variable.</summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads ha and then va, mirroring ToBinaryStream, and swapping the two calls would
                // put each array's data into the other field.
                Globals.UnPack(reader, out this.ha);

                Globals.UnPack(reader, out this.va);

                // This is set only after both arrays have been read, so Complete means the whole
                // variable was unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If reading va throws, ha already holds its newly read value, so Failed warns
                // that the fields may mix old and new data before the exception goes on to the
                // caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
