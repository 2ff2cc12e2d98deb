/*
 * Stores a 3×3 matrix of 64-bit values, a11 to a33, and writes it to or reads it from a binary
 * stream in the order a11, a12, a13, a21, a22, a23, a31, a32, a33. A new instance holds the
 * identity matrix. The overridden properties give the variable its identity, and ToBinaryStream
 * and ParseBinaryStream must keep the same nine-step order. Equals compares every entry and backs
 * == and !=, while Parsed records the outcome of a read.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// The identity values below are fixed for this class, and Variable_Id must equal the
    /// VariableId constant.
    /// </summary>
    [Variable]
    internal class Var_CmxSettingsOcV2 : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6980;

        /// <summary>
        /// This is the first of nine TD64 entries, and the field order matches the stream order.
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
		/// The default is the identity matrix, with 1 on a11, a22 and a33 and 0 elsewhere, so
		/// multiplying it by a vector such as (4, 0, 9) gives back (4, 0, 9).
		/// </summary>
		public Var_CmxSettingsOcV2()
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
            this.a33 = new TD64(1);

        }

		/// <summary>
		/// Parameters follow stream order, so swapping two arguments in a call would swap the
		/// corresponding matrix entries.
		/// </summary>
		public Var_CmxSettingsOcV2(TD64 a11, TD64 a12, TD64 a13, TD64 a21, TD64 a22, TD64 a23, TD64 a31, TD64 a32, TD64 a33)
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
                // Returns the stored entry unchanged, and the setter assigns it without checks.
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
                // This is kept identical to VariableId.
                return 6980;
            }
        }


        /// <summary>Get Variable category</summary>
		public override ushort Category
        {
            get
            {
                // This is the same category 1 used by the other matrix and collimation variables.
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
            // A fixed hash keeps equal matrices on equal hash codes, even though entries are
            // mutable.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // Only an exact instance of this class is compared entry by entry, and anything else
            // goes to base.Equals.
            if (obj.GetType() == typeof(Var_CmxSettingsOcV2))
            {
                Var_CmxSettingsOcV2 Var_CmxSettingsOcV2Obj = (Var_CmxSettingsOcV2)obj;

                // Entries are checked in stream order, stopping at the first mismatch.
                if (!this.a11.Equals(Var_CmxSettingsOcV2Obj.a11))
                {
                    return false;
                }

                if (!this.a12.Equals(Var_CmxSettingsOcV2Obj.a12))
                {
                    return false;
                }

                if (!this.a13.Equals(Var_CmxSettingsOcV2Obj.a13))
                {
                    return false;
                }

                if (!this.a21.Equals(Var_CmxSettingsOcV2Obj.a21))
                {
                    return false;
                }

                if (!this.a22.Equals(Var_CmxSettingsOcV2Obj.a22))
                {
                    return false;
                }

                if (!this.a23.Equals(Var_CmxSettingsOcV2Obj.a23))
                {
                    return false;
                }

                if (!this.a31.Equals(Var_CmxSettingsOcV2Obj.a31))
                {
                    return false;
                }

                if (!this.a32.Equals(Var_CmxSettingsOcV2Obj.a32))
                {
                    return false;
                }

                // a33 is the final check, so passing it means all nine entries are equal.
                if (!this.a33.Equals(Var_CmxSettingsOcV2Obj.a33))
                {
                    return false;
                }


                return true;
            }
            // The base comparison handles objects of any other type.
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_CmxSettingsOcV2 a, Var_CmxSettingsOcV2 b)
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

            // Null and same-instance cases have been handled above, so Equals gives the result.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_CmxSettingsOcV2 a, Var_CmxSettingsOcV2 b)
        {
            // This is defined as the negation of ==, so the two operators can never disagree.
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The nine writes define the record layout and must stay in the same order as the
                // nine reads in ParseBinaryStream.
                this.a11.ToBinaryStream(writer);

                this.a12.ToBinaryStream(writer);

                this.a13.ToBinaryStream(writer);

                this.a21.ToBinaryStream(writer);

                this.a22.ToBinaryStream(writer);

                this.a23.ToBinaryStream(writer);

                this.a31.ToBinaryStream(writer);

                this.a32.ToBinaryStream(writer);

                // a33 is written last.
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
                // Reading starts with a11 and follows the write order entry by entry, and any
                // reorder would move values into the wrong matrix positions.
                Globals.UnPack(reader, out this.a11);

                Globals.UnPack(reader, out this.a12);

                Globals.UnPack(reader, out this.a13);

                Globals.UnPack(reader, out this.a21);

                Globals.UnPack(reader, out this.a22);

                Globals.UnPack(reader, out this.a23);

                Globals.UnPack(reader, out this.a31);

                Globals.UnPack(reader, out this.a32);

                // a33 is the final value of the record.
                Globals.UnPack(reader, out this.a33);

                // Complete is reached only when all nine reads return.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A failure part-way leaves the entries read so far updated and the rest
                // unchanged, so the status becomes Failed before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
