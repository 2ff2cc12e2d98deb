/*
 * Bundles twelve test fields of different protocol types, from small integers through
 * floating-point values to a blob, a flag, a string and a sync time, as variable 6403 in category
 * 32 on interface 25. The parameterless constructor fills them with fixed test values, and the
 * other takes all twelve at once. Equals walks the fields one by one and stops at the first
 * mismatch. ToBinaryStream and ParseBinaryStream walk the fields in one fixed order, and that
 * shared order is what lets a written record parse back into the right fields.
 */
using System;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
    [Variable ]
    internal class TestVar3 : VariableType
    {
        #region Private Member

        /// <summary>
        /// The sequence U8, U16, U32, S8, S16, S32, D32, D64, Blob, Bool, String, SyncTime repeats
        /// in the constructors, Equals and both stream methods; a new field has to be added at the
        /// same position in each.
        /// </summary>
        private TU8 valU8;
        private TU16 valU16;
        private TU32 valU32;

        private TS8 valS8;
        private TS16 valS16;
        private TS32 valS32;

        private TD32 valD32;
        private TD64 valD64;

        private TBlob valBlob;

        private TBool valBool;

        private TStringA valString;

        private TSyncTime valSyncTime;

        #endregion

        #region Public Member

        /// <summary>
        /// Must match the 6403 returned by Variable_Id.
        /// </summary>
        public const ushort VariableId = 6403;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Test defaults: most numeric fields get a small recognisable number, valBool is true and
        /// valString holds the text "NaN"; valS8, valBlob and valSyncTime take their parameterless
        /// constructors.
        /// </summary>
        public TestVar3()
        {
            valU8 = new TU8(8);
            valU16 = new TU16(16);
            valU32 = new TU32(32);
            valS8 = new TS8();
            valS16 = new TS16(6);
            valS32 = new TS32(2);
            valD32 = new TD32(3232f);
            valD64 = new TD64(6464d);
            valBlob = new TBlob();
            valBool = new TBool(true);
            valString = new TStringA("NaN");
            valSyncTime = new TSyncTime();
        }

        /// <summary>
        /// Takes the twelve values in stream order and stores them as given, with no checks.
        /// </summary>
        public TestVar3(TU8 valU8, TU16 valU16, TU32 valU32, TS8 valS8, TS16 valS16, TS32 valS32, TD32 valD32, 
            TD64 valD64, TBlob valBlob, TBool valBool, TStringA valString, TSyncTime valSyncTime)
        {
            this.valU8 = valU8;
            this.valU16 = valU16;
            this.valU32 = valU32;
            this.valS8 = valS8;
            this.valS16 = valS16;
            this.valS32 = valS32;
            this.valD32 = valD32;
            this.valD64 = valD64;
            this.valBlob = valBlob;
            this.valBool = valBool;
            this.valString = valString;
            this.valSyncTime = valSyncTime;
        }
        #endregion

        #region Public Properties
        
        public TU8 ValU8
        {
            get { return valU8; }
            set { valU8 = value; }
        }

        public TU16 ValU16
        {
            get { return valU16; }
            set { valU16 = value; }
        }

        public TU32 ValU32
        {
            get { return valU32; }
            set { valU32 = value; }
        }

        public TS8 ValS8
        {
            get { return valS8; }
            set { valS8 = value; }
        }

        public TS16 ValS16
        {
            get { return valS16; }
            set { valS16 = value; }
        }

        public TS32 ValS32
        {
            get { return valS32; }
            set { valS32 = value; }
        }

        public TD32 ValD32
        {
            get { return valD32; }
            set { valD32 = value; }
        }

        public TD64 ValD64
        {
            get { return valD64; }
            set { valD64 = value; }
        }

        public TBlob ValBlob
        {
            get { return valBlob; }
            set { valBlob = value; }
        }

        public TBool ValBool
        {
            get { return valBool; }
            set { valBool = value; }
        }

        public TStringA ValString
        {
            get { return valString; }
            set { valString = value; }
        }

        public TSyncTime ValSyncTime
        {
            get { return valSyncTime; }
            set { valSyncTime = value; }
        }

        #endregion

        #region Func_IDData Interface

        public override ushort Variable_Id
        {
            get { return 6403; }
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
        /// Constant 0 for all instances, so equal records always share a hash even though all
        /// twelve setters can change them; hashing never separates instances.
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

            // Exact type test: a subclass is handed to base.Equals rather than compared field by
            // field.
            if (obj.GetType() == typeof(TestVar3))
            {
                TestVar3 toCompare = (TestVar3)obj;

                // Fields are checked in stream order and the first unequal one returns false; two
                // records that differ only in valSyncTime pass eleven checks and fail at the
                // twelfth.
                if (!this.valU8.Equals((object)toCompare.valU8)) return false;
                if (!this.valU16.Equals((object)toCompare.valU16)) return false;
                if (!this.valU32.Equals((object)toCompare.valU32)) return false;
                if (!this.valS8.Equals((object)toCompare.valS8)) return false;
                if (!this.valS16.Equals((object)toCompare.valS16)) return false;
                if (!this.valS32.Equals((object)toCompare.valS32)) return false;
                if (!this.valD32.Equals((object)toCompare.valD32)) return false;
                if (!this.valD64.Equals((object)toCompare.valD64)) return false;
                if (!this.valBlob.Equals((object)toCompare.valBlob)) return false;
                if (!this.valBool.Equals(toCompare.valBool)) return false;
                if (!this.valString.Equals((object)toCompare.valString)) return false;
                if (!this.valSyncTime.Equals((object)toCompare.valSyncTime)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(TestVar3 a, TestVar3 b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == null && (object)b == null)
                return true;

            // If one is null, but not both, return false.
            if ((object)a == null)
                return false;

            // Non-null a with a null b returns false through the null check in Equals.
            return a.Equals((object)b);
        }

        public static bool operator !=(TestVar3 a, TestVar3 b)
        {
            return (!(a == b));
        }

        #endregion 

        #region IStreamable Interface

        /// <summary>
        /// Writes the twelve fields back to back in the fixed order; this method adds no count or
        /// separator of its own, so the reader must consume them in exactly this order.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.valU8.ToBinaryStream(writer);
                this.valU16.ToBinaryStream(writer);
                this.valU32.ToBinaryStream(writer);
                this.valS8.ToBinaryStream(writer);
                this.valS16.ToBinaryStream(writer);
                this.valS32.ToBinaryStream(writer);
                this.valD32.ToBinaryStream(writer);
                this.valD64.ToBinaryStream(writer);
                this.valBlob.ToBinaryStream(writer);
                this.valBool.ToBinaryStream(writer);
                this.valString.ToBinaryStream(writer);
                this.valSyncTime.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // Rethrows as is, keeping the stack trace of the failing field's write.
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads in the exact order ToBinaryStream writes; swapping two lines would fill
                // fields with another field's bytes.
                Globals.UnPack(reader, out this.valU8);
                Globals.UnPack(reader, out this.valU16);
                Globals.UnPack(reader, out this.valU32);
                Globals.UnPack(reader, out this.valS8);
                Globals.UnPack(reader, out this.valS16);
                Globals.UnPack(reader, out this.valS32);
                Globals.UnPack(reader, out this.valD32);
                Globals.UnPack(reader, out this.valD64);
                Globals.UnPack(reader, out this.valBlob);
                Globals.UnPack(reader, out this.valBool);
                Globals.UnPack(reader, out this.valString);
                Globals.UnPack(reader, out this.valSyncTime);
                // Complete only after all twelve reads succeeded.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A failure at any field marks the whole record Failed before the exception goes
                // on.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion 
    }
}
