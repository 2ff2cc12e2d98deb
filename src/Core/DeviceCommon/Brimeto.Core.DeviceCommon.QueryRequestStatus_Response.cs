/*
 * Defines the reply to QueryRequestStatus, whose only payload is one QueryStatus enum value.
 * ToBinaryStream writes that value through CalrivoSerializeRoot.WriteEnum and ParseBinaryStream
 * reads it back with ReadEnum, so both must use the same enum type. Like the request, it reports
 * IsInternal as true, has function id 5 on interface 2, and its DefaultTimeOut getter returns 3.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Response]
    class QueryRequestStatus_Response : DeviceResponse<QueryRequestStatus_Response>
    {
        #region Declarations
        /// <summary>
        /// Starts as QueryStatus.None in the parameterless constructor until set or parsed.
        /// </summary>
        private QueryStatus status;
        #endregion
        #region Constants
        /// <summary>
        /// Must match QueryRequestStatus_Request.Id, which also carries 5.
        /// </summary>
        public const byte Id = 5;
        #endregion
        #region Constructors
        public QueryRequestStatus_Response()
        {
            status                                                = QueryStatus.None;
        }
        public QueryRequestStatus_Response(QueryStatus status)
        {
            this.status                                           = status;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Unvalidated accessor; the value set here is the one serialized.
        /// </summary>
        public             QueryStatus                             Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        [DefaultValue(false)]
        public override bool                                       IsInternal                   
        {
            get
            {
                return true;
            }
        }
        public override byte                                       Func_Id                      
        {
            get { return Id; }
        }
        public override string                                     Func_Name                    
        {
            get { return "QueryRequestStatus"; }
        }
        public override byte                                       Func_InterfaceId             
        {
            get { return 2; }
        }
        public override TU16                                       DefaultTimeOut               
        {
            get { return 3; }
        }
 
        #endregion
        #region Methods

        public override void                                        ToBinaryStream               (BinaryWriter writer)
        {
            try
            {
                // The whole payload is this single enum value.
                CalrivoSerializeRoot.WriteEnum<QueryStatus>(status, writer);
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
                // Reads the one enum written by ToBinaryStream and casts it back to QueryStatus
                // before storing it.
                status = (QueryStatus)CalrivoSerializeRoot.ReadEnum<QueryStatus>                       (reader);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status field may still hold its earlier value; only Parsed records the
                // failure.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
