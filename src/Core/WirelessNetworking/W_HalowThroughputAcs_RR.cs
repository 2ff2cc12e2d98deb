using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.WirelessNetworking
{
    #region Request HalowThroughputAcs

    /// <summary>
    /// Request for function 23 on interface 253: it starts a throughput test over a list of
    /// channels against a target address.
    /// </summary>
    [Request]
    internal class HalowThroughputAcs_Request
        : DeviceRequest<HalowThroughputAcs_Request>
    {
        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 23; // unique function ID

        /// <summary>
        /// Channels to test, written first with its own length prefix, so any number of entries,
        /// including none, can be sent.
        /// </summary>
        private TArray<TU32> channelList;
        
        /// <summary>
        /// Target address held as a wide string (TStringW), unlike the TStringA fields used
        /// elsewhere in this group; it follows the channel list on the wire.
        /// </summary>
        private TStringW targetIp;
        #endregion
        
        #region Constructors
        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public HalowThroughputAcs_Request()
        {
            this.channelList = new TArray<TU32>();
            // An empty string by default; the code does not check the address format.
            this.targetIp = new TStringW();
        }
        
        /// <summary>
        /// Initialises all fields to supplied values.
        /// </summary>
        public HalowThroughputAcs_Request(TArray<TU32> channelList, TStringW targetIp) 
        { 
            this.channelList = channelList; 
            this.targetIp = targetIp; 
        }
        #endregion

        #region Properties

        /// <summary>
        /// ChannelList.
        /// </summary>
        public TU32[] ChannelList
        {
            // The casts convert between a plain array for callers and TArray for serialisation.
            get { return (TU32[])this.channelList;}         
            set { this.channelList = (TArray<TU32>)value; }        
        }
        

        /// <summary>
        /// Target IP (usually a laptop/PC).
        /// </summary>
        public TStringW TargetIp
        {
            get { return this.targetIp;}         
            set { this.targetIp = value; }        
        }
        

        /// <summary>
        /// If true, only trimexec can send the request, otherwise other programs cannot send this request
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns this request's Id.
        /// </summary>
        public override byte Func_Id { get { return Id; } }
        
        /// <summary>
        /// Returns this request's name
        /// </summary>
        public override string Func_Name { get { return "HalowThroughputAcs"; } }
        
        /// <summary>
        /// Returns this request's interface Id
        /// </summary>
        public override byte Func_InterfaceId { get { return 253; } }

        /// <summary>
        /// Returns the default timeout value for this request (in seconds, 0 => no timeout)
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region SerialiseBrimetoDataTypeBase implementation
    
        /// <summary>
        /// Serialise member variables to binary stream.
        /// </summary>
        /// <param name="writer">
        /// BinaryWriter as input to serialise member variables
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The list goes first and the address second; ParseBinaryStream reads them in this
                // same order.
                this.channelList.ToBinaryStream(writer);
                this.targetIp.ToBinaryStream(writer);
            }
            catch(Exception)
            {
                // preserve stack trace of original exception.
                throw;
            }
        }

        /// <summary>
        /// De-serialise member variables from binary stream.
        /// </summary>
        /// <param name="reader">
        /// BinaryReader as input to de-serialise member variables
        /// </param>
        /// <param name="count">
        /// The length of 'pseudo-object' to de-serialise 
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.channelList);
                // Reads the address after the list, whose length prefix tells the reader where the
                // address starts.
                Globals.UnPack(reader, out this.targetIp);
                // Complete only when both parts have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch(Exception)
            {
                // not add try catch if no valid member variable to de-serialise; otherwise, just preserve stack trace of original exception by 'throw'.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
    #endregion

    #region Response HalowThroughputAcs_Response

    /// <summary>
    /// Empty acknowledgement for function 23; no test results come back in this message.
    /// </summary>
    [Response]
    internal class HalowThroughputAcs_Response
        : DeviceResponse<HalowThroughputAcs_Response> 
    {

        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 23; // unique function ID

        #endregion
        
        #region Constructors

        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public HalowThroughputAcs_Response()
            {}        
        #endregion
        
        #region Properties

        /// <summary>
        /// If true, only trimexec can send the request, otherwise other programs cannot send this request
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
    
        /// <summary>
        /// Returns this request's Id.
        /// </summary>
        public override byte Func_Id { get { return Id; } }
        
        /// <summary>
        /// Returns this request's name
        /// </summary>
        public override string Func_Name { get { return "HalowThroughputAcs"; } }
        
        /// <summary>
        /// Returns this request's interface Id
        /// </summary>
        public override byte Func_InterfaceId { get { return 253; } }

        /// <summary>
        /// Returns the default timeout value for this request (in seconds, 0 => no timeout)
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region SerialiseBrimetoDataTypeBase implementation

        /// <summary>
        /// Serialise member variables to binary stream.
        /// </summary>
        /// <param name="writer">
        /// BinaryWriter as input to serialise member variables
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // leave it empty
        }

        /// <summary>
        /// De-serialise member variables from binary stream.
        /// </summary>
        /// <param name="reader">
        /// BinaryReader as input to de-serialise member variables
        /// </param>
        /// <param name="count">
        /// The length of 'pseudo-object' to de-serialise 
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // No payload, so parsing always succeeds.
                this.Parsed = ParsedStatus.Complete;
            }
            catch(Exception)
            {
                // not add try catch if no valid member variable to de-serialise; otherwise, just preserve stack trace of original exception by 'throw'.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
    #endregion

}
