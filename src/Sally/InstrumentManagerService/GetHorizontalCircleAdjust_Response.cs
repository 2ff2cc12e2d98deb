using System;
using System.IO;
using Brimeto.Types;

using Brimeto.Types.Devices;
using System.ComponentModel;


namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// Reply that carries one TD64, the current horizontal circle adjustment in radians, laid out
    /// the same as the Set request's payload.
    /// </summary>
    [Response()]
    class GetHorizontalCircleAdjust_Response : DeviceResponse<GetHorizontalCircleAdjust_Response>
    {
        #region Private variables
        private TD64 haDeltaRadians;
        /// <summary>
        /// Must equal GetHorizontalCircleAdjust_Request.Id.
        /// </summary>
        public const byte Id = 29;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new GetHorizontalCircleAdjust_Response Type.
        /// </summary>
        public GetHorizontalCircleAdjust_Response()
        {
            // Gives the field an instance so a default-constructed reply can still be serialized.
            this.haDeltaRadians = new TD64();
        }
        /// <summary>
        /// Creates a new GetHorizontalCircleAdjust_Response Type
        /// </summary>
        /// <param name="haDeltaRadians">Horizontal Circle Adjustment in Radians</param>
        public GetHorizontalCircleAdjust_Response(TD64 haDeltaRadians)
        {
            this.haDeltaRadians = haDeltaRadians;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the Horizontal Circle Adjustment in Radians
        /// </summary>
        public TD64 HaDeltaRadians
        {
            get { return this.haDeltaRadians; }
            set { this.haDeltaRadians = value; }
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
            get { return "GetHorizontalCircleAdjust"; }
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
            try
            {
                // The single payload field; it must match the one UnPack in ParseBinaryStream.
                this.haDeltaRadians.ToBinaryStream(writer);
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
                // Replaces the field with the value read from the stream.
                Globals.UnPack(reader, out this.haDeltaRadians);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Set before rethrowing so a failed read is visible on the reply object.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
