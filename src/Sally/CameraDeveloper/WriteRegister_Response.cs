namespace Brimeto.Sally.CameraDeveloper
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Sally.CameraS;                // Type defined in namespace: Brimeto.Sally.CameraS

    /// <summary>
    /// Reply to WriteRegister_Request. It has no payload and only confirms that the instrument
    /// answered.
    /// </summary>
    [Response]
    internal class WriteRegister_Response : DeviceResponse<WriteRegister_Response>
    {
        #region / / / /   Fields         / / / /
        /// <summary>
        /// The function id must stay equal to WriteRegister_Request.Id so the reply pairs with its
        /// request.
        /// </summary>
        public const byte Id = 1;
        #endregion

        #region / / / /   Constructors   / / / /
        #region .  .  .  .  . WriteRegister_Response ( )
        public WriteRegister_Response()
        {
            #region //// / /  Initialize         / //// / /
            #endregion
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
                return (WriteRegister_Response.Id);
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
                // The interface id must match the request's value of 51.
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
                return (TU16)3;
            }
        }
        #endregion
        #endregion

        #region / / / /     Serializable      / / / /
        #region .  .  .  .  . ToBinaryStream
        /// <summary>
        /// No bytes are written, because the reply body is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            #region //// / /  no parameter response  / //// / /
            #endregion
        }
        #endregion

        #region .  .  .  .  . ParseBinaryStream
        /// <summary>
        /// Parses the response from the byte stream.
        /// </summary>
        /// <param name="reader"> Usually BinaryStreamReader</param>
        /// <param name="count"> Number of input characters</param>
        /// <returns>none</returns>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                #region //// / /  deserialize data      / //// / /
                // The empty body means parsing reads nothing and always ends as Complete, whatever
                // count is given. Any bytes left in the reader are not consumed here.
                this.Parsed = ParsedStatus.Complete;
                #endregion
            }
            catch (Exception)
            {
                // This only runs if setting the status throws, and it follows the same
                // fail-then-rethrow pattern as the request.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
}
