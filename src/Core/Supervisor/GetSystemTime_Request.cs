using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  ///
  /// Gets the current system time.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class GetSystemTime_Request : DeviceRequest<GetSystemTime_Request>
  {
    #region Constructor(s)
    /// <summary>
    /// Empty request; the time comes back in GetSystemTime_Response.
    /// </summary>
    public GetSystemTime_Request()
    {
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 34; } }
    public override string Func_Name        { get { return "GetSystemTime"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    /// <summary>
    /// Uses a default timeout of 2, shorter than the 3 used by the other supervisor calls here.
    /// </summary>
    public override TU16 DefaultTimeOut     { get { return 2; } }
#endregion
 
#region Public methods (may be overridden)


    /// <summary>
    /// The request body is empty on the wire.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
      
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

    public const byte Id = 34;

    #endregion
  }
}
