using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  ///
  /// Sets the current system time.
  ///
  /// Data members of the synctime message must be set as follows:
  /// type = TSIC_SYNCTIME_AD
  /// time = time in seconds
  /// ms = less than a second
  /// ad = absolute date
  /// man = instrument manufacturer
  /// sn = device instance
  /// intfaceId = 255
  ///
  /// An In-Sync event will be generated.
  ///
  ///
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class SetSystemTime_Request : DeviceRequest<SetSystemTime_Request>
  {
    #region Constructor(s)
    /// <summary>
    /// A default TSyncTime does not carry the field values the summary requires; the caller must
    /// fill them in before sending.
    /// </summary>
    public SetSystemTime_Request()
    {
      SystemTime = new CommonTypes.TSyncTime();
    }
    public SetSystemTime_Request(CommonTypes.TSyncTime systemTime)
    {
      SystemTime = systemTime;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Must match Id below and SetSystemTime_Response.
    /// </summary>
    public override byte Func_Id            { get { return 33; } }
    public override string Func_Name        { get { return "SetSystemTime"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private CommonTypes.TSyncTime _systemTime;

    public CommonTypes.TSyncTime SystemTime { get { return _systemTime; } set { _systemTime = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // The TSyncTime writes its own layout; this request adds nothing around it.
      SystemTime.ToBinaryStream(writer);
      }
      catch (Exception)
      {
        throw;
      }
    }

    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
      // Reads back a single TSyncTime through the matching UnPack overload.
      Globals.UnPack(reader, out _systemTime);
      
      Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
#endregion

    #region Public method(s) (non virtual)

    public const byte Id = 33;

    #endregion
  }
}
