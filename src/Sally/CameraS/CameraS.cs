/*
 * Defines eleven camera setting variables, each a VariableType subclass that holds one to three
 * value fields. Each class reports its own identifier (6953 through 6963, one per class), a
 * category, and interface number 27. To send a setting, a caller uses ToBinaryStream, which writes
 * the fields in declaration order. To receive one, ParseBinaryStream reads the fields back in that
 * same order through Globals.UnPack and records success or failure in Parsed. Equality compares
 * field values only between instances of exactly the same class, and the == and != operators go
 * through that Equals. The classes share no state: each instance owns its fields, and callers may
 * change them through the property setters.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;


#pragma warning disable 1591
namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// White balance offset for flyover panorama mode
    /// </summary>		
    [Obsolete, Variable()]
    internal class Var_WbOffsetPano : VariableType
    {
        /// <summary>
        /// Starts all three offsets at zero, so a new instance can be compared or serialized before
        /// any value is set or parsed.
        /// </summary>
        public Var_WbOffsetPano()
        {
            this.offsetRed = new TS32(0);
            this.offsetGreen = new TS32(0);
            this.offsetBlue = new TS32(0);
        }

        /// <summary>
        /// Stores the three offsets as given, with no range checks.
        /// </summary>
        public Var_WbOffsetPano(TS32 offsetRed, TS32 offsetGreen, TS32 offsetBlue)
        {
            this.offsetRed = offsetRed;
            this.offsetGreen = offsetGreen;
            this.offsetBlue = offsetBlue;
        }
        /// <summary>
        /// ParseBinaryStream assigns the backing fields directly through out parameters, so parsing
        /// never goes through the property setters.
        /// </summary>
        private TS32 offsetRed;

        public TS32 OffsetRed {
            get {
                return offsetRed;
            }
            set {
                offsetRed = value;
            }
        }
        private TS32 offsetGreen;

        public TS32 OffsetGreen {
            get {
                return offsetGreen;
            }
            set {
                offsetGreen = value;
            }
        }
        private TS32 offsetBlue;

        public TS32 OffsetBlue {
            get {
                return offsetBlue;
            }
            set {
                offsetBlue = value;
            }
        }
        /// <summary>
        /// A public constant lets callers match an identifier without creating an instance;
        /// Variable_Id returns this same value.
        /// </summary>
        public const ushort VariableId = 6953;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        /// <summary>
        /// Category 1 is shared with the other white balance class and the four temperature
        /// compensation classes here; the focus coefficients use 2 and collimation uses 8.
        /// </summary>
        public override ushort Category {
            get {
                return 1;
            }
        }
        /// <summary>
        /// Every class in this file reports interface 27, so this number alone does not tell the
        /// settings apart; Variable_Id does.
        /// </summary>
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        /// <summary>
        /// Every instance gets the same hash, which stays consistent with the value-based Equals
        /// even after the setters change a field. Hash-based collections therefore tell instances
        /// apart only through Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Compares field by field only when obj is exactly this class; a null obj returns false,
        /// and any other type is passed to VariableType's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            // Uses an exact GetType match rather than is, so an instance of a derived class never
            // takes this branch, even when its offsets match.
            if (obj.GetType() == typeof(Var_WbOffsetPano)) {
                Var_WbOffsetPano casted = (Var_WbOffsetPano)obj;
                // Stops at the first offset that differs, checking red, then green, then blue.
                if (!this.offsetRed.Equals(casted.offsetRed)) return false;
                if (!this.offsetGreen.Equals(casted.offsetGreen)) return false;
                if (!this.offsetBlue.Equals(casted.offsetBlue)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal, and a null left side against a non-null right side is
        /// not. Otherwise the result comes from Equals, which returns false when only b is null.
        /// </summary>
        public static bool operator ==(Var_WbOffsetPano a, Var_WbOffsetPano b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the same null rules apply.
        /// </summary>
        public static bool operator !=(Var_WbOffsetPano a, Var_WbOffsetPano b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes red, then green, then blue, each through its own ToBinaryStream.
        /// ParseBinaryStream must read in this same order, or the values land in the wrong fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.offsetRed.ToBinaryStream(writer);
                this.offsetGreen.ToBinaryStream(writer);
                this.offsetBlue.ToBinaryStream(writer);
            }
            catch (Exception) {
                // Rethrows with the original stack trace. Bytes already written for earlier
                // offsets remain in the writer's stream.
                throw;
            }
        }

        /// <summary>
        /// Reads the three offsets in the order ToBinaryStream writes them, and marks the instance
        /// Complete only after all three reads succeed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                // UnPack writes straight into the backing field. If a later read fails, offsets
                // read earlier are already replaced and the ones after it keep their old values.
                Globals.UnPack(reader, out this.offsetRed);
                Globals.UnPack(reader, out this.offsetGreen);
                Globals.UnPack(reader, out this.offsetBlue);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                // Sets Failed before rethrowing, so a caller that catches the exception can still
                // see from Parsed that this instance holds incomplete data.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// White balance offset for flyover plumb down mode
    /// </summary>		
    [Obsolete, Variable()]
    internal class Var_WbOffsetPlum : VariableType
    {
        /// <summary>
        /// Same field layout, defaults and wire order as the panorama offset class; only the
        /// identifier, 6954, differs.
        /// </summary>
        public Var_WbOffsetPlum()
        {
            this.offsetRed = new TS32(0);
            this.offsetGreen = new TS32(0);
            this.offsetBlue = new TS32(0);
        }

        /// <summary>
        /// Takes the offsets in the same red, green, blue order that serialization uses.
        /// </summary>
        public Var_WbOffsetPlum(TS32 offsetRed, TS32 offsetGreen, TS32 offsetBlue)
        {
            this.offsetRed = offsetRed;
            this.offsetGreen = offsetGreen;
            this.offsetBlue = offsetBlue;
        }
        private TS32 offsetRed;

        public TS32 OffsetRed {
            get {
                return offsetRed;
            }
            set {
                offsetRed = value;
            }
        }
        private TS32 offsetGreen;

        public TS32 OffsetGreen {
            get {
                return offsetGreen;
            }
            set {
                offsetGreen = value;
            }
        }
        private TS32 offsetBlue;

        public TS32 OffsetBlue {
            get {
                return offsetBlue;
            }
            set {
                offsetBlue = value;
            }
        }
        /// <summary>
        /// One more than the panorama offset class. A receiver that gets both settings tells them
        /// apart only by this value, since category and interface match.
        /// </summary>
        public const ushort VariableId = 6954;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        public override ushort Category {
            get {
                return 1;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            // A Var_WbOffsetPano with identical offsets is not equal to this class, because the
            // exact type check fails and the comparison falls to VariableType's Equals.
            if (obj.GetType() == typeof(Var_WbOffsetPlum)) {
                Var_WbOffsetPlum casted = (Var_WbOffsetPlum)obj;
                if (!this.offsetRed.Equals(casted.offsetRed)) return false;
                if (!this.offsetGreen.Equals(casted.offsetGreen)) return false;
                if (!this.offsetBlue.Equals(casted.offsetBlue)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Null handling matches the other classes: null equals null, a null left side equals
        /// nothing else, and everything else goes to Equals.
        /// </summary>
        public static bool operator ==(Var_WbOffsetPlum a, Var_WbOffsetPlum b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_WbOffsetPlum a, Var_WbOffsetPlum b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Emits the three offsets back to back with no separator or count, so the payload length
        /// depends only on how each offset serializes itself.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.offsetRed.ToBinaryStream(writer);
                this.offsetGreen.ToBinaryStream(writer);
                this.offsetBlue.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Mirrors ToBinaryStream field for field; Parsed becomes Complete only once the blue
        /// offset has been read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.offsetRed);
                Globals.UnPack(reader, out this.offsetGreen);
                Globals.UnPack(reader, out this.offsetBlue);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                // Records the failure before the exception leaves, so Parsed never stays Complete
                // after a failed read.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Coefficients for hyperbolic position calculation of motor position to principal distance for Tele.
    /// </summary>		
    [Variable()]
    internal class Var_CompensationFocusMotorPositionTele : VariableType
    {
        /// <summary>
        /// Creates a coefficient set through HyperbolicCoefficients' parameterless constructor, so
        /// Equals and ToBinaryStream have a value to call into on a fresh instance.
        /// </summary>
        public Var_CompensationFocusMotorPositionTele()
        {
            this.principalDistance = new HyperbolicCoefficients();
        }

        /// <summary>
        /// Stores the coefficients as given, with no validation.
        /// </summary>
        public Var_CompensationFocusMotorPositionTele(HyperbolicCoefficients principalDistance)
        {
            this.principalDistance = principalDistance;
        }
        /// <summary>
        /// The entire payload of this setting; the coefficients' own ToBinaryStream and the
        /// matching UnPack overload decide its byte layout.
        /// </summary>
        private HyperbolicCoefficients principalDistance;

        public HyperbolicCoefficients PrincipalDistance {
            get {
                return principalDistance;
            }
            set {
                principalDistance = value;
            }
        }
        /// <summary>
        /// Follows the two white balance identifiers in sequence.
        /// </summary>
        public const ushort VariableId = 6955;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        /// <summary>
        /// The only category 2 setting in this file.
        /// </summary>
        public override ushort Category {
            get {
                return 2;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Equality depends entirely on HyperbolicCoefficients' Equals, so two settings match
        /// exactly when their coefficient sets do.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            if (obj.GetType() == typeof(Var_CompensationFocusMotorPositionTele)) {
                Var_CompensationFocusMotorPositionTele casted = (Var_CompensationFocusMotorPositionTele)obj;
                if (!this.principalDistance.Equals(casted.principalDistance)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Both null gives true, a null left side gives false, and otherwise the coefficient
        /// comparison in Equals decides.
        /// </summary>
        public static bool operator ==(Var_CompensationFocusMotorPositionTele a, Var_CompensationFocusMotorPositionTele b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_CompensationFocusMotorPositionTele a, Var_CompensationFocusMotorPositionTele b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes only the coefficient block; this method writes neither Variable_Id nor any
        /// length.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.principalDistance.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Replaces principalDistance with whatever Globals.UnPack builds from the stream, then
        /// marks the instance Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.principalDistance);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                // If UnPack throws, Parsed records Failed and the exception reaches the caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Collimation calibration for Tele
    /// </summary>		
    [Variable()]
    internal class Var_UserCollimationCalibrationTele : VariableType
    {
        /// <summary>
        /// Both ha and va start at zero.
        /// </summary>
        public Var_UserCollimationCalibrationTele()
        {
            this.ha = new TD64(0);
            this.va = new TD64(0);
        }

        /// <summary>
        /// Takes ha before va, the same order used on the wire.
        /// </summary>
        public Var_UserCollimationCalibrationTele(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }
        /// <summary>
        /// ha is always written and read before va; ToBinaryStream and ParseBinaryStream must keep
        /// this order matched.
        /// </summary>
        private TD64 ha;

        public TD64 Ha {
            get {
                return ha;
            }
            set {
                ha = value;
            }
        }
        private TD64 va;

        public TD64 Va {
            get {
                return va;
            }
            set {
                va = value;
            }
        }
        public const ushort VariableId = 6956;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        /// <summary>
        /// Category 8 is shared by the four collimation classes, identifiers 6956 to 6959, and by
        /// no other class here.
        /// </summary>
        public override ushort Category {
            get {
                return 8;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Compares ha and then va, but only when obj is exactly this class. An instance of another
        /// collimation class with the same values is not equal, because the type check sends it to
        /// VariableType's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            if (obj.GetType() == typeof(Var_UserCollimationCalibrationTele)) {
                Var_UserCollimationCalibrationTele casted = (Var_UserCollimationCalibrationTele)obj;
                if (!this.ha.Equals(casted.ha)) return false;
                if (!this.va.Equals(casted.va)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Both null gives true, a null left side gives false, and otherwise ha and va are compared
        /// through Equals.
        /// </summary>
        public static bool operator ==(Var_UserCollimationCalibrationTele a, Var_UserCollimationCalibrationTele b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_UserCollimationCalibrationTele a, Var_UserCollimationCalibrationTele b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes ha and then va; the payload is the two values back to back.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.ha.ToBinaryStream(writer);
                this.va.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Reads ha, then va. If the read of va fails, ha already holds the new value while va
        /// keeps its old one.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.ha);
                Globals.UnPack(reader, out this.va);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                // Marks the failure so Parsed does not report Complete for a half-read pair.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Collimation calibration for Measurement camera
    /// </summary>		
    [Variable()]
    internal class Var_UserCollimationCalibrationMeas : VariableType
    {
        /// <summary>
        /// Same two-value layout as the Tele collimation class, both starting at zero; this one is
        /// identified by 6957.
        /// </summary>
        public Var_UserCollimationCalibrationMeas()
        {
            this.ha = new TD64(0);
            this.va = new TD64(0);
        }

        public Var_UserCollimationCalibrationMeas(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }
        /// <summary>
        /// Assigned directly by ParseBinaryStream, bypassing the Ha setter.
        /// </summary>
        private TD64 ha;

        public TD64 Ha {
            get {
                return ha;
            }
            set {
                ha = value;
            }
        }
        private TD64 va;

        public TD64 Va {
            get {
                return va;
            }
            set {
                va = value;
            }
        }
        public const ushort VariableId = 6957;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        /// <summary>
        /// Same category, 8, as the Tele, Overview and Panoramic collimation settings.
        /// </summary>
        public override ushort Category {
            get {
                return 8;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            // The exact type check keeps this class from matching the Tele, Overview or Panoramic
            // collimation classes, even though their fields are identical.
            if (obj.GetType() == typeof(Var_UserCollimationCalibrationMeas)) {
                Var_UserCollimationCalibrationMeas casted = (Var_UserCollimationCalibrationMeas)obj;
                if (!this.ha.Equals(casted.ha)) return false;
                if (!this.va.Equals(casted.va)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_UserCollimationCalibrationMeas a, Var_UserCollimationCalibrationMeas b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_UserCollimationCalibrationMeas a, Var_UserCollimationCalibrationMeas b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Byte order and field order are the same as in the other collimation classes, so only
        /// Variable_Id separates their payloads.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.ha.ToBinaryStream(writer);
                this.va.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Parsed becomes Complete only after both ha and va have been read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.ha);
                Globals.UnPack(reader, out this.va);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Collimation calibration for Overview camera
    /// </summary>		
    [Variable()]
    internal class Var_UserCollimationCalibrationOver : VariableType
    {
        /// <summary>
        /// Starts ha and va at zero, like the other collimation classes; this one is identified by
        /// 6958.
        /// </summary>
        public Var_UserCollimationCalibrationOver()
        {
            this.ha = new TD64(0);
            this.va = new TD64(0);
        }

        public Var_UserCollimationCalibrationOver(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }
        private TD64 ha;

        public TD64 Ha {
            get {
                return ha;
            }
            set {
                ha = value;
            }
        }
        private TD64 va;

        public TD64 Va {
            get {
                return va;
            }
            set {
                va = value;
            }
        }
        /// <summary>
        /// Sits between the measurement camera identifier, 6957, and the panoramic one, 6959.
        /// </summary>
        public const ushort VariableId = 6958;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        public override ushort Category {
            get {
                return 8;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// A null obj returns false at once; a matching type compares ha and then va.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            if (obj.GetType() == typeof(Var_UserCollimationCalibrationOver)) {
                Var_UserCollimationCalibrationOver casted = (Var_UserCollimationCalibrationOver)obj;
                if (!this.ha.Equals(casted.ha)) return false;
                if (!this.va.Equals(casted.va)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_UserCollimationCalibrationOver a, Var_UserCollimationCalibrationOver b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_UserCollimationCalibrationOver a, Var_UserCollimationCalibrationOver b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes ha first and va second, the order ParseBinaryStream expects.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.ha.ToBinaryStream(writer);
                this.va.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Any exception from UnPack leaves Parsed as Failed and is rethrown unchanged.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.ha);
                Globals.UnPack(reader, out this.va);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Collimation calibration for Panoramic camera
    /// </summary>		
    [Variable()]
    internal class Var_UserCollimationCalibrationPano : VariableType
    {
        /// <summary>
        /// Last of the four collimation classes, identified by 6959; ha and va start at zero.
        /// </summary>
        public Var_UserCollimationCalibrationPano()
        {
            this.ha = new TD64(0);
            this.va = new TD64(0);
        }

        public Var_UserCollimationCalibrationPano(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }
        private TD64 ha;

        public TD64 Ha {
            get {
                return ha;
            }
            set {
                ha = value;
            }
        }
        private TD64 va;

        public TD64 Va {
            get {
                return va;
            }
            set {
                va = value;
            }
        }
        /// <summary>
        /// The highest collimation identifier; the temperature compensation classes continue from
        /// 6960.
        /// </summary>
        public const ushort VariableId = 6959;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        public override ushort Category {
            get {
                return 8;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            // Only an exact Var_UserCollimationCalibrationPano instance is compared by value here.
            if (obj.GetType() == typeof(Var_UserCollimationCalibrationPano)) {
                Var_UserCollimationCalibrationPano casted = (Var_UserCollimationCalibrationPano)obj;
                if (!this.ha.Equals(casted.ha)) return false;
                if (!this.va.Equals(casted.va)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_UserCollimationCalibrationPano a, Var_UserCollimationCalibrationPano b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_UserCollimationCalibrationPano a, Var_UserCollimationCalibrationPano b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Payload is ha followed by va, with nothing between them.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.ha.ToBinaryStream(writer);
                this.va.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Fills ha and then va; a failure on either one marks Parsed as Failed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.ha);
                Globals.UnPack(reader, out this.va);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Temperature compensation for Tele
    /// </summary>		
    [Variable()]
    internal class Var_TelePrincipalDistanceTemperatureCompensation : VariableType
    {
        /// <summary>
        /// CorrectionCoefficients lives in Brimeto.Sally.InstrumentManager, which has no using
        /// directive here, so it is named in full; the default instance keeps Equals and
        /// ToBinaryStream usable on a new object.
        /// </summary>
        public Var_TelePrincipalDistanceTemperatureCompensation()
        {
            this.principalDistance = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
        }

        /// <summary>
        /// Stores the coefficients as given, with no validation.
        /// </summary>
        public Var_TelePrincipalDistanceTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance)
        {
            this.principalDistance = principalDistance;
        }
        /// <summary>
        /// The whole payload of this setting; its layout is defined by CorrectionCoefficients'
        /// ToBinaryStream and the matching UnPack overload.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance;

        public Brimeto.Sally.InstrumentManager.CorrectionCoefficients PrincipalDistance {
            get {
                return principalDistance;
            }
            set {
                principalDistance = value;
            }
        }
        public const ushort VariableId = 6960;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        /// <summary>
        /// Category 1, the same as the white balance offsets and the other three temperature
        /// compensation classes.
        /// </summary>
        public override ushort Category {
            get {
                return 1;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Two instances are equal exactly when their CorrectionCoefficients compare equal and both
        /// are this exact class.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            if (obj.GetType() == typeof(Var_TelePrincipalDistanceTemperatureCompensation)) {
                Var_TelePrincipalDistanceTemperatureCompensation casted = (Var_TelePrincipalDistanceTemperatureCompensation)obj;
                if (!this.principalDistance.Equals(casted.principalDistance)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_TelePrincipalDistanceTemperatureCompensation a, Var_TelePrincipalDistanceTemperatureCompensation b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_TelePrincipalDistanceTemperatureCompensation a, Var_TelePrincipalDistanceTemperatureCompensation b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes only the coefficient block, without the identifier.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.principalDistance.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Replaces principalDistance from the stream and marks Complete; on an exception it marks
        /// Failed and rethrows.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.principalDistance);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Temperature compensation for Measurement camera
    /// </summary>		
    [Variable()]
    internal class Var_MeasPrincipalDistanceTemperatureCompensation : VariableType
    {
        /// <summary>
        /// Same single-field layout as the Tele temperature compensation class, identified by 6961.
        /// </summary>
        public Var_MeasPrincipalDistanceTemperatureCompensation()
        {
            this.principalDistance = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
        }

        public Var_MeasPrincipalDistanceTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance)
        {
            this.principalDistance = principalDistance;
        }
        private Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance;

        public Brimeto.Sally.InstrumentManager.CorrectionCoefficients PrincipalDistance {
            get {
                return principalDistance;
            }
            set {
                principalDistance = value;
            }
        }
        /// <summary>
        /// Temperature compensation identifiers run from 6960 to 6963, one per camera.
        /// </summary>
        public const ushort VariableId = 6961;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        public override ushort Category {
            get {
                return 1;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            // An instance of one of the other temperature compensation classes never matches here,
            // because the type check requires this exact class.
            if (obj.GetType() == typeof(Var_MeasPrincipalDistanceTemperatureCompensation)) {
                Var_MeasPrincipalDistanceTemperatureCompensation casted = (Var_MeasPrincipalDistanceTemperatureCompensation)obj;
                if (!this.principalDistance.Equals(casted.principalDistance)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_MeasPrincipalDistanceTemperatureCompensation a, Var_MeasPrincipalDistanceTemperatureCompensation b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_MeasPrincipalDistanceTemperatureCompensation a, Var_MeasPrincipalDistanceTemperatureCompensation b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.principalDistance.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Parsed reaches Complete only if UnPack returns normally.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.principalDistance);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Temperature compensation for Overview
    /// </summary>		
    [Variable()]
    internal class Var_OverPrincipalDistanceTemperatureCompensation : VariableType
    {
        /// <summary>
        /// Default coefficients come from CorrectionCoefficients' parameterless constructor; this
        /// class is identified by 6962.
        /// </summary>
        public Var_OverPrincipalDistanceTemperatureCompensation()
        {
            this.principalDistance = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
        }

        public Var_OverPrincipalDistanceTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance)
        {
            this.principalDistance = principalDistance;
        }
        private Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance;

        public Brimeto.Sally.InstrumentManager.CorrectionCoefficients PrincipalDistance {
            get {
                return principalDistance;
            }
            set {
                principalDistance = value;
            }
        }
        public const ushort VariableId = 6962;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        public override ushort Category {
            get {
                return 1;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// A null obj returns false; an exact type match compares the coefficients; anything else
        /// goes to VariableType's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            if (obj.GetType() == typeof(Var_OverPrincipalDistanceTemperatureCompensation)) {
                Var_OverPrincipalDistanceTemperatureCompensation casted = (Var_OverPrincipalDistanceTemperatureCompensation)obj;
                if (!this.principalDistance.Equals(casted.principalDistance)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_OverPrincipalDistanceTemperatureCompensation a, Var_OverPrincipalDistanceTemperatureCompensation b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_OverPrincipalDistanceTemperatureCompensation a, Var_OverPrincipalDistanceTemperatureCompensation b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Serializes only principalDistance, through its own ToBinaryStream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.principalDistance.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Reads the coefficients and records Complete, or records Failed and rethrows.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.principalDistance);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Temperature compensation for Pano
    /// </summary>		
    [Variable()]
    internal class Var_PanoPrincipalDistanceTemperatureCompensation : VariableType
    {
        /// <summary>
        /// Last temperature compensation class, identified by 6963, with default coefficients so a
        /// new instance can be serialized at once.
        /// </summary>
        public Var_PanoPrincipalDistanceTemperatureCompensation()
        {
            this.principalDistance = new Brimeto.Sally.InstrumentManager.CorrectionCoefficients();
        }

        public Var_PanoPrincipalDistanceTemperatureCompensation(Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance)
        {
            this.principalDistance = principalDistance;
        }
        private Brimeto.Sally.InstrumentManager.CorrectionCoefficients principalDistance;

        public Brimeto.Sally.InstrumentManager.CorrectionCoefficients PrincipalDistance {
            get {
                return principalDistance;
            }
            set {
                principalDistance = value;
            }
        }
        /// <summary>
        /// The highest identifier in this file.
        /// </summary>
        public const ushort VariableId = 6963;

        public override ushort Variable_Id {
            get {
                return VariableId;
            }
        }

        public override ushort Category {
            get {
                return 1;
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 27;
            }
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            };

            // The exact type check keeps this class separate from the Tele, measurement and
            // overview temperature compensation classes.
            if (obj.GetType() == typeof(Var_PanoPrincipalDistanceTemperatureCompensation)) {
                Var_PanoPrincipalDistanceTemperatureCompensation casted = (Var_PanoPrincipalDistanceTemperatureCompensation)obj;
                if (!this.principalDistance.Equals(casted.principalDistance)) return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(Var_PanoPrincipalDistanceTemperatureCompensation a, Var_PanoPrincipalDistanceTemperatureCompensation b)
        {
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null)) return true;
            if (System.Object.ReferenceEquals(a, null)) return false;
            return a.Equals(b);
        }

        public static bool operator !=(Var_PanoPrincipalDistanceTemperatureCompensation a, Var_PanoPrincipalDistanceTemperatureCompensation b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Payload is the coefficient block alone; the reader must use the matching
        /// CorrectionCoefficients UnPack overload.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try {
                this.principalDistance.ToBinaryStream(writer);
            }
            catch (Exception) {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try {
                Globals.UnPack(reader, out this.principalDistance);
                this.Parsed = ParsedStatus.Complete;
            } 
            catch (Exception) {
                // Records the failure before rethrowing, the same as every other ParseBinaryStream
                // in this file.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
#pragma warning restore 1591
