/*
 * Second tilt debug trace, with TypeId 9475. It carries the compensation state, the status
 * reported to the instrument manager, the internal state machine state, the raw sensor X, Y,
 * status and temperature, a plane-update flag and four angles. Compared with TiltTrace it drops
 * the calculated tilt and the measured-tilt flag and adds the compensation state, both status
 * values, the temperature and the plane flag. Four of the twelve fields are plain enums written
 * with CalrivoSerializeRoot.WriteEnum and read with ReadEnum; the others use their own ToBinaryStream
 * and Globals.UnPack. Writing and parsing follow the same field order, and Equals compares every
 * field.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.IO;

namespace Brimeto.Sally.ImDebug
{
    [Brimeto.Types.Data()]
    class TiltTrace2 : DeviceValueType
    {
        /// <summary>
        /// This is an enum from the InstrumentManager namespace, so it is serialized as an enum and
        /// not through a wrapper.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.State tiltCompensationState;
        private Brimeto.Sally.InstrumentManager.TiltStatus tiltStatusToIm;
        private InternalTiltState tiltStateMachineState;
        private Brimeto.Types.TS32 tiltRawOutputX;
        private Brimeto.Types.TS32 tiltRawOutputY;
        /// <summary>
        /// A status enum from the Tilt namespace. It is a different type from the TiltStatus held
        /// in tiltStatusToIm, even though both default to Ok.
        /// </summary>
        private Brimeto.Sally.Tilt.Status tiltRawOutputStatus;
        private Brimeto.Types.TS8 tiltRawOutputTemperature;
        private Brimeto.Types.TBool updatePlane;
        private Brimeto.Types.TD64 planeTrunnion;
        private Brimeto.Types.TD64 planeSighting;
        private Brimeto.Types.TD64 trunnion;
        private Brimeto.Types.TD64 sighting;
        /// <summary>
        /// Differs from TiltTrace's 9473, so the two layouts carry different identifiers.
        /// </summary>
        public const ushort TypeId = 9475;

        /// <summary>
        /// <para>
        /// Debug message for testing/debugging of tilt.
        /// Create constructor set to default constructor constructs empty data cast variable
        /// </para>
        /// </summary>
        public TiltTrace2()
        {
            // The two state enums start at the default obtained by casting zero, while the two
            // status enums below start at their named Ok members. These need not have the same
            // numeric value.
            tiltCompensationState = (Brimeto.Sally.InstrumentManager.State)0;
            tiltStatusToIm = Brimeto.Sally.InstrumentManager.TiltStatus.Ok;
            tiltStateMachineState = (InternalTiltState)0;
            tiltRawOutputX = new Brimeto.Types.TS32();
            tiltRawOutputY = new Brimeto.Types.TS32();
            tiltRawOutputStatus = Brimeto.Sally.Tilt.Status.Ok;
            tiltRawOutputTemperature = new Brimeto.Types.TS8();
            // The flag and angle fields start as new wrappers, so writing a default trace has a
            // value for every slot.
            updatePlane = new Brimeto.Types.TBool();
            planeTrunnion = new Brimeto.Types.TD64();
            planeSighting = new Brimeto.Types.TD64();
            trunnion = new Brimeto.Types.TD64();
            sighting = new Brimeto.Types.TD64();
        }
        /// <param name="tiltCompensationState">
        /// <para>Currently updated state of the system (measured, plane or instrument sanity).</para>
        /// </param>
        /// <param name="tiltStatusToIm">
        /// <para>The current 'return' state of the tilt compensation. Tilt compensation is robust to certain problems.</para>
        /// </param>
        /// <param name="tiltStateMachineState">
        /// <para>The state of the actually used tilt internal tilt state machine.</para>
        /// </param>
        /// <param name="tiltRawOutputX">
        /// <para>Raw output of the tilt sensor.</para>
        /// </param>
        /// <param name="tiltRawOutputStatus">
        /// <para>The status output of the tilt sensor.</para>
        /// </param>
        /// <param name="tiltRawOutputTemperature">
        /// <para>Temperature of tilt sensor output.</para>
        /// </param>
        /// <param name="updatePlane">
        /// <para>Set if a new current plane has been set (from plane iterations).</para>
        /// </param>
        /// <param name="planeTrunnion">
        /// <para>Normal case only used for plane algo testing and debugging.</para>
        /// </param>
        /// <param name="trunnion">
        /// <para>Calculated bias/reverse-tilt angles applied to the measurements.</para>
        /// </param>
        public TiltTrace2(Brimeto.Sally.InstrumentManager.State tiltCompensationState, Brimeto.Sally.InstrumentManager.TiltStatus tiltStatusToIm, InternalTiltState tiltStateMachineState, Brimeto.Types.TS32 tiltRawOutputX, Brimeto.Types.TS32 tiltRawOutputY, Brimeto.Sally.Tilt.Status tiltRawOutputStatus, Brimeto.Types.TS8 tiltRawOutputTemperature, Brimeto.Types.TBool updatePlane, Brimeto.Types.TD64 planeTrunnion, Brimeto.Types.TD64 planeSighting, Brimeto.Types.TD64 trunnion, Brimeto.Types.TD64 sighting)
        {
            this.tiltCompensationState = tiltCompensationState;
            this.tiltStatusToIm = tiltStatusToIm;
            this.tiltStateMachineState = tiltStateMachineState;
            this.tiltRawOutputX = tiltRawOutputX;
            this.tiltRawOutputY = tiltRawOutputY;
            this.tiltRawOutputStatus = tiltRawOutputStatus;
            this.tiltRawOutputTemperature = tiltRawOutputTemperature;
            this.updatePlane = updatePlane;
            this.planeTrunnion = planeTrunnion;
            this.planeSighting = planeSighting;
            this.trunnion = trunnion;
            this.sighting = sighting;
        }

        /// <summary>
        /// <para>Currently updated state of the system (measured, plane or instrument sanity).</para>
        /// </summary>
        public Brimeto.Sally.InstrumentManager.State TiltCompensationState
        {
            get { return tiltCompensationState; }
            set { tiltCompensationState = value; }
        }
        /// <summary>
        /// <para>The current 'return' state of the tilt compensation. Tilt compensation is robust to certain problems.</para>
        /// </summary>
        public Brimeto.Sally.InstrumentManager.TiltStatus TiltStatusToIm
        {
            get { return tiltStatusToIm; }
            set { tiltStatusToIm = value; }
        }
        /// <summary>
        /// <para>The state of the actually used tilt internal tilt state machine.</para>
        /// </summary>
        public InternalTiltState TiltStateMachineState
        {
            get { return tiltStateMachineState; }
            set { tiltStateMachineState = value; }
        }
        /// <summary>
        /// <para>Raw output of the tilt sensor.</para>
        /// </summary>
        public Brimeto.Types.TS32 TiltRawOutputX
        {
            get { return tiltRawOutputX; }
            set { tiltRawOutputX = value; }
        }
        /// <summary>
        /// <para>Raw output of the tilt sensor.</para>
        /// </summary>
        public Brimeto.Types.TS32 TiltRawOutputY
        {
            get { return tiltRawOutputY; }
            set { tiltRawOutputY = value; }
        }
        /// <summary>
        /// <para>The status output of the tilt sensor.</para>
        /// </summary>
        public Brimeto.Sally.Tilt.Status TiltRawOutputStatus
        {
            get { return tiltRawOutputStatus; }
            set { tiltRawOutputStatus = value; }
        }
        /// <summary>
        /// <para>Temperature of tilt sensor output.</para>
        /// </summary>
        public Brimeto.Types.TS8 TiltRawOutputTemperature
        {
            get { return tiltRawOutputTemperature; }
            set { tiltRawOutputTemperature = value; }
        }
        /// <summary>
        /// <para>Set if a new current plane has been set (from plane iterations).</para>
        /// </summary>
        public Brimeto.Types.TBool UpdatePlane
        {
            get { return updatePlane; }
            set { updatePlane = value; }
        }
        /// <summary>
        /// <para>Normal case only used for plane algo testing and debugging.</para>
        /// </summary>
        public Brimeto.Types.TD64 PlaneTrunnion
        {
            get { return planeTrunnion; }
            set { planeTrunnion = value; }
        }
        /// <summary>
        /// <para>Normal case only used for plane algo testing and debugging.</para>
        /// </summary>
        public Brimeto.Types.TD64 PlaneSighting
        {
            get { return planeSighting; }
            set { planeSighting = value; }
        }
        /// <summary>
        /// <para>Calculated bias/reverse-tilt angles applied to the measurements.</para>
        /// </summary>
        public Brimeto.Types.TD64 Trunnion
        {
            get { return trunnion; }
            set { trunnion = value; }
        }
        /// <summary>
        /// <para>Calculated bias/reverse-tilt angles applied to the measurements.</para>
        /// </summary>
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
        /// A constant hash stays consistent with Equals across all twelve fields.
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

            // Only an exact TiltTrace2 is compared field by field. A TiltTrace, or any other type,
            // goes to the base comparison instead.
            if (obj.GetType() == typeof(TiltTrace2))
            {
                TiltTrace2 p = (TiltTrace2)obj;


                // The three leading enums are compared by value, and a difference in any of them
                // ends the comparison at once.
                if (tiltCompensationState.Equals(p.tiltCompensationState) == false)
                {
                    return false;
                }
                if (tiltStatusToIm.Equals(p.tiltStatusToIm) == false)
                {
                    return false;
                }
                if (tiltStateMachineState.Equals(p.tiltStateMachineState) == false)
                {
                    return false;
                }
                if (tiltRawOutputX.Equals(p.tiltRawOutputX) == false)
                {
                    return false;
                }
                if (tiltRawOutputY.Equals(p.tiltRawOutputY) == false)
                {
                    return false;
                }
                // The raw status is checked between the raw coordinates and the temperature, which
                // matches its place in the layout.
                if (tiltRawOutputStatus.Equals(p.tiltRawOutputStatus) == false)
                {
                    return false;
                }
                if (tiltRawOutputTemperature.Equals(p.tiltRawOutputTemperature) == false)
                {
                    return false;
                }
                // The plane flag is compared like any other field, so a trace with it set differs
                // from an otherwise identical trace without it.
                if (updatePlane.Equals(p.updatePlane) == false)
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

                // Reached only when all twelve fields have matched.
                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Nulls are handled with object casts so this operator is not called again from inside
        /// itself. Two nulls are equal and a single null is not.
        /// </summary>
        public static bool operator ==(TiltTrace2 a, TiltTrace2 b)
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
        /// Defined as the negation of ==, so it keeps the same null rules.
        /// </summary>
        public static bool operator !=(TiltTrace2 a, TiltTrace2 b)
        {
            return !(a == b);
        }

        /// <summary>
        /// This order is the binary layout: three enums, X and Y, the raw status enum, the
        /// temperature, the plane flag, then planeTrunnion, planeSighting, trunnion and sighting.
        /// Moving any entry without making the same change in ParseBinaryStream shifts every field
        /// after it.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {

                // Each enum goes through WriteEnum with its enum type given explicitly.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.State>(tiltCompensationState, writer);
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.TiltStatus>(tiltStatusToIm, writer);
                CalrivoSerializeRoot.WriteEnum<InternalTiltState>(tiltStateMachineState, writer);
                tiltRawOutputX.ToBinaryStream(writer);
                tiltRawOutputY.ToBinaryStream(writer);
                // The raw status sits between the raw coordinates and the temperature, so it is
                // written here rather than grouped with the enums at the start.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.Tilt.Status>(tiltRawOutputStatus, writer);
                tiltRawOutputTemperature.ToBinaryStream(writer);
                // The flag is written before the four angles, and the parse reads it back in the
                // same position.
                updatePlane.ToBinaryStream(writer);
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
        /// Reads the layout written by ToBinaryStream. Parsed is set to Complete only after
        /// sighting, the last field, has been read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each ReadEnum result is cast to its field's enum type before it is stored.
                tiltCompensationState = (Brimeto.Sally.InstrumentManager.State)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.State>(reader);
                tiltStatusToIm = (Brimeto.Sally.InstrumentManager.TiltStatus)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.TiltStatus>(reader);
                tiltStateMachineState = (InternalTiltState)CalrivoSerializeRoot.ReadEnum<InternalTiltState>(reader);
                Globals.UnPack(reader, out tiltRawOutputX);
                Globals.UnPack(reader, out tiltRawOutputY);
                tiltRawOutputStatus = (Brimeto.Sally.Tilt.Status)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.Tilt.Status>(reader);
                // The temperature is a TS8 wrapper, so it is unpacked like the coordinates and not
                // as an enum.
                Globals.UnPack(reader, out tiltRawOutputTemperature);
                Globals.UnPack(reader, out updatePlane);
                Globals.UnPack(reader, out planeTrunnion);
                Globals.UnPack(reader, out planeSighting);
                Globals.UnPack(reader, out trunnion);
                Globals.UnPack(reader, out sighting);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // On a failed read, the fields already parsed keep their new values and the rest
                // keep what they held before. The exception is rethrown after Parsed is marked
                // Failed.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
