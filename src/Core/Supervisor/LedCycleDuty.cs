/*
 * Holds three TU32 values, a total cycle, a duty cycle and an LED id, and writes them in that
 * order. ParseBinaryStream reads them back in the same order and marks Parsed, and Equals requires
 * all three to match.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types.Xml;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;

    [Data]
    internal class LedCycleDuty : DeviceValueType
    {
        /// <summary>
        /// The three fields share one type, so a reordering in ToBinaryStream or ParseBinaryStream
        /// would not fail; values would just land in the wrong field.
        /// </summary>
        private TU32 totalCycle;
        private TU32 dutyCycle;
        private TU32 ledId;

        /// <summary>
        /// 0xFF01 equals 65281, the value Type_Id returns; keep both the same.
        /// </summary>
        public const UInt16 TypeId = 0xFF01;

        /// <summary>
        /// All three values start as new TU32 wrappers.
        /// </summary>
        public LedCycleDuty()
        {
            this.totalCycle = new TU32();
            this.dutyCycle = new TU32();
            this.ledId = new TU32();
        }

        /// <summary>
        /// The values are stored as given; nothing here relates dutyCycle to totalCycle.
        /// </summary>
        public LedCycleDuty(TU32 totalCycle, TU32 dutyCycle, TU32 ledId)
        {
            this.totalCycle = totalCycle;
            this.dutyCycle = dutyCycle;
            this.ledId = ledId;
        }

        public TU32 TotalCycle
        {
            get { return this.totalCycle; }
            set { this.totalCycle = value; }
        }

        public TU32 DutyCycle
        {
            get { return this.dutyCycle; }
            set { this.dutyCycle = value; }
        }

        public TU32 LedId
        {
            get { return this.ledId; }
            set { this.ledId = value; }
        }

        public override UInt16 Type_Id { get { return 65281; } }
        /// <summary>
        /// A constant hash for every instance keeps it consistent with the field-based Equals.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Compares totalCycle, then dutyCycle, then ledId, for an object of exactly this type
        /// only; other types go to base.Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(LedCycleDuty))
            {
                LedCycleDuty p = (LedCycleDuty)obj;

                if (!this.totalCycle.Equals(p.totalCycle))
                {
                    return false;
                }

                if (!this.dutyCycle.Equals(p.dutyCycle))
                {
                    return false;
                }

                if (!this.ledId.Equals(p.ledId))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Handles a null left side before calling Equals, which then returns false for a null
        /// right side.
        /// </summary>
        public static bool operator ==(LedCycleDuty a, LedCycleDuty b)
        {
            // If both are null, return true.
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(LedCycleDuty a, LedCycleDuty b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Twelve bytes if each TU32 writes four, always in the order total, duty, LED id.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.totalCycle.ToBinaryStream(writer);
                this.dutyCycle.ToBinaryStream(writer);
                this.ledId.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads the total, the duty and the LED id in write order, then marks the record Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.totalCycle);
                Globals.UnPack(reader, out this.dutyCycle);
                Globals.UnPack(reader, out this.ledId);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed marks the record as partly read, and the exception still reaches the
                // caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
