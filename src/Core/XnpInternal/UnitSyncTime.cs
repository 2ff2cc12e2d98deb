/*
 * Couples a unit's synchronised time with a sync status and a unit description, and streams all
 * three in binary. The time is written first, the status enum goes through WriteEnum, and the
 * description comes last. ParseBinaryStream reads them back in the same sequence and sets the base
 * Parsed status. Equals compares the three fields in that order.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpInternal
{
    [Brimeto.Types.Data]
    internal class UnitSyncTime : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// Defaults give a new time object, status Off and an empty-constructed description.
        /// </summary>
        public UnitSyncTime() : base ()
        {
Time = new Brimeto.Core.CommonTypes.TSyncTime();
Status = SyncStatus.Off;
UnitDescription = new Brimeto.Types.TStringA();

        }

        public UnitSyncTime(Brimeto.Core.CommonTypes.TSyncTime time, SyncStatus status, Brimeto.Types.TStringA unitDescription) : base()
        {
            Time = time;
            Status = status;
            UnitDescription = unitDescription;
        }
        #endregion

        #region Fields

        private Brimeto.Core.CommonTypes.TSyncTime time;
        private SyncStatus status;
        private Brimeto.Types.TStringA unitDescription;
        #endregion

        #region Properties
        public Brimeto.Core.CommonTypes.TSyncTime Time
        {
            get { return time; }
            set { time = value; }
        }

        public SyncStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public Brimeto.Types.TStringA UnitDescription
        {
            get { return unitDescription; }
            set { unitDescription = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This TypeId is distinct from the other structures here.
        /// </summary>
        public const UInt16 TypeId = (UInt16)257;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// The constant hash is shared by all instances and stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// Only an exact UnitSyncTime is compared by fields. A match in time but not in status returns
// false at the second check.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(UnitSyncTime))
{
UnitSyncTime castObj = (UnitSyncTime)obj;if (!time.Equals(castObj.time))
return false;
if (!status.Equals(castObj.status))
return false;
if (!unitDescription.Equals(castObj.unitDescription))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (UnitSyncTime a, UnitSyncTime b)
        {    
// Both null is equal, and a null left side alone is unequal.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (UnitSyncTime a, UnitSyncTime b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
try
{
// The status enum sits between two serialisable objects, so its position must match the ReadEnum
// call in ParseBinaryStream.
time.ToBinaryStream(writer);
Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum(status, writer);
unitDescription.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
Brimeto.Types.Globals.UnPack(reader, out time);
status = (SyncStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<SyncStatus>(reader);
Brimeto.Types.Globals.UnPack(reader, out unitDescription);

Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// On failure Parsed is set to Failed and the exception is rethrown, and fields read so far keep
// their new values.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
