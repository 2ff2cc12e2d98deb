namespace Brimeto.Sally.CameraSInternal
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;
    
    /// <summary>
    /// <para>returns the angle to the matching template</para>
    /// </summary>
    [Request()]
    internal class GetImageMatchingTemplateAngles_Request : DeviceRequest<GetImageMatchingTemplateAngles_Request> {
        #region variables

        /// <summary>
        /// A sample count of zero is not rejected here; how the device treats zero is not decided
        /// by this class.
        /// </summary>
        private TU32 noSamples;

        /// <summary>
        /// Sent after noSamples on the wire.
        /// </summary>
        private CameraId cameraId;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 2;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="GetImageMatchingTemplateAngles_Request"/>
        /// </summary>
        public GetImageMatchingTemplateAngles_Request() 
        {
            // A fresh TU32 is created so that serialization works before the count is set.
            this.noSamples = new TU32();
            // IllegalCameraId is the default, so the camera has to be set before sending.
            this.cameraId = CameraId.IllegalCameraId;
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="GetImageMatchingTemplateAngles_Request"/>
        /// </summary>
        /// <param name="noSamples">number of images to sum</param>
        /// <param name="cameraId"> cameraId</param>
        public GetImageMatchingTemplateAngles_Request(TU32 noSamples, CameraId cameraId)
        {
            // The count is stored as passed, with no range check on the number of images to sum.
            this.noSamples = noSamples;
            this.cameraId = cameraId;

        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>number of images to sum</para>
        /// </summary>
        public TU32 NoSamples
        {
            get { return noSamples; }
            set { noSamples = value; }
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
            // ID 2 on interface 53, shared with the matching response.
            get { return GetImageMatchingTemplateAngles_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetImageMatchingTemplateAngles"; }
        }
        /// <summary>
        /// the associated function interface ID of this <see cref="DeviceRequest"/>
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Uses interface 53, together with the template capture and the completion event.
            get { return 53; }
        }

        /// <summary>
        /// The default TimeOut for this <see cref="DeviceRequest"/>
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Uses the same default timeout of 10 as the template capture.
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
                // The sample count is written first, then the camera ID; the parser must read them
                // in the same order.
                this.noSamples.ToBinaryStream(writer);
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
                // Reads the 32-bit sample count before the enum, and the count argument is
                // ignored.
                UnPack<TU32>(reader, out noSamples);
                // The cast restores the enum type, and out-of-range values are not checked.
                cameraId = (CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

                // Complete is set only after both fields have been read.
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
    /// <para>returns the angle to the matching template</para>
    /// </summary>
    [Response()]
    internal class GetImageMatchingTemplateAngles_Response : DeviceResponse<GetImageMatchingTemplateAngles_Response>
    {
        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 2;

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="GetImageMatchingTemplateAngles_Response"/>
        /// </summary>
        public GetImageMatchingTemplateAngles_Response() 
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
            // The reply shares ID 2 with the request.
            get { return GetImageMatchingTemplateAngles_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetImageMatchingTemplateAngles"; }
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
            // The reply carries no angle; the result arrives later in the completion event on the
            // same interface.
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
