/*
 * Represents the payload-free reply to TVarCommit under the shared Id 231, name, interface id and
 * timeout. ToBinaryStream writes nothing and ParseBinaryStream reads nothing, so parsing comes
 * down to setting Parsed to Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// TVarCommit — Move variable from RAM to temporary EEPROM.
  /// </summary>
  [Response]
  class TVarCommit_Response : DeviceResponse<TVarCommit_Response>
  {
    #region Members
    #endregion
    #region IDs
    public const byte Id = 231; // F=0 n=1
    #endregion
    #region Constructors
    public TVarCommit_Response()
    {
    }
    #endregion
    #region Properties

    [DefaultValue(false)]
    public override bool IsInternal { get { return false; } }
    #endregion
    #region Function
    public override byte Func_Id { get { return Id; } }
    public override string Func_Name { get { return "TVarCommit"; } }
    public override byte Func_InterfaceId { get { return 25; } }
    public override TU16 DefaultTimeOut { get { return 2; } }
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
        // No bytes are read, so the reader's position is the same after parsing as before,
        // whatever count says.
        this.Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        this.Parsed = ParsedStatus.Failed;
        throw;
      }
    }
    #endregion
  }
}
