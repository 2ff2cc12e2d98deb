/*
 * Builds and reads the request that stores a list of TVariable values in permanent storage. The
 * list is the whole payload. ToBinaryStream writes it through the list's own method, and
 * ParseBinaryStream refills the field through Globals.UnPack before setting Parsed. Its reply,
 * PVarStore_Response, shares Id 236 and carries no data.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// PVarStore — Move variable from RAM to permanent EEPROM storage.
  /// </summary>
  [Request]
  class PVarStore_Request : DeviceRequest<PVarStore_Request>
  {
    #region Members
    /// <summary>
    /// Replaced as a whole both by the constructor that takes a list and by the VariableList
    /// setter, which converts implicitly from a TVariable array.
    /// </summary>
    TArray<TVariable> variableList;
    #endregion
    #region IDs
    public const byte Id = 236; // F=0 n=1
    #endregion
    #region Constructors
    public PVarStore_Request()
    {
      this.variableList = new TArray<TVariable>();
    }

    public PVarStore_Request(TArray<TVariable> variableList)
    {
      this.variableList = variableList;
    }
    #endregion
    #region Properties
    /// <summary>
    /// List of variables
    /// </summary>
    public TVariable[] VariableList { get { return variableList; } set { variableList = value; } }

    [DefaultValue(false)]
    public override bool IsInternal { get { return false; } }
    #endregion
    #region Function
    public override byte Func_Id { get { return Id; } }
    public override string Func_Name { get { return "PVarStore"; } }
    public override byte Func_InterfaceId { get { return 25; } }
    public override TU16 DefaultTimeOut { get { return 2; } }
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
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
        // A failure here sets Parsed to Failed and rethrows, so callers get both the status and
        // the exception.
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
