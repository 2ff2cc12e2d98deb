/*
DESCRIPTION:

    C# variable Var_WbOffsetTele data object class; contains
    code for the firmware's var_WbOffsetTele variables used in the SimplePackets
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
    /// Marked Obsolete, so references to this class draw a compiler warning. It still carries three
    /// TS32 offsets under ID 6951 and moves them in red, green, blue order.
    /// </summary>
    [Obsolete]
    [Variable]
    class Var_WbOffsetTele : VariableType
    {
        /// <summary>
        /// The field order is the wire order: ToBinaryStream writes red, green, blue and
        /// ParseBinaryStream reads them back the same way.
        /// </summary>
        private TS32 offsetRed;
        private TS32 offsetGreen;
        private TS32 offsetBlue;

        public Var_WbOffsetTele()
        {
            // Each offset starts as TS32(0), so a freshly built object writes three zeros.
            offsetRed = new TS32(0);
            offsetGreen = new TS32(0);
            offsetBlue = new TS32(0);
        }

        public Var_WbOffsetTele(TS32 offsetRed, TS32 offsetGreen, TS32 offsetBlue)
        {
            // The arguments are stored as given, with no range check.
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
        /// One past 6950. Variable_Id returns this value for every instance.
        /// </summary>
        public const ushort VariableId = 6951;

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
        /// Returning 0 for every instance keeps hashing in line with Equals, for any offsets.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Matches only exactly this class. Casting each field to object selects TS32's
        /// Equals(object), and a mismatch in red returns false before green or blue is looked at.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_WbOffsetTele))
            {
                Var_WbOffsetTele o = (Var_WbOffsetTele)obj;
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
        /// Both null gives true and a lone left null gives false. Non-null left sides go to Equals,
        /// which returns false for a null right side.
        /// </summary>
        static public bool operator ==(Var_WbOffsetTele a, Var_WbOffsetTele b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_WbOffsetTele a, Var_WbOffsetTele b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The three values follow one another with no delimiter. Position alone
                // distinguishes the channels.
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
                // Must mirror the write order. Each out argument writes the field directly, so
                // fields already read keep their new values if a later read fails.
                Globals.UnPack(reader, out offsetRed);
                Globals.UnPack(reader, out offsetGreen);
                Globals.UnPack(reader, out offsetBlue);

                // Set only after the blue read succeeds.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // A failure on green or blue leaves earlier channels updated while the status is
                // Failed and the exception propagates.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
