/*
 * Holds a signed 16-bit column and row pair and serialises it as a variable, column first and row
 * second. Both values default to zero. The identity properties place the variable on the device
 * side, and Equals compares column and row to drive == and !=. Its ParseBinaryStream reads the
 * pair back in the written order and records Complete or Failed in Parsed.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Sally.CameraS;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Unlike the other variables in this namespace, which return category 1, this one reports
    /// category 8, while its interface id stays at the shared value.
    /// </summary>
    [Variable]
    internal class Var_UserCorrectionOfPlummetRotationCenterVga2 : VariableType
    {
        // Variable id.
        public const ushort VariableId = 6978;

        /// <summary>
        /// This is the first value on the stream.
        /// </summary>
        private TS16 column;

        /// <summary>
        /// This is the second value on the stream, following column.
        /// </summary>
        private TS16 row;


		/// <summary>
		/// Both coordinates start at zero, so an unconfigured instance writes two zero values.
		/// </summary>
		public Var_UserCorrectionOfPlummetRotationCenterVga2()
        {
            this.column = new TS16((short)0);
            this.row = new TS16((short)0);

        }

		/// <summary>
		/// Takes column before row, the same order as the stream layout.
		/// </summary>
		public Var_UserCorrectionOfPlummetRotationCenterVga2(TS16 column, TS16 row)
        {
            this.column = column;
            this.row = row;

        }

        /// <summary> Returns value </summary>
		public TS16 Column
        {
            get
            {
                // Returns the stored TS16 directly, with no conversion.
                return this.column;
            }
            set
            {
                this.column = value;
            }
        }

        /// <summary> Returns value </summary>
		public TS16 Row
        {
            get
            {
                return this.row;
            }
            set
            {
                this.row = value;
            }
        }


        /// <summary>Get Variable Id</summary>
		public override ushort Variable_Id
        {
            get
            {
                // This is kept equal to the VariableId constant.
                return 6978;
            }
        }


        /// <summary>Get Variable category</summary>
		public override ushort Category
        {
            get
            {
                // This category differs from the 1 used by the neighbouring collimation and matrix
                // variables.
                return 8;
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
            // A constant hash stays consistent with Equals, while the setters and parsing change
            // column and row.
            return 0;
        }


        /// <summary>Compares this object with another object</summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            // Column and row are compared only for an object of exactly this type, and anything
            // else goes to base.Equals.
            if (obj.GetType() == typeof(Var_UserCorrectionOfPlummetRotationCenterVga2))
            {
                Var_UserCorrectionOfPlummetRotationCenterVga2 Var_UserCorrectionOfPlummetRotationCenterVga2Obj = (Var_UserCorrectionOfPlummetRotationCenterVga2)obj;

                // The comparison stops at column when it differs, so row is checked only when the
                // columns match.
                if (!this.column.Equals(Var_UserCorrectionOfPlummetRotationCenterVga2Obj.column))
                {
                    return false;
                }

                if (!this.row.Equals(Var_UserCorrectionOfPlummetRotationCenterVga2Obj.row))
                {
                    return false;
                }


                return true;
            }
            return base.Equals(obj);
        }


        /// <summary>Compares two objects for '==' relation</summary>
        public static bool operator ==(Var_UserCorrectionOfPlummetRotationCenterVga2 a, Var_UserCorrectionOfPlummetRotationCenterVga2 b)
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

            // At this point both objects are non-null and distinct, so Equals decides.
            return a.Equals(b);
        }


        /// <summary>Compares two objects for '!=' relation</summary>
        public static bool operator !=(Var_UserCorrectionOfPlummetRotationCenterVga2 a, Var_UserCorrectionOfPlummetRotationCenterVga2 b)
        {
            return !(a == b);
        }


        /// <summary>Convert the Variable value to binary format.</summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // column is written before row, and ParseBinaryStream must read them in the same
                // order.
                this.column.ToBinaryStream(writer);

                this.row.ToBinaryStream(writer);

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
                // Reads column and then row, and swapping these two reads would transpose the
                // pair.
                Globals.UnPack(reader, out this.column);

                Globals.UnPack(reader, out this.row);

                // This is set only after both values have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If reading row throws, column already holds its new value, so Failed is recorded
                // before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
