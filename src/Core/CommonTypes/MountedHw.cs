/*
 * Holds the description of one piece of hardware mounted on the instrument as a DeviceValueType
 * record with type id 70. The description covers an active flag, a name, part and serial numbers,
 * a capability id and a connection interface id. A caller either fills an instance through the
 * six-argument constructor, or starts from the empty constructor and then uses the setters or
 * ParseBinaryStream. Equals compares every field by value, and == and != delegate to it after
 * handling null references. ToBinaryStream and ParseBinaryStream share one fixed field order,
 * which is the record's wire layout.
 */
namespace Brimeto.Core.CommonTypes {
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    
    /// <summary>
    ///  Represents a device hardware of the platform. 
    /// </summary>
    [Data]
    internal class MountedHw : DeviceValueType {
        /// <summary>
        ///  Whether or not this hardware has been marked active. 
        /// </summary>
        private TBool enabled;
        /// <summary>
        ///  A string identifying this hardware. 
        /// </summary>
        private TStringA name;
        /// <summary>
        ///  The hardware part number. 
        ///  
        /// Part number. 
        /// </summary>
        private TU32 partNumber;
        /// <summary>
        ///  The ID of a capability this hardware gives the platform. 
        /// </summary>
        private TU16 capabilityId;
        /// <summary>
        ///  An identifier of the data connection interface 
        ///  to use when talking to this device.  The 
        ///  user may need to replace these hardware wires. 
        ///  
        /// the identifier 
        /// </summary>
        private TU8 hardwareInterface;
        /// <summary>
        ///  The hardware serial number. 
        /// </summary>
        private TU32 serialNumber;
        /// <summary>
        /// (Type Id #70 = 0x46) 
        /// Represents a device hardware of the platform. 
        /// </summary>
        public const UInt16 TypeId = 70;
        /// <summary>
        /// Gives every field a fresh default wrapper, so Equals, ToBinaryStream and the getters
        /// never meet an unset field on an instance built this way.
        /// </summary>
        public  MountedHw() { 
            this.enabled = new TBool(); 
            this.name = new TStringA(); 
            this.partNumber = new TU32(); 
            this.capabilityId = new TU16(); 
            this.hardwareInterface = new TU8(); 
            this.serialNumber = new TU32(); 
        }
        /// <summary>
        /// Construction 
        /// </summary>
        /// <param name="enabled">Whether or not this hardware has been marked active. </param>
        /// <param name="name">A string identifying this hardware. </param>
        /// <param name="partNumber">The hardware part number. 
        ///  
        /// Part number. </param>
        /// <param name="capabilityId">The ID of a capability this hardware gives the platform. </param>
        /// <param name="hardwareInterface">An identifier of the data connection interface 
        ///  to use when talking to this device.  The 
        ///  user may need to replace these hardware wires. 
        ///  
        /// the identifier </param>
        /// <param name="serialNumber">The hardware serial number. </param>
        public  MountedHw(TBool  enabled, TStringA  name, TU32  partNumber, TU16  capabilityId, TU8  hardwareInterface, TU32  serialNumber) { 
            // Arguments are stored as given, without any check. Equals and ToBinaryStream call a
            // method on every field, so each argument must be usable.
            this.enabled =  enabled; 
            this.name =  name; 
            this.partNumber =  partNumber; 
            this.capabilityId =  capabilityId; 
            this.hardwareInterface =  hardwareInterface; 
            this.serialNumber =  serialNumber; 
        }
        
