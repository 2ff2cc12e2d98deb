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
    internal class GetImageMatchingTemplateAngles2_Request : DeviceRequest<GetImageMatchingTemplateAngles2_Request> {
        #region variables

        /// <summary>
        /// The same count as in GetImageMatchingTemplateAngles_Request; this variant adds the
        /// instrument face.
        /// </summary>
        private TU32 noSamples;

        private CameraId cameraId;

        /// <summary>
        /// The face is the last field on the wire, after the camera ID.
        /// </summary>
        private Face face1OrFace2;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 5;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a <see cref="GetImageMatchingTemplateAngles2_Request"/>
        /// </summary>
        public GetImageMatchingTemplateAngles2_Request() 
        {
            // A fresh TU32 is created so that serialization works before the count is set.
            this.noSamples = new TU32();
            this.cameraId = CameraId.IllegalCameraId;
            // Face1 is the default face when none is given.
            this.face1OrFace2 = Face.Face1;
        }

        /// <summary>
        /// Constructor for full instantiation of a <see cref="GetImageMatchingTemplateAngles2_Request"/>
        /// </summary>
        /// <param name="noSamples">number of images to sum</param>
        /// <param name="cameraId"> cameraId</param>
        /// <param name="face1OrFace2">instrument face 1 or face 2</param>
        public GetImageMatchingTemplateAngles2_Request(TU32 noSamples, CameraId cameraId, Face face1OrFace2)
        {
            // Values are stored as passed, with no range check on the sample count.
            this.noSamples = noSamples;
            this.cameraId = cameraId;
            this.face1OrFace2 = face1OrFace2;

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

        /// <summary>
        /// <para>instrument face 1 or face 2</para>
        /// </summary>
        public Face Face1OrFace2
        {
            get { return face1OrFace2; }
            set { face1OrFace2 = value; }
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
            // ID 5 on interface 53, distinct from ID 2 used by the variant without a face.
            get { return GetImageMatchingTemplateAngles2_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetImageMatchingTemplateAngles2"; }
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
            // Unlike the first matching request, which uses 10, this variant's default timeout is
            // zero.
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
                // Wire order is sample count, then camera ID, then face; ParseBinaryStream mirrors
                // this exactly.
                this.noSamples.ToBinaryStream(writer);
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                // The face enum is appended last, so the first two fields keep the same layout as
                // in ID 2.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Face>(face1OrFace2, writer);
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
                // Must read in the same order the writer uses; the count argument is ignored.
                UnPack<TU32>(reader, out noSamples);
                cameraId = (CameraId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                // The cast restores Face, and out-of-range values are not rejected.
                face1OrFace2 = (Face)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<Face>(reader);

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
    /// <para>returns the angle to the matching template</para>
    /// </summary>
    [Response()]
    internal class GetImageMatchingTemplateAngles2_Response : DeviceResponse<GetImageMatchingTemplateAngles2_Response>
    {
        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 5;

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="GetImageMatchingTemplateAngles2_Response"/>
        /// </summary>
        public GetImageMatchingTemplateAngles2_Response() 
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
            // The reply shares ID 5 with the request.
            get { return GetImageMatchingTemplateAngles2_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetImageMatchingTemplateAngles2"; }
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
            // A default timeout of zero, the same as the request.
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
