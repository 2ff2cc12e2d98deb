/*
 * Carries the reply to PVarGet: the store time, the category and the variable itself, under the
 * same Id 234 as the request. ToBinaryStream writes the three fields in declaration order, and
 * ParseBinaryStream reads them in that same order, so the two methods must change together. Parsed
 * turns Complete only after all three reads succeed.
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
  [Response]
  class PVarGet_Response : DeviceResponse<PVarGet_Response>
  {
    #region Members
    CommonTypes.TSyncTime storeTime;
    TU16 category;
    TVariable variable;
    #endregion
    #region IDs
    public const byte Id = 234; // F=0 n=1
    #endregion
    #region Constructors
    /// <summary>
    /// Every field gets a constructed instance, so a default-built reply can be serialized without
    /// setting anything first.
    /// </summary>
    public PVarGet_Response()
    {
      this.storeTime = new CommonTypes.TSyncTime();
      this.category = new TU16();
      this.variable = new TVariable();
    }

    public PVarGet_Response(CommonTypes.TSyncTime storeTime, TU16 category, TVariable variable)
    {
      this.storeTime = storeTime;
      this.category = category;
      this.variable = variable;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Time of last time variable was stored.
    /// </summary>
    public CommonTypes.TSyncTime StoreTime { get { return storeTime; } set { storeTime = value; } }

    /// <summary>
    /// Category of variable
    /// </summary>
    public TU16 Category { get { return category; } set { category = value; } }

    /// <summary>
    /// Variable taht has been found
    /// </summary>
    public TVariable Variable { get { return variable; } set { variable = value; } }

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
        // The order is storeTime, category, variable, and it must match the UnPack sequence in
        // ParseBinaryStream or a round trip misaligns.
        storeTime.ToBinaryStream(writer);
        category.ToBinaryStream(writer);
        variable.ToBinaryStream(writer);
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
        Globals.UnPack(reader, out storeTime);
        Globals.UnPack(reader, out category);
        // If this read throws, storeTime and category already hold the newly read values while
        // Parsed is set to Failed. A failed object can therefore mix new and old fields.
        Globals.UnPack(reader, out variable);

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
