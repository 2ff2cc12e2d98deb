/*
DESCRIPTION:

    C# variable Var_WbOffsetOver data object class; contains
    code for the firmware's var_WbOffsetOver variables used in the SimplePackets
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
    /// Because of Obsolete, code that names this class gets a compiler warning, yet it still reads
    /// and writes three TS32 offsets under ID 6950. Its fields are written, parsed and compared in
    /// red, green, blue order.
    /// </summary>
    [Obsolete]
    [Variable]
    class Var_WbOffsetOver : VariableType
    {
        /// <summary>
        /// Red, green and blue are written and parsed in exactly this order. Changing the order in
        /// one method but not the other would swap channels on the wire.
        /// </summary>
        private TS32 offsetRed;
        private TS32 offsetGreen;
        private TS32 offsetBlue;

        public Var_WbOffsetOver()
        {
            // All three start at TS32(0), so an object sent before parsing or setting carries zero
            // in every channel.
            offsetRed = new TS32(0);
            offsetGreen = new TS32(0);
            offsetBlue = new TS32(0);
        }

        public Var_WbOffsetOver(TS32 offsetRed, TS32 offsetGreen, TS32 offsetBlue)
        {
            // Each offset is taken exactly as given and is never range-checked.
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
        /// Follows the list-based IDs 6942 through 6949. Variable_Id returns it for every instance.
        /// </summary>
        public const ushort VariableId = 6950;

        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Category 1 and Func_InterfaceId 27 are fixed, as in the other classes of this group.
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
        /// A constant 0 for every instance stays consistent with the three-field Equals whatever
        /// the offsets are.
        /// </summary>
        override public int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Requires exactly this runtime type. The casts to object call TS32's Equals(object)
        /// override, and the checks stop at the first channel that differs, so red is checked
        /// before green or blue.
        /// </summary>
        override public bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (obj.GetType() == typeof(Var_WbOffsetOver))
            {
                Var_WbOffsetOver o = (Var_WbOffsetOver)obj;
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
        /// Two nulls are equal and a lone null on the left is unequal. Other cases use Equals,
        /// which rejects a null right side.
        /// </summary>
        static public bool operator ==(Var_WbOffsetOver a, Var_WbOffsetOver b)
        {
            if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null)) { return true; }
            if (object.ReferenceEquals(a, null)) { return false; }
            return a.Equals(b);
        }

        static public bool operator !=(Var_WbOffsetOver a, Var_WbOffsetOver b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes the three values back to back with no separator or count. Only the fixed
                // red, green, blue order tells them apart.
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
                // Reads in the same red, green, blue order as ToBinaryStream. Each UnPack stores
                // straight into its field through out, so a completed read keeps its value even if
                // a later one throws.
                Globals.UnPack(reader, out offsetRed);
                Globals.UnPack(reader, out offsetGreen);
                Globals.UnPack(reader, out offsetBlue);

                // Set only after all three reads have returned.
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                // If the green or blue read throws, red already holds the newly read value while
                // the status says Failed.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
