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
    internal class TurnToVa_Request : DeviceRequest<TurnToVa_Request>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 25;

        #endregion

        #region Instance Fields

        /// <summary>
        /// vAngle 
        /// </summary>
        private TD64 vAngle;

        /// <summary>
        /// accuracy 
        /// </summary>
        private TD64 accuracy;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TurnToVa_Request"/> class.
        /// </summary>
        public TurnToVa_Request()
        {
            // Both values start as new TD64 instances so a default request serializes without a
            // null reference.
            this.vAngle = new TD64();
            this.accuracy = new TD64();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TurnToVa_Request"/> class.
        /// </summary>
        /// <param name="vAngle">vAngle</param>
        /// <param name="accuracy">accuracy</param>
        public TurnToVa_Request(TD64 vAngle, TD64 accuracy)
        {
            // Angle and accuracy are stored as given; no range is checked here.
            this.vAngle = vAngle;
            this.accuracy = accuracy;
        }

        #endregion

        #region Properties

        /// <summary>
        /// vAngle 
        /// </summary>
        public TD64 VAngle
        {
            get { return this.vAngle; } set { this.vAngle = value; }
        }
        /// <summary>
        /// accuracy 
        /// </summary>
        public TD64 Accuracy
        {
            get { return this.accuracy; } set { this.accuracy = value; }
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
        public override string Func_Name { get { return @"TurnToVa"; } }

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
                // The angle is written before the accuracy. Both share one type, so a mismatched
                // order against ParseBinaryStream would go unnoticed.
                this.vAngle.ToBinaryStream(writer);
                this.accuracy.ToBinaryStream(writer);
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
                // Reads angle then accuracy, the same order as ToBinaryStream.
                Globals.UnPack(reader, out this.vAngle);
                Globals.UnPack(reader, out this.accuracy);
                // Complete is set only after both values have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Failed is set before the rethrow, leaving any field not yet read unchanged.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
