/*
 * Carries a single angle value as the instrument-manager variable with identifier 3596. The angle
 * is written with its own ToBinaryStream and read back with Globals.UnPack, and two instances are
 * equal when their angles are equal. Parsed shows whether the last read completed.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.IO;

namespace Brimeto.Sally.InstrumentManager
{
    [Brimeto.Types.Variable()]
    class TrunnionAxisErrorExtra : VariableType
    {
        /// <summary>
        /// This is the only payload field, so equality and the whole binary layout rest on it
        /// alone.
        /// </summary>
        private TD64 angle;
        public const ushort VariableId = 3596;

        public TrunnionAxisErrorExtra()
        {
            angle = new TD64();
        }
        /// <param name="angle">
        /// <para>The angle (in radians). Actually a dimension unitless cos(pi/2 -error)</para>
        /// </param>
        public TrunnionAxisErrorExtra(TD64 angle)
        {
            this.angle = angle;
        }

        public TD64 Angle
        {
            get { return angle; }
            set { angle = value; }
        }


        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        public override ushort Category
        {
            get { return 1; }
        }

        public override byte Func_InterfaceId
        {
            get { return 14; }
        }

        /// <summary>
        /// Returns the same constant as the other message types here, which stays consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (0);
        }
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // Only an exact TrunnionAxisErrorExtra is compared by angle. Anything else, derived
            // types included, goes to the base comparison.
            if (obj.GetType() == typeof(TrunnionAxisErrorExtra))
            {
                TrunnionAxisErrorExtra p = (TrunnionAxisErrorExtra)obj;


                if (angle.Equals(p.angle) == false)
                {
                    return false;
                }

                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal and a single null is not; in every other case Equals
        /// decides.
        /// </summary>
        public static bool operator ==(TrunnionAxisErrorExtra a, TrunnionAxisErrorExtra b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);

        }
        public static bool operator !=(TrunnionAxisErrorExtra a, TrunnionAxisErrorExtra b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {

                angle.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Parsed moves to Complete only once the angle has been read. A failing read marks it
        /// Failed and rethrows the exception.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out angle);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
