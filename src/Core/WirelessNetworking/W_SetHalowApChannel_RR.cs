using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.WirelessNetworking
{
    #region Request SetHalowApChannel

    /// <summary>
    /// Request for function 19 on interface 253: it carries one channel number to the module's
    /// access point. The response shares Id 19 and the same interface, which is how the two are
    /// paired.
    /// </summary>
    [Request]
    internal class SetHalowApChannel_Request
        : DeviceRequest<SetHalowApChannel_Request>
    {
        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 19; // unique function ID

        /// <summary>
        /// The only payload field, so the request body on the wire is exactly this one TU32 value.
        /// </summary>
        private TU32 channel;
        
        #endregion
        
        #region Constructors
        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public SetHalowApChannel_Request()
        {
            // The default constructor gives a fresh TU32, so serialising a request that was never
            // filled in still writes a value instead of failing on a null field.
            this.channel = new TU32();
        }
        
        /// <summary>
        /// Initialises all fields to supplied values.
        /// </summary>
        public SetHalowApChannel_Request(TU32 channel) 
        { 
            // The supplied value is stored as given, with no range check; the allowed channels
            // depend on region and are listed by GetHalowApChannelsForRegion.
            this.channel = channel; 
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
        public override string Func_Name { get { return "SetHalowApChannel"; } }
        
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
                // Write order sets the wire layout, and ParseBinaryStream must read the fields
                // back in the same order.
                this.channel.ToBinaryStream(writer);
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
                // The count argument is not used; the read takes exactly one TU32 from the reader,
                // whatever length the caller passes.
                Globals.UnPack(reader, out this.channel);
                // Complete is set only after every field has been read, so a short stream leaves
                // the object marked Failed.
                this.Parsed = ParsedStatus.Complete;
            }
            catch(Exception)
            {
                // not add try catch if no valid member variable to de-serialise; otherwise, just preserve stack trace of original exception by 'throw'.
                this.Parsed = ParsedStatus.Failed;
                // The exception is rethrown after the status is set, so callers see both the
                // Failed mark and the original error.
                throw;
            }
        }
        #endregion
    }
    #endregion

    #region Response SetHalowApChannel_Response

    /// <summary>
    /// Empty acknowledgement for function 19: getting it back means the request was answered, and
    /// it carries no data.
    /// </summary>
    [Response]
    internal class SetHalowApChannel_Response
        : DeviceResponse<SetHalowApChannel_Response> 
    {

        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 19; // unique function ID

        #endregion
        
        #region Constructors

        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public SetHalowApChannel_Response()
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
        public override string Func_Name { get { return "SetHalowApChannel"; } }
        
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
            // With nothing to read, parsing always succeeds, and the catch block cannot be reached
            // in practice.
            try
            {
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
