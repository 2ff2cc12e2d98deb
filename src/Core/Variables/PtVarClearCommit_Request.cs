/*
 * Builds and reads the PtVarClearCommit request, Id 238, which names a list of TU16 variable ids
 * to be cleared. ToBinaryStream writes the id list, and ParseBinaryStream reads it back into the
 * same field, then sets Parsed. The layout is the same as PVarClear_Request, so within these
 * classes only Func_Id and Func_Name tell them apart.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// PtVarClearCommit — Clearing variable from RAM + Move from RAM to temporary EEPROM.
  /// </summary>
  [Request]
  class PtVarClearCommit_Request : DeviceRequest<PtVarClearCommit_Request>
  {
    #region Members
    TArray<TU16> variableIdList;
    #endregion
    #region IDs
    public const byte Id = 238; // F=0 n=1
    #endregion
    #region Constructors
    public PtVarClearCommit_Request()
    {
      this.variableIdList = new TArray<TU16>();
    }

    public PtVarClearCommit_Request(TArray<TU16> variableIdList)
    {
      // Keeps the passed list reference as is, without a null check. The parameterless constructor
      // supplies a constructed list instead.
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
    public override string Func_Name { get { return "PtVarClearCommit"; } }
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
        // Parsed becomes Complete only once the list has been read; count is not used.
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
