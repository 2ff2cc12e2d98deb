/*
 * Defines the SendServiceLogEntries request, whose payload is two TU32 values, a start index
 * followed by a stop index. ToBinaryStream writes them in that order and ParseBinaryStream reads
 * them in the same order, so swapping either side alone would exchange the two values on the other
 * end. It shares function id 2, interface id 2 and a DefaultTimeOut of 2 with
 * SendServiceLogEntries_Response, and IsInternal returns false.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Request]
    class SendServiceLogEntries_Request : DeviceRequest<SendServiceLogEntries_Request>
    {
        #region Declarations
        /// <summary>
        /// First field on the wire.
        /// </summary>
        private TU32 startIndex;
        /// <summary>
        /// Second field on the wire, written right after startIndex.
        /// </summary>
        private TU32 stopIndex;
        #endregion
        #region Constants
        /// <summary>
        /// Function id 2 in interface 2; SendServiceLogEntries_Response.Id carries the same value.
        /// </summary>
        public const byte Id = 2;
        #endregion
        #region Constructors
        /// <summary>
        /// Gives both indices fresh TU32 instances so a default-built request can be serialized
        /// without setting them first.
        /// </summary>
        public SendServiceLogEntries_Request()
        {
            startIndex                                            = new TU32();
            stopIndex                                             = new TU32();
        }
        /// <summary>
        /// Stores both indices as given; nothing here checks that startIndex is not greater than
        /// stopIndex.
        /// </summary>
        public SendServiceLogEntries_Request(TU32 startIndex,TU32 stopIndex)
        {
            this.startIndex                                       = startIndex;
            this.stopIndex                                        = stopIndex;
        }
        #endregion
        #region Public Properties
        public             TU32                                    StartIndex
        {
            get
            {
                return startIndex;
            }
            set
            {
                startIndex = value;
            }
        }

        public             TU32                                    StopIndex
        {
            get
            {
                return stopIndex;
            }
            set
            {
                stopIndex = value;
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

        /// <summary>
        /// For example, new SendServiceLogEntries_Request(a, b) puts a's bytes on the stream and
        /// then b's.
        /// </summary>
        public override void                                        ToBinaryStream               (System.IO.BinaryWriter writer)
        {
            try
            {
                startIndex.ToBinaryStream(writer);
                stopIndex.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads startIndex first, then stopIndex, mirroring ToBinaryStream.
        /// </summary>
        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out startIndex);
                Globals.UnPack(reader, out stopIndex);
                // Set only after both indices were read, so a stream too short for the second
                // value never ends as Complete.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If the first read succeeded, startIndex keeps its new value even though the
                // message is marked Failed.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
