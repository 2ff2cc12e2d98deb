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
    internal class SetHorizontalCircleAdjust_Request : DeviceRequest<SetHorizontalCircleAdjust_Request>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 28;

        #endregion

        #region Instance Fields

        /// <summary>
        /// haDeltaRadians 
        /// </summary>
        private TD64 haDeltaRadians;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetHorizontalCircleAdjust_Request"/> class.
        /// </summary>
        public SetHorizontalCircleAdjust_Request()
        {
            // The delta starts as a new TD64 so a default request serializes without a null
            // reference.
            this.haDeltaRadians = new TD64();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetHorizontalCircleAdjust_Request"/> class.
        /// </summary>
        /// <param name="haDeltaRadians">haDeltaRadians</param>
        public SetHorizontalCircleAdjust_Request(TD64 haDeltaRadians)
        {
            // The delta is stored as given, with no normalization or range check.
            this.haDeltaRadians = haDeltaRadians;
        }

        #endregion

        #region Properties

        /// <summary>
        /// haDeltaRadians 
        /// </summary>
        public TD64 HaDeltaRadians
        {
            get { return this.haDeltaRadians; } set { this.haDeltaRadians = value; }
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
        public override string Func_Name { get { return @"SetHorizontalCircleAdjust"; } }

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
                // The single delta value is the whole payload and must match the single unpack in
                // ParseBinaryStream.
                this.haDeltaRadians.ToBinaryStream(writer);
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
                // Reads the one value that ToBinaryStream writes.
                Globals.UnPack(reader, out this.haDeltaRadians);
                // Complete is set only after the delta has been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Failed is recorded before the rethrow.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
