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
    /// Request that carries one TBool to switch motor friction mode on or off.
    /// </summary>
    [Request()]
    class EnableFrictionMode_Request : DeviceRequest<EnableFrictionMode_Request>
    {
        #region Private variables
        private TBool enable;
        /// <summary>
        /// Id 5 is shared with EnableFrictionMode_Response; within interface 48 it must not clash
        /// with any other function.
        /// </summary>
        public const byte Id = 5;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new EnableFrictionMode_Request Type.
        /// </summary>
        public EnableFrictionMode_Request()
        {
            // Default TBool instance, so ToBinaryStream has something to write when no value was
            // given.
            this.enable = new TBool();
        }
        /// <summary>
        /// Creates a new EnableFrictionMode_Request Type
        /// </summary>
        /// <param name="enable">Enable motor friction mode</param>
        public EnableFrictionMode_Request(TBool enable)
        {
            // Stored as given; a null value only fails at serialization.
            this.enable = enable;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the Enable motor friction mode
        /// </summary>
        public TBool Enable
        {
            get { return this.enable; }
            set { this.enable = value; }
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
            get { return "EnableFrictionMode"; }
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
            try
            {
                // The only payload field; it must mirror the single UnPack in ParseBinaryStream.
                this.enable.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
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
                Globals.UnPack(reader, out this.enable);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Set before rethrowing so the failed read shows on the request.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
