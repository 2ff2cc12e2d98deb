/*
DESCRIPTION:

    C# variable Var_LensCorrectionMeas data object class; contains
    code for the firmware's var_LensCorrectionMeas variables used in the SimplePackets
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
    /// Stores one DataRegisterPair list under variable ID 6946. The object moves the list between
    /// memory and the binary stream through TArray's writer and Globals.UnPack.
    /// </summary>
    [Variable]
    class Var_LensCorrectionMeas : VariableType
    {
        /// <summary>
        /// Sole field. Comparison, writing and parsing all act on this list.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_LensCorrectionMeas()
        {
            // Begins empty, so writing before any parse sends a zero-entry list.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// Accepts the list unchecked. If it is null, Equals throws NullReferenceException.
        /// </summary>
        public Var_LensCorrectionMeas(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// The getter and setter convert through TArray's operators instead of exposing the field.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Fifth ID counting from 6942. Variable_Id returns this same value.
        /// </summary>
        public const ushort VariableId = 6946;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are common to every class here.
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
        /// Every instance gives 0, so unequal lists still hash the same and equal ones always do.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Only an exact type match reaches the list comparison through TArray.Equals. Anything
        /// else, subclasses included, goes to VariableType.Equals.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_LensCorrectionMeas))
            {
                Var_LensCorrectionMeas o = (Var_LensCorrectionMeas)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The null cases are settled here: both null is true, and left null alone is false.
        /// Everything else goes through Equals.
        /// </summary>
        static public bool operator ==(Var_LensCorrectionMeas a, Var_LensCorrectionMeas b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_LensCorrectionMeas a, Var_LensCorrectionMeas b)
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
                // The current list is discarded in favour of what UnPack reads.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Complete is written only on the path where UnPack returned.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Sets Failed before the same exception continues to the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
