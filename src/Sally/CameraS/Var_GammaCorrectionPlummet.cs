/*
DESCRIPTION:

    C# variable Var_GammaCorrectionPlummet data object class; contains
    code for the firmware's var_GammaCorrectionPlummet variables used in the SimplePackets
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
    /// Carries one DataRegisterPair list under variable ID 6943. ParseBinaryStream replaces the
    /// list from a reader and ToBinaryStream writes it, and neither adds anything of its own around
    /// the list.
    /// </summary>
    [Variable]
    class Var_GammaCorrectionPlummet : VariableType
    {
        /// <summary>
        /// This list is the only field. Equals compares it, and both stream methods read or
        /// overwrite it.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_GammaCorrectionPlummet()
        {
            // A new object holds an empty list until it is parsed or the property is set.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// Keeps whatever list is passed, with no check. A null here makes a later Equals call
        /// throw NullReferenceException.
        /// </summary>
        public Var_GammaCorrectionPlummet(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// Reads and writes go through TArray's conversion to and from DataRegisterPair[], not
        /// through the field directly.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Follows 6942 and precedes 6944 in this group. Variable_Id reports this value for every
        /// instance.
        /// </summary>
        public const ushort VariableId = 6943;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Fixed at 1, as is Func_InterfaceId at 27, in every class of this group.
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
        /// The same hash for every instance cannot contradict Equals, because equal objects must
        /// share a hash and here all objects do.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Two objects match only when both are exactly this type and TArray.Equals accepts their
        /// lists. For any other type the base class's Equals decides.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_GammaCorrectionPlummet))
            {
                Var_GammaCorrectionPlummet o = (Var_GammaCorrectionPlummet)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls compare equal, and a null left operand compares unequal. Otherwise Equals is
        /// used, and it returns false for a null right operand.
        /// </summary>
        static public bool operator ==(Var_GammaCorrectionPlummet a, Var_GammaCorrectionPlummet b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_GammaCorrectionPlummet a, Var_GammaCorrectionPlummet b)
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
                // The list is replaced wholesale by what Globals.UnPack reads.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Reached only when UnPack returned normally.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Marks the object Failed and then rethrows the same exception to the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
