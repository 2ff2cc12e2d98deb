using System;
using System.IO;
using Brimeto.Types;

using Brimeto.Types.Devices;
using System.ComponentModel;


namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// Acknowledgement for SetCameraTransformMode_Request with no payload.
    /// </summary>
    [Response()]
    class SetCameraTransformMode_Response : DeviceResponse<SetCameraTransformMode_Response>
    {
        #region Private variables
        /// <summary>
        /// Must equal SetCameraTransformMode_Request.Id.
        /// </summary>
        public const byte Id = 32;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new SetCameraTransformMode_Response Type.
        /// </summary>
        public SetCameraTransformMode_Response()
        {
        }
        #endregion

        #region Public Override Properties

        /// <summary>
        /// For Internal Use Only
        /// Returns the IsInternal flag
        /// This function will return whether the functionID is an internal 
        /// command which is not shared to customers
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the Response ID for Serialization and Deserialization .
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Gets the name of function for debugging purposes
        /// </summary>
        public override string Func_Name
        {
            get { return "SetCameraTransformMode"; }
        }

        /// <summary>
        /// Returns the IBrimeto ID .
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 48; }
        }

        /// <summary>
        /// Specifies the DefaultTimeOut in ms.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }

        #endregion

        #region Public Override methods

        /// <summary>
        /// Converts the Response object to a byte stream using the BinaryWriter.
        /// </summary>
        /// <param name="writer">BinaryWriter.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parses the Message from the BinaryReader	
        /// </summary>
        /// <param name="reader">BinaryReader Reader object</param>
        /// <param name="count">Number of tokens</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Nothing is read, so parsing always completes.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Cannot be reached by the assignment above; kept in the common form.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
