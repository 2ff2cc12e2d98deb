/*
 * Describes one zoom level of one camera: image size in pixels, whether the image is scaled, which
 * sensor it belongs to, horizontal and vertical field of view, and a bundle mode. Values are
 * written and read as a fixed sequence of eight fields. The sensor and bundle mode go through the
 * enum helpers of CalrivoSerializeRoot, and every other field uses its own stream methods.
 * Instances are compared field by field, and arrays of them form the per-camera list held by
 * CameraZoomProperties.
 */
namespace Brimeto.Sally.CameraS
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.IO;

    /// <summary>
    /// Zoom features info for a zoom level.
    /// zoomLevel = 0 represents the widest Fov of a camera and higher values indicates narrower Fovs with higher magnification.
    /// BundleMode is applicable only for Overview Camera zoom levels and ignored for CE Cameras zoom levels. Bundle Modes Description
    /// is available in <see cref="BundleMode"/>
    /// 
    /// NOTE::
    /// horizontalFov <let'tan(Fov/2) = tanFov>, 
    /// and Field of View Width   FOVx = 2 * width * tanFov,
    /// Field of View Height  FOVy = 2 * height * tanFov
    /// </summary>
    [Data]
    internal class CameraZoomLevelProperties : DeviceValueType
    {
        /// <summary>
        /// zoomLevel
        /// </summary>
        private TU8 zoomLevel;

        /// <summary>
        /// widthPixels
        /// </summary>
        private TU32 widthPixels;

        /// <summary>
        /// heightPixels
        /// </summary>
        private TU32 heightPixels;

        /// <summary>
        /// True if image is magnified
        /// </summary>
        private TBool scaled;

        /// <summary>
        /// sensorId
        /// </summary>
        private CameraId sensorId;

        /// <summary>
        /// Horizontal Fov is in radians
        /// </summary>
        private TD64 horizontalFov;

        /// <summary>
        /// Vertical Fov is in radians
        /// </summary>
        private TD64 verticalFov;

        /// <summary>
        /// Bundle Mode
        /// </summary>
        private BundleMode bundleMode;

        /// <summary>
        /// type id
        /// </summary>
        public const ushort TypeId = 6937;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraZoomLevelProperties"/> class.
        /// </summary>
        public CameraZoomLevelProperties()
        {
            // A new instance has zoom level 0, a 3296 by 2472 image, no scaling, zero fields of
            // view, sensor CameraId.IllegalCameraId and bundle mode LaserOn until it is parsed or
            // assigned.
            this.zoomLevel = new TU8();
            // These sizes are only starting values. Any parsed or assigned value replaces them,
            // and nothing here ties them to the fields of view.
            this.widthPixels = new TU32(3296);
            this.heightPixels = new TU32(2472);
            this.scaled = new TBool();
            this.sensorId = CameraId.IllegalCameraId;
            this.horizontalFov = new TD64();
            this.verticalFov = new TD64();
            this.bundleMode = BundleMode.LaserOn;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraZoomLevelProperties"/> class with parameters.
        /// </summary>
        /// <param name="zoomLevel">Item definition <see cref="CameraZoomLevelProperties.ZoomLevel"/></param>
        /// <param name="widthPixels">Item definition <see cref="CameraZoomLevelProperties.WidthPixels"/></param>
        /// <param name="heightPixels">Item definition <see cref="CameraZoomLevelProperties.HeightPixels"/></param>
        /// <param name="scaled">Item definition <see cref="CameraZoomLevelProperties.Scaled"/></param>
        /// <param name="sensorId">Item definition <see cref="CameraZoomLevelProperties.SensorId"/></param>
        /// <param name="horizontalFov">Item definition <see cref="CameraZoomLevelProperties.HorizontalFov"/></param>
        /// <param name="verticalFov">Item definition <see cref="CameraZoomLevelProperties.VerticalFov"/></param>
        /// <param name="bundleMode">Item definition <see cref="CameraZoomLevelProperties.BundleMode"/></param>
        public CameraZoomLevelProperties(TU8 zoomLevel, TU32 widthPixels, TU32 heightPixels, TBool scaled, CameraId sensorId, TD64 horizontalFov, TD64 verticalFov, BundleMode bundleMode)
        {
            // Every argument is stored unchanged. No relation between pixel size, field of view,
            // scaling and zoom level is checked.
            this.zoomLevel = zoomLevel;
            this.widthPixels = widthPixels;
            this.heightPixels = heightPixels;
            this.scaled = scaled;
            this.sensorId = sensorId;
            this.horizontalFov = horizontalFov;
            this.verticalFov = verticalFov;
            this.bundleMode = bundleMode;
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.ZoomLevel"/>.
        /// </summary>
        public TU8 ZoomLevel
        {
            get
            {
                return this.zoomLevel;
            }

            set
            {
                this.zoomLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.WidthPixels"/>.
        /// </summary>
        public TU32 WidthPixels
        {
            get
            {
                return this.widthPixels;
            }

            set
            {
                this.widthPixels = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.HeightPixels"/>.
        /// </summary>
        public TU32 HeightPixels
        {
            get
            {
                return this.heightPixels;
            }

            set
            {
                this.heightPixels = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.Scaled"/>.
        /// True if image is magnified
        /// </summary>
        public TBool Scaled
        {
            get
            {
                // Scaled is a separate flag and is never derived here from the pixel size or the
                // zoom level.
                return this.scaled;
            }

            set
            {
                this.scaled = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.SensorId"/>.
        /// </summary>
        public CameraId SensorId
        {
            get
            {
                // This sensor id is stored per zoom level, apart from the CameraId held by the
                // enclosing CameraZoomProperties, and nothing in this type makes the two agree.
                return this.sensorId;
            }

            set
            {
                this.sensorId = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.HorizontalFov"/>.
        /// Horizontal Fov is in radians
        /// </summary>
        public TD64 HorizontalFov
        {
            get
            {
                // The field of view is stored and returned without any unit conversion or range
                // check, so callers supply and read it in the same unit.
                return this.horizontalFov;
            }

            set
            {
                this.horizontalFov = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.VerticalFov"/>.
        /// Vertical Fov is in radians
        /// </summary>
        public TD64 VerticalFov
        {
            get
            {
                return this.verticalFov;
            }

            set
            {
                this.verticalFov = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomLevelProperties.BundleMode"/>.
        /// Bundle Mode
        /// </summary>
        public BundleMode BundleMode
        {
            get
            {
                return this.bundleMode;
            }

            set
            {
                // The bundle mode is stored and serialized for every instance, whatever camera the
                // level belongs to, so it always takes part in Equals and in the wire layout.
                this.bundleMode = value;
            }
        }

        /// <summary>
        /// Gets the TypeID of this instance.
        /// </summary>
        public override ushort Type_Id
        {
            get
            {
                // Every instance reports the same fixed identifier, so it names the record type
                // rather than any particular zoom level.
                return CameraZoomLevelProperties.TypeId;
            }
        }

        /// <summary>
        /// Gets the hash code this.
        /// </summary>
        /// <returns>
        /// int Hash
        /// </returns>
        public override int GetHashCode()
        {
            // A constant hash keeps equal instances hashing alike even though every field can
            // change through a setter; as a result, all instances share one hash bucket.
            return 0;
        }

        /// <summary>
        /// Compares equals.
        /// </summary>
        /// <param name="obj"><see cref="CameraZoomLevelProperties"/> object</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an object of exactly this type is compared field by field. Any other type,
            // derived ones included, falls through to the base comparison.
            if (obj.GetType() == typeof(CameraZoomLevelProperties))
            {
                CameraZoomLevelProperties _to = (CameraZoomLevelProperties)obj;

                // The eight fields are checked in serialization order, and the first one that
                // differs ends the comparison with false.
                if (this.zoomLevel.Equals(_to.zoomLevel) == false)
                {
                    return false;
                }

                if (this.widthPixels.Equals(_to.widthPixels) == false)
                {
                    return false;
                }

                if (this.heightPixels.Equals(_to.heightPixels) == false)
                {
                    return false;
                }

                if (this.scaled.Equals(_to.scaled) == false)
                {
                    return false;
                }

                if (this.sensorId.Equals(_to.sensorId) == false)
                {
                    return false;
                }

                if (this.horizontalFov.Equals(_to.horizontalFov) == false)
                {
                    return false;
                }

                if (this.verticalFov.Equals(_to.verticalFov) == false)
                {
                    return false;
                }

                // The bundle mode always counts, so two levels that differ only in bundle mode are
                // unequal.
                if (this.bundleMode.Equals(_to.bundleMode) == false)
                {
                    return false;
                }

                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Compares equals
        /// </summary>
        /// <param name="type1">object A</param>
        /// <param name="type2">object B</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public static bool operator ==(CameraZoomLevelProperties type1, CameraZoomLevelProperties type2)
        {
            // The casts to object force reference checks, because == on the typed parameters would
            // call this operator again and recurse without end.
            if ((object)type1 == null && (object)type2 == null)
            {
                return true;
            }

            if ((object)type1 == null)
            {
                return false;
            }

            // When type1 is not null, a null type2 reaches Equals and returns false, so only null
            // == null yields true among the null cases.
            return type1.Equals(type2);
        }

        /// <summary>
        /// Compares not equal
        /// </summary>
        /// <param name="type1">object A</param>
        /// <param name="type2">object B</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public static bool operator !=(CameraZoomLevelProperties type1, CameraZoomLevelProperties type2)
        {
            // Defined as the negation of ==, so the two operators always agree, including for null
            // operands.
            return !(type1 == type2);
        }

        /// <summary>
        /// Serializes to a binary stream.
        /// </summary>
        /// <param name="writer">binary writer</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The wire order is zoom level, width, height, scaled, sensor, horizontal field of
                // view, vertical field of view, bundle mode. ParseBinaryStream reads in the same
                // order, and any change must be made in both.
                this.zoomLevel.ToBinaryStream(writer);
                this.widthPixels.ToBinaryStream(writer);
                this.heightPixels.ToBinaryStream(writer);
                this.scaled.ToBinaryStream(writer);
                // The two enum fields have no stream methods of their own, so they are written
                // with the generic WriteEnum helper and read back with ReadEnum.
                CalrivoSerializeRoot.WriteEnum<CameraId>(sensorId, writer);
                this.horizontalFov.ToBinaryStream(writer);
                this.verticalFov.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<BundleMode>(bundleMode, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// UnPacks binary stream.
        /// </summary>
        /// <param name="reader">binary reader</param>
        /// <param name="count">number of stream bytes</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Fields are overwritten in place one after another. A failure partway leaves the
                // earlier fields updated and the later ones with their old values.
                Globals.UnPack<TU8>(reader, out this.zoomLevel);
                Globals.UnPack<TU32>(reader, out this.widthPixels);
                Globals.UnPack<TU32>(reader, out this.heightPixels);
                Globals.UnPack<TBool>(reader, out this.scaled);
                // ReadEnum's result is cast back to CameraId before being stored, matching the
                // WriteEnum call used when writing.
                sensorId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack<TD64>(reader, out this.horizontalFov);
                Globals.UnPack<TD64>(reader, out this.verticalFov);
                bundleMode = (BundleMode)CalrivoSerializeRoot.ReadEnum<BundleMode>(reader);
                // Complete is set only after all eight fields have been read without an exception.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is recorded before rethrowing, so a caller that catches the exception
                // can see that this instance holds a partial read.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
