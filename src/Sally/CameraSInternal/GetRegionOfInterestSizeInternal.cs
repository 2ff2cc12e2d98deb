namespace Brimeto.Sally.CameraSInternal
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;
    
    /// <summary>
    /// <para>returns the size of the region of interest (the maximum template size)</para>
    /// </summary>
    [Request()]
    internal class GetRegionOfInterestSizeInternal_Request : DeviceRequest<GetRegionOfInterestSizeInternal_Request> {
        #region variables

        /// <summary>
        /// The only request field, identifying the camera whose region of interest is queried.
        /// </summary>
        private CameraId cameraId;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 3;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="GetRegionOfInterestSizeInternal_Request"/>
        /// </summary>
        public GetRegionOfInterestSizeInternal_Request() 
        {
            // IllegalCameraId is the default, so the camera has to be set before sending.
            this.cameraId = CameraId.IllegalCameraId;
        }

        /// <summary>
        /// Constructor for full instantiation of a 
        /// <see cref="GetRegionOfInterestSizeInternal_Request"/>
        /// </summary>
        /// <param name="cameraId">camera Id</param>
        public GetRegionOfInterestSizeInternal_Request(CameraId cameraId)
        {
            this.cameraId = cameraId;

        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>camera Id</para>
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
            // ID 3 on interface 53, shared with the response that returns the size.
            get { return GetRegionOfInterestSizeInternal_Request.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceRequest"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetRegionOfInterestSizeInternal"; }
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
            // A default timeout of zero, the same as the matching response.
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
                // The count argument is not used, and the value is cast back to CameraId without a
                // range check.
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
    /// <para>returns the size of the region of interest (the maximum template size)</para>
    /// </summary>
    [Response()]
    internal class GetRegionOfInterestSizeInternal_Response : DeviceResponse<GetRegionOfInterestSizeInternal_Response> {
        #region variables

        /// <summary>
        /// Width is written and read before height; that order is the wire layout.
        /// </summary>
        private TU16 width;

        private TU16 height;

        /// <summary>
        /// the function ID
        /// </summary>
        public const byte Id = 3;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="GetRegionOfInterestSizeInternal_Response"/>
        /// </summary>
        public GetRegionOfInterestSizeInternal_Response() : base() 
        {
            // Both values start as new TU16 instances, so an unparsed response still serializes.
            this.width = new TU16();
            this.height = new TU16();
        }

        /// <summary>
        /// Constructor for full instantiation of a 
        /// <see cref="GetRegionOfInterestSizeInternal_Response"/>
        /// </summary>
        /// <param name="width">width of the region of interest</param>
        /// <param name="height">height of the region of interest</param>
        public GetRegionOfInterestSizeInternal_Response(TU16 width, TU16 height) : base() 
        {
            // Stored as passed; a null argument only fails later, during serialization.
            this.width = width;
            this.height = height;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>width of the region of interest</para>
        /// </summary>
        public TU16 Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// <para>height of the region of interest</para>
        /// </summary>
        public TU16 Height
        {
            get { return height; }
            set { height = value; }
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
        /// The function ID of this <see cref="DeviceResponse"/>
        /// </summary>
        public override byte Func_Id
        {
            // The response shares ID 3 with the request.
            get { return GetRegionOfInterestSizeInternal_Response.Id; }
        }

        /// <summary>
        /// a friendly name for this <see cref="DeviceResponse"/>
        /// </summary>
        public override string Func_Name
        {
            get { return "GetRegionOfInterestSizeInternal"; }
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
            try
            {
                // Wire order is width, then height; swapping these lines would transpose the size
                // reported to the caller.
                this.width.ToBinaryStream(writer);
                this.height.ToBinaryStream(writer);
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
                // Must read in the same order, width first; the count argument is not checked.
                UnPack<TU16>(reader, out width);
                UnPack<TU16>(reader, out height);

                // Complete is set only after both dimensions have been read.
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
