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
    /// Request that sends one TD64, the horizontal circle adjustment in radians.
    /// </summary>
    [Request()]
    class SetHorizontalCircleAdjust_Request : DeviceRequest<SetHorizontalCircleAdjust_Request>
    {
        #region Private variables
        private TD64 haDeltaRadians;
        /// <summary>
        /// Shared with SetHorizontalCircleAdjust_Response so the reply pairs with this request.
        /// </summary>
        public const byte Id = 28;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new SetHorizontalCircleAdjust_Request Type.
        /// </summary>
        public SetHorizontalCircleAdjust_Request()
        {
            // A default TD64 is written when no value was set, so ToBinaryStream always has an
            // instance to serialize.
            this.haDeltaRadians = new TD64();
        }
        /// <summary>
        /// Creates a new SetHorizontalCircleAdjust_Request Type
        /// </summary>
        /// <param name="haDeltaRadians">Horizontal Circle Adjustment in Radians</param>
        public SetHorizontalCircleAdjust_Request(TD64 haDeltaRadians)
        {
            // Stored as given; a null value only fails when the message is serialized.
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
            get { return "SetHorizontalCircleAdjust"; }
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
                // The only payload field; ParseBinaryStream must unpack the same single TD64.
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
                // Mirrors the single write in ToBinaryStream.
                Globals.UnPack(reader, out this.haDeltaRadians);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Set before rethrowing so the caller can see on the object that the read failed.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
