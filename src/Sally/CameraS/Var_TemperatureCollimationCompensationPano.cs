/*
 * Stores two 64-bit arrays, ha and va, and converts them to and from a binary stream for the
 * device. The overridden properties give the variable its identity. ToBinaryStream and
 * ParseBinaryStream share one field order, which is ha then va. Equals compares both arrays and
 * serves as the basis for == and !=, and a parse sets Parsed to Complete or Failed.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// The identity values returned below are constant for the class, and Variable_Id must match
    /// VariableId.
    /// </summary>
    [Variable]
    internal class Var_TemperatureCollimationCompensationPano : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6976;

        // Variable type: ArrayType
        private TArray<TD64> ha;

        // Variable type: ArrayType
        private TArray<TD64> va;


		/// <summary>
		/// Both arrays start empty rather than null, so comparison and serialisation work straight
		/// after construction.
		/// </summary>
		public Var_TemperatureCollimationCompensationPano()
        {
            this.ha = new TArray<TD64>();
            this.va = new TArray<TD64>();

        }

		public Var_TemperatureCollimationCompensationPano(TArray<TD64> ha, TArray<TD64> va)
        {
            this.ha = ha;
            this.va = va;

        }

        /// <summary> Returns value </summary>
		public TD64[] Ha
        {
            get
            {
                // The array is exposed as TD64[] through TArray's explicit conversion, and the
                // setter wraps the assigned array back into a TArray<TD64>.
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
                // This is kept equal to the VariableId constant.
                return 6976;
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
            // A constant satisfies the rule that equal objects give equal hashes, whatever values
            // the fields hold.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // Field comparison applies only when the runtime type is exactly this class, and
            // everything else goes to base.Equals.
            if (obj.GetType() == typeof(Var_TemperatureCollimationCompensationPano))
            {
                Var_TemperatureCollimationCompensationPano Var_TemperatureCollimationCompensationPanoObj = (Var_TemperatureCollimationCompensationPano)obj;

                // The comparison stops early on the first mismatch, starting with ha.
                if (!this.ha.Equals(Var_TemperatureCollimationCompensationPanoObj.ha))
                {
                    return false;
                }

                if (!this.va.Equals(Var_TemperatureCollimationCompensationPanoObj.va))
                {
                    return false;
                }


                return true;
            }
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_TemperatureCollimationCompensationPano a, Var_TemperatureCollimationCompensationPano b)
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

            // Null and same-instance cases have been settled above, so the decision rests on
            // Equals.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_TemperatureCollimationCompensationPano a, Var_TemperatureCollimationCompensationPano b)
        {
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The stream layout is ha followed by va, and this order must match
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
                // The read order mirrors the write order, and changing one without the other would
                // swap the two arrays.
                Globals.UnPack(reader, out this.ha);

                Globals.UnPack(reader, out this.va);

                // Complete is set only once both arrays have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A failure while reading va leaves the new ha in place, so Failed tells callers
                // not to rely on the fields before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
