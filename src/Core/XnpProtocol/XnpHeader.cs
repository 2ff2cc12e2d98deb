/*
 * Holds one packet header of seven fields and converts it to and from a binary stream. Callers
 * fill it through a constructor or the setters. ToBinaryStream then writes the fields in a fixed
 * order, and ParseBinaryStream reads them back in that same order and records the outcome on the
 * base Parsed property. Equals compares the fields one by one, and the == and != operators route
 * through it.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpProtocol
{
    [Brimeto.Types.Data]
    internal class XnpHeader : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// Sets every numeric field to zero and the type to PackageType.Xnp, so a fresh header has
        /// no null field to serialise.
        /// </summary>
        public XnpHeader() : base ()
        {
CoreVersion = new Brimeto.Types.TU8((byte)0);
Type = PackageType.Xnp;
ToAddress = new Brimeto.Types.TU16((ushort)0);
FromAddress = new Brimeto.Types.TU16((ushort)0);
PackageSize = new Brimeto.Types.TU16((ushort)0);
Counter = new Brimeto.Types.TU16((ushort)0);
Checksum = new Brimeto.Types.TU32((UInt32)0);

        }

        /// <summary>
        /// Stores each argument as given, with no range or null check.
        /// </summary>
        public XnpHeader(Brimeto.Types.TU8 coreVersion, PackageType type, Brimeto.Types.TU16 toAddress, Brimeto.Types.TU16 fromAddress, Brimeto.Types.TU16 packageSize, Brimeto.Types.TU16 counter, Brimeto.Types.TU32 checksum) : base()
        {
            CoreVersion = coreVersion;
            Type = type;
            ToAddress = toAddress;
            FromAddress = fromAddress;
            PackageSize = packageSize;
            Counter = counter;
            Checksum = checksum;
        }
        #endregion

        #region Fields

        private Brimeto.Types.TU8 coreVersion;
        private PackageType type;
        private Brimeto.Types.TU16 toAddress;
        private Brimeto.Types.TU16 fromAddress;
        private Brimeto.Types.TU16 packageSize;
        private Brimeto.Types.TU16 counter;
        private Brimeto.Types.TU32 checksum;
        #endregion

        #region Properties
        public Brimeto.Types.TU8 CoreVersion
        {
            get { return coreVersion; }
            set { coreVersion = value; }
        }

        public PackageType Type
        {
            get { return type; }
            set { type = value; }
        }

        public Brimeto.Types.TU16 ToAddress
        {
            get { return toAddress; }
            set { toAddress = value; }
        }

        public Brimeto.Types.TU16 FromAddress
        {
            get { return fromAddress; }
            set { fromAddress = value; }
        }

        public Brimeto.Types.TU16 PackageSize
        {
            get { return packageSize; }
            set { packageSize = value; }
        }

        public Brimeto.Types.TU16 Counter
        {
            get { return counter; }
            set { counter = value; }
        }

        public Brimeto.Types.TU32 Checksum
        {
            get { return checksum; }
            set { checksum = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This value differs from the TypeId of every other structure in these files, and Type_Id
        /// returns it for each instance.
        /// </summary>
        public const UInt16 TypeId = (UInt16)5299;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// All instances return the same hash, so the hash never disagrees with Equals, even after
        /// a setter changes a field.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// Only an object of exactly this type is compared field by field, and a derived or unrelated type
// falls to base.Equals. For example, two headers that differ only in Counter pass the first five
// checks and return false at the counter check.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(XnpHeader))
{
XnpHeader castObj = (XnpHeader)obj;if (!coreVersion.Equals(castObj.coreVersion))
return false;
if (!type.Equals(castObj.type))
return false;
if (!toAddress.Equals(castObj.toAddress))
return false;
if (!fromAddress.Equals(castObj.fromAddress))
return false;
if (!packageSize.Equals(castObj.packageSize))
return false;
if (!counter.Equals(castObj.counter))
return false;
if (!checksum.Equals(castObj.checksum))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (XnpHeader a, XnpHeader b)
        {    
// Two nulls are equal and a null left side is unequal. A null right side reaches Equals, which
// returns false.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (XnpHeader a, XnpHeader b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
// This order is the wire layout and must match ParseBinaryStream step for step, because swapping
// two writes would shift every later field for the reader.
try
{
coreVersion.ToBinaryStream(writer);
Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum(type, writer);
toAddress.ToBinaryStream(writer);
fromAddress.ToBinaryStream(writer);
packageSize.ToBinaryStream(writer);
counter.ToBinaryStream(writer);
checksum.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
Brimeto.Types.Globals.UnPack(reader, out coreVersion);
type = (PackageType)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<PackageType>(reader);
Brimeto.Types.Globals.UnPack(reader, out toAddress);
Brimeto.Types.Globals.UnPack(reader, out fromAddress);
Brimeto.Types.Globals.UnPack(reader, out packageSize);
Brimeto.Types.Globals.UnPack(reader, out counter);
Brimeto.Types.Globals.UnPack(reader, out checksum);

// This line is reached only when all seven reads succeed.
Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// A failed read marks the header Failed and rethrows, and fields read before the failure keep
// their new values.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
