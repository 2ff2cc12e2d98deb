/*
 * Builds and reads the request that looks up one permanent variable by its TU16 id. The id is the
 * whole payload: ToBinaryStream writes it, and ParseBinaryStream reads it back, marking Parsed
 * Complete or Failed. PVarGet_Response answers it under the same Id 234.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// PVarGet — Get permanent variable definition and store time.
  /// </summary>
  [Request]
  class PVarGet_Request : DeviceRequest<PVarGet_Request>
  {
    #region Members
    TU16 variableId;
    #endregion
    #region IDs
    public const byte Id = 234; // F=0 n=1
    #endregion
    #region Constructors
    public PVarGet_Request()
    {
      this.variableId = new TU16();
    }

    /// <summary>
    /// Stores the given id as is; no range or existence check is made here.
    /// </summary>
    public PVarGet_Request(TU16 variableId)
    {
      this.variableId = variableId;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Id of the variable to look for
    /// </summary>
    public TU16 VariableId { get { return variableId; } set { variableId = value; } }

    /// <summary>
    /// DefaultValue(false) matches the constant getter, so tools that honor System.ComponentModel
    /// defaults see this property as unchanged.
    /// </summary>
    [DefaultValue(false)]
    public override bool IsInternal { get { return false; } }
    #endregion
    #region Function
    public override byte Func_Id { get { return Id; } }
    public override string Func_Name { get { return "PVarGet"; } }
    public override byte Func_InterfaceId { get { return 25; } }
    public override TU16 DefaultTimeOut { get { return 2; } }
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        variableId.ToBinaryStream(writer);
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
        // count is not consulted; only the bytes this unpack reads are consumed.
        Globals.UnPack(reader, out variableId);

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
