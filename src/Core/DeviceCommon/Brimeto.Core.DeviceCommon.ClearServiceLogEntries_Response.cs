/*
 * Defines the reply to ClearServiceLogEntries, which carries no payload fields. It mirrors the
 * request's function id 3, interface id 2, name and zero DefaultTimeOut, so both ends can be
 * matched on those values.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Response]
    class ClearServiceLogEntries_Response : DeviceResponse<ClearServiceLogEntries_Response>
    {
        #region Declarations
        #endregion
        #region Constants
        /// <summary>
        /// Same function id as ClearServiceLogEntries_Request.Id; the two must stay equal for the
        /// reply to line up with its request.
        /// </summary>
        public const byte Id = 3;
        #endregion
        #region Constructors
        public ClearServiceLogEntries_Response()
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
        /// The reply has no fields, so nothing is written.
        /// </summary>
        public override void                                        ToBinaryStream               (BinaryWriter writer)
        {
        }

        /// <summary>
        /// With no fields to consume, parsing only records the Complete status and leaves the
        /// reader untouched.
        /// </summary>
        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the rethrow, so the status stays visible to a caller
                // that catches the exception.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
