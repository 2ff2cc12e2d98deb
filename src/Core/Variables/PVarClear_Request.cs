/*
 * Builds and reads the request that asks for a list of TU16 variable ids to be cleared from
 * permanent storage. ToBinaryStream writes that list and ParseBinaryStream reads it back into the
 * same field, then sets Parsed. PVarClear_Response answers it and shares its Id 235, name,
 * interface id and timeout.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// PVarClear — Clear permanent variable from EEPROM storage.
  /// </summary>
  [Request]
  class PVarClear_Request : DeviceRequest<PVarClear_Request>
  {
    #region Members
    /// <summary>
    /// Holds the ids that are sent and received. The VariableIdList property converts it implicitly
    /// to a TU16 array when read and from one when set, so assigning the property replaces the
    /// whole list.
    /// </summary>
    TArray<TU16> variableIdList;
    #endregion
    #region IDs
    public const byte Id = 235; // F=0 n=1
    #endregion
    #region Constructors
    public PVarClear_Request()
    {
      this.variableIdList = new TArray<TU16>();
    }

    public PVarClear_Request(TArray<TU16> variableIdList)
    {
      this.variableIdList = variableIdList;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Variable ids to be cleared
    /// </summary>
    public TU16[] VariableIdList { get { return variableIdList; } set { variableIdList = value; } }

    [DefaultValue(false)]
    public override bool IsInternal { get { return false; } }
    #endregion
    #region Function
    public override byte Func_Id { get { return Id; } }
    public override string Func_Name { get { return "PVarClear"; } }
    public override byte Func_InterfaceId { get { return 25; } }
    public override TU16 DefaultTimeOut { get { return 2; } }
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        variableIdList.ToBinaryStream(writer);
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
        // Reads the same layout that ToBinaryStream writes. Parsed becomes Complete only after
        // this call returns, and count is not consulted.
        Globals.UnPack(reader, out variableIdList);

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
