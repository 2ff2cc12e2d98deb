/*
 * Wraps a single SessionInfo as the reply to function 28. The record writes itself during
 * serialization and is rebuilt through Globals.UnPack during parsing. Parsed moves to Complete on
 * success, or to Failed before the exception is passed on.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// Information about the session.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Response]
  internal class GetSessionInfo_Response : DeviceResponse<GetSessionInfo_Response>
  {
    #region Constructor(s)
    public GetSessionInfo_Response()
    {
      // Without this default, ToBinaryStream would call into a null Session.
      Session = new SessionInfo();
    }
    public GetSessionInfo_Response(SessionInfo session)
    {
      Session = session;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Keep 28 equal to the Id constant and to the id used by GetSessionInfo_Request.
    /// </summary>
    public override byte Func_Id            { get { return 28; } }
    public override string Func_Name        { get { return "GetSessionInfo"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private SessionInfo _session;

    public SessionInfo Session { get { return _session; } set { _session = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // The payload is entirely the SessionInfo's own encoding, and this class adds no header or
      // length.
      Session.ToBinaryStream(writer);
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
      // UnPack writes straight into the backing field, so the Session property then returns the
      // parsed object.
      Globals.UnPack(reader, out _session);
      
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
