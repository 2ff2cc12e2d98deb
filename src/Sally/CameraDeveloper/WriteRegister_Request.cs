namespace Brimeto.Sally.CameraDeveloper
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;                // Type defined in namespace: Brimeto.Sally.CameraS

    /// <summary>
    /// Request that asks the camera service to write one value into one camera register. The wire
    /// body is the camera id followed by the register/value pair, and the reply carries no data.
    /// </summary>
    [Request]
    internal class WriteRegister_Request : DeviceRequest<WriteRegister_Request>
    {
        #region / / / /   Fields         / / / /
        private CameraId cameraId;
        private DataRegisterPair dataRegisterPair;
        public const byte Id = 1;
        #endregion

        #region / / / /   Constructors   / / / /
        #region .  .  .  .  . WriteRegister_Request ( )
        public WriteRegister_Request()
        {
            #region //// / /  Initialize         / //// / /
            // A new request starts on the illegal camera id, so it names no real camera until
            // CameraId is set or a received body is parsed.
            this.cameraId = CameraId.IllegalCameraId;
            // The pair is created here so that ToBinaryStream can call into it on a request that
            // was never given one.
            this.dataRegisterPair = new DataRegisterPair();
            #endregion
        }
        #endregion

        #region .  .  .  .  . WriteRegister_Request ( 2 )
        /// <summary>
        /// The pair is stored as given, and a null pair makes ToBinaryStream fail.
        /// </summary>
        public WriteRegister_Request(CameraId cameraId,DataRegisterPair dataRegisterPair)
        {
            #region //// / /  Initialize         / //// / /
            this.cameraId = cameraId;
            this.dataRegisterPair = dataRegisterPair;
            #endregion
        }
        #endregion
        #endregion

        #region / / / /    Properties     / / / /
        #region .  .  .  .  . CameraId
        /// <summary>
        /// This property gets and sets the cameraId value.
        /// <para>
        /// The id selects the camera the register is written on.
        /// </para>
        /// </summary>
        public CameraId CameraId
        {
            get
            {
                #region //// / /  Get the property  / //// / /
                return (this.cameraId);
                #endregion
            }
            set
            {
                #region //// / /  Set the property  / //// / /
                this.cameraId = value;
                #endregion
            }
        }
        #endregion

        #region .  .  .  .  . DataRegisterPair
        /// <summary>
        /// This property gets and sets the dataRegisterPair value.
        /// <para>
        /// The pair holds the register and the value to write into it.
        /// </para>
        /// </summary>
        public DataRegisterPair DataRegisterPair
        {
            get
            {
                #region //// / /  Get the property  / //// / /
                return (this.dataRegisterPair);
                #endregion
            }
            set
            {
                #region //// / /  Set the property  / //// / /
                this.dataRegisterPair = value;
                #endregion
            }
        }
        #endregion
        #endregion

        #region / / / /      Attributes        / / / /
        #region .  .  .  .  . IsInternal
        /// <summary>
        /// Marks whether the function is an internal function; always false.
        /// </summary>
        [DefaultValueAttribute(false)]
        public override bool IsInternal
        {
            get
            {
                return (false);
            }
        }
        #endregion
        #endregion
        
        #region / / / /   Protocol Info      / / / /
        #region .  .  .  .  . Func_Id
        /// <summary>
        /// This property holds the WriteRegister function id.
        /// </summary>
        public override byte Func_Id
        {
            get
            {
                // The function id must match WriteRegister_Response.Id, since both halves of the
                // exchange share function id 1.
                return (WriteRegister_Request.Id);
            }
        }
        #endregion

        #region .  .  .  .  . Func_Name
        /// <summary>
        /// This property holds the WriteRegister function string name.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return ("WriteRegister");
            }
        }
        #endregion

        #region .  .  .  .  . Func_InterfaceId
        /// <summary>
        /// This property holds the camera service id.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get
            {
                // The interface id 51 must stay equal to the one in WriteRegister_Response.
                return (51);
            }
        }
        #endregion

        #region .  .  .  .  . DefaultTimeOut
        /// <summary>
        /// The time out value, in seconds.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                // The timeout is three seconds, the same as the response declares.
                return (TU16)3;
            }
        }
        #endregion
        #endregion

        #region / / / /     Serializable      / / / /
        #region .  .  .  .  . ToBinaryStream
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                #region //// / /  serialize data      / //// / /
                // The camera id goes first and the pair second. ParseBinaryStream reads them back
                // in this order, so the two methods must change together.
                CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId,writer);
                this.dataRegisterPair.ToBinaryStream(writer);
                #endregion
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, and nothing is marked or undone when
                // writing fails.
                throw;
            }
        }
        #endregion

        #region .  .  .  .  . ParseBinaryStream
        /// <summary>
        /// Parses the request from the byte stream.
        /// </summary>
        /// <param name="reader"> Usually BinaryStreamReader</param>
        /// <param name="count"> Number of input characters</param>
        /// <returns>none</returns>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                #region //// / /  deserialize data      / //// / /
                // The fields are read in the order ToBinaryStream writes them. The count argument
                // is not used, so the read length comes from the two types alone.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                // The pair is replaced by the unpacked value rather than filled in place.
                Brimeto.Types.Globals.UnPack(reader,out this.dataRegisterPair);
                // Parsed becomes Complete only after both fields have been read. A failure in
                // either read leaves it Failed.
                this.Parsed = ParsedStatus.Complete;
                #endregion
            }
            catch (Exception)
            {
                // The request is marked Failed before the exception is passed on, so the caller
                // can see the status and still handle the error.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
}
