namespace Brimeto.Sally.InstrumentManager
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the service response.
    /// </summary>
    [Obsolete]
    [Response]
    internal class GetInstrumentLimits_Response : DeviceResponse<GetInstrumentLimits_Response>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 19;

        #endregion

        #region Instance Fields

        /// <summary>
        /// f1PositionLimit 
        /// </summary>
        private TD64 f1PositionLimit;

        /// <summary>
        /// f2PositionLimit 
        /// </summary>
        private TD64 f2PositionLimit;

        /// <summary>
        /// f1ScanLimit 
        /// </summary>
        private TD64 f1ScanLimit;

        /// <summary>
        /// f2ScanLimit 
        /// </summary>
        private TD64 f2ScanLimit;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInstrumentLimits_Response"/> class.
        /// </summary>
        public GetInstrumentLimits_Response()
        {
            // All four limits start as new values so the response can be serialized straight after
            // default construction.
            this.f1PositionLimit = new TD64();
            this.f2PositionLimit = new TD64();
            this.f1ScanLimit = new TD64();
            this.f2ScanLimit = new TD64();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInstrumentLimits_Response"/> class.
        /// </summary>
        /// <param name="f1PositionLimit">f1PositionLimit</param>
        /// <param name="f2PositionLimit">f2PositionLimit</param>
        /// <param name="f1ScanLimit">f1ScanLimit</param>
        /// <param name="f2ScanLimit">f2ScanLimit</param>
        public GetInstrumentLimits_Response(TD64 f1PositionLimit, TD64 f2PositionLimit, TD64 f1ScanLimit, TD64 f2ScanLimit)
        {
            // The four limits are assigned in the same order they travel on the wire.
            this.f1PositionLimit = f1PositionLimit;
            this.f2PositionLimit = f2PositionLimit;
            this.f1ScanLimit = f1ScanLimit;
            this.f2ScanLimit = f2ScanLimit;
        }

        #endregion

        #region Properties

        /// <summary>
        /// f1PositionLimit 
        /// </summary>
        public TD64 F1PositionLimit
        {
            get { return this.f1PositionLimit; } set { this.f1PositionLimit = value; }
        }
        /// <summary>
        /// f2PositionLimit 
        /// </summary>
        public TD64 F2PositionLimit
        {
            get { return this.f2PositionLimit; } set { this.f2PositionLimit = value; }
        }
        /// <summary>
        /// f1ScanLimit 
        /// </summary>
        public TD64 F1ScanLimit
        {
            get { return this.f1ScanLimit; } set { this.f1ScanLimit = value; }
        }
        /// <summary>
        /// f2ScanLimit 
        /// </summary>
        public TD64 F2ScanLimit
        {
            get { return this.f2ScanLimit; } set { this.f2ScanLimit = value; }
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
        public override string Func_Name { get { return @"GetInstrumentLimits"; } }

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
                // The wire order is fixed: f1 position, f2 position, f1 scan, f2 scan.
                // ParseBinaryStream reads them in that order, so the two lists must change
                // together.
                this.f1PositionLimit.ToBinaryStream(writer);
                this.f2PositionLimit.ToBinaryStream(writer);
                this.f1ScanLimit.ToBinaryStream(writer);
                this.f2ScanLimit.ToBinaryStream(writer);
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
                // The read order mirrors ToBinaryStream exactly; swapping two lines would silently
                // assign one limit to another field, because all four share the same type.
                Globals.UnPack(reader, out this.f1PositionLimit);
                Globals.UnPack(reader, out this.f2PositionLimit);
                Globals.UnPack(reader, out this.f1ScanLimit);
                Globals.UnPack(reader, out this.f2ScanLimit);
                // Complete is set only once all four limits have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // A short or broken stream leaves some limits at their earlier values; Failed
                // marks that state before the rethrow.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
