/*
 * Models the empty reply to function 27: it has no fields, writes no bytes, and its parse reads
 * nothing and only records Parsed as Complete.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// No information.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Response]
  internal class TryTerminateSession_Response : DeviceResponse<TryTerminateSession_Response>
  {
    #region Constructor(s)
    public TryTerminateSession_Response()
    {
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// This class shares 27 and its function name with TryTerminateSession_Request.
    /// </summary>
    public override byte Func_Id            { get { return 27; } }
    public override string Func_Name        { get { return "TryTerminateSession"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
#region Public methods (may be overridden)


    /// <summary>
    /// There is nothing to serialize, since the response carries no data.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
      
      // Complete is set without touching the reader.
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

    public const byte Id = 27;

    #endregion
  }
}
