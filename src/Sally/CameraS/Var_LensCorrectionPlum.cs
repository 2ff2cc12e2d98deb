/*
DESCRIPTION:

    C# variable Var_LensCorrectionPlum data object class; contains
    code for the firmware's var_LensCorrectionPlum variables used in the SimplePackets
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
    /// Holds one DataRegisterPair list under variable ID 6949, the last list-based ID in this
    /// group. Its stream methods rely on TArray and Globals.UnPack for the wire format.
    /// </summary>
    [Variable]
    class Var_LensCorrectionPlum : VariableType
    {
        /// <summary>
        /// Sole state of the object, used by Equals and both stream methods.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_LensCorrectionPlum()
        {
            // A new object carries an empty list, so it writes zero entries if sent before
            // parsing.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// Stores the list as passed. A null here makes Equals throw NullReferenceException.
        /// </summary>
        public Var_LensCorrectionPlum(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// Both directions go through TArray's conversion operators, not through the field
        /// directly.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Eighth ID from 6942. Variable_Id returns it for every instance.
        /// </summary>
        public const ushort VariableId = 6949;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 match every other class here.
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
        /// A fixed 0 means all instances hash alike, so the hash never contradicts Equals.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Only exactly this type reaches the list comparison, which TArray.Equals performs. Every
        /// other type, subclasses included, is passed to VariableType.Equals.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_LensCorrectionPlum))
            {
                Var_LensCorrectionPlum o = (Var_LensCorrectionPlum)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Null handling: both null gives true, and left null alone gives false. Everything else
        /// goes to Equals.
        /// </summary>
        static public bool operator ==(Var_LensCorrectionPlum a, Var_LensCorrectionPlum b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_LensCorrectionPlum a, Var_LensCorrectionPlum b)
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
                // The list read by UnPack takes the place of the current one.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Complete only on the normal return path from UnPack.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Sets Failed and rethrows, so the status and the propagated exception match.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
