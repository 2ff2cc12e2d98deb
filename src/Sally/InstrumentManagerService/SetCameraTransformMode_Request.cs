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
    /// Request whose only payload is a CameraTransformMode enum value.
    /// </summary>
    [Request()]
    class SetCameraTransformMode_Request : DeviceRequest<SetCameraTransformMode_Request>
    {
        #region Private variables
        private CameraTransformMode mode;
        /// <summary>
        /// Shared with SetCameraTransformMode_Response.
        /// </summary>
        public const byte Id = 32;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new SetCameraTransformMode_Request Type.
        /// </summary>
        public SetCameraTransformMode_Request()
        {
            // With the parameterless constructor, the mode sent is Off.
            this.mode = CameraTransformMode.Off;
        }
        /// <summary>
        /// Creates a new SetCameraTransformMode_Request Type
        /// </summary>
        /// <param name="mode">Mode for camera transform events</param>
        public SetCameraTransformMode_Request(CameraTransformMode mode)
        {
            this.mode = mode;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the Mode for camera transform events
        /// </summary>
        public CameraTransformMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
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
        /// Converts the Request object to a byte stream using the BinaryWriter.
        /// </summary>
        /// <param name="writer">BinaryWriter.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Written with the shared enum helper; the read in ParseBinaryStream must use the
                // same helper so the encoding matches.
                CalrivoSerializeRoot.WriteEnum<CameraTransformMode>(this.mode, writer);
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
                // Casts the helper's result back to the enum; the value is not checked against the
                // defined members here.
                this.mode = (CameraTransformMode)CalrivoSerializeRoot.ReadEnum<CameraTransformMode>(reader);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Set before rethrowing; on failure the previous mode stays in place.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
