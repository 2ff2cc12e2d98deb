/*
DESCRIPTION:

    C# variable Var_CmxSettingsPlummet data object class; contains
    code for the firmware's var_CmxSettingsPlummet variables used in the SimplePackets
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
    /// Wraps one DataRegisterPair list under variable ID 6944. The list goes out through
    /// ToBinaryStream and comes back in through ParseBinaryStream, and TArray and Globals.UnPack
    /// decide its byte layout.
    /// </summary>
    [Variable]
    class Var_CmxSettingsPlummet : VariableType
    {
        /// <summary>
        /// The only state. All comparison and stream work passes through this field.
        /// </summary>
        private TArray<DataRegisterPair> dataRegisterPairs;

        public Var_CmxSettingsPlummet()
        {
            // Empty until parsed or assigned, so serialising a fresh object sends an empty list.
            dataRegisterPairs = new TArray<DataRegisterPair>();
        }

        /// <summary>
        /// Takes the list as given. A null argument leaves the field null, and Equals then throws
        /// NullReferenceException.
        /// </summary>
        public Var_CmxSettingsPlummet(TArray<DataRegisterPair> dataRegisterPairs)
        {
            this.dataRegisterPairs = dataRegisterPairs;
        }

        /// <summary>
        /// Converts with TArray's operators in both directions rather than handing out the field.
        /// </summary>
        public DataRegisterPair[] DataRegisterPairs
        {
            get { return (DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<DataRegisterPair>)value; }
        }

        /// <summary>
        /// Third in the run of IDs that starts at 6942. Variable_Id returns it unchanged.
        /// </summary>
        public const ushort VariableId = 6944;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 do not vary across this group of classes.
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
        /// A constant 0 means every instance hashes alike, which always stays consistent with
        /// Equals.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// An exact-type check rejects subclasses. After it passes, equality rests entirely on
        /// TArray.Equals for the two lists, and other types are handed to VariableType.Equals.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_CmxSettingsPlummet))
            {
                Var_CmxSettingsPlummet o = (Var_CmxSettingsPlummet)obj;
                if (!this.dataRegisterPairs.Equals(o.dataRegisterPairs)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// A null left side is true only against a null right side. Any other case is decided by
        /// Equals, which returns false for null.
        /// </summary>
        static public bool operator ==(Var_CmxSettingsPlummet a, Var_CmxSettingsPlummet b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_CmxSettingsPlummet a, Var_CmxSettingsPlummet b)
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
                // Globals.UnPack overwrites the whole list from the reader.
                Globals.UnPack(reader, out dataRegisterPairs);

                // Complete is set only after a read that did not throw.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // Failed is stored before the rethrow, so the status and the exception agree.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
