using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Contract;


namespace Brimeto.Sally.Tracker
  {
    /// <summary>
    /// This is the request class. This class contains all the parameters needed in order
    /// to call this specific function.
    /// </summary>
    [Request]
    class SetCenterOfGravityMethod_Request: DeviceRequest<SetCenterOfGravityMethod_Request>
    {
        #region members

        private CogMethod methodToUse;
        private TU32 qLimit;
        /// <summary>
        /// Func_Id 7 on interface 5; must match SetCenterOfGravityMethod_Response.Id.
        /// </summary>
        public const byte Id = 7;

        #endregion

        #region constructor+destructor
        public SetCenterOfGravityMethod_Request()
        {
          // Zero converts to the CogMethod member with value 0, whatever that is named.
          methodToUse = 0;
          qLimit = new TU32();
        }
        public SetCenterOfGravityMethod_Request(CogMethod methodToUse,TU32 qLimit)
        {
          this.methodToUse = methodToUse;
          this.qLimit = qLimit;
        }


        #endregion

        #region properties

        public CogMethod MethodToUse
        {
          get { return methodToUse;}
          set {methodToUse=value;}
        }
        public TU32 QLimit
        {
          get { return qLimit;}
          set {qLimit=value;}
        }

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
          get { return SetCenterOfGravityMethod_Request.Id; }
        }
        /// <summary>
        ///  This is the name of the functions, if - for any reason - the code need
        ///  more descriptive access to it
        /// </summary>
        public override string Func_Name
        { get { return "SetCenterOfGravityMethod"; } }
    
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
        /// Wire order is the method enum first, then qLimit; ParseBinaryStream reads in the same
        /// order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
          try
          {
            CalrivoSerializeRoot.WriteEnum<CogMethod>(methodToUse,writer);
            qLimit.ToBinaryStream(writer);
          }
          catch(Exception ex)
          {
            throw;
          }
        }

        /// <summary>
        /// Reads exactly what ToBinaryStream writes; count is not checked, and the enum cast
        /// accepts undefined values.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
          try
          {
            methodToUse = (CogMethod)CalrivoSerializeRoot.ReadEnum<CogMethod>(reader);
            Globals.UnPack(reader, out this.qLimit);
            this.Parsed = ParsedStatus.Complete;
          }
          catch (Exception innerException)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion

    }
    

}
