using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Contract;


namespace Brimeto.Sally.Tracker
  {
/// <summary>
/// This is the generated inner class. Note it is the TargetMode and not - as normal - an integer
/// We need the name because we have more combinations than a single parameter (TrackerMode).
/// </summary>
public enum TargetMode 
{
  /// <summary>
  /// This value is defiend to be mode DR on prism.
  /// This will alter the meassurements (add a correction) compared with standard prim.
  /// For further details see xnp limitations
  /// </summary>
  Dr  = 0,
  /// <summary>
  /// This value is defined to be mode normal on prism
  /// </summary>
  Normal  = 1,
  /// <summary>
  /// This value is defined to measure surfaces with a small beam
  /// </summary>
  SurfaceMode  = 2,
  /// <summary>
  /// This value is defined to tell the instrument that a reflector is mounted
  /// (any type). It is the instrument that changes beam size and attenuator depending
  /// on the reflector. The only input is the distane from the instrument to the
  /// reflector.
  /// WARNING: This mode is experimental and no validity check is done.
  /// </summary>
  DynamicReflectorMode  = 3,
}


    /// <summary>
    /// This is the request class. This class contains all the parameters needed in order
    /// to call this specific function.
    /// </summary>
    [Request]
    class SetTargetMode_Request: DeviceRequest<SetTargetMode_Request>
    {
        #region members

        /// <summary>
        /// Serialised as an enum, so the numeric values of TargetMode are what both sides must
        /// agree on.
        /// </summary>
        private TargetMode targetMode;
        /// <summary>
        /// Func_Id 2 on interface 5; must match SetTargetMode_Response.Id.
        /// </summary>
        public const byte Id = 2;

        #endregion

        #region constructor+destructor
        public SetTargetMode_Request()
        {
          // A new request defaults to Dr, which adds a correction to measurements compared with a
          // standard prism.
          targetMode = TargetMode.Dr;
        }
        public SetTargetMode_Request(TargetMode targetMode)
        {
          this.targetMode = targetMode;
        }


        #endregion

        #region properties

        public TargetMode TargetMode
        {
          get { return targetMode;}
          set {targetMode=value;}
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
          get { return SetTargetMode_Request.Id; }
        }
        /// <summary>
        ///  This is the name of the functions, if - for any reason - the code need
        ///  more descriptive access to it
        /// </summary>
        public override string Func_Name
        { get { return "SetTargetMode"; } }
    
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
        /// The body is only the target mode enum, written through the shared serializer so its
        /// width matches ReadEnum on the other side.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
          try
          {
            // The rethrow keeps the original stack trace; nothing is cleaned up on failure.
            CalrivoSerializeRoot.WriteEnum<TargetMode>(targetMode,writer);
          }
          catch(Exception ex)
          {
            throw;
          }
        }

        /// <summary>
        /// Reads exactly what ToBinaryStream writes; count is not checked against the bytes used.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
          try
          {
            // The cast accepts numbers outside the defined TargetMode values without error.
            targetMode = (TargetMode)CalrivoSerializeRoot.ReadEnum<TargetMode>(reader);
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
