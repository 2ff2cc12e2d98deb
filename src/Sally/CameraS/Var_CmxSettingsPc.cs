/*
DESCRIPTION:

    C# variable Var_CmxSettingsPc data object class; contains
    code for the firmware's var_CmxSettingsPc variables used in the SimplePackets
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
    /// Holds one list of DataRegisterPair entries under variable ID 6942. ParseBinaryStream fills
    /// the list from a reader and ToBinaryStream writes it back, and both leave the wire layout to
    /// TArray and Globals.UnPack.
    /// </summary>
    [Variable]
    class Var_CmxSettingsPc : VariableType
    {
        /// <summary>
        /// This list is the object's only state. Every constructor sets it, Equals compares it, and
        /// both stream methods read or replace it.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        /// <summary>
        /// Starts with an empty list, so an object written before any parse sends whatever TArray
        /// writes for zero entries.
        /// </summary>
        public Var_CmxSettingsPc()
        {
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// Stores the given list without checking it. If null is passed, the field is null and
        /// Equals then throws NullReferenceException.
        /// </summary>
        public Var_CmxSettingsPc(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// Both the getter and the setter go through TArray's own conversions to and from a plain
        /// array, so callers never hold the field itself.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Each class in this group has its own ID, running upward from 6942 here. Variable_Id
        /// returns this constant so an instance and its class always agree.
        /// </summary>
        public const ushort VariableId = 6942;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are fixed and are the same for every class in this
        /// group.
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
        /// Returns 0 for every instance, so two objects with different lists still hash alike. This
        /// keeps hashing consistent with Equals whatever the list holds.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Only an object of exactly this class passes the GetType test, and a subclass fails it.
        /// After that, the list comparison is left to TArray.Equals, and any other type goes to
        /// VariableType.Equals.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_CmxSettingsPc))
            {
                Var_CmxSettingsPc o = (Var_CmxSettingsPc)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls give true, and a null left side gives false. Otherwise Equals decides, and it
        /// returns false when only the right side is null.
        /// </summary>
        static public bool operator ==(Var_CmxSettingsPc a, Var_CmxSettingsPc b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_CmxSettingsPc a, Var_CmxSettingsPc b)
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
                // Replaces the list with whatever Globals.UnPack reads from the reader.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Set only after UnPack returns, so a read that throws never reports Complete.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // The status is recorded before the rethrow, so the caller gets both the original
                // exception and a Failed status.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
