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
    internal class GetHorizontalCircleAdjust_Request : DeviceRequest<GetHorizontalCircleAdjust_Request>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 29;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetHorizontalCircleAdjust_Request"/> class.
        /// </summary>
        public GetHorizontalCircleAdjust_Request()
        {
        }

        #endregion

        #region Properties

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
        public override string Func_Name { get { return @"GetHorizontalCircleAdjust"; } }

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
                // The request carries no payload, so parsing reads nothing and reports Complete;
                // count is unused.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Failed is recorded before rethrowing, the same as in the other messages.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
