/*
DESCRIPTION:

    C# variable Var_LensCorrectionOver data object class; contains
    code for the firmware's var_LensCorrectionOver variables used in the SimplePackets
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
    /// Holds one DataRegisterPair list under variable ID 6947. The list is written by
    /// ToBinaryStream and rebuilt by ParseBinaryStream, with the layout set by TArray and
    /// Globals.UnPack.
    /// </summary>
    [Variable]
    class Var_LensCorrectionOver : VariableType
    {
        /// <summary>
        /// Only field. Equality and serialisation depend on nothing else.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_LensCorrectionOver()
        {
            // Empty at construction, so an unparsed object writes an empty list.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// Stores the argument directly. A null argument makes Equals throw NullReferenceException.
        /// </summary>
        public Var_LensCorrectionOver(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// TArray's operators convert in both directions on every get and set.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Sixth ID in the run from 6942. Variable_Id returns it for all instances.
        /// </summary>
        public const ushort VariableId = 6947;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are fixed and identical across this group.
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
        /// Hashing every instance to 0 can never disagree with the list-based Equals.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// A subclass or unrelated type fails the exact GetType match and goes to
        /// VariableType.Equals. An exact match is equal when TArray.Equals accepts the two lists.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_LensCorrectionOver))
            {
                Var_LensCorrectionOver o = (Var_LensCorrectionOver)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls give true and a lone null on the left gives false. The remaining cases call
        /// Equals.
        /// </summary>
        static public bool operator ==(Var_LensCorrectionOver a, Var_LensCorrectionOver b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_LensCorrectionOver a, Var_LensCorrectionOver b)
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
                // UnPack supplies a new list that overwrites the old one.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Reached only when UnPack completed normally.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Stores Failed and then rethrows the original exception unchanged.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
