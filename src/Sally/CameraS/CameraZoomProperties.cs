/*
 * Groups the zoom levels of one camera: a camera id followed by an array of
 * CameraZoomLevelProperties records. Writing puts the id first through the enum helper and then
 * lets the array write itself, which writes each zoom level record in turn. Parsing reads the same
 * two parts in the same order. Two instances are equal when their ids match and their arrays
 * compare equal under TArray's Equals.
 */
namespace Brimeto.Sally.CameraS
{
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System;
    using System.IO;

    /// <summary>
    /// Zoom features info for a Sensor Camera.
    /// </summary>
    [Data]
    internal class CameraZoomProperties : DeviceValueType
    {
        /// <summary>
        /// cameraId
        /// </summary>
        private CameraId cameraId;

        /// <summary>
        /// cameraZoomLevelProperties
        /// </summary>
        private TArray<CameraZoomLevelProperties> cameraZoomLevelProperties;

        /// <summary>
        /// type id
        /// </summary>
        public const ushort TypeId = 6938;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraZoomProperties"/> class.
        /// </summary>
        public CameraZoomProperties()
        {
            // New instances start with CameraId.IllegalCameraId and an empty list of zoom levels;
            // ParseBinaryStream or the setters replace both.
            this.cameraId = CameraId.IllegalCameraId;
            this.cameraZoomLevelProperties = new TArray<CameraZoomLevelProperties>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraZoomProperties"/> class with parameters.
        /// </summary>
        /// <param name="cameraId">Item definition <see cref="CameraZoomProperties.CameraId"/></param>
        /// <param name="cameraZoomLevelProperties">Item definition <see cref="CameraZoomProperties.CameraZoomLevelProperties"/></param>
        public CameraZoomProperties(CameraId cameraId, TArray<CameraZoomLevelProperties> cameraZoomLevelProperties)
        {
            // The array is stored as passed, with no check that its entries carry this camera id
            // or are ordered by zoom level.
            this.cameraId = cameraId;
            this.cameraZoomLevelProperties = cameraZoomLevelProperties;
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomProperties.CameraId"/>.
        /// </summary>
        public CameraId CameraId
        {
            get
            {
                return this.cameraId;
            }

            set
            {
                this.cameraId = value;
            }
        }

        /// <summary>
        /// Gets or sets item <see cref="CameraZoomProperties.CameraZoomLevelProperties"/>.
        /// </summary>
        public CameraZoomLevelProperties[] CameraZoomLevelProperties
        {
            get
            {
                // Callers get a plain array through TArray's explicit conversion, and the setter
                // converts back, so the stream always writes the TArray form.
                return (CameraZoomLevelProperties[])this.cameraZoomLevelProperties;
            }

            set
            {
                this.cameraZoomLevelProperties = (TArray<CameraZoomLevelProperties>)value;
            }
        }

        /// <summary>
        /// Gets the TypeID of this instance.
        /// </summary>
        public override ushort Type_Id
        {
            get
            {
                return CameraZoomProperties.TypeId;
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
            // A constant hash keeps equal instances hashing alike even though both fields can
            // change through setters.
            return 0;
        }

        /// <summary>
        /// Compares equals.
        /// </summary>
        /// <param name="obj"><see cref="CameraZoomProperties"/> object</param>
        /// <returns>
        /// returns true or false
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an object of exactly this type is compared field by field; anything else falls
            // through to the base comparison.
            if (obj.GetType() == typeof(CameraZoomProperties))
            {
                CameraZoomProperties _to = (CameraZoomProperties)obj;

                if (this.cameraId.Equals(_to.cameraId) == false)
                {
                    return false;
                }

                // The zoom level lists are compared with TArray's Equals, which decides how the
                // contained CameraZoomLevelProperties records are matched.
                if (this.cameraZoomLevelProperties.Equals(_to.cameraZoomLevelProperties) == false)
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
        public static bool operator ==(CameraZoomProperties type1, CameraZoomProperties type2)
        {
            // The casts to object force reference checks, because == on the typed parameters would
            // call this operator again and recurse.
            if ((object)type1 == null && (object)type2 == null)
            {
                return true;
            }

            if ((object)type1 == null)
            {
                return false;
            }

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
        public static bool operator !=(CameraZoomProperties type1, CameraZoomProperties type2)
        {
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
                // The camera id comes first on the wire, with the zoom level array after it.
                // ParseBinaryStream reads in the same order, so the two methods must change
                // together.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                this.cameraZoomLevelProperties.ToBinaryStream(writer);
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
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                // The whole array of zoom level records is read in one UnPack call, which replaces
                // the previous list; a failure here leaves the newly read camera id in place.
                Globals.UnPack<TArray<CameraZoomLevelProperties>>(reader, out this.cameraZoomLevelProperties);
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
