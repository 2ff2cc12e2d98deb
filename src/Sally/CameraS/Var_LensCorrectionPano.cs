/*
DESCRIPTION:

    C# variable Var_LensCorrectionPano data object class; contains
    code for the firmware's var_LensCorrectionPano variables used in the SimplePackets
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
    /// Holds one DataRegisterPair list under variable ID 6948. ToBinaryStream and ParseBinaryStream
    /// pass the list through TArray and Globals.UnPack, which fix its byte layout.
    /// </summary>
    [Variable]
    class Var_LensCorrectionPano : VariableType
    {
        /// <summary>
        /// The only field. Every member that compares or serialises uses this list.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_LensCorrectionPano()
        {
            // Initially empty, so writing before a parse emits a zero-entry list.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// No check on the argument. A null list makes Equals throw NullReferenceException.
        /// </summary>
        public Var_LensCorrectionPano(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// Converts through TArray's operators each way rather than returning the field.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Seventh ID from 6942. Variable_Id always returns this constant.
        /// </summary>
        public const ushort VariableId = 6948;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are the same for all classes in this group.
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
        /// Returns 0 for every object, which keeps any two equal objects hashing alike.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// An exact-type match compares the lists with TArray.Equals, and subclasses fail that
        /// match. Other objects are judged by VariableType.Equals.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_LensCorrectionPano))
            {
                Var_LensCorrectionPano o = (Var_LensCorrectionPano)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Both null is equal and a null left side is unequal. Otherwise the result of Equals is
        /// returned.
        /// </summary>
        static public bool operator ==(Var_LensCorrectionPano a, Var_LensCorrectionPano b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_LensCorrectionPano a, Var_LensCorrectionPano b)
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
                // The previous list is replaced by the one UnPack reads.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Only set after UnPack returns without throwing.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Marks the failure and lets the same exception reach the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
