/*
 * Defines the reply to SendServiceLogEntries, carrying one TU32 count of log events.
 * ToBinaryStream writes that value and ParseBinaryStream reads it back with Globals.UnPack, so the
 * payload is just that single field. It mirrors the request's function id 2, interface id 2, name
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
    class SendServiceLogEntries_Response : DeviceResponse<SendServiceLogEntries_Response>
    {
        #region Declarations
        /// <summary>
        /// The only payload field; a fresh TU32 in the parameterless constructor until set or
        /// parsed.
        /// </summary>
        private TU32 numberOfLogEvents;
        #endregion
        #region Constants
        /// <summary>
        /// Must stay equal to SendServiceLogEntries_Request.Id, which also carries 2.
        /// </summary>
        public const byte Id = 2;
        #endregion
        #region Constructors
        public SendServiceLogEntries_Response()
        {
            numberOfLogEvents                                     = new TU32();
        }
        /// <summary>
        /// Stores the count as given, without checking it against the indices of any request.
        /// </summary>
        public SendServiceLogEntries_Response(TU32 numberOfLogEvents)
        {
            this.numberOfLogEvents                                = numberOfLogEvents;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Unvalidated accessor; the value set here is exactly what ToBinaryStream writes.
        /// </summary>
        public             TU32                                    NumberOfLogEvents
        {
            get
            {
                return numberOfLogEvents;
            }
            set
            {
                numberOfLogEvents = value;
            }
        }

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
            get { return "SendServiceLogEntries"; }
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

        public override void                                        ToBinaryStream               (BinaryWriter writer)
        {
            try
            {
                // The whole payload is this single count.
                numberOfLogEvents.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                // Reads the one field ToBinaryStream wrote; Complete is set only if this read
                // returns normally.
                Globals.UnPack(reader, out numberOfLogEvents);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the rethrow so a catching caller can see the reply was
                // not parsed.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
