/*
 * Records one firmware part by name, numeric part id and version number, and reads or writes it as
 * a binary stream. The fields travel in the order name, id, version, and ParseBinaryStream must
 * keep that order and reports the outcome through the base Parsed property. Equals compares name,
 * id and version in turn.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpInternal
{
    [Brimeto.Types.Data]
    internal class FirmwarePart : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// Each field gets a parameterless instance, so none is null.
        /// </summary>
        public FirmwarePart() : base ()
        {
Name = new Brimeto.Types.TStringA();
PartId = new Brimeto.Types.TU32();
Version = new Brimeto.Core.CommonTypes.VersionNumber();

        }

        public FirmwarePart(Brimeto.Types.TStringA name, Brimeto.Types.TU32 partId, Brimeto.Core.CommonTypes.VersionNumber version) : base()
        {
            Name = name;
            PartId = partId;
            Version = version;
        }
        #endregion

        #region Fields

        private Brimeto.Types.TStringA name;
        private Brimeto.Types.TU32 partId;
        private Brimeto.Core.CommonTypes.VersionNumber version;
        #endregion

        #region Properties
        public Brimeto.Types.TStringA Name
        {
            get { return name; }
            set { name = value; }
        }

        public Brimeto.Types.TU32 PartId
        {
            get { return partId; }
            set { partId = value; }
        }

        public Brimeto.Core.CommonTypes.VersionNumber Version
        {
            get { return version; }
            set { version = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This TypeId is distinct from the other structures in these files.
        /// </summary>
        public const UInt16 TypeId = (UInt16)258;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// Returning one constant for every instance keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// Only an exact FirmwarePart is compared field by field. For example, parts with equal names but
// different ids return false at the id check without comparing versions.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(FirmwarePart))
{
FirmwarePart castObj = (FirmwarePart)obj;if (!name.Equals(castObj.name))
return false;
if (!partId.Equals(castObj.partId))
return false;
if (!version.Equals(castObj.version))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (FirmwarePart a, FirmwarePart b)
        {    
// Two nulls are equal, and a null left side alone is unequal.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (FirmwarePart a, FirmwarePart b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
try
{
// The write order is name, id, version, matching the reads below.
name.ToBinaryStream(writer);
partId.ToBinaryStream(writer);
version.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
Brimeto.Types.Globals.UnPack(reader, out name);
Brimeto.Types.Globals.UnPack(reader, out partId);
Brimeto.Types.Globals.UnPack(reader, out version);

Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// Any read failure marks the part Failed and rethrows.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
