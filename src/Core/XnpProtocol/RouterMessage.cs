/*
 * Represents a router message of three fields (a package id enum, an address and a sub-address)
 * with binary read and write. ToBinaryStream emits them in that order and ParseBinaryStream
 * consumes them in the same order, setting the base Parsed status. Equals and the operators
 * compare the three fields.
 */
using System;
using System.IO;

namespace Brimeto.Core.XnpProtocol
{
    [Brimeto.Types.Data]
    internal class RouterMessage : Brimeto.Types.Devices.DeviceValueType
    {
        #region Constructors

        /// <summary>
        /// The package id starts at None and both addresses at zero.
        /// </summary>
        public RouterMessage() : base ()
        {
RouterPackageId = RouterPackageId.None;
Address = new Brimeto.Types.TU16((ushort)0);
SubAddress = new Brimeto.Types.TU8((byte)0);

        }

        public RouterMessage(RouterPackageId routerPackageId, Brimeto.Types.TU16 address, Brimeto.Types.TU8 subAddress) : base()
        {
            RouterPackageId = routerPackageId;
            Address = address;
            SubAddress = subAddress;
        }
        #endregion

        #region Fields

        private RouterPackageId routerPackageId;
        private Brimeto.Types.TU16 address;
        private Brimeto.Types.TU8 subAddress;
        #endregion

        #region Properties
        public RouterPackageId RouterPackageId
        {
            get { return routerPackageId; }
            set { routerPackageId = value; }
        }

        public Brimeto.Types.TU16 Address
        {
            get { return address; }
            set { address = value; }
        }

        public Brimeto.Types.TU8 SubAddress
        {
            get { return subAddress; }
            set { subAddress = value; }
        }
        #endregion

        #region Accessors overrides
        /// <summary>
        /// This is a distinct type code among these structures, returned by Type_Id.
        /// </summary>
        public const UInt16 TypeId = (UInt16)62684;
        public override UInt16 Type_Id
        {get {return TypeId;}}
        /// <summary>
        /// The constant hash matches for all instances, keeping it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
return 0;}
        public override bool Equals(Object obj)
        {
// Fields are compared in order and stop at the first mismatch. An object of another exact type
// goes to base.Equals.
if (obj == null)
    return false;
else if (obj.GetType() == typeof(RouterMessage))
{
RouterMessage castObj = (RouterMessage)obj;if (!routerPackageId.Equals(castObj.routerPackageId))
return false;
if (!address.Equals(castObj.address))
return false;
if (!subAddress.Equals(castObj.subAddress))
return false;

return true;}
else
return base.Equals(obj);
}
        public static bool operator == (RouterMessage a, RouterMessage b)
        {    
// Two nulls compare equal and a null left operand compares unequal.
if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
    return true;
if (System.Object.ReferenceEquals(a, null))
    return false;
    
return a.Equals(b);
        }
        public static bool operator != (RouterMessage a, RouterMessage b)
        {return !(a == b);}
        #endregion

public override void ToBinaryStream(BinaryWriter writer)
{
try
{
// The enum comes first on the wire, ahead of the two numeric fields, and ParseBinaryStream relies
// on that order.
Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum(routerPackageId, writer);
address.ToBinaryStream(writer);
subAddress.ToBinaryStream(writer);
}
catch (Exception)
{throw;}
}
public override void ParseBinaryStream(BinaryReader reader, int count)
{
try
{
routerPackageId = (RouterPackageId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<RouterPackageId>(reader);
Brimeto.Types.Globals.UnPack(reader, out address);
Brimeto.Types.Globals.UnPack(reader, out subAddress);

Parsed = Brimeto.Types.ParsedStatus.Complete;
}
catch (Exception)
{
// A failure sets Parsed to Failed before rethrowing.
Parsed = Brimeto.Types.ParsedStatus.Failed;
throw;
}}}}
