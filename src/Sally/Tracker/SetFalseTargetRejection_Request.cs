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
    class SetFalseTargetRejection_Request: DeviceRequest<SetFalseTargetRejection_Request>
    {
        #region members

        private TBool isActive;
        private TU32 windowHeight;
        private TU32 windowWidth;
        private TU8 noiseLevel;
        private TBool autoSettings;
        /// <summary>
        /// Func_Id 6 on interface 5; must match SetFalseTargetRejection_Response.Id.
        /// </summary>
        public const byte Id = 6;

        #endregion

        #region constructor+destructor
        public SetFalseTargetRejection_Request()
        {
          // Defaults are a 10 by 10 window and noise level 10, with both flags left at the TBool
          // default.
          isActive = new TBool();
          windowHeight = new TU32(10);
          windowWidth = new TU32(10);
          noiseLevel = new TU8(10);
          autoSettings = new TBool();
        }
        /// <summary>
        /// Values are stored without range checks; whatever is passed goes on the wire as is.
        /// </summary>
        public SetFalseTargetRejection_Request(TBool isActive,TU32 windowHeight,TU32 windowWidth,TU8 noiseLevel,TBool autoSettings)
        {
          this.isActive = isActive;
          this.windowHeight = windowHeight;
          this.windowWidth = windowWidth;
          this.noiseLevel = noiseLevel;
          this.autoSettings = autoSettings;
        }


        #endregion

        #region properties

        public TBool IsActive
        {
          get { return isActive;}
          set {isActive=value;}
        }
        public TU32 WindowHeight
        {
          get { return windowHeight;}
          set {windowHeight=value;}
        }
        public TU32 WindowWidth
        {
          get { return windowWidth;}
          set {windowWidth=value;}
        }
        public TU8 NoiseLevel
        {
          get { return noiseLevel;}
          set {noiseLevel=value;}
        }
        public TBool AutoSettings
        {
          get { return autoSettings;}
          set {autoSettings=value;}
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
          get { return SetFalseTargetRejection_Request.Id; }
        }
        /// <summary>
        ///  This is the name of the functions, if - for any reason - the code need
        ///  more descriptive access to it
        /// </summary>
        public override string Func_Name
        { get { return "SetFalseTargetRejection"; } }
    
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
        /// Field order is the wire format: isActive, height, width, noise level, autoSettings, and
        /// ParseBinaryStream must read in the same order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
          try
          {
            // Height is written before width, so swapping these lines would silently exchange the
            // two on the other side.
            this.isActive.ToBinaryStream(writer);
            this.windowHeight.ToBinaryStream(writer);
            this.windowWidth.ToBinaryStream(writer);
            this.noiseLevel.ToBinaryStream(writer);
            this.autoSettings.ToBinaryStream(writer);
          }
          catch(Exception ex)
          {
            throw;
          }
        }

        /// <summary>
        /// Unpacks in the exact order ToBinaryStream writes; count is not checked, and a short
        /// stream fails partway with earlier fields already overwritten.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
          try
          {
            Globals.UnPack(reader, out this.isActive);
            Globals.UnPack(reader, out this.windowHeight);
            Globals.UnPack(reader, out this.windowWidth);
            Globals.UnPack(reader, out this.noiseLevel);
            Globals.UnPack(reader, out this.autoSettings);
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
