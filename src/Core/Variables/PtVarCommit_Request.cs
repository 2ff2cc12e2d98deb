/*
 * Builds and reads the PtVarCommit request, Id 230, whose payload is a list of TVariable values.
 * ToBinaryStream writes the list, and ParseBinaryStream reads it back, setting Parsed to Complete,
 * or to Failed before rethrowing. The matching PtVarCommit_Response shares Id 230 and carries no
 * data.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// PtVarCommit — Move variable from RAM to temporary EEPROM.
  /// </summary>
  [Request]
  class PtVarCommit_Request : DeviceRequest<PtVarCommit_Request>
  {
    #region Members
    TArray<TVariable> variableList;
    #endregion
    #region IDs
    public const byte Id = 230; // F=0 n=1
    #endregion
    #region Constructors
    public PtVarCommit_Request()
    {
      this.variableList = new TArray<TVariable>();
    }

    public PtVarCommit_Request(TArray<TVariable> variableList)
    {
      this.variableList = variableList;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Converts implicitly between TArray&lt;TVariable&gt; and TVariable[]. Setting it replaces the
    /// list that ToBinaryStream will write.
    /// </summary>
    public TVariable[] VariableList { get { return variableList; } set { variableList = value; } }

    [DefaultValue(false)]
    public override bool IsInternal { get { return false; } }
    #endregion
    #region Function
    public override byte Func_Id { get { return Id; } }
    public override string Func_Name { get { return "PtVarCommit"; } }
    public override byte Func_InterfaceId { get { return 25; } }
    public override TU16 DefaultTimeOut { get { return 2; } }
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The catch only rethrows with the original stack, so write errors reach the caller
        // unchanged and Parsed is not touched.
        variableList.ToBinaryStream(writer);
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
        Globals.UnPack(reader, out variableList);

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
