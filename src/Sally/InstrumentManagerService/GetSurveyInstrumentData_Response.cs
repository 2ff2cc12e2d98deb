using System;
using System.IO;
using Brimeto.Types;

using Brimeto.Types.Devices;
using System.ComponentModel;

using Brimeto.Sally.InstrumentManager;


namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// Reply carrying four precision records followed by four TD64 values; the wire layout is fixed
    /// by the field order in ToBinaryStream and ParseBinaryStream.
    /// </summary>
    [Response()]
    class GetSurveyInstrumentData_Response : DeviceResponse<GetSurveyInstrumentData_Response>
    {
        #region Private variables
        private MeasurePrecision drPrecision;
        private MeasurePrecision prismPrecision;
        private MeasurePrecision drTrackingPrecision;
        private MeasurePrecision prismTrackingPrecision;
        private TD64 drMinRangeInMeter;
        private TD64 drMaxRangeInMeter;
        private TD64 wavelengthInNanoMeter;
        private TD64 groupRefractionIndex;
        /// <summary>
        /// Must equal GetSurveyInstrumentData_Request.Id so the reply pairs with its request.
        /// </summary>
        public const byte Id = 27;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new GetSurveyInstrumentData_Response Type.
        /// </summary>
        public GetSurveyInstrumentData_Response()
        {
            // Every field gets an instance so that ToBinaryStream never calls a method on a null
            // field of a default-constructed reply.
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
        /// Creates a new GetSurveyInstrumentData_Response Type
        /// </summary>
        /// <param name="drPrecision">DR mode measurement precision</param>
        /// <param name="prismPrecision">Prism mode measurement precision</param>
        /// <param name="drTrackingPrecision">DR mode tracking measurement precision</param>
        /// <param name="prismTrackingPrecision">Prism mode tracking measurement precision</param>
        /// <param name="drMinRangeInMeter">DR mode range minimum threshold</param>
        /// <param name="drMaxRangeInMeter">DR mode range maximum threshold</param>
        /// <param name="wavelengthInNanoMeter">Nominal distance measurement wavelength</param>
        /// <param name="groupRefractionIndex">Refractive index of the group</param>
        public GetSurveyInstrumentData_Response(MeasurePrecision drPrecision, MeasurePrecision prismPrecision, MeasurePrecision drTrackingPrecision, MeasurePrecision prismTrackingPrecision, TD64 drMinRangeInMeter, TD64 drMaxRangeInMeter, TD64 wavelengthInNanoMeter, TD64 groupRefractionIndex)
        {
            // The arguments are stored as given and not checked; a null argument fails later, at
            // serialization.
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

        #region Public Properties
        /// <summary>
        /// Gets/Sets the DR mode measurement precision
        /// </summary>
        public MeasurePrecision DrPrecision
        {
            get { return this.drPrecision; }
            set { this.drPrecision = value; }
        }
        /// <summary>
        /// Gets/Sets the Prism mode measurement precision
        /// </summary>
        public MeasurePrecision PrismPrecision
        {
            get { return this.prismPrecision; }
            set { this.prismPrecision = value; }
        }
        /// <summary>
        /// Gets/Sets the DR mode tracking measurement precision
        /// </summary>
        public MeasurePrecision DrTrackingPrecision
        {
            get { return this.drTrackingPrecision; }
            set { this.drTrackingPrecision = value; }
        }
        /// <summary>
        /// Gets/Sets the Prism mode tracking measurement precision
        /// </summary>
        public MeasurePrecision PrismTrackingPrecision
        {
            get { return this.prismTrackingPrecision; }
            set { this.prismTrackingPrecision = value; }
        }
        /// <summary>
        /// Gets/Sets the DR mode range minimum threshold
        /// </summary>
        public TD64 DrMinRangeInMeter
        {
            get { return this.drMinRangeInMeter; }
            set { this.drMinRangeInMeter = value; }
        }
        /// <summary>
        /// Gets/Sets the DR mode range maximum threshold
        /// </summary>
        public TD64 DrMaxRangeInMeter
        {
            get { return this.drMaxRangeInMeter; }
            set { this.drMaxRangeInMeter = value; }
        }
        /// <summary>
        /// Gets/Sets the Nominal distance measurement wavelength
        /// </summary>
        public TD64 WavelengthInNanoMeter
        {
            get { return this.wavelengthInNanoMeter; }
            set { this.wavelengthInNanoMeter = value; }
        }
        /// <summary>
        /// Gets/Sets the Refractive index of the group
        /// </summary>
        public TD64 GroupRefractionIndex
        {
            get { return this.groupRefractionIndex; }
            set { this.groupRefractionIndex = value; }
        }
        #endregion

        #region Public Override Properties

        /// <summary>
        /// For Internal Use Only
        /// Returns the IsInternal flag
        /// This function will return whether the functionID is an internal 
        /// command which is not shared to customers
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the Response ID for Serialization and Deserialization .
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Gets the name of function for debugging purposes
        /// </summary>
        public override string Func_Name
        {
            get { return "GetSurveyInstrumentData"; }
        }

        /// <summary>
        /// Returns the IBrimeto ID .
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 48; }
        }

        /// <summary>
        /// Specifies the DefaultTimeOut in ms.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }

        #endregion

        #region Public Override methods

        /// <summary>
        /// Converts the Response object to a byte stream using the BinaryWriter.
        /// </summary>
        /// <param name="writer">BinaryWriter.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The write order is the wire layout: the four precisions (dr, prism, dr tracking,
                // prism tracking), then min range, max range, wavelength and group refraction
                // index. It must stay in step with ParseBinaryStream.
                this.drPrecision.ToBinaryStream(writer);
                this.prismPrecision.ToBinaryStream(writer);
                this.drTrackingPrecision.ToBinaryStream(writer);
                this.prismTrackingPrecision.ToBinaryStream(writer);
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
        /// Parses the Message from the BinaryReader	
        /// </summary>
        /// <param name="reader">BinaryReader Reader object</param>
        /// <param name="count">Number of tokens</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads in exactly the order that ToBinaryStream writes; moving one line shifts
                // every later field.
                Globals.UnPack(reader, out this.drPrecision);
                Globals.UnPack(reader, out this.prismPrecision);
                Globals.UnPack(reader, out this.drTrackingPrecision);
                Globals.UnPack(reader, out this.prismTrackingPrecision);
                Globals.UnPack(reader, out this.drMinRangeInMeter);
                Globals.UnPack(reader, out this.drMaxRangeInMeter);
                Globals.UnPack(reader, out this.wavelengthInNanoMeter);
                Globals.UnPack(reader, out this.groupRefractionIndex);
                // Reached only when all eight fields were read; a failure partway leaves the
                // fields read so far already replaced.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Earlier fields may already hold new values when this runs, so Failed marks the
                // whole object as unreliable.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
