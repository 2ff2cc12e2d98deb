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
    /// Request with no payload; it is the only message in this set with a nonzero default timeout.
    /// </summary>
    [Request()]
    class StartPositioningEngine_Request : DeviceRequest<StartPositioningEngine_Request>
    {
        #region Private variables
        /// <summary>
        /// Id 10 on interface 48 must stay unique among these functions.
        /// </summary>
        public const byte Id = 10;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new StartPositioningEngine_Request Type.
        /// </summary>
        public StartPositioningEngine_Request()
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
            get { return "StartPositioningEngine"; }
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
            // 20, where every other message here returns 0; the unit stated above is milliseconds.
            get { return 20; }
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
                // No fields are read, so the request always parses as Complete.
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
