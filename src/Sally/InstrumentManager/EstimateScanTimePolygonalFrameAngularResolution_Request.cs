namespace Brimeto.Sally.InstrumentManager
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the service request.
    /// </summary>
    [Request]
    internal class EstimateScanTimePolygonalFrameAngularResolution_Request : DeviceRequest<EstimateScanTimePolygonalFrameAngularResolution_Request>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 18;

        #endregion

        #region Instance Fields

        /// <summary>
        /// resolution 
        /// </summary>
        private AngularScanResolution resolution;

        /// <summary>
        /// pointFormat 
        /// </summary>
        private ScanPointFormat pointFormat;

        /// <summary>
        /// vertices 
        /// </summary>
        private TArray<SphericalAngle> vertices;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EstimateScanTimePolygonalFrameAngularResolution_Request"/> class.
        /// </summary>
        public EstimateScanTimePolygonalFrameAngularResolution_Request()
        {
            // The parameterless constructor yields an instance that serializes without a null
            // reference: both enums start at their zero value and the vertex list starts empty
            // rather than null.
            this.resolution = (AngularScanResolution)0x00;
            this.pointFormat = (ScanPointFormat)0x00000000;
            this.vertices = new TArray<SphericalAngle>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EstimateScanTimePolygonalFrameAngularResolution_Request"/> class.
        /// </summary>
        /// <param name="resolution">resolution</param>
        /// <param name="pointFormat">pointFormat</param>
        /// <param name="vertices">vertices</param>
        public EstimateScanTimePolygonalFrameAngularResolution_Request(AngularScanResolution resolution, ScanPointFormat pointFormat, TArray<SphericalAngle> vertices)
        {
            // The vertex array is stored as given, not copied, so a caller that changes it later
            // changes what this request writes.
            this.resolution = resolution;
            this.pointFormat = pointFormat;
            this.vertices = vertices;
        }

        #endregion

        #region Properties

        /// <summary>
        /// resolution 
        /// </summary>
        public AngularScanResolution Resolution
        {
            get { return this.resolution; } set { this.resolution = value; }
        }
        /// <summary>
        /// pointFormat 
        /// </summary>
        public ScanPointFormat PointFormat
        {
            get { return this.pointFormat; } set { this.pointFormat = value; }
        }
        /// <summary>
        /// vertices 
        /// </summary>
        public SphericalAngle[] Vertices
        {
            // Vertices converts between the wire array type and a plain array in both directions;
            // the cast that runs is the one TArray defines.
            get { return (SphericalAngle[])this.vertices; } set { this.vertices = (TArray<SphericalAngle>)value; }
        }

        /// <summary>
        /// Gets a value indicating whether internal
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the service identifier.
        /// </summary>
        public override byte Func_Id { get { return Id; } }

        /// <summary>
        /// Gets the service name.
        /// </summary>
        public override string Func_Name { get { return @"EstimateScanTimePolygonalFrameAngularResolution"; } }

        /// <summary>
        /// Gets the interface identifier.
        /// </summary>
        public override byte Func_InterfaceId { get { return 14; } }

        /// <summary>
        /// Gets the default time out.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 5; } }

        #endregion

        #region Methods

        /// <summary>
        /// Serializes the payload to the specified CalrivoBinaryWriter instance.
        /// </summary>
        /// <param name="writer">The writer instance.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The field order here is the wire layout and must match ParseBinaryStream:
                // resolution, then point format, then the vertex list. Reordering either side
                // breaks the other.
                CalrivoSerializeRoot.WriteEnum<AngularScanResolution>(this.resolution, writer);
                CalrivoSerializeRoot.WriteEnum<ScanPointFormat>(this.pointFormat, writer);
                // A null vertex list throws here; the bare rethrow keeps the original stack trace.
                this.vertices.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the payload from the specified CalrivoBinaryReader instance.
        /// </summary>
        /// <param name="reader">The reader instance.</param>
        /// <param name="count">count value</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Fields are read in the same order they are written in ToBinaryStream. The count
                // argument is not used to bound the read.
                this.resolution = (AngularScanResolution)CalrivoSerializeRoot.ReadEnum<AngularScanResolution>(reader);
                this.pointFormat = (ScanPointFormat)CalrivoSerializeRoot.ReadEnum<ScanPointFormat>(reader);
                Globals.UnPack(reader, out this.vertices);
                // Parsed is set to Complete only after every field has been read, so a partial
                // read never reports success.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // On any read failure the status is marked Failed before the exception is
                // rethrown, so callers can inspect Parsed even when they catch the exception.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
