namespace Brimeto.Sally.InstrumentManager
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the service response.
    /// </summary>
    [Response]
    internal class EstimateScanTimePolygonalFrameAngularResolution_Response : DeviceResponse<EstimateScanTimePolygonalFrameAngularResolution_Response>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 18;

        #endregion

        #region Instance Fields

        /// <summary>
        /// estimation 
        /// </summary>
        private ScanEstimation estimation;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EstimateScanTimePolygonalFrameAngularResolution_Response"/> class.
        /// </summary>
        public EstimateScanTimePolygonalFrameAngularResolution_Response()
        {
            // A new estimation object is created so that serializing a default-constructed
            // response does not hit a null field.
            this.estimation = new ScanEstimation();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EstimateScanTimePolygonalFrameAngularResolution_Response"/> class.
        /// </summary>
        /// <param name="estimation">estimation</param>
        public EstimateScanTimePolygonalFrameAngularResolution_Response(ScanEstimation estimation)
        {
            // The estimation passed in is kept by reference.
            this.estimation = estimation;
        }

        #endregion

        #region Properties

        /// <summary>
        /// estimation 
        /// </summary>
        public ScanEstimation Estimation
        {
            get { return this.estimation; } set { this.estimation = value; }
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
                // The payload is only the estimation; its own serializer defines the byte layout,
                // and ParseBinaryStream must unpack the same type.
                this.estimation.ToBinaryStream(writer);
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
                // The estimation is replaced by the unpacked value rather than filled in place, so
                // references taken earlier still point at the old object.
                Globals.UnPack(reader, out this.estimation);
                // Complete is set only after the unpack returns without throwing.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Failed is recorded before rethrowing so the status reflects the aborted parse.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
