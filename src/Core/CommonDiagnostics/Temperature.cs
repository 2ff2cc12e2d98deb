/*
 * Carries one temperature sensor reading as a DeviceValueType record with type id 4353. The
 * reading holds the hardware capability it belongs to, a sensor id, a display name and a value in
 * degrees Celsius. Constructors fill the four fields and properties expose them. Equals and the
 * operators compare the fields by value. ToBinaryStream and ParseBinaryStream write and read the
 * fields in one shared order.
 */
namespace Brimeto.Core.CommonDiagnostics {
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    
    /// <summary>
    ///  Temperature reading. 
    /// 
    /// Represents a temperature sensor reading. 
    /// </summary>
    [Data]
    internal class Temperature : DeviceValueType {
        /// <summary>
        ///  Hardware Capability ID for which the temperature is reported. 
        /// 
        /// The hardware feature ID within the platform 
        ///  that the provided information corresponds to. 
        /// </summary>
        private TU16 hwCapability;
        /// <summary>
        ///  Identify a sensor. 
        /// </summary>
        private TU16 id;
        /// <summary>
        ///  User friendly text. 
        /// </summary>
        private TStringA name;
        /// <summary>
        ///  Temperature in degrees C. 
        /// </summary>
        private TD32 value;
        /// <summary>
        /// (Type Id #4353 = 0x1101) 
        /// Represents a temperature sensor reading. 
        /// </summary>
        public const UInt16 TypeId = 4353;
        /// <summary>
        /// Starts every field with a default wrapper, so a fresh reading can be compared or written
        /// before any value is set.
        /// </summary>
        public  Temperature() { 
            this.hwCapability = new TU16(); 
            this.id = new TU16(); 
            this.name = new TStringA(); 
            this.value = new TD32(); 
        }
        /// <summary>
        /// Construction 
        /// </summary>
        /// <param name="hwCapability">The hardware feature ID within the platform 
        ///  that the provided information corresponds to. </param>
        /// <param name="id">Identify a sensor. </param>
        /// <param name="name">User friendly text. </param>
        /// <param name="value">Temperature in degrees C. </param>
        public  Temperature(TU16  hwCapability, TU16  id, TStringA  name, TD32  value) { 
            // Stores the arguments as given, without checks. Each must be usable, because Equals
            // and ToBinaryStream call into every field.
            this.hwCapability =  hwCapability; 
            this.id =  id; 
            this.name =  name; 
            this.value =  value; 
        }
        
        /// <summary>
        ///  Hardware Capability ID for which the temperature is reported. 
        /// 
        /// The hardware feature ID within the platform 
        ///  that the provided information corresponds to. 
        /// </summary>
        public TU16 HwCapability { get { return this.hwCapability; } set { this.hwCapability = value; } }
        /// <summary>
        ///  Identify a sensor. 
        /// </summary>
        public TU16 Id { get { return this.id; } set { this.id = value; } }
        /// <summary>
        ///  User friendly text. 
        /// </summary>
        public TStringA Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        ///  Temperature in degrees C. 
        /// </summary>
        public TD32 Value { get { return this.value; } set { this.value = value; } }
        public override UInt16 Type_Id { get { return TypeId; } }
        /// <summary>
        /// Constant hash: any two readings that the value-based Equals calls equal always share it,
        /// whatever their fields hold.
        /// </summary>
        public override Int32 GetHashCode() {
            return 0;
        }
        /// <summary>
        /// Exact type match only; a subclass instance goes to base.Equals. Comparison runs
        /// hwCapability, id, name, then value, and stops at the first differing field.
        /// </summary>
        public override Boolean Equals(Object obj) {
            if (obj == null) {
                return (false);
            }
            if (obj.GetType() == typeof(Temperature)) {
                Temperature P = ((Temperature)(obj));
                if (!this.hwCapability.Equals(P.hwCapability)) {
                    return (false);
                }
                if (!this.id.Equals(P.id)) {
                    return (false);
                }
                if (!this.name.Equals(P.name)) {
                    return (false);
                }
                if (!this.value.Equals(P.value)) {
                    return (false);
                }
                return (true);
            }
            return (base.Equals(obj));
        }
        /// <summary>
        /// Null on either side is settled first through the Object casts. Otherwise a.Equals(b)
        /// decides, and it returns false when only b is null.
        /// </summary>
        public static Boolean operator == (Temperature a, Temperature b) {
            if ((((Object)(a)) == null) 
                        && (((Object)(b)) == null)) {
                return (true);
            }
            if ((((Object)(a)) == null)) {
                return (false);
            }
            return (a.Equals(b));
        }
        public static Boolean operator != (Temperature a, Temperature b) {
            return (!(a == b));
        }
        /// <summary>
        /// The order hwCapability, id, name, value is the wire layout. ParseBinaryStream must read
        /// in exactly this order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            this.hwCapability.ToBinaryStream(writer);
            this.id.ToBinaryStream(writer);
            this.name.ToBinaryStream(writer);
            this.value.ToBinaryStream(writer);
        }
        /// <summary>
        /// If any unpack throws, Parsed is set to Failed before the exception is rethrown, and
        /// fields already unpacked keep their new values.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
            try {
                Globals.UnPack<TU16>(reader, out this.hwCapability);
                Globals.UnPack<TU16>(reader, out this.id);
                Globals.UnPack<TStringA>(reader, out this.name);
                Globals.UnPack<TD32>(reader, out this.value);
                // Reached only after all four fields unpacked without an exception.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
