using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.WirelessNetworking
{
    #region Request SetHalowApChannelAndRegion

    /// <summary>
    /// Request for function 21 on interface 253: it sets channel and regulatory region in one
    /// message, so both change together.
    /// </summary>
    [Request]
    internal class SetHalowApChannelAndRegion_Request
        : DeviceRequest<SetHalowApChannelAndRegion_Request>
    {
        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 21; // unique function ID

        /// <summary>
        /// Written first on the wire, before the region.
        /// </summary>
        private TU32 channel;
        
        /// <summary>
        /// Regulatory region sent after the channel; the channel is expected to be one the region
        /// allows.
        /// </summary>
        private RegulatoryDomain region;
        #endregion
        
        #region Constructors
        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public SetHalowApChannelAndRegion_Request()
        {
            this.channel = new TU32();
            // The default region is WorldWide, so a request built with the default constructor and
            // sent unchanged asks for that region with channel 0 from a fresh TU32.
            this.region = RegulatoryDomain.WorldWide;
        }
        
        /// <summary>
        /// Initialises all fields to supplied values.
        /// </summary>
        public SetHalowApChannelAndRegion_Request(TU32 channel, RegulatoryDomain region) 
        { 
            this.channel = channel; 
            this.region = region; 
        }
        #endregion

        #region Properties

        /// <summary>
        /// Channel.
        /// </summary>
        public TU32 Channel
        {
            get { return this.channel;}         
            set { this.channel = value; }        
        }
        

        /// <summary>
        /// Regulatory Domain.
        /// </summary>
        public RegulatoryDomain Region
        {
            get { return this.region;}         
            set { this.region = value; }        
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
        public override string Func_Name { get { return "SetHalowApChannelAndRegion"; } }
        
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
                this.channel.ToBinaryStream(writer);
                // The region is written through the shared enum helper, not as a raw integer, so
                // its encoded width is set by CalrivoSerializeRoot and must match ReadEnum.
                CalrivoSerializeRoot.WriteEnum<RegulatoryDomain>(this.region, writer);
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
                Globals.UnPack(reader, out this.channel);
                // Reads the region after the channel, in the same order it is written; swapping
                // either line would misread both fields.
                this.region = (RegulatoryDomain)CalrivoSerializeRoot.ReadEnum<RegulatoryDomain>(reader);
                // Complete only when both fields have been read; if the region read fails, the
                // channel may already hold a new value while the status is Failed.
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

    #region Response SetHalowApChannelAndRegion_Response

    /// <summary>
    /// Empty acknowledgement for function 21.
    /// </summary>
    [Response]
    internal class SetHalowApChannelAndRegion_Response
        : DeviceResponse<SetHalowApChannelAndRegion_Response> 
    {

        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 21; // unique function ID

        #endregion
        
        #region Constructors

        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public SetHalowApChannelAndRegion_Response()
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
        public override string Func_Name { get { return "SetHalowApChannelAndRegion"; } }
        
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
                // No payload, so parsing cannot fail.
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
