/*
 * Debug trace of the tilt handling that carries raw sensor readings, the calculated tilt, the
 * measured-tilt flag, the tilt state machine state and four angles. It is a DeviceValueType
 * identified only by TypeId 9473, with no category or interface id. ToBinaryStream writes the nine
 * fields in declaration order, sending the enum through CalrivoSerializeRoot.WriteEnum and the rest
 * through their own writers, and ParseBinaryStream reads them back in exactly that order. Equals
 * compares all nine fields and stops at the first difference.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.IO;

namespace Brimeto.Sally.ImDebug
{
    [Brimeto.Types.Data()]
    class TiltTrace : DeviceValueType
    {
        /// <summary>
        /// Raw readings are kept as TS32 wrappers; nothing in this class converts them to angles.
        /// </summary>
        private Brimeto.Types.TS32 rawX;
        private Brimeto.Types.TS32 rawY;
        /// <summary>
        /// TiltData comes from the InstrumentManager namespace, so this trace shares that type with
        /// the instrument-manager side.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.TiltData calculatedTilt;
        private Brimeto.Types.TBool usingMeasuredTilt;
        /// <summary>
        /// This is a plain enum rather than a wrapper type, so it is serialized through
        /// CalrivoSerializeRoot and not through a ToBinaryStream of its own.
        /// </summary>
        private InternalTiltState tiltState;
        private Brimeto.Types.TD64 planeTrunnion;
        private Brimeto.Types.TD64 planeSighting;
        private Brimeto.Types.TD64 trunnion;
        private Brimeto.Types.TD64 sighting;
        public const ushort TypeId = 9473;

        public TiltTrace()
        {
            rawX = new Brimeto.Types.TS32();
            rawY = new Brimeto.Types.TS32();
            calculatedTilt = new Brimeto.Sally.InstrumentManager.TiltData();
            usingMeasuredTilt = new Brimeto.Types.TBool();
            // Casting zero gives the enum's default value whether or not a named member has the
            // value 0.
            tiltState = (InternalTiltState)0;
            planeTrunnion = new Brimeto.Types.TD64();
            planeSighting = new Brimeto.Types.TD64();
            trunnion = new Brimeto.Types.TD64();
            sighting = new Brimeto.Types.TD64();
        }
        /// <param name="rawX">
        /// <para>Raw output of tilt sensor</para>
        /// </param>
        /// <param name="calculatedTilt">
        /// <para>
        /// If using measured tilt, then this value is calculated by the application. If using plane tilt, this
        /// value is cleared.
        /// </para>
        /// </param>
        /// <param name="usingMeasuredTilt">
        /// <para>True if using the measured tilt</para>
        /// </param>
        /// <param name="tiltState">
        /// <para>The state of the tilt state machine</para>
        /// </param>
        /// <param name="planeTrunnion">
        /// <para>Design to use when testing new plane tilt algorithm. Never used for compensation in robot.</para>
        /// </param>
        /// <param name="trunnion">
        /// <para>Currently saved tilt. Last measured plane or measured tilt.</para>
        /// </param>
        public TiltTrace(Brimeto.Types.TS32 rawX, Brimeto.Types.TS32 rawY, Brimeto.Sally.InstrumentManager.TiltData calculatedTilt, Brimeto.Types.TBool usingMeasuredTilt, InternalTiltState tiltState, Brimeto.Types.TD64 planeTrunnion, Brimeto.Types.TD64 planeSighting, Brimeto.Types.TD64 trunnion, Brimeto.Types.TD64 sighting)
        {
            this.rawX = rawX;
            this.rawY = rawY;
            this.calculatedTilt = calculatedTilt;
            this.usingMeasuredTilt = usingMeasuredTilt;
            this.tiltState = tiltState;
            this.planeTrunnion = planeTrunnion;
            this.planeSighting = planeSighting;
            this.trunnion = trunnion;
            this.sighting = sighting;
        }

        public Brimeto.Types.TS32 RawX
        {
            get { return rawX; }
            set { rawX = value; }
        }
        public Brimeto.Types.TS32 RawY
        {
            get { return rawY; }
            set { rawY = value; }
        }
        public Brimeto.Sally.InstrumentManager.TiltData CalculatedTilt
        {
            get { return calculatedTilt; }
            set { calculatedTilt = value; }
        }
        public Brimeto.Types.TBool UsingMeasuredTilt
        {
            get { return usingMeasuredTilt; }
            set { usingMeasuredTilt = value; }
        }
        public InternalTiltState TiltState
        {
            get { return tiltState; }
            set { tiltState = value; }
        }
        public Brimeto.Types.TD64 PlaneTrunnion
        {
            get { return planeTrunnion; }
            set { planeTrunnion = value; }
        }
        public Brimeto.Types.TD64 PlaneSighting
        {
            get { return planeSighting; }
            set { planeSighting = value; }
        }
        public Brimeto.Types.TD64 Trunnion
        {
            get { return trunnion; }
            set { trunnion = value; }
        }
        public Brimeto.Types.TD64 Sighting
        {
            get { return sighting; }
            set { sighting = value; }
        }


        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// A constant keeps the hash consistent with Equals across all nine fields.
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

            // Fields are checked in declaration order. The first unequal field returns false, so
            // the fields after it are never compared.
            if (obj.GetType() == typeof(TiltTrace))
            {
                TiltTrace p = (TiltTrace)obj;


                if (rawX.Equals(p.rawX) == false)
                {
                    return false;
                }
                if (rawY.Equals(p.rawY) == false)
                {
                    return false;
                }
                if (calculatedTilt.Equals(p.calculatedTilt) == false)
                {
                    return false;
                }
                if (usingMeasuredTilt.Equals(p.usingMeasuredTilt) == false)
                {
                    return false;
                }
                // Enum Equals compares the underlying values, so two traces match here only if
                // they record the same state.
                if (tiltState.Equals(p.tiltState) == false)
                {
                    return false;
                }
                if (planeTrunnion.Equals(p.planeTrunnion) == false)
                {
                    return false;
                }
                if (planeSighting.Equals(p.planeSighting) == false)
                {
                    return false;
                }
                if (trunnion.Equals(p.trunnion) == false)
                {
                    return false;
                }
                if (sighting.Equals(p.sighting) == false)
                {
                    return false;
                }

                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Nulls are handled first, with object casts so the checks do not recurse into this
        /// operator.
        /// </summary>
        public static bool operator ==(TiltTrace a, TiltTrace b)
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
        /// <summary>
        /// Defined as the negation of ==, so it follows the same null rules.
        /// </summary>
        public static bool operator !=(TiltTrace a, TiltTrace b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The write order here is the binary layout. Inserting, removing or moving a field means
        /// changing ParseBinaryStream in the same way, or every later field will be read from the
        /// wrong place.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {

                rawX.ToBinaryStream(writer);
                rawY.ToBinaryStream(writer);
                calculatedTilt.ToBinaryStream(writer);
                usingMeasuredTilt.ToBinaryStream(writer);
                // tiltState is written with WriteEnum because it is a plain enum and not one of
                // the wrapper types with its own writer.
                CalrivoSerializeRoot.WriteEnum<InternalTiltState>(tiltState, writer);
                planeTrunnion.ToBinaryStream(writer);
                planeSighting.ToBinaryStream(writer);
                trunnion.ToBinaryStream(writer);
                sighting.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Parsed becomes Complete only after all nine reads. On any exception it is set to Failed
        /// and the exception is rethrown; fields read before the failure keep their new values and
        /// the rest stay unchanged.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out rawX);
                Globals.UnPack(reader, out rawY);
                Globals.UnPack(reader, out calculatedTilt);
                Globals.UnPack(reader, out usingMeasuredTilt);
                // The result of ReadEnum is cast back to InternalTiltState before it is stored.
                tiltState = (InternalTiltState)CalrivoSerializeRoot.ReadEnum<InternalTiltState>(reader);
                Globals.UnPack(reader, out planeTrunnion);
                Globals.UnPack(reader, out planeSighting);
                Globals.UnPack(reader, out trunnion);
                Globals.UnPack(reader, out sighting);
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
