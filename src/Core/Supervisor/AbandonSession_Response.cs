using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// The owner has abandoned the session. The address of the new owner is returned (if any, 0 if not).
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Response]
  internal class AbandonSession_Response : DeviceResponse<AbandonSession_Response>
  {
    #region Constructor(s)
    /// <summary>
    /// Starts with a fresh TU32 so a default-built reply can be written.
    /// </summary>
    public AbandonSession_Response()
    {
      NewOwnerAddress = new TU32();
    }
    /// <summary>
    /// The new owner address is 0 when nobody takes over the session.
    /// </summary>
    public AbandonSession_Response(TU32 newOwnerAddress)
    {
      NewOwnerAddress = newOwnerAddress;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 29; } }
    public override string Func_Name        { get { return "AbandonSession"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private TU32 _newOwnerAddress;

    public TU32 NewOwnerAddress { get { return _newOwnerAddress; } set { _newOwnerAddress = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // The body is the single TU32 owner address.
      NewOwnerAddress.ToBinaryStream(writer);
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
      // Callers must treat a parsed value of 0 as "no new owner", not as a real address.
      Globals.UnPack(reader, out _newOwnerAddress);
      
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
