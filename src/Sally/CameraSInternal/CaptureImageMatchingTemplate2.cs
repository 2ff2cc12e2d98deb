namespace Brimeto.Sally.CameraSInternal
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;
    
    /// <summary>
    /// <para>capture an image used as a template for later matching</para>
    /// </summary>
    [Request()]
    internal class CaptureImageMatchingTemplate2_Request : DeviceRequest<CaptureImageMatchingTemplate2_Request> {
        #region variables

        /// <summary>
        /// This variant sends only the camera, with no template corners, unlike
        /// CaptureImageMatchingTemplate_Request.
        /// </summary>
        private CameraId cameraId;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 4;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="CaptureImageMatchingTemplate2_Request"/>
        /// </summary>
        public CaptureImageMatchingTemplate2_Request() 
        {
            // IllegalCameraId is the default, so the camera has to be set before sending.
            this.cameraId = CameraId.IllegalCameraId;
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="CaptureImageMatchingTemplate2_Request"/>
        /// </summary>
        /// <param name="cameraId"> cameraId</param>
        public CaptureImageMatchingTemplate2_Request(CameraId cameraId)
        {
            this.cameraId = cameraId;

        }

        #endregion

        #region Properties

        /// <summary>
        /// <para> cameraId</para>
        /// </summary>
        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }
        #endregion

        #region DeviceBinding compliance

        /// <summary>
        /// is this internal to the XNP library?
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// The function ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_Id
        {
            // ID 4 on interface 53, distinct from the corner-based capture, which uses ID 1.
            get { return CaptureImageMatchingTemplate2_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "CaptureImageMatchingTemplate2"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 53; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceRequest"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Uses the same default timeout of 10 as the other template capture.
            get { return 10; }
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
                // The payload is the camera ID alone.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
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
                // Reads the single enum; the count argument is ignored and undefined values are
                // kept as they are.
                cameraId = (CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

                // Complete is set only after the camera ID has been read.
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

    /// <summary>
    /// <para>capture an image used as a template for later matching</para>
    /// </summary>
    [Response()]
    internal class CaptureImageMatchingTemplate2_Response : DeviceResponse<CaptureImageMatchingTemplate2_Response>
    {
        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 4;

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="CaptureImageMatchingTemplate2_Response"/>
        /// </summary>
        public CaptureImageMatchingTemplate2_Response() 
        { }

        #endregion

        #region DeviceBinding compliance

        /// <summary>
        /// is this internal to the XNP library?
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// The function ID of this <see cref="DeviceResponse"/>
        /// </summary>
        public override byte Func_Id
        {
            // The reply shares ID 4 with the request.
            get { return CaptureImageMatchingTemplate2_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "CaptureImageMatchingTemplate2"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceResponse"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 53; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceResponse"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Matches the request's timeout of 10.
            get { return 10; }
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
            // The reply has no payload; the empty try only rethrows.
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
                // Nothing is read from the stream, so an empty reply always parses as Complete.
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
}
