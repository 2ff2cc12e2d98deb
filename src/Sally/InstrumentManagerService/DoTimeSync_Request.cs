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
    /// Request holding four flags that choose which subsystems to time-sync; all four are always
    /// sent, in a fixed order.
    /// </summary>
    [Request()]
    class DoTimeSync_Request : DeviceRequest<DoTimeSync_Request>
    {
        #region Private variables
        private TBool pcs;
        private TBool edm;
        private TBool deflection;
        private TBool tracker;
        /// <summary>
        /// Shared with DoTimeSync_Response.
        /// </summary>
        public const byte Id = 12;
        #endregion

        #region Constructors
        ///<summary>
        ///       Creates a new DoTimeSync_Request Type.
        /// </summary>
        public DoTimeSync_Request()
        {
            // All flags start false, so a default request asks for no subsystem to be synced.
            this.pcs = new TBool(false);
            this.edm = new TBool(false);
            this.deflection = new TBool(false);
            this.tracker = new TBool(false);
        }
        /// <summary>
        /// Creates a new DoTimeSync_Request Type
        /// </summary>
        /// <param name="pcs">Do time-sync of PCS</param>
        /// <param name="edm">Do time-sync of EDM</param>
        /// <param name="deflection">Do time-sync of Deflection and tilt</param>
        /// <param name="tracker">Do time-sync of tracker</param>
        public DoTimeSync_Request(TBool pcs, TBool edm, TBool deflection, TBool tracker)
        {
            // Stored as given; any null flag only fails when the message is written.
            this.pcs = pcs;
            this.edm = edm;
            this.deflection = deflection;
            this.tracker = tracker;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the Do time-sync of PCS
        /// </summary>
        public TBool Pcs
        {
            get { return this.pcs; }
            set { this.pcs = value; }
        }
        /// <summary>
        /// Gets/Sets the Do time-sync of EDM
        /// </summary>
        public TBool Edm
        {
            get { return this.edm; }
            set { this.edm = value; }
        }
        /// <summary>
        /// Gets/Sets the Do time-sync of Deflection and tilt
        /// </summary>
        public TBool Deflection
        {
            get { return this.deflection; }
            set { this.deflection = value; }
        }
        /// <summary>
        /// Gets/Sets the Do time-sync of tracker
        /// </summary>
        public TBool Tracker
        {
            get { return this.tracker; }
            set { this.tracker = value; }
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
            get { return "DoTimeSync"; }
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
                // The order pcs, edm, deflection, tracker is the wire layout; reordering it here
                // or in ParseBinaryStream swaps which subsystem each flag controls.
                this.pcs.ToBinaryStream(writer);
                this.edm.ToBinaryStream(writer);
                this.deflection.ToBinaryStream(writer);
                this.tracker.ToBinaryStream(writer);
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
                // Must read in the same order that ToBinaryStream writes.
                Globals.UnPack(reader, out this.pcs);
                Globals.UnPack(reader, out this.edm);
                Globals.UnPack(reader, out this.deflection);
                Globals.UnPack(reader, out this.tracker);
                // Reached only after all four flags were read; a failure partway leaves the
                // earlier flags already replaced.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // Set before rethrowing, because the flags may be partly updated at this point.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
