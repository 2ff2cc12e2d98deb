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
public enum ShutterStrategy 
{
  /// <summary>
  /// This forces the firmware to make the decision new for every take.
  /// Remeb this will cause the firmware to AutoShutter every time there
  /// is a new image. 
  ///
  /// When this is set the inputs to the function
  /// SetShutterStrategy is used to control the firmware.
  /// </summary>
  IndividualPrTake  = 0,
  /// <summary>
  /// This initiates autoShutter when the xnp bulb code does the initial (final) image.
  /// All other images will use the same shutter as the one used for the inital image
  /// (this is the one that ends in Xnp.TakeImage)
  /// </summary>
  Initial  = 1,
  /// <summary>
  /// This causes the firmware to use the staticShutterToUse input parameter as shutter
  /// value. 
  /// </summary>
  Static  = 2,
}


    /// <summary>
    /// This is the request class. This class contains all the parameters needed in order
    /// to call this specific function.
    /// </summary>
    [Request]
    class SetShutterStrategy_Request: DeviceRequest<SetShutterStrategy_Request>
    {
        #region members

        private ShutterStrategy strategy;
        private TU8 lumiThresholdUpper;
        private TU8 lumiThresholdLower;
        private TU8 staticShutterToUse;
        /// <summary>
        /// Func_Id 8 on interface 5; must match SetShutterStrategy_Response.Id.
        /// </summary>
        public const byte Id = 8;

        #endregion

        #region constructor+destructor
        public SetShutterStrategy_Request()
        {
          // Zero is IndividualPrTake, so a new request makes the firmware shutter automatically on
          // every image.
          strategy = 0;
          // Defaults keep lower below upper (90 below 150); no check enforces that order when the
          // properties are set.
          lumiThresholdUpper = new TU8(150);
          lumiThresholdLower = new TU8(90);
          // The static shutter value is only meaningful with the Static strategy but is always
          // sent.
          staticShutterToUse = new TU8();
        }
        public SetShutterStrategy_Request(ShutterStrategy strategy,TU8 lumiThresholdUpper,TU8 lumiThresholdLower,TU8 staticShutterToUse)
        {
          this.strategy = strategy;
          this.lumiThresholdUpper = lumiThresholdUpper;
          this.lumiThresholdLower = lumiThresholdLower;
          this.staticShutterToUse = staticShutterToUse;
        }


        #endregion

        #region properties

        public ShutterStrategy Strategy
        {
          get { return strategy;}
          set {strategy=value;}
        }
        public TU8 LumiThresholdUpper
        {
          get { return lumiThresholdUpper;}
          set {lumiThresholdUpper=value;}
        }
        public TU8 LumiThresholdLower
        {
          get { return lumiThresholdLower;}
          set {lumiThresholdLower=value;}
        }
        public TU8 StaticShutterToUse
        {
          get { return staticShutterToUse;}
          set {staticShutterToUse=value;}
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
          get { return SetShutterStrategy_Request.Id; }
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
        /// Wire order is strategy, upper, lower, then static shutter; ParseBinaryStream must read
        /// in the same order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
          try
          {
            CalrivoSerializeRoot.WriteEnum<ShutterStrategy>(strategy,writer);
            // Upper is written before lower, so swapping these lines would exchange the thresholds
            // on the other side.
            lumiThresholdUpper.ToBinaryStream(writer);
            lumiThresholdLower.ToBinaryStream(writer);
            staticShutterToUse.ToBinaryStream(writer);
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
            strategy = (ShutterStrategy)CalrivoSerializeRoot.ReadEnum<ShutterStrategy>(reader);
            Globals.UnPack(reader, out this.lumiThresholdUpper);
            Globals.UnPack(reader, out this.lumiThresholdLower);
            Globals.UnPack(reader, out this.staticShutterToUse);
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
