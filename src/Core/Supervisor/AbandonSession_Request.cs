/*
 * Builds and parses the request with function id 29, which carries a single TU32 session id.
 * ToBinaryStream writes SessionId and ParseBinaryStream reads it back into the backing field, so
 * both methods must keep the same layout. A parse that throws sets Parsed to Failed and passes the
 * exception on.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  /// Tries to abandon a session.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class AbandonSession_Request : DeviceRequest<AbandonSession_Request>
  {
    #region Constructor(s)
    public AbandonSession_Request()
    {
      // A fresh TU32 keeps ToBinaryStream from calling into null when the caller never sets
      // SessionId.
      SessionId = new TU32();
    }
    public AbandonSession_Request(TU32 sessionId)
    {
      SessionId = sessionId;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// This class shares 29 and its function name with AbandonSession_Response, so keep Func_Id,
    /// the Id constant and that class in step.
    /// </summary>
    public override byte Func_Id            { get { return 29; } }
    public override string Func_Name        { get { return "AbandonSession"; } }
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
      // UnPack writes into _sessionId through out, which replaces the instance the constructor
      // made.
      Globals.UnPack(reader, out _sessionId);
      
      // Complete is set only after the field has been read, so a stream that ends early never
      // reports a finished parse.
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

    public const byte Id = 29;

    #endregion
  }
}
