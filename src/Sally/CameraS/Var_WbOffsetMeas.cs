/*
DESCRIPTION:

    C# variable Var_WbOffsetMeas data object class; contains
    code for the firmware's var_WbOffsetMeas variables used in the SimplePackets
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
    /// Obsolete, so any reference to this class raises a compiler warning. It holds three TS32
    /// offsets under ID 6952, the highest ID in this group, and serialises them red, green, blue.
    /// </summary>
    [Obsolete]
    [Variable]
    class Var_WbOffsetMeas : VariableType
    {
        /// <summary>
        /// The declared order matches the wire order used by both stream methods. Swapping the
        /// reads or the writes would exchange channel values.
        /// </summary>
        private TS32 offsetRed;
        private TS32 offsetGreen;
        private TS32 offsetBlue;

        public Var_WbOffsetMeas()
        {
            // A new object has all three offsets at zero, and those zeros are what it sends if
            // written unchanged.
            offsetRed = new TS32(0);
            offsetGreen = new TS32(0);
            offsetBlue = new TS32(0);
        }

        public Var_WbOffsetMeas(TS32 offsetRed, TS32 offsetGreen, TS32 offsetBlue)
        {
            // Stores the three values without any check.
            this.offsetRed = offsetRed;
            this.offsetGreen = offsetGreen;
            this.offsetBlue = offsetBlue;
        }

        public TS32 OffsetRed
        {
            get { return offsetRed; }
            set { offsetRed = value; }
        }

        public TS32 OffsetGreen
        {
            get { return offsetGreen; }
            set { offsetGreen = value; }
        }

        public TS32 OffsetBlue
        {
            get { return offsetBlue; }
            set { offsetBlue = value; }
        }

        /// <summary>
        /// Last ID in the run that starts at 6942. Variable_Id returns it unchanged.
        /// </summary>
        public const ushort VariableId = 6952;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are fixed here as in every other class of the group.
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
        /// A hash of 0 for all instances never conflicts with the field-by-field Equals.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Exact runtime type is required, so subclasses go to VariableType.Equals. Fields are
        /// compared through TS32's Equals(object) in red, green, blue order, and the first
        /// difference ends the check.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_WbOffsetMeas))
            {
                Var_WbOffsetMeas o = (Var_WbOffsetMeas)obj;
                if (!this.offsetRed.Equals((object)o.offsetRed)) { return false; }
                if (!this.offsetGreen.Equals((object)o.offsetGreen)) { return false; }
                if (!this.offsetBlue.Equals((object)o.offsetBlue)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls compare equal and a null left operand alone compares unequal. Otherwise Equals
        /// gives the answer.
        /// </summary>
        static public bool operator ==(Var_WbOffsetMeas a, Var_WbOffsetMeas b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_WbOffsetMeas a, Var_WbOffsetMeas b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes red, then green, then blue, with nothing around or between them.
                offsetRed.ToBinaryStream(writer);
                offsetGreen.ToBinaryStream(writer);
                offsetBlue.ToBinaryStream(writer);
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
                // Reads back in write order. Each out argument assigns its field as soon as that
                // UnPack returns.
                Globals.UnPack(reader, out offsetRed);
                Globals.UnPack(reader, out offsetGreen);
                Globals.UnPack(reader, out offsetBlue);

                // Reached only when all three reads have succeeded.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // If a later read throws, the channels already read keep their new values, the
                // status becomes Failed, and the exception continues to the caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
