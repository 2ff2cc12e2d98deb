/*
 * Represents the empty reply to function 26. Serializing writes nothing, and parsing consumes
 * nothing from the reader and only sets Parsed to Complete.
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
  internal class JoinSession_Response : DeviceResponse<JoinSession_Response>
  {
    #region Constructor(s)
    public JoinSession_Response()
    {
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Keep 26 equal to JoinSession_Request and to the Id constant below.
    /// </summary>
    public override byte Func_Id            { get { return 26; } }
    public override string Func_Name        { get { return "JoinSession"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
#region Public methods (may be overridden)


    /// <summary>
    /// The response has no fields, so no bytes are written.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      // Nothing in this try block reads the stream, yet the Failed branch keeps the same status
      // handling as the messages that do.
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

    public const byte Id = 26;

    #endregion
  }
}
