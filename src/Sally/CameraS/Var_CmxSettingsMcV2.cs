/*
 * Holds nine 64-bit values named a11 to a33 that form a 3×3 matrix. It serialises them in a fixed
 * sequence: a11, a12, a13, a21, a22, a23, a31, a32, a33. The default constructor builds the
 * identity matrix, so an unconfigured instance describes the identity. Equals compares all nine
 * values and drives == and !=, and ParseBinaryStream reads the same sequence back and records
 * Complete or Failed in Parsed.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// The id, category and interface values below identify this matrix, and the id property must
    /// match the VariableId constant.
    /// </summary>
    [Variable]
    internal class Var_CmxSettingsMcV2 : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6979;

        /// <summary>
        /// This is the first of the nine values, stored as TD64 and serialised in field order.
        /// </summary>
        private TD64 a11;

        private TD64 a12;

        private TD64 a13;

        private TD64 a21;

        private TD64 a22;

        private TD64 a23;

        private TD64 a31;

        private TD64 a32;

        private TD64 a33;


		/// <summary>
		/// Ones on a11, a22 and a33 and zeros elsewhere give the identity matrix, which maps any
		/// 3-vector to itself, so (2, 5, 7) stays (2, 5, 7).
		/// </summary>
		public Var_CmxSettingsMcV2()
        {
            // This is a diagonal entry and is set to 1.
            this.a11 = new TD64(1);
            this.a12 = new TD64(0);
            this.a13 = new TD64(0);
            this.a21 = new TD64(0);
            this.a22 = new TD64(1);
            this.a23 = new TD64(0);
            this.a31 = new TD64(0);
            this.a32 = new TD64(0);
            // a33 is the last diagonal entry, which completes the identity.
            this.a33 = new TD64(1);

        }

		/// <summary>
		/// Arguments are taken in the same order as the stream, a11 through a33, so a reordered
		/// call would silently transpose values.
		/// </summary>
		public Var_CmxSettingsMcV2(TD64 a11, TD64 a12, TD64 a13, TD64 a21, TD64 a22, TD64 a23, TD64 a31, TD64 a32, TD64 a33)
        {
            this.a11 = a11;
            this.a12 = a12;
            this.a13 = a13;
            this.a21 = a21;
            this.a22 = a22;
            this.a23 = a23;
            this.a31 = a31;
            this.a32 = a32;
            this.a33 = a33;

        }

        /// <summary> Returns value </summary>
		public TD64 A11
        {
            get
            {
                // Returns the stored TD64 as it is, with no conversion or validation.
                return this.a11;
            }
            set
            {
                this.a11 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A12
        {
            get
            {
                return this.a12;
            }
            set
            {
                this.a12 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A13
        {
            get
            {
                return this.a13;
            }
            set
            {
                this.a13 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A21
        {
            get
            {
                return this.a21;
            }
            set
            {
                this.a21 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A22
        {
            get
            {
                return this.a22;
            }
            set
            {
                this.a22 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A23
        {
            get
            {
                return this.a23;
            }
            set
            {
                this.a23 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A31
        {
            get
            {
                return this.a31;
            }
            set
            {
                this.a31 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A32
        {
            get
            {
                return this.a32;
            }
            set
            {
                this.a32 = value;
            }
        }

        /// <summary> Returns value </summary>
		public TD64 A33
        {
            get
            {
                return this.a33;
            }
            set
            {
                this.a33 = value;
            }
        }


        /// <summary>Get Variable Id</summary>
		public override ushort Variable_Id
        {
            get
            {
                // This must stay equal to the VariableId constant.
                return 6979;
            }
        }


        /// <summary>Get Variable category</summary>
		public override ushort Category
        {
            get
            {
                // This is the same category as the collimation variables.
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
            // A constant hash stays consistent with the nine-field Equals, whichever entries the
            // setters or parsing change.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // The exact-type check sends subclasses and other types to base.Equals.
            if (obj.GetType() == typeof(Var_CmxSettingsMcV2))
            {
                Var_CmxSettingsMcV2 Var_CmxSettingsMcV2Obj = (Var_CmxSettingsMcV2)obj;

                // The entries are compared in stream order, and the first difference returns false
                // without checking the rest.
                if (!this.a11.Equals(Var_CmxSettingsMcV2Obj.a11))
                {
                    return false;
                }

                if (!this.a12.Equals(Var_CmxSettingsMcV2Obj.a12))
                {
                    return false;
                }

                if (!this.a13.Equals(Var_CmxSettingsMcV2Obj.a13))
                {
                    return false;
                }

                if (!this.a21.Equals(Var_CmxSettingsMcV2Obj.a21))
                {
                    return false;
                }

                if (!this.a22.Equals(Var_CmxSettingsMcV2Obj.a22))
                {
                    return false;
                }

                if (!this.a23.Equals(Var_CmxSettingsMcV2Obj.a23))
                {
                    return false;
                }

                if (!this.a31.Equals(Var_CmxSettingsMcV2Obj.a31))
                {
                    return false;
                }

                if (!this.a32.Equals(Var_CmxSettingsMcV2Obj.a32))
                {
                    return false;
                }

                // a33 is the last entry checked, and reaching the true branch below means all nine
                // matched.
                if (!this.a33.Equals(Var_CmxSettingsMcV2Obj.a33))
                {
                    return false;
                }


                return true;
            }
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_CmxSettingsMcV2 a, Var_CmxSettingsMcV2 b)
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

            // Both references are distinct and non-null here.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_CmxSettingsMcV2 a, Var_CmxSettingsMcV2 b)
        {
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Nine TD64 writes in a fixed sequence form the record, and any change here must
                // be mirrored in ParseBinaryStream.
                this.a11.ToBinaryStream(writer);

                this.a12.ToBinaryStream(writer);

                this.a13.ToBinaryStream(writer);

                this.a21.ToBinaryStream(writer);

                this.a22.ToBinaryStream(writer);

                this.a23.ToBinaryStream(writer);

                this.a31.ToBinaryStream(writer);

                this.a32.ToBinaryStream(writer);

                // a33 is written last, closing the nine-value record.
                this.a33.ToBinaryStream(writer);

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
                // Reads the nine values in exactly the order ToBinaryStream wrote them, starting
                // with a11.
                Globals.UnPack(reader, out this.a11);

                Globals.UnPack(reader, out this.a12);

                Globals.UnPack(reader, out this.a13);

                Globals.UnPack(reader, out this.a21);

                Globals.UnPack(reader, out this.a22);

                Globals.UnPack(reader, out this.a23);

                Globals.UnPack(reader, out this.a31);

                Globals.UnPack(reader, out this.a32);

                // a33 is the ninth and final read.
                Globals.UnPack(reader, out this.a33);

                // Complete is set only after all nine entries have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If a read in the middle of the record throws, the earlier entries already hold
                // new values and the later ones keep their old values, so Failed flags a possibly
                // mixed matrix before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
