/*
 * Holds an array of TU32 test values as variable 6404 in category 32 on interface 25. The
 * parameterless constructor starts it with a TArray from that type's own parameterless
 * constructor. The Value property exposes the array as a plain TU32[] through casts, while
 * equality and streaming work on the TArray itself. Writing and reading both go through the
 * TArray's own streaming, so this class adds no length prefix of its own.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
    [Variable ]
    internal class TestVar4 : VariableType
    {
        #region Private Member

        private TArray<TU32> value;

        #endregion

        #region Public Member

        /// <summary>
        /// Kept equal to the 6404 that Variable_Id returns.
        /// </summary>
        public const ushort VariableId = 6404;
        #endregion

        #region Public Constructors

        public TestVar4()
        {
            value = new TArray<TU32>();
        }

        public TestVar4(TArray<TU32> value)
        {
            this.value = value;
        }
        #endregion

        #region Public Properties
        
        /// <summary>
        /// Both directions convert by cast between TU32[] and TArray&lt;TU32&gt;; what each cast
        /// keeps or copies is decided by TArray's conversion, not here.
        /// </summary>
        public TU32[] Value
        {
            get { return (TU32[])value; }
            set { this.value = (TArray<TU32>)value; }
        }

        #endregion

        #region Func_IDData Interface

        public override ushort Variable_Id
        {
            get { return 6404; }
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
        /// Same hash 0 for every instance, so changing Value never moves an object between hash
        /// buckets; lookups compare with Equals.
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

            // Only an exact TestVar4 is compared by array content; other types go to base.Equals.
            if (obj.GetType() == typeof(TestVar4))
            {
                TestVar4 toCompare = (TestVar4)obj;

                // Passed without an object cast, so the compiler picks whichever TArray Equals
                // overload best fits a TArray<TU32> argument.
                if (!this.value.Equals(toCompare.value)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TestVar4 a, TestVar4 b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == null && (object)b == null)
                return true;

            // If one is null, but not both, return false.
            if ((object)a == null)
                return false;

            // Called only with a non-null a; a null b is rejected inside Equals.
            return a.Equals((object)b);
        }

        public static bool operator !=(TestVar4 a, TestVar4 b)
        {
            return (!(a == b));
        }

        #endregion 

        #region IStreamable Interface

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The whole array is written by TArray itself.
                this.value.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.value);
                // Marked Complete only once the whole array was read; a throw leaves Failed and
                // rethrows.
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
