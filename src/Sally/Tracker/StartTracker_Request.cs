using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Contract;


namespace Brimeto.Sally.Tracker
  {
/// <summary>
/// This is the generated inner class
/// </summary>
public enum TMode 
{
  /// <summary>
  /// This forces the tracker to use normal targets (p.e. prism)
  /// </summary>
  Normal  = 0,
  /// <summary>
  /// This forces the tracker to use spot targets
  /// </summary>
  Spot  = 1,
  /// <summary>
  /// This forces the tracker to use no targets. Instead it tracks the image
  /// and will return a direction only.
  /// </summary>
  NoTarget  = 2,
  /// <summary>
  /// This forces the tracker to use highVolume targets
  /// </summary>
  HighVolume  = 3,
}


    /// <summary>
    /// This is the request class. This class contains all the parameters needed in order
    /// to call this specific function.
    /// </summary>
    [Request]
    class StartTracker_Request: DeviceRequest<StartTracker_Request>
    {
        #region members

        /// <summary>
        /// Serialised as an enum, so the numeric values of TMode are what both sides must agree on.
        /// </summary>
        private TMode trackerMode;
        /// <summary>
        /// Func_Id 3 on interface 5; must match StartTracker_Response.Id.
        /// </summary>
        public const byte Id = 3;

        #endregion

        #region constructor+destructor
        public StartTracker_Request()
        {
          // A new request tracks normal targets such as prisms unless the mode is changed.
          trackerMode = TMode.Normal;
        }
        public StartTracker_Request(TMode trackerMode)
        {
          this.trackerMode = trackerMode;
        }


        #endregion

        #region properties

        public TMode TrackerMode
        {
          get { return trackerMode;}
          set {trackerMode=value;}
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
          get { return StartTracker_Request.Id; }
        }
        /// <summary>
        ///  This is the name of the functions, if - for any reason - the code need
        ///  more descriptive access to it
        /// </summary>
        public override string Func_Name
        { get { return "StartTracker"; } }
    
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
        /// The body is only the tracker mode enum, written through the shared serializer so its
        /// width matches ReadEnum.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
          try
          {
            CalrivoSerializeRoot.WriteEnum<TMode>(trackerMode,writer);
          }
          catch(Exception ex)
          {
            throw;
          }
        }

        /// <summary>
        /// Reads exactly what ToBinaryStream writes; count is not checked.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
          try
          {
            // The cast accepts numbers outside the defined TMode values without error.
            trackerMode = (TMode)CalrivoSerializeRoot.ReadEnum<TMode>(reader);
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
