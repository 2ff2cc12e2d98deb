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
    internal class CaptureImageMatchingTemplate_Request : DeviceRequest<CaptureImageMatchingTemplate_Request> {
        #region variables

        /// <summary>
        /// The corners are sent as spherical angles, not pixel coordinates, and define the template
        /// area.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.SphericalAngle upperLeftCorner;

        private Brimeto.Sally.InstrumentManager.SphericalAngle lowerRightCorner;

        /// <summary>
        /// The last field on the wire, written after both corners.
        /// </summary>
        private CameraId cameraId;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="CaptureImageMatchingTemplate_Request"/>
        /// </summary>
        public CaptureImageMatchingTemplate_Request() 
        {
            // Default corners are created so that the request can be serialized before its
            // properties are set.
            this.upperLeftCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle();
            this.lowerRightCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle();
            // IllegalCameraId is the default, so a caller must set a real camera before sending.
            this.cameraId = CameraId.IllegalCameraId;
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="CaptureImageMatchingTemplate_Request"/>
        /// </summary>
        /// <param name="upperLeftCorner">upper left corner of the template</param>
        /// <param name="lowerRightCorner">lower right corner of the template</param>
        /// <param name="cameraId"> cameraId</param>
        public CaptureImageMatchingTemplate_Request(Brimeto.Sally.InstrumentManager.SphericalAngle upperLeftCorner, Brimeto.Sally.InstrumentManager.SphericalAngle lowerRightCorner, CameraId cameraId)
        {
            // The corners are stored as passed, with no check that upper-left comes before
            // lower-right.
            this.upperLeftCorner = upperLeftCorner;
            this.lowerRightCorner = lowerRightCorner;
            this.cameraId = cameraId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>upper left corner of the template</para>
        /// </summary>
        public Brimeto.Sally.InstrumentManager.SphericalAngle UpperLeftCorner
        {
            get { return upperLeftCorner; }
            set { upperLeftCorner = value; }
        }

        /// <summary>
        /// <para>lower right corner of the template</para>
        /// </summary>
        public Brimeto.Sally.InstrumentManager.SphericalAngle LowerRightCorner
        {
            get { return lowerRightCorner; }
            set { lowerRightCorner = value; }
        }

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
            get { return CaptureImageMatchingTemplate_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "CaptureImageMatchingTemplate"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 53 groups the template capture and matching messages.
            get { return 53; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceRequest"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // A template capture allows a default timeout of 10, which is longer than the power
            // messages.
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
                // Wire order is upper-left corner, then lower-right corner, then camera ID;
                // ParseBinaryStream mirrors it.
                this.upperLeftCorner.ToBinaryStream(writer);
                this.lowerRightCorner.ToBinaryStream(writer);
                // The camera ID goes last, through the shared enum serializer.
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
                // Reads in the same order that ToBinaryStream writes, and the count argument is
                // not checked.
                UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out upperLeftCorner);
                UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out lowerRightCorner);
                // The cast restores the enum type; an undefined value is kept as it is, with no
                // check that it names a real camera.
                cameraId = (CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

                // Complete is set only after all three fields have been read.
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
    internal class CaptureImageMatchingTemplate_Response : DeviceResponse<CaptureImageMatchingTemplate_Response>
    {
        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 1;

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="CaptureImageMatchingTemplate_Response"/>
        /// </summary>
        public CaptureImageMatchingTemplate_Response() 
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
            // The reply shares ID 1 with the request so that the two pair on interface 53.
            get { return CaptureImageMatchingTemplate_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "CaptureImageMatchingTemplate"; }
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
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
