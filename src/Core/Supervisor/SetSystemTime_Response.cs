/*
 * Represents the empty acknowledgement for function 33, which has no fields. It writes no bytes,
 * and its parse only marks Parsed as Complete without reading from the stream.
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
  internal class SetSystemTime_Response : DeviceResponse<SetSystemTime_Response>
  {
    #region Constructor(s)
    public SetSystemTime_Response()
    {
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Keep 33 equal to the Id constant and to SetSystemTime_Request.
    /// </summary>
    public override byte Func_Id            { get { return 33; } }
    public override string Func_Name        { get { return "SetSystemTime"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
#region Public methods (may be overridden)


    /// <summary>
    /// There is no payload, so nothing goes to the writer.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
      
      // Complete is set at once because there is nothing to read.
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
