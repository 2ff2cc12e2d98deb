/*
 * Describes a protocol version as a type tag text and a numeric id, with binary serialisation of
 * both. The tag is written first and the number second, and parsing reads them in the same order
 * and sets the base Parsed status to Complete or Failed. Equals compares both fields, and the ==
 * and != operators reuse it.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpProtocol
{
    [Brimeto.Types.Data]
    internal class ProtocolVersion : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// Parameterless instances fill both fields, so serialising a new object meets no null
        /// field.
        /// </summary>
        public ProtocolVersion() : base ()
        {
VersionTypeTag = new Brimeto.Types.TStringA();
VersionNumberId = new Brimeto.Types.TU16();

        }

        public ProtocolVersion(Brimeto.Types.TStringA versionTypeTag, Brimeto.Types.TU16 versionNumberId) : base()
        {
            VersionTypeTag = versionTypeTag;
            VersionNumberId = versionNumberId;
        }
        #endregion

        #region Fields

        private Brimeto.Types.TStringA versionTypeTag;
        private Brimeto.Types.TU16 versionNumberId;
        #endregion

        #region Properties
        public Brimeto.Types.TStringA VersionTypeTag
        {
            get { return versionTypeTag; }
            set { versionTypeTag = value; }
        }

        public Brimeto.Types.TU16 VersionNumberId
        {
            get { return versionNumberId; }
            set { versionNumberId = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This TypeId is unique among the structures in these files.
        /// </summary>
        public const UInt16 TypeId = (UInt16)45267;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// Every instance hashes alike, so equal objects always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// The type check is exact. Two versions with the same tag but different ids fail at the second
// comparison.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(ProtocolVersion))
{
ProtocolVersion castObj = (ProtocolVersion)obj;if (!versionTypeTag.Equals(castObj.versionTypeTag))
return false;
if (!versionNumberId.Equals(castObj.versionNumberId))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (ProtocolVersion a, ProtocolVersion b)
        {    
// Null against null is equal and null on the left alone is unequal.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (ProtocolVersion a, ProtocolVersion b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
try
{
// The tag goes before the id, and swapping these writes would break the reads in
// ParseBinaryStream.
versionTypeTag.ToBinaryStream(writer);
versionNumberId.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
Brimeto.Types.Globals.UnPack(reader, out versionTypeTag);
Brimeto.Types.Globals.UnPack(reader, out versionNumberId);

Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// A failed read marks the object Failed and rethrows.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
