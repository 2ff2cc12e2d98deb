namespace Brimeto.Sally.CameraSTest
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;

    /// <summary>
    /// <para>Power off all camera/s.</para>
    /// </summary>
    [Request()]
    internal class PowerOffAllCameras_Request : DeviceRequest<PowerOffAllCameras_Request> 
    {
        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 17;

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="PowerOffAllCameras_Request"/>
        /// </summary>
        public PowerOffAllCameras_Request() 
        {
        }

        #endregion

        #region DeviceBinding compliance

        /// <summary>
        /// is this internal to the XNP library?
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            // This request carries no fields, so the payload is empty.
            get { return false; }
        }

        /// <summary>
        /// The function ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_Id
        {
            // Uses ID 17, one above power-on, on the same interface 39.
            get { return PowerOffAllCameras_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "PowerOffAllCameras"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Shares interface 39 with the other camera power and status messages.
            get { return 39; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceRequest"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Uses the same default timeout of 4 as power-on.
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
            // Nothing is written because the request has no payload; the empty try only rethrows.
            try
            {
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
                // Nothing is read from the stream, so parsing always ends as Complete.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Cannot be reached in practice, since the try block holds no call that could
                // throw.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
 
    }

    /// <summary>
    /// <para>Power off all camera/s.</para>
    /// </summary>
    [Response()]
    internal class PowerOffAllCameras_Response : DeviceResponse<PowerOffAllCameras_Response> 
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
        public const byte Id = 17;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="PowerOffAllCameras_Response"/>
        /// </summary>
        public PowerOffAllCameras_Response() : base() 
        {

            // An empty TBool is created here so that serializing before any parse does not
            // dereference null.
            success = new TBool();
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="PowerOffAllCameras_Response"/>
        /// </summary>
        /// <param name="success"><code>true</code> if operation successful, <code>false</code> otherwise</param>
        public PowerOffAllCameras_Response(TBool success) : base() 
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
            // Shares ID 17 with the request so that the reply pairs with
            // PowerOffAllCameras_Request.
            get { return PowerOffAllCameras_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "PowerOffAllCameras"; }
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
                // The payload is the single success flag, the same layout as the power-on
                // response.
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
                // The count argument is not used; the TBool reader decides how many bytes it
                // consumes.
                UnPack<TBool>(reader, out success);

                // Complete is set only after the flag has been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
 
    }
}
