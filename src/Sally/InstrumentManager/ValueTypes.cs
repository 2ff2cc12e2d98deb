/*
 * Defines record types that each hold a few instrument readings or settings, compare themselves
 * field by field, and write themselves to a BinaryWriter and read themselves back from a
 * BinaryReader. Each ToBinaryStream writes its fields in a fixed order, and the matching
 * ParseBinaryStream reads them back in that same order, so the two methods of a type must always
 * change together. Enum fields go through CalrivoSerializeRoot.WriteEnum and ReadEnum; other
 * fields write themselves, and Globals.UnPack fills them on the way back in. MeasureData and
 * TrackingData embed DistData, AngleData and TiltData, and MeasureData also embeds StdDev, so
 * their byte layout is their own leading fields followed by the layouts of those records. Each
 * parse sets the inherited Parsed flag to Complete once every field is read, or to Failed when any
 * read throws.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;
using Brimeto.Sally.SurveyingCommon;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// Holds a status and two TD64 angle values, h then v; that field order is also the order of
    /// the bytes.
    /// </summary>
    [Data]
    class AngleData : DeviceValueType
    {
        private AngleStatus status;
        private TD64 h;
        private TD64 v;

        /// <summary>
        /// Fixed identifier reported through Type_Id; ToBinaryStream writes no identifier, so this
        /// value is not part of the bytes written below.
        /// </summary>
        public const ushort TypeId = 16198;

        /// <summary>
        /// A default instance starts with Ok status and newly constructed TD64 values, so Equals
        /// and ToBinaryStream can be called on it before any parse.
        /// </summary>
        public AngleData()
        {
            status = AngleStatus.Ok;
            h = new Brimeto.Types.TD64();
            v = new Brimeto.Types.TD64();
        }

        /// <summary>
        /// Stores the given values without checks; Equals and ToBinaryStream later call methods on
        /// h and v, so both are expected to be set.
        /// </summary>
        public AngleData(AngleStatus status, TD64 h, TD64 v)
        {
            this.status = status;
            this.h = h;
            this.v = v;
        }


        public AngleStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public TD64 H
        {
            get { return h; }
            set { h = value; }
        }
        public TD64 V
        {
            get { return v; }
            set { v = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Every instance returns the same hash, so two instances that Equals reports equal
            // always share a hash code, even after the setters change their fields.
            return 0;
        }

        public override bool Equals(Object obj)
        {
            // Only an object of exactly the AngleData type is compared field by field; a derived
            // type or any other type falls through to the base comparison, and null is never
            // equal.
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(AngleData))
            {
                AngleData a = (AngleData)obj;

                // Status, h and v are compared in turn, and the first mismatch ends the check; all
                // three must match for the result to be true.
                if (!status.Equals(a.status)) {
                    return false;
                }
                if (!h.Equals(a.h)) {
                    return false;
                }
                if (!v.Equals(a.v)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(AngleData a, AngleData b)
        {
            // Casting to object makes these null tests plain reference checks; without the cast
            // they would call this operator again and recurse.
            if (((object)a) is null && ((object)b) is null) return true;
            // With a null and b not null the result is false; with a set and b null, a.Equals(b)
            // returns false through its null check.
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(AngleData a, AngleData b)

        {
            // Defined through == so the two operators can never disagree.
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The status goes first and the two angles follow; ParseBinaryStream reads back in
                // exactly this order.
                CalrivoSerializeRoot.WriteEnum(status, writer);
                h.ToBinaryStream(writer);
                v.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // The exception is rethrown with its original stack; unlike parsing, writing
                // leaves Parsed unchanged.
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Fields are assigned as they are read, so if a later read throws, status and any
                // angle already read keep their new values while Parsed records Failed.
                status = (AngleStatus)CalrivoSerializeRoot.ReadEnum<AngleStatus>(reader);
                Globals.UnPack<TD64>(reader, out h);
                Globals.UnPack<TD64>(reader, out v);
                // Complete is set only after the last field has been read.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The failure is recorded on the instance, and the exception still reaches the
                // caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Holds a status and one TU32 slope distance, written in that order.
    /// </summary>
    [Data]
    class DistData : DeviceValueType
    {
        private DistStatus status;
        private TU32 slopeDistance;

        public const ushort TypeId = 43412;

        public DistData()
        {
            // Defaults mirror AngleData: Ok status and a newly constructed value, so a default
            // instance can be compared and written at once.
            status = DistStatus.Ok;
            slopeDistance = new TU32();
        }

        public DistData(DistStatus status, TU32 slopeDistance)
        {
            this.status = status;
            this.slopeDistance = slopeDistance;
        }

        public DistStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public TU32 SlopeDistance
        {
            get { return slopeDistance; }
            set { slopeDistance = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(DistData))
            {
                DistData a = (DistData)obj;

                // Both fields must match; for example, two records with Ok status but different
                // slope distances are unequal.
                if (!status.Equals(a.status)) {
                    return false;
                }
                if (!slopeDistance.Equals(a.slopeDistance)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(DistData a, DistData b)
        {
            // Two null references are equal; a null on one side only is unequal.
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(DistData a, DistData b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The status is written before the distance; ParseBinaryStream reads them back in
                // this order, and the two methods must stay in step.
                CalrivoSerializeRoot.WriteEnum(status, writer);
                slopeDistance.ToBinaryStream(writer);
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
                // If the distance read throws, the newly read status stays in place and Parsed is
                // set to Failed before the exception is rethrown.
                status = (DistStatus)CalrivoSerializeRoot.ReadEnum<DistStatus>(reader);
                Globals.UnPack<TU32>(reader, out slopeDistance);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Holds a tilt status, trunnion and sighting TD64 values, and a compensation State; the two
    /// enum fields sit on either side of the two TD64 values in the byte layout.
    /// </summary>
    [Data]
    class TiltData : DeviceValueType
    {
        private TiltStatus status;
        private TD64 trunnion;
        private TD64 sighting;
        private State tiltCompensationState;

        public const ushort TypeId = 29631;

        public TiltData()
        {
            status = TiltStatus.Ok;
            trunnion = new TD64();
            sighting = new TD64();
            // The compensation state defaults to On, the instrument's normal state.
            tiltCompensationState = State.On;
        }

        public TiltData(TiltStatus status, TD64 trunnion, TD64 sighting, State tiltCompensationState)
        {
            this.status = status;
            this.trunnion = trunnion;
            this.sighting = sighting;
            this.tiltCompensationState = tiltCompensationState;
        }

        public TiltStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public TD64 Trunnion
        {
            get { return trunnion; }
            set { trunnion = value; }
        }
        public TD64 Sighting
        {
            get { return sighting; }
            set { sighting = value; }
        }
        public State TiltCompensationState
        {
            get { return tiltCompensationState; }
            set { tiltCompensationState = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(TiltData))
            {
                TiltData a = (TiltData)obj;

                // All four fields take part, and a difference in any one of them makes the records
                // unequal.
                if (!status.Equals(a.status)) {
                    return false;
                }
                if (!trunnion.Equals(a.trunnion)) {
                    return false;
                }
                if (!sighting.Equals(a.sighting)) {
                    return false;
                }
                // The compensation state is compared last, so two records that differ only in it
                // are still unequal.
                if (!tiltCompensationState.Equals(a.tiltCompensationState)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(TiltData a, TiltData b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(TiltData a, TiltData b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Layout: status enum, trunnion, sighting, then the compensation-state enum; the
                // parse below mirrors these four steps.
                CalrivoSerializeRoot.WriteEnum(status, writer);
                trunnion.ToBinaryStream(writer);
                sighting.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(tiltCompensationState, writer);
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
                status = (TiltStatus)CalrivoSerializeRoot.ReadEnum<TiltStatus>(reader);
                Globals.UnPack<TD64>(reader, out trunnion);
                Globals.UnPack<TD64>(reader, out sighting);
                // The second enum is read last, after both TD64 values, which is where
                // ToBinaryStream wrote it.
                tiltCompensationState = (State)CalrivoSerializeRoot.ReadEnum<State>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any of the four reads can fail, and every field read before that point keeps its
                // new value.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Holds two TD64 values, distance then across, with no status field; its bytes are just the
    /// two values one after the other.
    /// </summary>
    [Data]
    class StdDev : DeviceValueType
    {
        private TD64 distance;
        private TD64 across;

        public const ushort TypeId = 11105;

        public StdDev()
        {
            // Both values are constructed up front so a default instance never holds unset fields.
            distance = new Brimeto.Types.TD64();
            across = new Brimeto.Types.TD64();
        }

        public StdDev(TD64 distance, TD64 across)
        {
            this.distance = distance;
            this.across = across;
        }


        public TD64 Distance
        {
            get { return distance; }
            set { distance = value; }
        }
        public TD64 Across
        {
            get { return across; }
            set { across = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(StdDev))
            {
                StdDev a = (StdDev)obj;

                // Unlike the types that carry a status, equality here rests on the two values
                // alone.
                if (!distance.Equals(a.distance)) {
                    return false;
                }
                if (!across.Equals(a.across)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(StdDev a, StdDev b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(StdDev a, StdDev b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // No enum is written first, so the first bytes belong to distance.
                distance.ToBinaryStream(writer);
                across.ToBinaryStream(writer);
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
                // Distance is read before across, matching the write order; swapping these lines
                // would exchange the two values without any error.
                Globals.UnPack<TD64>(reader, out distance);
                Globals.UnPack<TD64>(reader, out across);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception )
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Combines a status, counter, sync time and lock status with one DistData, AngleData, TiltData
    /// and StdDev each; the nested records are held by reference and written inline after the
    /// leading fields.
    /// </summary>
    [Data]
    class MeasureData : DeviceValueType
    {
        private MeasureStatus status;
        private TU32 counter;
        private TSyncTime time;
        private LockStatus lockStatus;
        private DistData distData;
        private AngleData angleData;
        private TiltData tiltData;
        private StdDev stdDev;

        public const ushort TypeId = 8523;

        public MeasureData()
        {
            status = MeasureStatus.Ok;
            counter = new Brimeto.Types.TU32();
            time = new TSyncTime();
            // The lock status defaults to Locked, and each nested record is created with its own
            // defaults, so no field of a default instance is null.
            lockStatus = LockStatus.Locked;
            distData = new DistData();
            angleData = new AngleData();
            tiltData = new TiltData();
            stdDev = new StdDev();
        }

        /// <summary>
        /// The nested records are stored as given, not copied, so later changes made through their
        /// setters show up in this record; they must be non-null because Equals and ToBinaryStream
        /// call methods on them.
        /// </summary>
        public MeasureData(MeasureStatus status, TU32 counter, TSyncTime time, LockStatus lockStatus, DistData distData, AngleData angleData, TiltData tiltData, StdDev stdDev)
        {
            this.status = status;
            this.counter = counter;
            this.time = time;
            this.lockStatus = lockStatus;
            this.distData = distData;
            this.angleData = angleData;
            this.tiltData = tiltData;
            this.stdDev = stdDev;
        }

        public MeasureStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public TU32 Counter
        {
            get { return counter; }
            set { counter = value; }
        }
        public TSyncTime Time
        {
            get { return time; }
            set { time = value; }
        }
        public LockStatus LockStatus
        {
            get { return lockStatus; }
            set { lockStatus = value; }
        }
        public DistData DistData
        {
            get { return distData; }
            set { distData = value; }
        }
        public AngleData AngleData
        {
            get { return angleData; }
            set { angleData = value; }
        }
        public TiltData TiltData
        {
            get { return tiltData; }
            set { tiltData = value; }
        }
        public StdDev StdDev
        {
            get { return stdDev; }
            set { stdDev = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(MeasureData))
            {
                MeasureData a = (MeasureData)obj;

                // The leading fields are checked first, then each nested record in turn.
                if (!status.Equals(a.status)) {
                    return false;
                }
                if (!counter.Equals(a.counter)) {
                    return false;
                }
                if (!time.Equals(a.time)) {
                    return false;
                }
                if (!lockStatus.Equals(a.lockStatus)) {
                    return false;
                }
                // Nested records compare through their own Equals, so, for example, two
                // measurements that differ only in DistData.SlopeDistance are unequal.
                if (!distData.Equals(a.distData)) {
                    return false;
                }
                if (!angleData.Equals(a.angleData)) {
                    return false;
                }
                if (!tiltData.Equals(a.tiltData)) {
                    return false;
                }
                if (!stdDev.Equals(a.stdDev)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(MeasureData a, MeasureData b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(MeasureData a, MeasureData b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Layout: status enum, counter, time, lock status enum, then the distance, angle,
                // tilt and standard-deviation records, each writing its own fields in its own
                // order.
                CalrivoSerializeRoot.WriteEnum(status, writer);
                counter.ToBinaryStream(writer);
                time.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(lockStatus, writer);
                distData.ToBinaryStream(writer);
                angleData.ToBinaryStream(writer);
                tiltData.ToBinaryStream(writer);
                stdDev.ToBinaryStream(writer);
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
                // Each step starts where the previous one stopped in the reader, so one step out
                // of order shifts every field after it.
                status = (MeasureStatus)CalrivoSerializeRoot.ReadEnum<MeasureStatus>(reader);
                Globals.UnPack<TU32>(reader, out counter);
                Globals.UnPack<TSyncTime>(reader, out time);
                lockStatus = (LockStatus)CalrivoSerializeRoot.ReadEnum<LockStatus>(reader);
                // Globals.UnPack assigns each nested record through the out parameter, replacing
                // the reference this record held before.
                Globals.UnPack<DistData>(reader, out distData);
                Globals.UnPack<AngleData>(reader, out angleData);
                Globals.UnPack<TiltData>(reader, out tiltData);
                Globals.UnPack<StdDev>(reader, out stdDev);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception )
            {
                // A failure inside a nested record also marks this outer record as Failed before
                // the exception is rethrown.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Same layout as MeasureData without the leading status and the trailing StdDev: counter,
    /// time, lock status, then the distance, angle and tilt records.
    /// </summary>
    [Data]
    class TrackingData : DeviceValueType
    {
        private TU32 counter;
        private TSyncTime time;
        private LockStatus lockStatus;
        private DistData distData;
        private AngleData angleData;
        private TiltData tiltData;

        public const ushort TypeId = 61819;

        public TrackingData()
        {
            counter = new Brimeto.Types.TU32();
            time = new TSyncTime();
            // The lock status defaults to Locked, as in MeasureData.
            lockStatus = LockStatus.Locked;
            distData = new DistData();
            angleData = new AngleData();
            tiltData = new TiltData();
        }

        /// <summary>
        /// Nested records are stored by reference, so changes made to them later are visible here;
        /// they must be non-null for Equals and ToBinaryStream.
        /// </summary>
        public TrackingData(TU32 counter, TSyncTime time, LockStatus lockStatus, DistData distData, AngleData angleData, TiltData tiltData)
        {
            this.counter = counter;
            this.time = time;
            this.lockStatus = lockStatus;
            this.distData = distData;
            this.angleData = angleData;
            this.tiltData = tiltData;
        }

        public TU32 Counter
        {
            get { return counter; }
            set { counter = value; }
        }
        public TSyncTime Time
        {
            get { return time; }
            set { time = value; }
        }
        public LockStatus LockStatus
        {
            get { return lockStatus; }
            set { lockStatus = value; }
        }
        public DistData DistData
        {
            get { return distData; }
            set { distData = value; }
        }
        public AngleData AngleData
        {
            get { return angleData; }
            set { angleData = value; }
        }
        public TiltData TiltData
        {
            get { return tiltData; }
            set { tiltData = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(TrackingData))
            {
                TrackingData a = (TrackingData)obj;

                // Same field-by-field order as the write, and the first mismatch returns false.
                if (!counter.Equals(a.counter)) {
                    return false;
                }
                if (!time.Equals(a.time)) {
                    return false;
                }
                if (!lockStatus.Equals(a.lockStatus)) {
                    return false;
                }
                if (!distData.Equals(a.distData)) {
                    return false;
                }
                if (!angleData.Equals(a.angleData)) {
                    return false;
                }
                if (!tiltData.Equals(a.tiltData)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(TrackingData a, TrackingData b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(TrackingData a, TrackingData b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The counter comes first here, so the bytes begin with TU32 data rather than with
                // an enum as in MeasureData.
                counter.ToBinaryStream(writer);
                time.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(lockStatus, writer);
                distData.ToBinaryStream(writer);
                angleData.ToBinaryStream(writer);
                tiltData.ToBinaryStream(writer);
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
                // Reads mirror the write order; a TrackingData payload cannot be read as
                // MeasureData, because that parse expects a status enum first.
                Globals.UnPack<TU32>(reader, out counter);
                Globals.UnPack<TSyncTime>(reader, out time);
                lockStatus = (LockStatus)CalrivoSerializeRoot.ReadEnum<LockStatus>(reader);
                Globals.UnPack<DistData>(reader, out distData);
                Globals.UnPack<AngleData>(reader, out angleData);
                Globals.UnPack<TiltData>(reader, out tiltData);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception )
            {
                // Fields already read keep their new values when a later read throws.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Carries a single LockMode setting and is written as that one enum.
    /// </summary>
    [Data]
    class PrismTarget : DeviceValueType
    {
        private LockMode lockMode;

        public const ushort TypeId = 57352;

        public PrismTarget()
        {
            // Defaults to LockMode.Off.
            lockMode = LockMode.Off;
        }

        public PrismTarget(LockMode lockMode)
        {
            this.lockMode = lockMode;
        }


        public LockMode LockMode
        {
            get { return lockMode; }
            set { lockMode = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(PrismTarget))
            {
                PrismTarget a = (PrismTarget)obj;

                // Equality depends on the one lock mode alone.
                if (!lockMode.Equals(a.lockMode)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(PrismTarget a, PrismTarget b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(PrismTarget a, PrismTarget b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole payload is this one enum.
                CalrivoSerializeRoot.WriteEnum(lockMode, writer);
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
                // The parse is a single enum read, so Parsed becomes Complete exactly when
                // ReadEnum returns.
                lockMode = (LockMode)CalrivoSerializeRoot.ReadEnum<LockMode>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Carries a single LaserPointer setting, defaulting to Off, and is written as that one enum.
    /// </summary>
    [Data]
    class DrTarget : DeviceValueType
    {
        private LaserPointer laserPointer;

        public const ushort TypeId = 5326;

        public DrTarget()
        {
            laserPointer = LaserPointer.Off;
        }

        public DrTarget(LaserPointer laserPointer)
        {
            this.laserPointer = laserPointer;
        }


        public LaserPointer LaserPointer
        {
            get { return laserPointer; }
            set { laserPointer = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(DrTarget))
            {
                DrTarget a = (DrTarget)obj;

                // Equality depends on the laser-pointer setting alone.
                if (!laserPointer.Equals(a.laserPointer)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(DrTarget a, DrTarget b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            // For example, x == null with x set gives false, because x.Equals(null) returns false.
            return a.Equals(b);
        }

        public static bool operator !=(DrTarget a, DrTarget b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Write and read are each a single enum step, so they stay symmetric.
                CalrivoSerializeRoot.WriteEnum(laserPointer, writer);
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
                // If ReadEnum throws, laserPointer keeps its previous value and Parsed is set to
                // Failed.
                laserPointer = (LaserPointer)CalrivoSerializeRoot.ReadEnum<LaserPointer>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Holds two TD64 angles, ha then va, with no status; unlike AngleData, it writes no enum
    /// before them.
    /// </summary>
    [Data]
    class SphericalAngle : DeviceValueType
    {
        private TD64 ha;
        private TD64 va;

        public const ushort TypeId = 3585;

        public SphericalAngle()
        {
            // Both angles start as newly constructed TD64 values.
            ha = new Brimeto.Types.TD64();
            va = new Brimeto.Types.TD64();
        }

        public SphericalAngle(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }


        public TD64 Ha
        {
            get { return ha; }
            set { ha = value; }
        }
        public TD64 Va
        {
            get { return va; }
            set { va = value; }
        }
        public override UInt16 Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;
            else if (obj.GetType() == typeof(SphericalAngle))
            {
                SphericalAngle a = (SphericalAngle)obj;

                // Both angles must match, ha first and then va.
                if (!ha.Equals(a.ha)) {
                    return false;
                }
                if (!va.Equals(a.va)) {
                    return false;
                }
                return true;
             }
             else
                 return base.Equals(obj);
          }

        public static bool operator ==(SphericalAngle a, SphericalAngle b)
        {
            if (((object)a) is null && ((object)b) is null) return true;
            if (((object)a) is null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(SphericalAngle a, SphericalAngle b)

        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Layout: ha, then va, with nothing in between.
                ha.ToBinaryStream(writer);
                va.ToBinaryStream(writer);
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
                // Read in the same order as written; reversing these lines would swap the angles
                // without any error.
                Globals.UnPack<TD64>(reader, out ha);
                Globals.UnPack<TD64>(reader, out va);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception )
            {
                // A failed va read leaves the newly read ha in place.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
