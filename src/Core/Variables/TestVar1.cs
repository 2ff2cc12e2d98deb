/*
 * Wraps one TU32 test value as protocol variable 6401 in category 32 on interface 25, starting at
 * 42 when built without arguments. Equals compares the wrapped value, and the == and != operators
 * route through it. ToBinaryStream writes that single value and ParseBinaryStream reads it back,
 * so a written instance parses into an equal one. Parsed records whether the last read finished or
 * failed.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
    [Variable ]
    internal class TestVar1 : VariableType
    {
        #region Private Member

        private TU32 value;

        #endregion

        #region Public Member

        /// <summary>
        /// Must stay equal to the number Variable_Id returns; both are 6401.
        /// </summary>
        public const ushort VariableId = 6401;
        #endregion

        #region Public Constructors

        public TestVar1()
        {
            value = new TU32(42);
        }

        public TestVar1(TU32 value)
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
            get { return 6401; }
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
        /// Every instance hashes to 0, so equal instances always hash alike even after Value
        /// changes; hash lookups then rely on Equals alone.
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

            // Needs an exact type match, so an instance of a subclass falls through to base.Equals
            // instead of a value comparison.
            if (obj.GetType() == typeof(TestVar1))
            {
                TestVar1 toCompare = (TestVar1)obj;

                if (!this.value.Equals((object)toCompare.value)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TestVar1 a, TestVar1 b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == null && (object)b == null)
                return true;

            // If one is null, but not both, return false.
            if ((object)a == null)
                return false;

            // A null b is caught by the null check in Equals, so a non-null a never equals null.
            return a.Equals((object)b);
        }

        public static bool operator !=(TestVar1 a, TestVar1 b)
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
                // Rethrows the original exception unchanged, keeping its stack trace.
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.value);
                // Complete is set only after the value was read; on any exception Failed is stored
                // first and the exception is then passed on.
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