        /// <summary>
        ///  Whether or not this hardware has been marked active. 
        /// </summary>
        public TBool Enabled { get { return this.enabled; } set { this.enabled = value; } }
        /// <summary>
        ///  A string identifying this hardware. 
        /// </summary>
        public TStringA Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        ///  The hardware part number. 
        ///  
        /// Part number. 
        /// </summary>
        public TU32 PartNumber { get { return this.partNumber; } set { this.partNumber = value; } }
        /// <summary>
        ///  The ID of a capability this hardware gives the platform. 
        /// </summary>
        public TU16 CapabilityId { get { return this.capabilityId; } set { this.capabilityId = value; } }
        /// <summary>
        ///  An identifier of the data connection interface 
        ///  to use when talking to this device.  The 
        ///  user may need to replace these hardware wires. 
        ///  
        /// the identifier 
        /// </summary>
        public TU8 HardwareInterface { get { return this.hardwareInterface; } set { this.hardwareInterface = value; } }
        /// <summary>
        ///  The hardware serial number. 
        /// </summary>
        public TU32 SerialNumber { get { return this.serialNumber; } set { this.serialNumber = value; } }
        /// <summary>
        /// Exposes the constant through the base type, so code holding only a DeviceValueType can
        /// tell this record from the others, which report 4353, 4354, 4355 and 64257.
        /// </summary>
        public override UInt16 Type_Id { get { return TypeId; } }
        /// <summary>
        /// One constant for every instance. Equals compares mutable field values, so any two
        /// instances it calls equal share this hash, even after setters change them.
        /// </summary>
        public override Int32 GetHashCode() {
            return 0;
        }
        /// <summary>
        /// Requires the exact runtime type, so a subclass instance skips the field checks and goes
        /// to base.Equals. Fields are compared in declaration order and the first mismatch returns
        /// false. For example, two records differing only in serialNumber pass five checks and fail
        /// on the sixth.
        /// </summary>
        public override Boolean Equals(Object obj) {
            if (obj == null) {
                return (false);
            }
            if (obj.GetType() == typeof(MountedHw)) {
                MountedHw P = ((MountedHw)(obj));
                if (!this.enabled.Equals(P.enabled)) {
                    return (false);
                }
                if (!this.name.Equals(P.name)) {
                    return (false);
                }
                if (!this.partNumber.Equals(P.partNumber)) {
                    return (false);
                }
                if (!this.capabilityId.Equals(P.capabilityId)) {
                    return (false);
                }
                if (!this.hardwareInterface.Equals(P.hardwareInterface)) {
                    return (false);
                }
                if (!this.serialNumber.Equals(P.serialNumber)) {
                    return (false);
                }
                return (true);
            }
            return (base.Equals(obj));
        }
        /// <summary>
        /// The Object casts make these reference null checks rather than calls back into this
        /// operator. Trace: null == null gives true, null == x gives false, and x == null reaches
        /// x.Equals(null), which returns false.
        /// </summary>
        public static Boolean operator == (MountedHw a, MountedHw b) {
            if ((((Object)(a)) == null) 
                        && (((Object)(b)) == null)) {
                return (true);
            }
            if ((((Object)(a)) == null)) {
                return (false);
            }
            return (a.Equals(b));
        }
        public static Boolean operator != (MountedHw a, MountedHw b) {
            return (!(a == b));
        }
        /// <summary>
        /// Writes the fields back to back with no tags. ParseBinaryStream reads them by position,
        /// so any reordering, addition or removal here must be mirrored there, or every following
        /// field is misread.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            this.enabled.ToBinaryStream(writer);
            this.name.ToBinaryStream(writer);
            this.partNumber.ToBinaryStream(writer);
            this.capabilityId.ToBinaryStream(writer);
            this.hardwareInterface.ToBinaryStream(writer);
            this.serialNumber.ToBinaryStream(writer);
        }
        /// <summary>
        /// Unpacks the fields in ToBinaryStream's order. On any exception, Parsed becomes Failed
        /// and the exception is rethrown. Fields unpacked before the failing one already hold their
        /// new values, so the object can be left holding a mix of new and earlier data.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
            try {
                Globals.UnPack<TBool>(reader, out this.enabled);
                Globals.UnPack<TStringA>(reader, out this.name);
                Globals.UnPack<TU32>(reader, out this.partNumber);
                Globals.UnPack<TU16>(reader, out this.capabilityId);
                Globals.UnPack<TU8>(reader, out this.hardwareInterface);
                Globals.UnPack<TU32>(reader, out this.serialNumber);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
