using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// Gets the access code for the given <see cref="CommonTypes.InstrumentAccessLevel"/>.
  ///
  /// Permission: TSIC_PERM_SBASIC
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class GetUnlockAccessCode_Request : DeviceRequest<GetUnlockAccessCode_Request>
  {
    #region Constructor(s)
    /// <summary>
    /// Defaults Level to Locked, so a request sent without setting Level asks for the code of that
    /// level.
    /// </summary>
    public GetUnlockAccessCode_Request()
    {
      Level = CommonTypes.InstrumentAccessLevel.Locked;
    }
    public GetUnlockAccessCode_Request(CommonTypes.InstrumentAccessLevel level)
    {
      Level = level;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Must match Id below and GetUnlockAccessCode_Response.
    /// </summary>
    public override byte Func_Id            { get { return 31; } }
    public override string Func_Name        { get { return "GetUnlockAccessCode"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    public CommonTypes.InstrumentAccessLevel Level { get; set; }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // The enum goes out through CalrivoSerializeRoot, so its wire width comes from that helper,
      // not from the enum's own type.
      CalrivoSerializeRoot.WriteEnum<CommonTypes.InstrumentAccessLevel>(Level, writer);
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
      // ReadEnum must use the same helper and enum type as WriteEnum, or the reply is read with
      // the wrong width.
      Level = (CommonTypes.InstrumentAccessLevel)CalrivoSerializeRoot.ReadEnum<CommonTypes.InstrumentAccessLevel>(reader);
      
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

    public const byte Id = 31;

    #endregion
  }
}
