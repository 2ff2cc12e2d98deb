/*
 * Holds calibration records for a camera and a distance meter as mutable objects that all follow
 * one pattern inherited from DeviceValueType. Each record has a constant type id exposed through
 * Type_Id, equality that compares every field, and a binary form written and read field by field
 * in a fixed order. The records nest: LensDistorsion sits inside IntrinsicCamProperties, which
 * joins ExtrinsicCamProperties to form CameraProperties, which in turn sits inside
 * ImgProperties, while EdmProperties stands alone. Writing a parent writes each child in
 * place through the child's own ToBinaryStream. Parsing reads the children back through
 * Globals.UnPack in the same order and records the outcome in the inherited Parsed status.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Definition of lens distortion parameters
    /// Note: Currently we do not support correct coefficent values of the distortion polynomial based on rotational angle of the optics, and associated image distortions from this.
    /// Decision based on currently known rotatability of the coefficents.
    /// </summary>
    [Brimeto.Types.Data]
    class LensDistorsion : DeviceValueType
    {
        /// <summary>
        /// First parameter of the symmetric lens distortion polynomial
        /// </summary>
        TD64 symmetric3;
        /// <summary>
        /// Second parameter of the symmetric lens distortion polynomial
        /// </summary>
        TD64 symmetric5;

        /// <summary>
        /// Third parameter of the symmetric lens distortion polynomial
        /// </summary>
        TD64 symmetric7;

        /// <summary>
        /// Fourth parameter of the symmetric lens distortion polynomial
        /// </summary>
        TD64 symmetric9;

        /// <summary>
        /// First the asymmetric lens distortion polynomial in row direction
        /// </summary>
        TD64 asymmetricRow;

        /// <summary>
        /// First the asymmetric lens distortion polynomial in column direction
        /// </summary>
        TD64 asymmetricCol;

        /// <summary>
        /// Each record type here has its own constant, returned by the Type_Id override. Keep it
        /// distinct from the other constants, because two types sharing one value could no longer
        /// be told apart by it.
        /// </summary>
        public const UInt16 TypeId = 0x1B0B;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public LensDistorsion() {
            // Every coefficient starts at zero, so a default instance carries no distortion terms
            // at all.
            symmetric3 = new TD64(0);
            symmetric5 = new TD64(0);
            symmetric7 = new TD64(0);
            symmetric9 = new TD64(0);
            asymmetricRow = new TD64(0);
            asymmetricCol = new TD64(0);
        }

        /// <summary>
        /// Fully defined constructor
        /// </summary>
        public LensDistorsion(TD64 symmetric3, TD64 symmetric5, TD64 symmetric7, TD64 symmetric9, TD64 asymmetricRow, TD64 asymmetricCol) {
            // The arguments are stored exactly as given, with no null or range check.
            this.symmetric3 = symmetric3;
            this.symmetric5 = symmetric5;
            this.symmetric7 = symmetric7;
            this.symmetric9 = symmetric9;
            this.asymmetricRow = asymmetricRow;
            this.asymmetricCol = asymmetricCol;
        }
        /// <summary>
        /// The six coefficient properties read and replace the backing fields directly, with no
        /// validation and no change to the Parsed status.
        /// </summary>
        public TD64 Symmetric3 {
            get {
                return this.symmetric3;
            }
            set {
                this.symmetric3 = value;
            }
        }
        public TD64 Symmetric5 {
            get {
                return this.symmetric5;
            }
            set {
                this.symmetric5 = value;
            }
        }
        public TD64 Symmetric7 {
            get {
                return this.symmetric7;
            }
            set {
                this.symmetric7 = value;
            }
        }
        public TD64 Symmetric9 {
            get {
                return this.symmetric9;
            }
            set {
                this.symmetric9 = value;
            }
        }
        public TD64 AsymmetricRow {
            get {
                return this.asymmetricRow;
            }
            set {
                this.asymmetricRow = value;
            }
        }
        public TD64 AsymmetricCol {
            get {
                return this.asymmetricCol;
            }
            set {
                this.asymmetricCol = value;
            }
        }

        /// <summary>
        /// TypeId for this type
        /// </summary>
        public override UInt16 Type_Id {
            // Returns the class constant, so code holding only a DeviceValueType reference can
            // still tell which concrete record it has.
            get {
                return TypeId;
            }
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Equals function
        /// </summary>
        public override bool Equals(Object obj)
        {
            // A null argument is never equal. The == operator relies on this when only its right
            // operand is null.
            if (obj == null) return false;

            // The exact-type test means a subclass instance never takes the field-wise path; such
            // a comparison falls back to the base class Equals.
            if (obj.GetType() == typeof(LensDistorsion))
            {
                LensDistorsion other = (LensDistorsion)obj;
                // Coefficients are compared in declaration order, and the first difference returns
                // false. Each comparison uses TD64's own Equals, so what counts as an equal value
                // is whatever that type defines.
                if (!symmetric3.Equals(other.symmetric3)) return false;
                if (!symmetric5.Equals(other.symmetric5)) return false;
                if (!symmetric7.Equals(other.symmetric7)) return false;
                if (!symmetric9.Equals(other.symmetric9)) return false;
                if (!asymmetricRow.Equals(other.asymmetricRow)) return false;
                if (!asymmetricCol.Equals(other.asymmetricCol)) return false;

                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object makes these reference null checks, so the operator does not call
        /// itself recursively.
        /// </summary>
        public static bool operator == (LensDistorsion a, LensDistorsion b)
        {
            if (((object)a == null) && ((object)b == null)) return true;
            // Worked cases: a null and b null gives true above; a null and b set gives false here;
            // a set and b null reaches a.Equals(null), which returns false at its first check.
            if ((object)a == null)
                return false;
            else
                return a.Equals(b);
        }

        public static bool operator != (LensDistorsion a, LensDistorsion b)
        {
            // Defined through ==, so the two operators can never disagree.
            return !(a == b);
        }

        /// <summary>
        /// Serialize the object to binary format
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The write order (3, 5, 7, 9, row, column) must match the read order in
            // ParseBinaryStream; reordering either side alone shifts every later value. The catch
            // rethrows unchanged, so a failed write leaves Parsed untouched, and the writer may
            // already hold part of the record.
            try {
                symmetric3.ToBinaryStream(writer);
                symmetric5.ToBinaryStream(writer);
                symmetric7.ToBinaryStream(writer);
                symmetric9.ToBinaryStream(writer);
                asymmetricRow.ToBinaryStream(writer);
                asymmetricCol.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Parse back from binary format
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Each UnPack writes straight into a field through its out argument. If one read
            // throws, the earlier coefficients already hold new values while the later ones keep
            // their old values.
            try {
                Globals.UnPack(reader, out symmetric3);
                Globals.UnPack(reader, out symmetric5);
                Globals.UnPack(reader, out symmetric7);
                Globals.UnPack(reader, out symmetric9);
                Globals.UnPack(reader, out asymmetricRow);
                Globals.UnPack(reader, out asymmetricCol);
                // Marked Complete only after all six values were read without an exception.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception) {
                // The failure is recorded before rethrowing, so the caller gets both the exception
                // and a Failed status on the object.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Definition of intrinsic camera properties
    /// </summary>
    [Brimeto.Types.Data]
    class IntrinsicCamProperties : DeviceValueType
    {
        /// <summary>
        /// Identity of the camera for which the properties are pertinent
        /// </summary>
        CameraId cameraId;

        /// <summary>
        /// Width of the images provided from the sensor
        /// </summary>
        Brimeto.Types.TU32 widthPixels;

        /// <summary>
        /// Height of the images provided from the sensor
        /// </summary>
        Brimeto.Types.TU32 heightPixels;

        /// <summary>
        /// Column value of the principal point of the camera
        /// Defined as a double for compatibility reason
        /// </summary>
        Brimeto.Types.TD64 principalPointColumnInPixels;

        /// <summary>
        /// Row of the principal point in pixels
        /// </summary>
        Brimeto.Types.TD64 principalPointRowInPixels;

        /// <summary>
        /// Principal distance in pixels
        /// </summary>
        Brimeto.Types.TD64 principalDistanceInPixels;

        /// <summary>
        /// Lens distortion of the current optical components in relevant for the currentrotation angle
        /// </summary>
        LensDistorsion lensDistorsion;

        /// <summary>
        /// Pixel size
        /// </summary>
        TD64 pixelSize;

        /// <summary>
        /// Definition of lens type
        /// </summary>
        LensType lensType;

        /// <summary>
        /// Angular magnification
        /// </summary>
        TD64 angularMagnification;

        /// <summary>
        /// The type id for intrinsic records; like its siblings, it must stay unique.
        /// </summary>
        public const UInt16 TypeId = 0x1B0C;

        /// <summary>
        /// Standard constructor giving standard default values
        /// </summary>
        public IntrinsicCamProperties() {
            // IllegalCameraId marks a record not yet tied to a camera. It is still written, read
            // and compared like any other camera id.
            cameraId = CameraId.IllegalCameraId;
            // The defaults describe a 2592 by 1944 sensor with the principal point at its centre:
            // 2592 / 2 = 1296 columns and 1944 / 2 = 972 rows. Changing the size without these two
            // values moves the default principal point off centre.
            widthPixels = new TU32(2592);
            heightPixels = new TU32(1944);
            principalPointColumnInPixels = new TD64(1296);
            principalPointRowInPixels = new TD64(972);
            principalDistanceInPixels = new TD64();
            // A fresh LensDistorsion with all six coefficients at zero, owned by this record
            // alone.
            lensDistorsion = new LensDistorsion();
            // 1.4e-3 / 1000 evaluates to 1.4e-6; read as metres, this is the 1.4 micron pitch
            // named beside it.
            pixelSize = new TD64(1.4e-3 / 1000); // 1.4 micron pr pixel is our Xco Cam
            lensType = LensType.RectiLinearLens;
            // A magnification of 1.0 leaves angles unscaled.
            angularMagnification = new TD64(1.0);
        }

        /// <summary>
        /// Fully defined constructor
        /// </summary>
        public IntrinsicCamProperties(CameraId cameraId, TU32 widthPixels, TU32 heightPixels, TD64 principalPointColumnInPixels, TD64 principalPointRowInPixels, TD64 principalDistanceInPixels, LensDistorsion lensDistorsion, TD64 pixelSize, LensType lensType, TD64 angularMagnification) {
            // Reference arguments such as lensDistorsion are stored as given, with no null check.
            // Equals and ToBinaryStream call methods on lensDistorsion, so it must not be null
            // when they run.
            this.cameraId = cameraId;
            this.widthPixels = widthPixels;
            this.heightPixels = heightPixels;
            this.principalPointColumnInPixels = principalPointColumnInPixels;
            this.principalPointRowInPixels = principalPointRowInPixels;
            this.principalDistanceInPixels = principalDistanceInPixels;
            this.lensDistorsion = lensDistorsion;
            this.pixelSize = pixelSize;
            this.lensType = lensType;
            this.angularMagnification = angularMagnification;
        }

        /// <summary>
        /// Like every property in these records, this is plain field access with no validation.
        /// </summary>
        public CameraId CameraId {
            get {
                return cameraId;
            }
            set {
                cameraId = value;
            }
        }

        public TU32 WidthPixels {
            get {
                return widthPixels;
            }
            set {
                widthPixels = value;
            }
        }

        public TU32 HeightPixels {
            get {
                return heightPixels;
            }
            set {
                heightPixels = value;
            }
        }

        public TD64 PrincipalPointColumnInPixels {
            get {
                return principalPointColumnInPixels;
            }
            set {
                principalPointColumnInPixels = value;
            }
        }

        public TD64 PrincipalPointRowInPixels {
            get {
                return principalPointRowInPixels;
            }
            set {
                principalPointRowInPixels = value;
            }
        }

        public TD64 PrincipalDistanceInPixels {
            get {
                return principalDistanceInPixels;
            }
            set {
                principalDistanceInPixels = value;
            }
        }

        /// <summary>
        /// Returns the nested LensDistorsion instance itself, so changing its coefficients through
        /// this getter changes this record too.
        /// </summary>
        public LensDistorsion LensDistorsion {
            get {
                return lensDistorsion;
            }
            set {
                lensDistorsion = value;
            }
        }

        public TD64 PixelSize {
            get {
                return pixelSize;
            }
            set {
                pixelSize = value;
            }
        }

        public LensType LensType {
            get {
                return lensType;
            }
            set {
                lensType = value;
            }
        }

        public TD64 AngularMagnification {
            get {
                return angularMagnification;
            }
            set {
                angularMagnification = value;
            }
        }

        /// <summary>
        /// TypeId for this type
        /// </summary>
        public override UInt16 Type_Id {
            // Returns the intrinsic constant, so code holding only a DeviceValueType reference can
            // still tell which record it has.
            get {
                return TypeId;
            }
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Equals function
        /// </summary>
        public override bool Equals(Object obj)
        {
            // A null argument is never equal; the == operator relies on this.
            if (obj == null) return false;

            // Only an exact IntrinsicCamProperties takes the field-wise path; any other type goes
            // to the base class comparison.
            if (obj.GetType() == typeof(IntrinsicCamProperties))
            {
                IntrinsicCamProperties other = (IntrinsicCamProperties)obj;

                // Fields are compared in declaration order, and the first mismatch returns false.
                if (!cameraId.Equals(other.cameraId)) return false;
                if (!widthPixels.Equals(other.widthPixels)) return false;
                if (!heightPixels.Equals(other.heightPixels)) return false;
                if (!principalPointColumnInPixels.Equals(other.principalPointColumnInPixels)) return false;
                if (!principalPointRowInPixels.Equals(other.principalPointRowInPixels)) return false;
                if (!principalDistanceInPixels.Equals(other.principalDistanceInPixels)) return false;
                // Delegates to LensDistorsion.Equals, which compares all six coefficients.
                // lensDistorsion must be non-null here.
                if (!lensDistorsion.Equals(other.lensDistorsion)) return false;
                if (!pixelSize.Equals(other.pixelSize)) return false;
                // Enum values compare by value through Enum.Equals.
                if (!lensType.Equals(other.lensType)) return false;
                if (!angularMagnification.Equals(other.angularMagnification)) return false;

                return true;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator == (IntrinsicCamProperties a, IntrinsicCamProperties b)
        {
            // Reference null checks through object avoid recursion. Both null gives true, only a
            // null gives false, and otherwise Equals decides, including b being null.
            if (((object)a == null) && ((object)b == null)) return true;
            if ((object)a == null)
                return false;
            else
                return a.Equals(b);
        }

        public static bool operator != (IntrinsicCamProperties a, IntrinsicCamProperties b)
        {
            // Defined through ==, so the two operators always agree.
            return !(a == b);
        }

        /// <summary>
        /// Serialize the object to binary format
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The write order is camera id, width, height, principal column, principal row,
            // principal distance, lens distortion, pixel size, lens type and magnification, and it
            // must match ParseBinaryStream exactly. The nested lens distortion is written inline,
            // in the middle of this record.
            try {
                // The two enum fields are written with WriteEnum and read back with ReadEnum plus
                // a cast; change one of these calls only together with the other.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                widthPixels.ToBinaryStream(writer);
                heightPixels.ToBinaryStream(writer);
                principalPointColumnInPixels.ToBinaryStream(writer);
                principalPointRowInPixels.ToBinaryStream(writer);
                principalDistanceInPixels.ToBinaryStream(writer);
                lensDistorsion.ToBinaryStream(writer);
                pixelSize.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<LensType>(lensType, writer);
                angularMagnification.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Parse back from binary format
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Fields fill in the written order. If a read throws part way, earlier fields are
            // replaced and later ones stay as before. For example, a failure while reading
            // pixelSize keeps the new camera id, sizes, principal values and lens distortion, but
            // the old pixel size, lens type and magnification.
            try {
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out widthPixels);
                Globals.UnPack(reader, out heightPixels);
                Globals.UnPack(reader, out principalPointColumnInPixels);
                Globals.UnPack(reader, out principalPointRowInPixels);
                Globals.UnPack(reader, out principalDistanceInPixels);
                // Reads the nested lens distortion at the same point in the stream where
                // ToBinaryStream wrote it, replacing the whole instance.
                Globals.UnPack(reader, out lensDistorsion);
                Globals.UnPack(reader, out pixelSize);
                lensType = (LensType)CalrivoSerializeRoot.ReadEnum<LensType>(reader);
                Globals.UnPack(reader, out angularMagnification);
                // Complete is set only after all ten fields were read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception) {
                // Failed is recorded before rethrowing, so callers can inspect the status after
                // catching.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Definition of extrinsic camera properties
    /// </summary>
    [Brimeto.Types.Data]
    class ExtrinsicCamProperties : DeviceValueType
    {
        /// <summary>
        /// Identity of the camera for which the properties are pertinent
        /// </summary>
        CameraId cameraId;

        /// <summary>
        /// Current zoom factor
        /// </summary>
        Brimeto.Types.TU8 zoomFactor;

        /// <summary>
        /// Tranformation from Camera to Telescope
        /// </summary>
        TransformParams cameraToTelescope;

        /// <summary>
        /// Tranformation from Telescope to Alidade
        /// </summary>
        TransformParams telescopeToAlidade;

        public const UInt16 TypeId = 0x1B0D;

        /// <summary>
        /// Standard constructor giving standard default values
        /// </summary>
        public ExtrinsicCamProperties() {
            // Starts untied to any camera, matching the intrinsic default.
            cameraId = CameraId.IllegalCameraId;
            // The zoom factor is a TU8, so it holds values from 0 to 255, and it defaults to 1.
            zoomFactor = new TU8(1);  // 1 means low zoom factor.

            // The matrix param structure.
            cameraToTelescope = new TransformParams();
            // Each transform is its own TransformParams instance from the parameterless
            // constructor, so editing one does not change the other.
            telescopeToAlidade = new TransformParams();
        }

        /// <summary>
        /// Fully defined constructor
        /// </summary>
        public ExtrinsicCamProperties(CameraId cameraId, TU8 zoomFactor, TransformParams cameraToTelescope, TransformParams telescopeToAlidade) {
            // Transforms are stored as given, with no null check. Equals and ToBinaryStream call
            // into both, so neither may be null when they run.
            this.cameraId = cameraId;
            this.zoomFactor = zoomFactor;
            this.cameraToTelescope = cameraToTelescope;
            this.telescopeToAlidade = telescopeToAlidade;
        }

        public CameraId CameraId {
            get {
                return cameraId;
            }
            set {
                cameraId = value;
            }
        }

        public TU8 ZoomFactor {
            get {
                return zoomFactor;
            }
            set {
                zoomFactor = value;
            }
        }

        /// <summary>
        /// Returns or replaces the stored camera-to-telescope transform directly.
        /// </summary>
        public TransformParams CameraToTelescope {
            get {
                return cameraToTelescope;
            }
            set {
                cameraToTelescope = value;
            }
        }

        public TransformParams TelescopeToAlidade {
            get {
                return telescopeToAlidade;
            }
            set {
                telescopeToAlidade = value;
            }
        }

        /// <summary>
        /// TypeId for this type
        /// </summary>
        public override UInt16 Type_Id {
            get {
                return TypeId;
            }
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Equals function
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;

            // Only an exact ExtrinsicCamProperties takes the field-wise path; other types go to
            // the base class comparison.
            if (obj.GetType() == typeof(ExtrinsicCamProperties))
            {
                ExtrinsicCamProperties other = (ExtrinsicCamProperties)obj;

                // The order of comparison is camera id, zoom factor, camera-to-telescope and then
                // telescope-to-alidade, and the first mismatch returns false.
                if (!cameraId.Equals(other.cameraId)) return false;
                if (!zoomFactor.Equals(other.zoomFactor)) return false;
                if (!cameraToTelescope.Equals(other.cameraToTelescope)) return false;
                if (!telescopeToAlidade.Equals(other.telescopeToAlidade)) return false;

                return true;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator == (ExtrinsicCamProperties a, ExtrinsicCamProperties b)
        {
            // Reference null checks through object avoid recursion. Both null gives true, only a
            // null gives false, and otherwise Equals decides.
            if (((object)a == null) && ((object)b == null)) return true;
            if ((object)a == null)
                return false;
            else
                return a.Equals(b);
        }

        public static bool operator != (ExtrinsicCamProperties a, ExtrinsicCamProperties b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Serialize the object to binary format
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The write order is camera id, zoom, camera-to-telescope, then telescope-to-alidade.
            // Both transforms are TransformParams, so swapping them on only one side still parses
            // without error but silently exchanges the two transforms.
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                zoomFactor.ToBinaryStream(writer);
                cameraToTelescope.ToBinaryStream(writer);
                telescopeToAlidade.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Parse back from binary format
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try {
                // Reads in the same order as written. If a read fails, the fields before it
                // already hold new values.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out zoomFactor);
                Globals.UnPack(reader, out cameraToTelescope);
                Globals.UnPack(reader, out telescopeToAlidade);
                // Complete is set only after both transforms were read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception) {
                // Failed is recorded before rethrowing.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Definition of camera properties
    /// </summary>
    [Brimeto.Types.Data]
    class CameraProperties : DeviceValueType
    {
        /// <summary>
        /// Sensor, principal point and lens data; written and read first.
        /// </summary>
        IntrinsicCamProperties intrinsic;
        /// <summary>
        /// Camera placement and zoom; written and read second, directly after the intrinsic block.
        /// </summary>
        ExtrinsicCamProperties extrinsic;

        public const UInt16 TypeId = 0x1B01;

        /// <summary>
        /// Standard constructor giving standard default values
        /// </summary>
        public CameraProperties() {
            // Each part builds its own defaults, so a default CameraProperties carries
            // IllegalCameraId in both its intrinsic and extrinsic parts.
            intrinsic = new IntrinsicCamProperties();
            extrinsic = new ExtrinsicCamProperties();
        }

        /// <summary>
        /// Fully defined constructor
        /// </summary>
        public CameraProperties(IntrinsicCamProperties intrinsic, ExtrinsicCamProperties extrinsic) {
            // Both parts are stored as given. Each carries its own CameraId, and nothing here
            // checks that the two agree.
            this.intrinsic = intrinsic;
            this.extrinsic = extrinsic;
        }

        /// <summary>
        /// Returns the nested instance itself, so edits made through it alter this record.
        /// </summary>
        public IntrinsicCamProperties Intrinsic {
            get {
                return intrinsic;
            }
            set {
                intrinsic = value;
            }
        }

        public ExtrinsicCamProperties Extrinsic {
            get {
                return extrinsic;
            }
            set {
                extrinsic = value;
            }
        }
        /// <summary>
        /// TypeId for this type
        /// </summary>
        public override UInt16 Type_Id {
            get {
                return TypeId;
            }
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Equals function
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;

            // Only an exact CameraProperties takes the field-wise path.
            if (obj.GetType() == typeof(CameraProperties))
            {
                CameraProperties other = (CameraProperties)obj;
                // Equality cascades: the intrinsic part compares its fields and lens distortion,
                // and the extrinsic part compares its fields and transforms. Both parts must be
                // non-null here.
                if (!intrinsic.Equals(other.intrinsic)) return false;
                if (!extrinsic.Equals(other.extrinsic)) return false;

                return true;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator == (CameraProperties a, CameraProperties b)
        {
            // Both null gives true, only a null gives false, and otherwise Equals decides.
            if (((object)a == null) && ((object)b == null)) return true;
            if ((object)a == null)
                return false;
            else
                return a.Equals(b);
        }

        public static bool operator != (CameraProperties a, CameraProperties b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Serialize the object to binary format
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try {
                // Intrinsic is written before extrinsic, matching the UnPack order in
                // ParseBinaryStream.
                intrinsic.ToBinaryStream(writer);
                extrinsic.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Parse back from binary format
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try {
                // If unpacking the extrinsic part fails, intrinsic already holds the newly read
                // value while extrinsic keeps the old one.
                Globals.UnPack(reader, out intrinsic);
                Globals.UnPack(reader, out extrinsic);
                // Complete is set only when both parts were read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception) {
                // Failed is recorded before rethrowing.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Definition of EDM properties
    /// </summary>
    [Brimeto.Types.Data]
    class EdmProperties : DeviceValueType
    {
        /// <summary>
        /// Tranformation from EDM to Telescope
        /// </summary> 
        TransformParams edmToTelescope;

        public const UInt16 TypeId = 0x1B11;

        /// <summary>
        /// Standard constructor giving standard default values
        /// </summary>
        public EdmProperties()
        {
            // The default holds a fresh TransformParams from its parameterless constructor.
            edmToTelescope = new TransformParams();
        }

        /// <summary>
        /// Fully defined constructor
        /// </summary>
        public EdmProperties(TransformParams edmToTelescope)
        {
            // Stored as given, with no null check. Equals and ToBinaryStream call into it, so it
            // must not be null then.
            this.edmToTelescope = edmToTelescope;
        }

        public TransformParams EdmToTelescope
        {
            get
            {
                return edmToTelescope;
            }
            set
            {
                edmToTelescope = value;
            }
        }

        /// <summary>
        /// TypeId for this type
        /// </summary>
        public override UInt16 Type_Id
        {
            get
            {
                return TypeId;
            }
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Equals function
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;

            if (obj.GetType() == typeof(EdmProperties))
            {
                EdmProperties other = (EdmProperties)obj;

                // The whole record is equal exactly when its single transform is equal.
                if (!edmToTelescope.Equals(other.edmToTelescope)) return false;

                return true;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator ==(EdmProperties a, EdmProperties b)
        {
            // Both null gives true, only a null gives false, and otherwise Equals decides.
            if (((object)a == null) && ((object)b == null)) return true;
            if ((object)a == null)
                return false;
            else
                return a.Equals(b);
        }

        public static bool operator !=(EdmProperties a, EdmProperties b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Serialize the object to binary format
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The binary form is just the transform, so its layout is whatever TransformParams
                // writes.
                edmToTelescope.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Parse back from binary format
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Reads the single transform back; Parsed becomes Complete only if that read
                // succeeds.
                Globals.UnPack(reader, out edmToTelescope);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Obsolete definition of image properties including camera properties without any transforms
    /// </summary>
    [Brimeto.Types.Data]
    class ImgProperties : DeviceValueType
    {
        /// <summary>
        /// Height of the processed image 
        /// </summary>
        TU16 imageHeight;

        /// <summary>
        /// Width of the processed image 
        /// </summary>
        TU16 imageWidth;

        /// <summary>
        /// Column defining position of the processed image on the sensor
        /// </summary>
        TS16 sourceColumn;

        /// <summary>
        /// Row defining position of the processed image on the sensor
        /// </summary>
        TS16 sourceRow;

        /// <summary>
        /// Height of the sensor area from where the processed image origins
        /// </summary>
        TU16 sourceHeight;

        /// <summary>
        /// Width of the sensor area from where the processed image origins
        /// </summary>
        TU16 sourceWidth;

        /// <summary>
        /// Camera properties for the processed image
        /// </summary>
        CameraProperties cameraProperties;

        public const UInt16 TypeId = 0x1B0F;

        /// <summary>
        /// Standard constructor giving standard default values
        /// </summary>
        public ImgProperties() {
            // Sizes and offsets start from their types' parameterless constructors. The camera
            // properties take the full default chain: a 2592 by 1944 sensor, a centred principal
            // point, zero distortion and IllegalCameraId.
            imageHeight = new TU16();
            imageWidth = new TU16();
            sourceColumn = new TS16();
            sourceRow = new TS16();
            sourceHeight = new TU16();
            sourceWidth = new TU16();
            cameraProperties = new CameraProperties();
        }

        /// <summary>
        /// Fully defined constructor
        /// </summary>
        public ImgProperties(TU16 imageHeight, TU16 imageWidth, TS16 sourceColumn, TS16 sourceRow, TU16 sourceHeight, TU16 sourceWidth, CameraProperties cameraProperties) {
            // Stored as given; nothing checks that the image fits inside the source area, or the
            // source area inside the sensor.
            this.imageHeight = imageHeight;
            this.imageWidth = imageWidth;
            this.sourceColumn = sourceColumn;
            this.sourceRow = sourceRow;
            this.sourceHeight = sourceHeight;
            this.sourceWidth = sourceWidth;
            this.cameraProperties = cameraProperties;
        }

        public TU16 ImageHeight {
            get {
                return imageHeight;
            }
            set {
                imageHeight = value;
            }
        }

        public TU16 ImageWidth {
            get {
                return imageWidth;
            }
            set {
                imageWidth = value;
            }
        }

        /// <summary>
        /// The source position uses the signed TS16 while all sizes use the unsigned TU16, and both
        /// the comparison and the binary form keep these types.
        /// </summary>
        public TS16 SourceColumn {
            get {
                return sourceColumn;
            }
            set {
                sourceColumn = value;
            }
        }

        public TS16 SourceRow {
            get {
                return sourceRow;
            }
            set {
                sourceRow = value;
            }
        }

        public TU16 SourceHeight {
            get {
                return sourceHeight;
            }
            set {
                sourceHeight = value;
            }
        }

        public TU16 SourceWidth {
            get {
                return sourceWidth;
            }
            set {
                sourceWidth = value;
            }
        }

        /// <summary>
        /// Returns the nested CameraProperties itself, so edits made through it change this record.
        /// </summary>
        public CameraProperties CameraProperties {
            get {
                return cameraProperties;
            }
            set {
                cameraProperties = value;
            }
        }

        /// <summary>
        /// TypeId for this type
        /// </summary>
        public override UInt16 Type_Id {
            get {
                return TypeId;
            }
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode() { return 0; }

        /// <summary>
        /// Equals function
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;

            // Only an exact ImgProperties takes the field-wise path.
            if (obj.GetType() == typeof(ImgProperties))
            {
                ImgProperties other = (ImgProperties)obj;

                // Image size, source offset and source size are compared before the nested camera
                // properties, whose comparison reaches all the way down to the lens coefficients.
                if (!imageHeight.Equals(other.imageHeight)) return false;
                if (!imageWidth.Equals(other.imageWidth)) return false;
                if (!sourceColumn.Equals(other.sourceColumn)) return false;
                if (!sourceRow.Equals(other.sourceRow)) return false;
                if (!sourceHeight.Equals(other.sourceHeight)) return false;
                if (!sourceWidth.Equals(other.sourceWidth)) return false;
                if (!cameraProperties.Equals(other.cameraProperties)) return false;

                return true;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator == (ImgProperties a, ImgProperties b)
        {
            // Both null gives true, only a null gives false, and otherwise Equals decides.
            if (((object)a == null) && ((object)b == null)) return true;
            if ((object)a == null)
                return false;
            else
                return a.Equals(b);
        }

        public static bool operator != (ImgProperties a, ImgProperties b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Serialize the object to binary format
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The write order is image height before width, then source column, row, height and
            // width, then the camera record. Here height precedes width, while
            // IntrinsicCamProperties writes width first, so each class must keep its own order.
            try {
                imageHeight.ToBinaryStream(writer);
                imageWidth.ToBinaryStream(writer);
                sourceColumn.ToBinaryStream(writer);
                sourceRow.ToBinaryStream(writer);
                sourceHeight.ToBinaryStream(writer);
                sourceWidth.ToBinaryStream(writer);
                cameraProperties.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Parse back from binary format
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try {
                // Reads in the written order. Height and width are both TU16, so swapping them on
                // only one side parses cleanly but exchanges the two values.
                Globals.UnPack(reader, out imageHeight);
                Globals.UnPack(reader, out imageWidth);
                Globals.UnPack(reader, out sourceColumn);
                Globals.UnPack(reader, out sourceRow);
                Globals.UnPack(reader, out sourceHeight);
                Globals.UnPack(reader, out sourceWidth);
                // Reads the whole nested camera record, which reads its intrinsic part, that
                // part's lens distortion and then its extrinsic part in turn.
                Globals.UnPack(reader, out cameraProperties);
                // Complete is set only after every field, including the nested record, was read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception) {
                // Failed is recorded before rethrowing. Fields read before the failure keep their
                // new values.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}
