/*
 * Carries a pair of 64-bit value arrays, ha and va, and serialises them as a single variable. The
 * identity properties fix where the data belongs on the device side, and ToBinaryStream and
 * ParseBinaryStream must agree on the field order, ha before va. Equality checks both arrays and
 * drives == and !=, while Parsed records whether the last read succeeded.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// The id, category and interface values returned below identify this variable, and Variable_Id
    /// has to match the VariableId constant.
    /// </summary>
    [Variable]
    internal class Var_TemperatureCollimationCompensationMeas : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6975;

        // Variable type: ArrayType
        private TArray<TD64> ha;

        // Variable type: ArrayType
        private TArray<TD64> va;


		/// <summary>
		/// Non-null empty arrays let Equals and ToBinaryStream run on a freshly built object.
		/// </summary>
		public Var_TemperatureCollimationCompensationMeas()
        {
            this.ha = new TArray<TD64>();
            this.va = new TArray<TD64>();

        }

		public Var_TemperatureCollimationCompensationMeas(TArray<TD64> ha, TArray<TD64> va)
        {
            this.ha = ha;
            this.va = va;

        }

        /// <summary> Returns value </summary>
		public TD64[] Ha
        {
            get
            {
                // The value passes through the explicit conversion from TArray<TD64> to TD64[],
                // and the setter converts back the other way.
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
                // This must stay equal to VariableId.
                return 6975;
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
            // A fixed hash keeps equal objects on equal hash codes, while the compared fields
            // remain free to change.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // The exact-type test rejects subclasses, which are handed to base.Equals instead.
            if (obj.GetType() == typeof(Var_TemperatureCollimationCompensationMeas))
            {
                Var_TemperatureCollimationCompensationMeas Var_TemperatureCollimationCompensationMeasObj = (Var_TemperatureCollimationCompensationMeas)obj;

                // ha is checked first, and va is only examined when ha is equal.
                if (!this.ha.Equals(Var_TemperatureCollimationCompensationMeasObj.ha))
                {
                    return false;
                }

                if (!this.va.Equals(Var_TemperatureCollimationCompensationMeasObj.va))
                {
                    return false;
                }


                return true;
            }
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_TemperatureCollimationCompensationMeas a, Var_TemperatureCollimationCompensationMeas b)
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

            // This is reached only when both references are non-null and distinct.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_TemperatureCollimationCompensationMeas a, Var_TemperatureCollimationCompensationMeas b)
        {
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // ha goes onto the stream before va, and ParseBinaryStream depends on that order.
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
                // The reads follow the write order exactly: ha first, then va.
                Globals.UnPack(reader, out this.ha);

                Globals.UnPack(reader, out this.va);

                // This is reached only when both unpack calls return without throwing.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // When the second read fails, ha has already been overwritten, so the status is
                // set to Failed before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
