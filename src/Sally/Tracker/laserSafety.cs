/*
 * Holds five firmware values as one variable record: two TU32 halves of an id, a minimum and a
 * maximum voltage, and a pulse count. ToBinaryStream writes them in declaration order, and
 * ParseBinaryStream reads them back in that order and sets Parsed to Complete or Failed. Equals
 * compares all five fields, and the == operators defer to it after their null checks. Nothing here
 * relates the minimum voltage to the maximum, so any pair of values round-trips unchanged.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tracker
{
    [Brimeto.Types.Variable]
    class LaserSafety : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// The id is held as a low half and a high half. Both halves are serialized low first, so a
        /// reader must take the first of the two values as the low half.
        /// </summary>
        private Brimeto.Types.TU32 ctlOneWireIdLow = null;
        private Brimeto.Types.TU32 ctlOneWireIdHigh = null;
        private Brimeto.Types.TD32 smdMinVoltage = null;
        private Brimeto.Types.TD32 smdMaxVoltage = null;
        private Brimeto.Types.TU32 ignoreWarmUpPulseCount = null;

        public const UInt16 VariableId = 0x0503;

        /// <summary>
        /// All defaults are zero, so a default instance has equal minimum and maximum voltage and a
        /// pulse count of zero.
        /// </summary>
        public LaserSafety()
        {
            this.ctlOneWireIdLow = new Brimeto.Types.TU32(0u);
            this.ctlOneWireIdHigh = new Brimeto.Types.TU32(0u);
            this.smdMinVoltage = new Brimeto.Types.TD32(0f);
            this.smdMaxVoltage = new Brimeto.Types.TD32(0f);
            this.ignoreWarmUpPulseCount = new Brimeto.Types.TU32(0u);
        }

        /// <summary>
        /// Arguments are stored by reference in the order low id, high id, min voltage, max
        /// voltage, pulse count. Two arguments of the same wrapper type can be swapped and the call
        /// still compiles.
        /// </summary>
        public LaserSafety(Brimeto.Types.TU32 ctlOneWireIdLow, 
                                 Brimeto.Types.TU32 ctlOneWireIdHigh, 
                                 Brimeto.Types.TD32 smdMinVoltage, 
                                 Brimeto.Types.TD32 smdMaxVoltage, 
                                 Brimeto.Types.TU32 ignoreWarmUpPulseCount)
        {
            this.ctlOneWireIdLow = ctlOneWireIdLow;
            this.ctlOneWireIdHigh = ctlOneWireIdHigh;
            this.smdMinVoltage = smdMinVoltage;
            this.smdMaxVoltage = smdMaxVoltage;
            this.ignoreWarmUpPulseCount = ignoreWarmUpPulseCount;
        }

        public Brimeto.Types.TU32 CtlOneWireIdLow
        {
            get { return this.ctlOneWireIdLow; }
            set { this.ctlOneWireIdLow = value; }
        }

        public Brimeto.Types.TU32 CtlOneWireIdHigh
        {
            get { return this.ctlOneWireIdHigh; }
            set { this.ctlOneWireIdHigh = value; }
        }

        public Brimeto.Types.TD32 SmdMinVoltage
        {
            get { return this.smdMinVoltage; }
            set { this.smdMinVoltage = value; }
        }

        public Brimeto.Types.TD32 SmdMaxVoltage
        {
            get { return this.smdMaxVoltage; }
            set { this.smdMaxVoltage = value; }
        }

        public Brimeto.Types.TU32 IgnoreWarmUpPulseCount
        {
            get { return this.ignoreWarmUpPulseCount; }
            set { this.ignoreWarmUpPulseCount = value; }
        }

        public override UInt16 Variable_Id
        {
            get { return LaserSafety.VariableId; }
        }

        public override UInt16 Category
        {
            get { return 1;}
        }

        public override byte Func_InterfaceId
        {
            get { return 5;}
        }

        /// <summary>
        /// A constant keeps instances that are equal by value hashing alike, and it puts them all
        /// in one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact LaserSafety reaches the field checks, and any other type falls through
            // to base.Equals.
            if (obj.GetType() == typeof(LaserSafety))
            {
                LaserSafety val = (LaserSafety)obj;

                // Each field is compared with its own Equals, and the first difference returns
                // false. For example, two records with the same ids and minimum voltage but
                // different maximum voltages fail at the fourth check.
                if (!this.ctlOneWireIdLow.Equals((object)val.ctlOneWireIdLow)) return false;
                if (!this.ctlOneWireIdHigh.Equals((object)val.ctlOneWireIdHigh)) return false;
                if (!this.smdMinVoltage.Equals((object)val.smdMinVoltage)) return false;
                if (!this.smdMaxVoltage.Equals((object)val.smdMaxVoltage)) return false;
                if (!this.ignoreWarmUpPulseCount.Equals((object)val.ignoreWarmUpPulseCount)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(LaserSafety a, LaserSafety b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(LaserSafety a, LaserSafety b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // This write order is the stream layout: low id, high id, min voltage, max
                // voltage, pulse count. Any reordering must be mirrored in ParseBinaryStream.
                this.ctlOneWireIdLow.ToBinaryStream(writer);
                this.ctlOneWireIdHigh.ToBinaryStream(writer);
                this.smdMinVoltage.ToBinaryStream(writer);
                this.smdMaxVoltage.ToBinaryStream(writer);
                this.ignoreWarmUpPulseCount.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each UnPack replaces its field with a newly read object. If the third read
                // throws, both id fields already hold new values while the voltages and the count
                // keep their old ones.
                Brimeto.Types.Globals.UnPack(reader, out this.ctlOneWireIdLow);
                Brimeto.Types.Globals.UnPack(reader, out this.ctlOneWireIdHigh);
                Brimeto.Types.Globals.UnPack(reader, out this.smdMinVoltage);
                Brimeto.Types.Globals.UnPack(reader, out this.smdMaxVoltage);
                Brimeto.Types.Globals.UnPack(reader, out this.ignoreWarmUpPulseCount);
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Failed is recorded before the rethrow, so a caller that catches the exception
                // and then checks Parsed sees the failure.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

}
