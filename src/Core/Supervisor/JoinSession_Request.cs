/*
 * Encodes the request for function 26 as two TU32 values, a session id and a session timeout. The
 * write and read methods handle them in that order, with no separator or tag, so the two methods
 * must change together. A good read marks Parsed as Complete, while a failed read marks it Failed
 * and rethrows.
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
  /// Tries to join a session.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class JoinSession_Request : DeviceRequest<JoinSession_Request>
  {
    #region Constructor(s)
    public JoinSession_Request()
    {
      // Both fields start as fresh instances so a default request can be written without nulls.
      SessionId = new TU32();
      SessionTimeout = new TU32();
    }
    public JoinSession_Request(TU32 sessionId, TU32 sessionTimeout)
    {
      SessionId = sessionId;
      SessionTimeout = sessionTimeout;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 26; } }
    public override string Func_Name        { get { return "JoinSession"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    /// <summary>
    /// DefaultTimeOut is this message's own wait and is separate from SessionTimeout, which travels
    /// in the payload.
    /// </summary>
    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private TU32 _sessionId;
    private TU32 _sessionTimeout;

    public TU32 SessionId { get { return _sessionId; } set { _sessionId = value; } }
    public TU32 SessionTimeout { get { return _sessionTimeout; } set { _sessionTimeout = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // SessionId goes before SessionTimeout. Swapping these lines would hand the timeout to the
      // receiver as the id.
      SessionId.ToBinaryStream(writer);
      SessionTimeout.ToBinaryStream(writer);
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
      // The read order mirrors ToBinaryStream: the id first, then the timeout.
      Globals.UnPack(reader, out _sessionId);
      Globals.UnPack(reader, out _sessionTimeout);
      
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

    public const byte Id = 26;

    #endregion
  }
}
