namespace Brimeto.Sally.CameraSTest
{
    using System;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// <para>Gets Mipi hardware status. To get the camera number perform a gcd command</para>
    /// </summary>
    [Response()]
    internal class GetMipiStatus2_Response : DeviceResponse<GetMipiStatus2_Response> 
    {
        #region variables

        /// <summary>
        /// Stays null only until a constructor runs; the parameterless constructor replaces it, but
        /// the full constructor keeps whatever it is given, including null.
        /// </summary>
        private TStringA status = null;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 15;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="GetMipiStatus2_Response"/>
        /// </summary>
        public GetMipiStatus2_Response() : base() 
        {

            // An empty status is needed here so that ToBinaryStream has something to serialize
            // before any parse has happened.
            status = new TStringA();
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="GetMipiStatus2_Response"/>
        /// </summary>
        /// <param name="status">the hardware status of the camera/s, One per line</param>
        public GetMipiStatus2_Response(TStringA status) : base() 
        {
            // The instance is stored as passed, so a null argument makes ToBinaryStream throw
            // later rather than here.
            this.status = status;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>the hardware status of the camera/s, One per line</para>
        /// </summary>
        public TStringA Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion

        #region DeviceBinding compliance

        /// <summary>
        /// is this internal to the XNP library?
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// The function ID of this <see cref="DeviceResponse"/>
        /// </summary>
        public override byte Func_Id
        {
            // The function ID is always paired with interface ID 39; a matching request and
            // response share the same pair.
            get { return GetMipiStatus2_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetMipiStatus2"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceResponse"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 39 groups this response with the power-on and power-off camera messages.
            get { return 39; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceResponse"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // A default timeout of zero is returned here, unlike the power messages on the same
            // interface, which use 4.
            get { return 0; }
        }

        /// <summary>
        /// If you need to overwrite the ToBinaryStream make sure to use the same
        /// <see cref="BinaryWriter"/>.
        /// This is the function in charge of Serializing the class into the <see cref="BinaryWriter"/>
        /// </summary>
        /// <param name="writer">the <see cref="BinaryWriter"/></param>
        /// <exception cref="Exception">Whatever may be triggered</exception>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The payload is the status string alone, so the wire layout is just whatever
                // TStringA writes.
                this.status.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method Parses a received command from a <see cref="BinaryReader"/> and sets its
        /// correspondent values
        /// </summary>
        /// <param name="reader">the <see cref="BinaryReader"/></param>
        /// <param name="count">the character count of the bytestream received</param>
        /// <exception cref="Exception">Whatever may be trigered</exception>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The count argument is not used; how many bytes the string takes is left to the
                // TStringA unpacking.
                UnPack<TStringA>(reader, out status);

                // Complete is set only after the string has been read, so a partial read never
                // leaves the message marked as parsed.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing, so callers can inspect Parsed even when
                // the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
