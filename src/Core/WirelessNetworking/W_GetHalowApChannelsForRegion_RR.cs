using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.WirelessNetworking
{
    #region Request GetHalowApChannelsForRegion

    /// <summary>
    /// Request for function 22 on interface 253: it asks which access point channels the given
    /// region allows. The answer comes in GetHalowApChannelsForRegion_Response.
    /// </summary>
    [Request]
    internal class GetHalowApChannelsForRegion_Request
        : DeviceRequest<GetHalowApChannelsForRegion_Request>
    {
        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 22; // unique function ID

        /// <summary>
        /// The only request field; the body is a single enum written with CalrivoSerializeRoot.
        /// </summary>
        private RegulatoryDomain region;
        #endregion
        
        #region Constructors
        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public GetHalowApChannelsForRegion_Request()
        {
            // Defaults to WorldWide, so a request sent without setting a region asks for the
            // WorldWide channel list.
            this.region = RegulatoryDomain.WorldWide;
        }
        
        /// <summary>
        /// Initialises all fields to supplied values.
        /// </summary>
        public GetHalowApChannelsForRegion_Request(RegulatoryDomain region) 
        { 
            this.region = region; 
        }
        #endregion

        #region Properties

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
        public override string Func_Name { get { return "GetHalowApChannelsForRegion"; } }
        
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
                // Uses the same enum encoding as SetHalowApChannelAndRegion, so a region value
                // from this list can be sent back there unchanged.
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
                // The cast makes the value RegulatoryDomain; the value read is assigned as it
                // comes.
                this.region = (RegulatoryDomain)CalrivoSerializeRoot.ReadEnum<RegulatoryDomain>(reader);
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

    #region Response GetHalowApChannelsForRegion_Response

    /// <summary>
    /// Response for function 22. Unlike the setter acknowledgements it has a payload: the list of
    /// allowed channels.
    /// </summary>
    [Response]
    internal class GetHalowApChannelsForRegion_Response
        : DeviceResponse<GetHalowApChannelsForRegion_Response> 
    {

        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 22; // unique function ID

        /// <summary>
        /// Held as a TArray so the length travels with the values; an empty array is a valid
        /// answer, meaning no channels were listed.
        /// </summary>
        private TArray<TU32> channels;
        #endregion
        
        #region Constructors

        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public GetHalowApChannelsForRegion_Response()
        {
            // Starts as an empty array, so Channels returns an empty list rather than null before
            // anything is parsed.
            this.channels = new TArray<TU32>();
        }

        /// <summary>
        /// Initialises all fields to supplied values.
        /// </summary>
        public GetHalowApChannelsForRegion_Response(TArray<TU32> channels) 
        { 
            this.channels = channels; 
        }        
        #endregion
        
        #region Properties

        /// <summary>
        /// Allowed Channels.
        /// </summary>
        public TU32[] Channels
        {
            // The getter and setter convert between TU32[] and TArray through explicit casts;
            // callers see a plain array while the field keeps the serialisable form.
            get { return (TU32[])this.channels;}         
            set { this.channels = (TArray<TU32>)value; }        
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
        public override string Func_Name { get { return "GetHalowApChannelsForRegion"; } }
        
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
                // The array writes itself, including its own length, so no separate count field is
                // needed.
                this.channels.ToBinaryStream(writer);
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
                // The array's length comes from the stream, not from count.
                Globals.UnPack(reader, out this.channels);
                // Complete only after the whole array has been read; a truncated list throws and
                // leaves the status Failed.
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
