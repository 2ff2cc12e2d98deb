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
    /// Request that sends one enum value, the SurePoint state, and pairs with SetSurePoint_Response
    /// by the shared Id 26.
    /// </summary>
    [Request()]
    class SetSurePoint_Request : DeviceRequest<SetSurePoint_Request>
    {
        #region Private variables
        private State state;
        /// <summary>
        /// Must match the Id of SetSurePoint_Response so the reply can be paired with this request.
        /// </summary>
        public const byte Id = 26;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new SetSurePoint_Request Type.
        /// </summary>
        public SetSurePoint_Request()
        {
            // Default State value, so ToBinaryStream has a value to write even when no state was
            // set.
            this.state = new State();
        }
        /// <summary>
        /// Creates a new SetSurePoint_Request Type
        /// </summary>
        /// <param name="state">SurePoint state</param>
        public SetSurePoint_Request(State state)
        {
            this.state = state;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the SurePoint state
        /// </summary>
        public State State
        {
            get { return this.state; }
            set { this.state = value; }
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
            get { return "SetSurePoint"; }
        }

        /// <summary>
        /// Returns the IBrimeto ID .
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Every message in this set shares interface id 48; the pair (interface id, Func_Id)
            // identifies the function.
            get { return 48; }
        }

        /// <summary>
        /// Specifies the DefaultTimeOut in ms.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Zero here, as in most messages of this set; only StartPositioningEngine_Request
            // gives a nonzero default.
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
            try
            {
                // The payload is only the enum, written through the shared enum helper, so
                // ParseBinaryStream must read it back with the same helper.
                CalrivoSerializeRoot.WriteEnum<State>(this.state, writer);
            }
            catch (Exception ex)
            {
                // Rethrows with the stack trace intact; nothing is written in place of the failed
                // field.
                throw;
            }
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
                this.state = (State)CalrivoSerializeRoot.ReadEnum<State>(reader);
                // Marked Complete only after the enum has been read, so a short stream leaves the
                // status Failed.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Set before rethrowing so the caller can see the parse failure on the object
                // itself.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
