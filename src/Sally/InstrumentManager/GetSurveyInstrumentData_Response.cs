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
    internal class GetSurveyInstrumentData_Response : DeviceResponse<GetSurveyInstrumentData_Response>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 27;

        #endregion

        #region Instance Fields

        /// <summary>
        /// drPrecision 
        /// </summary>
        private MeasurePrecision drPrecision;

        /// <summary>
        /// prismPrecision 
        /// </summary>
        private MeasurePrecision prismPrecision;

        /// <summary>
        /// drTrackingPrecision 
        /// </summary>
        private MeasurePrecision drTrackingPrecision;

        /// <summary>
        /// prismTrackingPrecision 
        /// </summary>
        private MeasurePrecision prismTrackingPrecision;

        /// <summary>
        /// drMinRangeInMeter 
        /// </summary>
        private TD64 drMinRangeInMeter;

        /// <summary>
        /// drMaxRangeInMeter 
        /// </summary>
        private TD64 drMaxRangeInMeter;

        /// <summary>
        /// wavelengthInNanoMeter 
        /// </summary>
        private TD64 wavelengthInNanoMeter;

        /// <summary>
        /// groupRefractionIndex 
        /// </summary>
        private TD64 groupRefractionIndex;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSurveyInstrumentData_Response"/> class.
        /// </summary>
        public GetSurveyInstrumentData_Response()
        {
            // Every field starts as a new instance so that a default response can be serialized
            // without null references.
            this.drPrecision = new MeasurePrecision();
            this.prismPrecision = new MeasurePrecision();
            this.drTrackingPrecision = new MeasurePrecision();
            this.prismTrackingPrecision = new MeasurePrecision();
            this.drMinRangeInMeter = new TD64();
            this.drMaxRangeInMeter = new TD64();
            this.wavelengthInNanoMeter = new TD64();
            this.groupRefractionIndex = new TD64();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSurveyInstrumentData_Response"/> class.
        /// </summary>
        /// <param name="drPrecision">drPrecision</param>
        /// <param name="prismPrecision">prismPrecision</param>
        /// <param name="drTrackingPrecision">drTrackingPrecision</param>
        /// <param name="prismTrackingPrecision">prismTrackingPrecision</param>
        /// <param name="drMinRangeInMeter">drMinRangeInMeter</param>
        /// <param name="drMaxRangeInMeter">drMaxRangeInMeter</param>
        /// <param name="wavelengthInNanoMeter">wavelengthInNanoMeter</param>
        /// <param name="groupRefractionIndex">groupRefractionIndex</param>
        public GetSurveyInstrumentData_Response(MeasurePrecision drPrecision, MeasurePrecision prismPrecision, MeasurePrecision drTrackingPrecision, MeasurePrecision prismTrackingPrecision, TD64 drMinRangeInMeter, TD64 drMaxRangeInMeter, TD64 wavelengthInNanoMeter, TD64 groupRefractionIndex)
        {
            // The eight values are assigned in wire order: the four precisions first, then the
            // minimum range, maximum range, wavelength and refraction index.
            this.drPrecision = drPrecision;
            this.prismPrecision = prismPrecision;
            this.drTrackingPrecision = drTrackingPrecision;
            this.prismTrackingPrecision = prismTrackingPrecision;
            this.drMinRangeInMeter = drMinRangeInMeter;
            this.drMaxRangeInMeter = drMaxRangeInMeter;
            this.wavelengthInNanoMeter = wavelengthInNanoMeter;
            this.groupRefractionIndex = groupRefractionIndex;
        }

        #endregion

        #region Properties

        /// <summary>
        /// drPrecision 
        /// </summary>
        public MeasurePrecision DrPrecision
        {
            get { return this.drPrecision; } set { this.drPrecision = value; }
        }
        /// <summary>
        /// prismPrecision 
        /// </summary>
        public MeasurePrecision PrismPrecision
        {
            get { return this.prismPrecision; } set { this.prismPrecision = value; }
        }
        /// <summary>
        /// drTrackingPrecision 
        /// </summary>
        public MeasurePrecision DrTrackingPrecision
        {
            get { return this.drTrackingPrecision; } set { this.drTrackingPrecision = value; }
        }
        /// <summary>
        /// prismTrackingPrecision 
        /// </summary>
        public MeasurePrecision PrismTrackingPrecision
        {
            get { return this.prismTrackingPrecision; } set { this.prismTrackingPrecision = value; }
        }
        /// <summary>
        /// drMinRangeInMeter 
        /// </summary>
        public TD64 DrMinRangeInMeter
        {
            get { return this.drMinRangeInMeter; } set { this.drMinRangeInMeter = value; }
        }
        /// <summary>
        /// drMaxRangeInMeter 
        /// </summary>
        public TD64 DrMaxRangeInMeter
        {
            get { return this.drMaxRangeInMeter; } set { this.drMaxRangeInMeter = value; }
        }
        /// <summary>
        /// wavelengthInNanoMeter 
        /// </summary>
        public TD64 WavelengthInNanoMeter
        {
            get { return this.wavelengthInNanoMeter; } set { this.wavelengthInNanoMeter = value; }
        }
        /// <summary>
        /// groupRefractionIndex 
        /// </summary>
        public TD64 GroupRefractionIndex
        {
            get { return this.groupRefractionIndex; } set { this.groupRefractionIndex = value; }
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
        public override string Func_Name { get { return @"GetSurveyInstrumentData"; } }

        /// <summary>
        /// Gets the interface identifier.
        /// </summary>
        public override byte Func_InterfaceId { get { return 14; } }

        /// <summary>
        /// Gets the default time out.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 0; } }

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
                // This order is the wire layout and must match ParseBinaryStream line for line.
                // The four precisions share one type, and so do the four doubles, so a swap within
                // either group would pass without error and mislabel the data.
                this.drPrecision.ToBinaryStream(writer);
                this.prismPrecision.ToBinaryStream(writer);
                this.drTrackingPrecision.ToBinaryStream(writer);
                this.prismTrackingPrecision.ToBinaryStream(writer);
                // The scalar values follow all four precisions; moving one into the precision
                // group would shift every later offset.
                this.drMinRangeInMeter.ToBinaryStream(writer);
                this.drMaxRangeInMeter.ToBinaryStream(writer);
                this.wavelengthInNanoMeter.ToBinaryStream(writer);
                this.groupRefractionIndex.ToBinaryStream(writer);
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
                // The reads mirror ToBinaryStream exactly, precisions first and then the four
                // doubles.
                Globals.UnPack(reader, out this.drPrecision);
                Globals.UnPack(reader, out this.prismPrecision);
                Globals.UnPack(reader, out this.drTrackingPrecision);
                Globals.UnPack(reader, out this.prismTrackingPrecision);
                // Range, wavelength and refraction index are read as raw TD64 values; the units
                // live only in the field names.
                Globals.UnPack(reader, out this.drMinRangeInMeter);
                Globals.UnPack(reader, out this.drMaxRangeInMeter);
                Globals.UnPack(reader, out this.wavelengthInNanoMeter);
                Globals.UnPack(reader, out this.groupRefractionIndex);
                // Complete is set only once all eight fields have been unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // If the stream ends early, the fields read so far hold new values and the rest
                // keep the old ones; Failed marks that mixed state before the rethrow.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
