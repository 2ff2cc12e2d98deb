/*
DESCRIPTION:

    C# variable Var_LensCorrectionTele data object class; contains
    code for the firmware's var_LensCorrectionTele variables used in the SimplePackets
    protocol
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Sally;
using Brimeto.Sally.CameraS;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Holds one DataRegisterPair list under variable ID 6945. ParseBinaryStream and ToBinaryStream
    /// carry the list in and out, and the format belongs to TArray and Globals.UnPack.
    /// </summary>
    [Variable]
    class Var_LensCorrectionTele : VariableType
    {
        /// <summary>
        /// The one field. Equals and both stream methods work only on it.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_LensCorrectionTele()
        {
            // A fresh instance has an empty list, and that empty list is what it writes if sent
            // unchanged.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// No validation is done. A null list causes NullReferenceException in Equals.
        /// </summary>
        public Var_LensCorrectionTele(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// The array view is produced and consumed by TArray's conversion operators.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Fourth ID in the run from 6942. Variable_Id exposes it on every instance.
        /// </summary>
        public const ushort VariableId = 6945;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are shared by all classes in this group.
        /// </summary>
        public override ushort Category
        {
            /***CONSTANT***/
            get { return 1; }
        }

        public override byte Func_InterfaceId
        {
            /***CONSTANT***/
            get { return 27; }
        }

        /// <summary>
        /// A shared hash of 0 satisfies the rule that equal objects hash alike, for any list
        /// content.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Requires exactly this runtime type, so subclasses fall to the base comparison. The list
        /// comparison itself is TArray.Equals.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_LensCorrectionTele))
            {
                Var_LensCorrectionTele o = (Var_LensCorrectionTele)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls are equal, and null versus non-null is unequal. Non-null operands defer to
        /// Equals.
        /// </summary>
        static public bool operator ==(Var_LensCorrectionTele a, Var_LensCorrectionTele b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_LensCorrectionTele a, Var_LensCorrectionTele b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                dataRegisterPairs.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The list read by Globals.UnPack replaces the current one.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Set only once UnPack has returned without an exception.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Records Failed, then rethrows so the caller still receives the original
                // exception.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
