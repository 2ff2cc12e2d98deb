/*
 * Holds two coefficient arrays, a horizontal one and a vertical one, as the variable with
 * identifier 3595. ToBinaryStream writes ha and then va, and ParseBinaryStream unpacks them in
 * that same order, so a change to one method must be matched in the other. Equals compares both
 * arrays in turn, and Parsed records whether the last read completed.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.IO;

namespace Brimeto.Sally.InstrumentManager
{
    [Brimeto.Types.Variable()]
    class LaserPointerTemperatureCorrectionV2 : VariableType
    {
        private Brimeto.Types.TArray<TD64> ha;
        private Brimeto.Types.TArray<TD64> va;
        public const ushort VariableId = 3595;

        /// <summary>
        /// Both arrays start as newly constructed TArrays, so comparing or writing works before any
        /// parse has happened.
        /// </summary>
        public LaserPointerTemperatureCorrectionV2()
        {
            ha = new Brimeto.Types.TArray<TD64>();
            va = new Brimeto.Types.TArray<TD64>();
        }
        /// <param name="ha">
        /// <para>horizontal correction coefs</para>
        /// </param>
        /// <param name="va">
        /// <para>vertical correction coefs</para>
        /// </param>
        public LaserPointerTemperatureCorrectionV2(Brimeto.Types.TArray<TD64> ha, Brimeto.Types.TArray<TD64> va)
        {
            this.ha = ha;
            this.va = va;
        }

        /// <summary>
        /// Exposes the stored TArray as a plain TD64 array through TArray's explicit conversion,
        /// and the setter converts back the same way.
        /// </summary>
        public TD64[] Ha
        {
            get { return (TD64[])ha; }
            set { ha = (Brimeto.Types.TArray<TD64>)value; }
        }
        public TD64[] Va
        {
            get { return (TD64[])va; }
            set { va = (Brimeto.Types.TArray<TD64>)value; }
        }


        public override ushort Variable_Id
        {
            get { return VariableId; }
        }

        /// <summary>
        /// Reports category 1, the same as TrunnionAxisErrorExtra, while
        /// LaserPointerCollimationError reports 8.
        /// </summary>
        public override ushort Category
        {
            get { return 1; }
        }

        public override byte Func_InterfaceId
        {
            get { return 14; }
        }

        /// <summary>
        /// A constant hash stays consistent with Equals for any coefficient values.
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

            if (obj.GetType() == typeof(LaserPointerTemperatureCorrectionV2))
            {
                LaserPointerTemperatureCorrectionV2 p = (LaserPointerTemperatureCorrectionV2)obj;


                // Each array is compared with its own Equals, horizontal first. The first mismatch
                // returns false without looking at the vertical array.
                if (ha.Equals(p.ha) == false)
                {
                    return false;
                }
                if (va.Equals(p.va) == false)
                {
                    return false;
                }

                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// The object casts keep the null checks from recursing into this operator.
        /// </summary>
        public static bool operator ==(LaserPointerTemperatureCorrectionV2 a, LaserPointerTemperatureCorrectionV2 b)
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
        public static bool operator !=(LaserPointerTemperatureCorrectionV2 a, LaserPointerTemperatureCorrectionV2 b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {

                ha.ToBinaryStream(writer);
                va.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Each UnPack replaces its field with the array it reads. If the vertical read throws, ha
        /// already holds the new horizontal coefficients; Parsed is then set to Failed and the
        /// exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Brimeto.Types.Globals.UnPack(reader, out ha);
                Brimeto.Types.Globals.UnPack(reader, out va);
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
