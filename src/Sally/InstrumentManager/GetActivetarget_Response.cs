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
    internal class GetActivetarget_Response : DeviceResponse<GetActivetarget_Response>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 23;

        #endregion

        #region Instance Fields

        /// <summary>
        /// activeTarget 
        /// </summary>
        private ActiveTarget activeTarget;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetActivetarget_Response"/> class.
        /// </summary>
        public GetActivetarget_Response()
        {
            // The default is ActiveTarget.None rather than the enum's zero value, so a response
            // built without arguments reports no target.
            this.activeTarget = Brimeto.Sally.InstrumentManager.ActiveTarget.None;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetActivetarget_Response"/> class.
        /// </summary>
        /// <param name="activeTarget">activeTarget</param>
        public GetActivetarget_Response(ActiveTarget activeTarget)
        {
            // The target given here is what ToBinaryStream writes.
            this.activeTarget = activeTarget;
        }

        #endregion

        #region Properties

        /// <summary>
        /// activeTarget 
        /// </summary>
        public ActiveTarget ActiveTarget
        {
            get { return this.activeTarget; } set { this.activeTarget = value; }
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
            try
            {
                // The single enum is the whole payload; its width is decided by WriteEnum and must
                // agree with ReadEnum below.
                CalrivoSerializeRoot.WriteEnum<ActiveTarget>(this.activeTarget, writer);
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
                // The value read is cast to ActiveTarget without a range check, so a number with
                // no named member is kept as it is.
                this.activeTarget = (ActiveTarget)CalrivoSerializeRoot.ReadEnum<ActiveTarget>(reader);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Failed is recorded before the rethrow; activeTarget keeps its earlier value.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
