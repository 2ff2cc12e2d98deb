using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Contract;


namespace Brimeto.Sally.Tracker
{
    /// <summary>
    /// This is the response class. This class contains all return values.
    /// </summary>
    [Response]
    class SetShutterStrategy_Response: DeviceResponse<SetShutterStrategy_Response>
    {
        #region members

        /// <summary>
        /// Must match SetShutterStrategy_Request.Id so the response can be paired with its request.
        /// </summary>
        public const byte Id = 8;

        #endregion

        #region constructor+destructor
        public SetShutterStrategy_Response(){}

        #endregion

        #region properties

        /// <summary>
        ///  Internal method
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
         get { return false; }
        }

        /// <summary>
        ///  The func_Id uniquely defines the function in this interface
        /// </summary>
        public override byte Func_Id
        {
          get { return SetShutterStrategy_Response.Id; }
        }
        /// <summary>
        ///  This is the name of the functions, if - for any reason - the code need
        ///  more descriptive access to it
        /// </summary>
        public override string Func_Name
        { get { return "SetShutterStrategy"; } }
    
        /// <summary>
        /// This identifyies the interface. By convention the interfaces is defined
        /// in a consequetive way.
        /// </summary>
        public override byte Func_InterfaceId
        { get { return 5; } }

        /// <summary>
        /// This is the default timeout for the call. When the function is invoked
        /// and the server doesn't response during this period a Timeout will be
        /// returned to the client. A value of 0 takes the default timeout instead.
        /// Default timeout is 60 seconds
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Zero selects the default timeout of 60 seconds.
            get { return new TU16((ushort)0); } 
        }
    
        #endregion

        #region methods

        /// <summary>
        /// The response carries no return values, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Nothing to do   
        }

        /// <summary>
        /// No bytes are read, so parsing always ends Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                 this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception innerException)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion


    }
    
}
