namespace Brimeto.Sally.CameraSTest
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;
    using Brimeto.Core.XnpInternal;

    /// <summary>
    /// <para>Power on all camera/s.</para>
    /// </summary>
    [Request()]
    internal class PowerOnAllCameras_Request : DeviceRequest<PowerOnAllCameras_Request> 
    {
        #region variables

        /// <summary>
        /// The only field carried by this request; it is written and read as an enum on the wire.
        /// </summary>
        private DevicePowerState powerState;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 16;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="PowerOnAllCameras_Request"/>
        /// </summary>
        public PowerOnAllCameras_Request() 
        {
            // None is the value sent when the parameterless constructor is used and the property
            // is never set.
            this.powerState = DevicePowerState.None;
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="PowerOnAllCameras_Request"/>
        /// </summary>
        /// <param name="powerState">power state, (no meaning for camera and defaults to D3) eg. {@link DevicePowerState#D3}</param>
        public PowerOnAllCameras_Request(DevicePowerState powerState)
        {
            // The state is sent unchanged; the parameter comment says the camera gives it no
            // meaning and defaults to D3.
            this.powerState = powerState;

        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>power state, (no meaning for camera and defaults to D3) eg. {@link DevicePowerState#D3}</para>
        /// </summary>
        public DevicePowerState PowerState
        {
            get { return powerState; }
            set { powerState = value; }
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
        /// The function ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_Id
        {
            // The request and response both use ID 16 on interface 39, which is how the reply is
            // matched to the request.
            get { return PowerOnAllCameras_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "PowerOnAllCameras"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Same interface ID as the status and power-off messages, so these are all camera
            // power messages.
            get { return 39; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceRequest"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Power requests on this interface use a default timeout of 4, while the status
            // response above uses zero.
            get { return 4; }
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
                // The enum goes through the shared serializer, so its wire width is set there
                // rather than by this class.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<DevicePowerState>(powerState, writer);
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
                // The read value must round-trip through WriteEnum; changing the enum's underlying
                // values changes the wire format.
                powerState = (DevicePowerState)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);

                // Complete is reached only after the enum has been read in full.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is set before the exception is rethrown, so the parse state is never left
                // pending.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
 
    }

    /// <summary>
    /// <para>Power on all camera/s.</para>
    /// </summary>
    [Response()]
    internal class PowerOnAllCameras_Response : DeviceResponse<PowerOnAllCameras_Response> 
    {
        #region variables

        /// <summary>
        /// Holds the device's success flag; the parameterless constructor replaces it with an empty
        /// TBool.
        /// </summary>
        private TBool success;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 16;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="PowerOnAllCameras_Response"/>
        /// </summary>
        public PowerOnAllCameras_Response() : base() 
        {

            // Creating an empty TBool means ToBinaryStream can run before any parse.
            success = new TBool();
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="PowerOnAllCameras_Response"/>
        /// </summary>
        /// <param name="success"><code>true</code> if operation successful, <code>false</code> otherwise</param>
        public PowerOnAllCameras_Response(TBool success) : base() 
        {
            // Stored as passed; a null argument only fails later, during serialization.
            this.success = success;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para><code>true</code> if operation successful, <code>false</code> otherwise</para>
        /// </summary>
        public TBool Success
        {
            get { return success; }
            set { success = value; }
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
            // Shares ID 16 with the request so that the reply pairs with
            // PowerOnAllCameras_Request.
            get { return PowerOnAllCameras_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "PowerOnAllCameras"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceResponse"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 39; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceResponse"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Matches the request's timeout of 4.
            get { return 4; }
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
                // The payload is the single success flag.
                this.success.ToBinaryStream(writer);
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
                // The count argument is not checked; the TBool reader decides how many bytes it
                // consumes.
                UnPack<TBool>(reader, out success);

                // Complete is set only once the flag has been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
 
    }
}
