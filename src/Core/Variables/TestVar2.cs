/*
 * Same shape as variable 6401, but with ID 6402 and a default TU32 of 84, also in category 32 on
 * interface 25. Equality compares the single wrapped value, and the operators delegate to Equals.
 * The streaming pair writes and reads just that value, and Parsed tells callers whether the last
 * read completed.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
    [Variable ]
    internal class TestVar2 : VariableType
    {
        #region Private Member

        private TU32 value;

        #endregion

        #region Public Member

        /// <summary>
        /// Kept in step with Variable_Id, which returns the same 6402.
        /// </summary>
        public const ushort VariableId = 6402;
        #endregion

        #region Public Constructors

        /// <summary>
        /// 84 is the test default; a parsed or assigned value replaces it.
        /// </summary>
        public TestVar2()
        {
            value = new TU32(84);
        }

        public TestVar2(TU32 value)
        {
            this.value = value;
        }
        #endregion

        #region Public Properties
        
        public TU32 Value
        {
            get { return value; }
            set { this.value = value; }
        }

        #endregion

        #region Func_IDData Interface

        public override ushort Variable_Id
        {
            get { return 6402; }
        }

        public override ushort Category
        {
            get { return 32; }
        }

        public override byte Func_InterfaceId
        {
            get { return 25; }
        }
        #endregion

        #region IUpdateableAttribute Interface

        /// <summary>
        /// Returns 0 for every instance, which keeps equal objects hashing alike while Value stays
        /// mutable; hash sets must fall back on Equals for each lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact TestVar2 gets the value comparison; derived types go to base.Equals.
            if (obj.GetType() == typeof(TestVar2))
            {
                TestVar2 toCompare = (TestVar2)obj;

                if (!this.value.Equals((object)toCompare.value)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TestVar2 a, TestVar2 b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == null && (object)b == null)
                return true;

            // If one is null, but not both, return false.
            if ((object)a == null)
                return false;

            // Reached only with a non-null a; a null b then returns false inside Equals.
            return a.Equals((object)b);
        }

        public static bool operator !=(TestVar2 a, TestVar2 b)
        {
            return (!(a == b));
        }

        #endregion 

        #region IStreamable Interface

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.value.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // Rethrow with the stack trace kept; nothing is changed on a failed write.
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.value);
                // Reached only if UnPack returned normally; otherwise the catch marks the instance
                // Failed and rethrows.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion 
    }
}
