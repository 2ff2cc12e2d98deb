using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  /// Permission: TSIC_PERM_SUPERVISOR
  /// Gets the session info of the current session.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class GetSessionInfo_Request : DeviceRequest<GetSessionInfo_Request>
  {
    #region Constructor(s)
    /// <summary>
    /// Takes no arguments; the instrument answers for the current session, so there is no session
    /// id to send.
    /// </summary>
    public GetSessionInfo_Request()
    {
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 28; } }
    public override string Func_Name        { get { return "GetSessionInfo"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
#region Public methods (may be overridden)


    /// <summary>
    /// The request body is empty on the wire.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    /// <summary>
    /// Nothing to read; Parsed is always set to Complete here.
    /// </summary>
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

    public const byte Id = 28;

    #endregion
  }
}
