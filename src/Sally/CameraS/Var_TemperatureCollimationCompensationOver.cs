/*
 * Wraps two 64-bit arrays, ha and va, as one variable that can be compared and written to or read
 * from a binary stream. The base VariableType gets the variable's identity from the overridden
 * properties. It then uses ToBinaryStream and ParseBinaryStream, which both handle ha before va.
 * Equals checks both arrays and backs == and !=, and Parsed records the result of the last parse.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// The variable's identity comes from the fixed values below, and the id property must match
    /// VariableId.
    /// </summary>
    [Variable]
    internal class Var_TemperatureCollimationCompensationOver : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6977;

        // Variable type: ArrayType
        private TArray<TD64> ha;

        // Variable type: ArrayType
        private TArray<TD64> va;


		/// <summary>
		/// Empty arrays rather than nulls let Equals and ToBinaryStream run on a new instance.
		/// </summary>
		public Var_TemperatureCollimationCompensationOver()
        {
            this.ha = new TArray<TD64>();
            this.va = new TArray<TD64>();

        }

		public Var_TemperatureCollimationCompensationOver(TArray<TD64> ha, TArray<TD64> va)
        {
            this.ha = ha;
            this.va = va;

        }

        /// <summary> Returns value </summary>
		public TD64[] Ha
        {
            get
            {
                // This converts the stored TArray<TD64> to TD64[] on the way out, and the setter
                // converts a TD64[] back on the way in.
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
                // This has to equal the VariableId constant above.
                return 6977;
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
            // A constant hash stays consistent with Equals even after the fields are reassigned.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // Only exact instances of this class get the field comparison, and subclasses fall
            // through to base.Equals.
            if (obj.GetType() == typeof(Var_TemperatureCollimationCompensationOver))
            {
                Var_TemperatureCollimationCompensationOver Var_TemperatureCollimationCompensationOverObj = (Var_TemperatureCollimationCompensationOver)obj;

                // ha decides first, and va is tested only if ha is equal.
                if (!this.ha.Equals(Var_TemperatureCollimationCompensationOverObj.ha))
                {
                    return false;
                }

                if (!this.va.Equals(Var_TemperatureCollimationCompensationOverObj.va))
                {
                    return false;
                }


                return true;
            }
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_TemperatureCollimationCompensationOver a, Var_TemperatureCollimationCompensationOver b)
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

            // This point is reached only with two distinct, non-null objects.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_TemperatureCollimationCompensationOver a, Var_TemperatureCollimationCompensationOver b)
        {
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // ha is written before va, the same order ParseBinaryStream reads them in.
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
                // The reads must stay in step with ToBinaryStream, taking ha first and then va.
                Globals.UnPack(reader, out this.ha);

                Globals.UnPack(reader, out this.va);

                // This marks success only after both arrays are in place.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If the read of va throws, ha already holds its new value, so the status becomes
                // Failed and the exception is passed on.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
