/*
 * Builds and reads the request for the ids of permanent variables in one category. Its only
 * payload is a TU16 category value. ToBinaryStream writes the category, and ParseBinaryStream
 * reads it back into the same field before setting Parsed. The reply is PVarGetIdList_Response,
 * which carries the matching Id 233.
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
  [Request]
  class PVarGetIdList_Request : DeviceRequest<PVarGetIdList_Request>
  {
    #region Members
    TU16 category;
    #endregion
    #region IDs
    public const byte Id = 233; // F=0 n=1
    #endregion
    #region Constructors
    public PVarGetIdList_Request()
    {
      // Gives the field a constructed instance up front, so ToBinaryStream has something to write
      // even if Category is never set.
      this.category = new TU16();
    }

    public PVarGetIdList_Request(TU16 category)
    {
      this.category = category;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Category of variables to be searched
    /// </summary>
    public TU16 Category { get { return category; } set { category = value; } }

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
        category.ToBinaryStream(writer);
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
        // On success Parsed becomes Complete. On any exception it becomes Failed, and the
        // exception is rethrown with its original stack.
        Globals.UnPack(reader, out category);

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
