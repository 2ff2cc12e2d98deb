/*
 * Defines the reply to WriteServiceLogEntry, which carries no payload fields, so it writes no
 * bytes of its own and reads none. It mirrors the request's function id 4, interface id 2, name
 * and DefaultTimeOut of 2, and IsInternal returns false.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Response]
    class WriteServiceLogEntry_Response : DeviceResponse<WriteServiceLogEntry_Response>
    {
        #region Declarations
        #endregion
        #region Constants
        /// <summary>
        /// Must stay equal to WriteServiceLogEntry_Request.Id so the reply lines up with its
        /// request.
        /// </summary>
        public const byte Id = 4;
        #endregion
        #region Constructors
        public WriteServiceLogEntry_Response()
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
            get { return "WriteServiceLogEntry"; }
        }
        public override byte                                       Func_InterfaceId             
        {
            get { return 2; }
        }
        public override TU16                                       DefaultTimeOut               
        {
            get { return 2; }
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
        /// With nothing to read, parsing leaves the reader untouched and records Complete straight
        /// away.
        /// </summary>
        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is set before the rethrow, so a caller that catches the exception can
                // still see the parse did not finish.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
