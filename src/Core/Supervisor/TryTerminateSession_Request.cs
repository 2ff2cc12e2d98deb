/*
 * Carries function 27 with a single TU32 session id. ToBinaryStream writes that id and
 * ParseBinaryStream reads it back into the backing field. Parsed is marked Complete on success, or
 * Failed before the exception is rethrown.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  /// Permission: TSIC_PERM_SUPERVISOR
  /// Tries to terminate a session.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class TryTerminateSession_Request : DeviceRequest<TryTerminateSession_Request>
  {
    #region Constructor(s)
    public TryTerminateSession_Request()
    {
      // A default TU32 lets a newly built request be serialized.
      SessionId = new TU32();
    }
    public TryTerminateSession_Request(TU32 sessionId)
    {
      SessionId = sessionId;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Keep 27 equal to the Id constant and to TryTerminateSession_Response.
    /// </summary>
    public override byte Func_Id            { get { return 27; } }
    public override string Func_Name        { get { return "TryTerminateSession"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private TU32 _sessionId;

    public TU32 SessionId { get { return _sessionId; } set { _sessionId = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // The payload is the session id alone.
      SessionId.ToBinaryStream(writer);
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
      // UnPack overwrites _sessionId with the value it produces.
      Globals.UnPack(reader, out _sessionId);
      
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
