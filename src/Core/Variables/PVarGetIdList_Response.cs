/*
 * Carries the answer to PVarGetIdList, a list of TU16 variable ids, under the Id 233 it shares
 * with the request. Serialization writes the list with the list's own ToBinaryStream. Parsing
 * fills the same field through Globals.UnPack, then sets Parsed to Complete, or to Failed before
 * rethrowing.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Variables
{
  /// <summary>
  /// PVarGetIdList — Get list of permanent variable IDs in a category.
  /// </summary>
  [Response]
  class PVarGetIdList_Response : DeviceResponse<PVarGetIdList_Response>
  {
    #region Members
    /// <summary>
    /// Exposed as a TU16 array through VariableIds by implicit conversion in both directions.
    /// Setting that property swaps in a new list rather than editing this one.
    /// </summary>
    TArray<TU16> variableIds;
    #endregion
    #region IDs
    public const byte Id = 233; // F=0 n=1
    #endregion
    #region Constructors
    public PVarGetIdList_Response()
    {
      // Starts constructed rather than null, so a default-built response can be written or read
      // through VariableIds before any parse.
      this.variableIds = new TArray<TU16>();
    }

    public PVarGetIdList_Response(TArray<TU16> variableIds)
    {
      this.variableIds = variableIds;
    }
    #endregion
    #region Properties
    /// <summary>
    /// List of variable ids
    /// </summary>
    public TU16[] VariableIds { get { return variableIds; } set { variableIds = value; } }

    [DefaultValue(false)]
    public override bool IsInternal { get { return false; } }
    #endregion
    #region Function
    public override byte Func_Id { get { return Id; } }
    public override string Func_Name { get { return "PVarGetIdList"; } }
    public override byte Func_InterfaceId { get { return 25; } }
    public override TU16 DefaultTimeOut { get { return 2; } }
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        variableIds.ToBinaryStream(writer);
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
        // Replaces the field with whatever list is read. count is not consulted, and nothing here
        // checks the list's length.
        Globals.UnPack(reader, out variableIds);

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
