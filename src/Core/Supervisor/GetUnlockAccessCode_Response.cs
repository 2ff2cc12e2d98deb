/*
 * Returns the code for function 31 as one TU32. Serializing writes Code, and parsing reads it back
 * into the backing field. Parsed is then set to Complete, or to Failed before the exception is
 * rethrown.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Response]
  internal class GetUnlockAccessCode_Response : DeviceResponse<GetUnlockAccessCode_Response>
  {
    #region Constructor(s)
    public GetUnlockAccessCode_Response()
    {
      // A default instance keeps ToBinaryStream from calling into a null Code.
      Code = new TU32();
    }
    public GetUnlockAccessCode_Response(TU32 code)
    {
      Code = code;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// This value is shared with GetUnlockAccessCode_Request and with the Id constant below.
    /// </summary>
    public override byte Func_Id            { get { return 31; } }
    public override string Func_Name        { get { return "GetUnlockAccessCode"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private TU32 _code;

    public TU32 Code { get { return _code; } set { _code = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      Code.ToBinaryStream(writer);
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
      // UnPack overwrites _code, so Code then returns the value taken from the stream.
      Globals.UnPack(reader, out _code);
      
      Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        // The status is recorded first, and the exception is then left to the caller.
        throw;
      }
    }
#endregion

    #region Public method(s) (non virtual)

    public const byte Id = 31;

    #endregion
  }
}
