using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.WirelessNetworking
{
    #region Request GetHalowModuleInfo

    /// <summary>
    /// Request for function 25 on interface 253: it has no fields and asks the module for its
    /// version strings and serial number.
    /// </summary>
    [Request]
    internal class GetHalowModuleInfo_Request
        : DeviceRequest<GetHalowModuleInfo_Request>
    {
        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 25; // unique function ID

        #endregion
        
        #region Constructors
        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public GetHalowModuleInfo_Request()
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
        public override string Func_Name { get { return "GetHalowModuleInfo"; } }
        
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
                // An empty body always parses as Complete.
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

    #region Response GetHalowModuleInfo_Response

    /// <summary>
    /// Response for function 25 with three strings. Their wire order is fixed: API version,
    /// firmware version, serial number.
    /// </summary>
    [Response]
    internal class GetHalowModuleInfo_Response
        : DeviceResponse<GetHalowModuleInfo_Response> 
    {

        #region Fields

        /// <summary>
        /// Class Id field.
        /// </summary>
        public const byte Id = 25; // unique function ID

        /// <summary>
        /// First field on the wire.
        /// </summary>
        private TStringA apiVersion;
        
        private TStringA moduleFirmwareVersion;
        
        /// <summary>
        /// Last field on the wire.
        /// </summary>
        private TStringA serialNumber;
        #endregion
        
        #region Constructors

        /// <summary>
        /// Default constructor. Initialise all fields to their default values.
        /// </summary>
        public GetHalowModuleInfo_Response()
        {
            // All three start as empty strings, so the properties return empty strings, not null,
            // before parsing.
            this.apiVersion = new TStringA();
            this.moduleFirmwareVersion = new TStringA();
            this.serialNumber = new TStringA();
        }

        /// <summary>
        /// Initialises all fields to supplied values.
        /// </summary>
        public GetHalowModuleInfo_Response(TStringA apiVersion, TStringA moduleFirmwareVersion, TStringA serialNumber) 
        { 
            this.apiVersion = apiVersion; 
            this.moduleFirmwareVersion = moduleFirmwareVersion; 
            this.serialNumber = serialNumber; 
        }        
        #endregion
        
        #region Properties

        /// <summary>
        /// HALOW API version.
        /// </summary>
        public TStringA ApiVersion
        {
            get { return this.apiVersion;}         
            set { this.apiVersion = value; }        
        }
        

        /// <summary>
        /// HALOW module firmware version.
        /// </summary>
        public TStringA ModuleFirmwareVersion
        {
            get { return this.moduleFirmwareVersion;}         
            set { this.moduleFirmwareVersion = value; }        
        }
        

        /// <summary>
        /// HALOW serial number.
        /// </summary>
        public TStringA SerialNumber
        {
            get { return this.serialNumber;}         
            set { this.serialNumber = value; }        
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
        public override string Func_Name { get { return "GetHalowModuleInfo"; } }
        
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
                // Writing order must match the reads in ParseBinaryStream exactly; the fields have
                // the same type, so swapping two lines would not fail but would silently swap
                // their values.
                this.apiVersion.ToBinaryStream(writer);
                this.moduleFirmwareVersion.ToBinaryStream(writer);
                this.serialNumber.ToBinaryStream(writer);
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
                // Each string carries its own length, so the reader finds where the next one
                // starts without using count.
                Globals.UnPack(reader, out this.apiVersion);
                Globals.UnPack(reader, out this.moduleFirmwareVersion);
                Globals.UnPack(reader, out this.serialNumber);
                // Complete only when all three strings have been read; a failure partway leaves
                // the earlier fields filled and the status Failed.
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
