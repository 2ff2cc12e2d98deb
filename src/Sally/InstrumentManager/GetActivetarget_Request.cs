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
    internal class GetActivetarget_Request : DeviceRequest<GetActivetarget_Request>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 23;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetActivetarget_Request"/> class.
        /// </summary>
        public GetActivetarget_Request()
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
        public override string Func_Name { get { return @"GetActivetarget"; } }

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
                // The request carries no payload, so parsing consumes no bytes and always reports
                // Complete; the count argument is unused.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Failed is set before rethrowing to keep status handling uniform with the
                // messages that do read fields.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
