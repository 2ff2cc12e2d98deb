/*
 * Defines the ClearServiceLogEntries request, a message with no payload fields: it writes no bytes
 * of its own and reads none. It shares function id 3, interface id 2 and its name with
 * ClearServiceLogEntries_Response, and its DefaultTimeOut getter returns 0.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Request]
    class ClearServiceLogEntries_Request : DeviceRequest<ClearServiceLogEntries_Request>
    {
        #region Declarations
        #endregion
        #region Constants
        /// <summary>
        /// Function id within interface 2. Keep it equal to ClearServiceLogEntries_Response.Id,
        /// which carries the same value for the matching reply.
        /// </summary>
        public const byte Id = 3;
        #endregion
        #region Constructors
        public ClearServiceLogEntries_Request()
        {
        }
        #endregion
        #region Public Properties

        [DefaultValue(false)]
        public override bool                                       IsInternal                   
        {
            get
            {
                return false;
            }
        }
        public override byte                                       Func_Id                      
        {
            get { return Id; }
        }
        public override string                                     Func_Name                    
        {
            get { return "ClearServiceLogEntries"; }
        }
        public override byte                                       Func_InterfaceId             
        {
            get { return 2; }
        }
        public override TU16                                       DefaultTimeOut               
        {
            get { return 0; }
        }
 
        #endregion
        #region Methods

        /// <summary>
        /// The request has no fields, so nothing is written to the writer.
        /// </summary>
        public override void                                        ToBinaryStream               (System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// There is nothing to read, so the reader is left where it is and the message is marked
        /// Complete at once.
        /// </summary>
        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marking Failed before rethrowing lets a caller that catches the exception still
                // see that parsing did not finish.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
