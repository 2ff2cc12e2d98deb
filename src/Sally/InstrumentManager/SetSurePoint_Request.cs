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
    internal class SetSurePoint_Request : DeviceRequest<SetSurePoint_Request>
    {
        #region Constants

        /// <summary>
        /// The service identifier 
        /// </summary>
        public const byte Id = 26;

        #endregion

        #region Instance Fields

        /// <summary>
        /// state 
        /// </summary>
        private State state;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSurePoint_Request"/> class.
        /// </summary>
        public SetSurePoint_Request()
        {
            // The default state is the enum's zero value, not a named member.
            this.state = (State)0x00000000;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSurePoint_Request"/> class.
        /// </summary>
        /// <param name="state">state</param>
        public SetSurePoint_Request(State state)
        {
            // The state given here is what ToBinaryStream writes.
            this.state = state;
        }

        #endregion

        #region Properties

        /// <summary>
        /// state 
        /// </summary>
        public State State
        {
            get { return this.state; } set { this.state = value; }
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
        public override string Func_Name { get { return @"SetSurePoint"; } }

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
                // The state enum is the whole payload; its width comes from WriteEnum and must
                // agree with ReadEnum.
                CalrivoSerializeRoot.WriteEnum<State>(this.state, writer);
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
                // The cast does not check range; a number with no named member is kept as it is.
                this.state = (State)CalrivoSerializeRoot.ReadEnum<State>(reader);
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
