using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Times;
using Brimeto.Types.Angles;
using Brimeto.Types.Devices;
using Brimeto.Types.IVariables;
using Brimeto.Sally.InstrumentManager;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// Request with no payload; sending it is the whole command.
    /// </summary>
    [Request()]
    class StartBubbleTilt_Request : DeviceRequest<StartBubbleTilt_Request>
    {
        #region Private variables
        /// <summary>
        /// Shared with StartBubbleTilt_Response; StopBubbleTilt uses the next Id, 31.
        /// </summary>
        public const byte Id = 30;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new StartBubbleTilt_Request Type.
        /// </summary>
        public StartBubbleTilt_Request()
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
        /// Gets the Request ID for Serialization and Deserialization .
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
            get { return "StartBubbleTilt"; }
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
        /// Converts the Request object to a byte stream using the BinaryWriter.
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
                // Nothing to read, so the request always parses as Complete.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Cannot be reached by the assignment above; kept for the same form as the other
                // messages.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
