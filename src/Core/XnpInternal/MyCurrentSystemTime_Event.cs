using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Core.XnpInternal
{
  /// <summary>
  /// [XnpIf_MyCurrentSystemTime] Request to all dependent devices to synchronize system time.
  /// </summary>
  [DeviceEvent]
  internal class MyCurrentSystemTime_Event : DeviceEventFromServer<MyCurrentSystemTime_Event>
  {
  #region Private_


    private TArray<UnitSyncTime> unit;

    #endregion

  public const byte Id = (byte)115;
    /// <summary>
    /// Property Default constructor for MyCurrentSystemTime_Event
    /// </summary>
    public MyCurrentSystemTime_Event():
      base()
    {
      // Starts with an empty array so serializing a default-built event does not hit a null field.
      this.unit = new TArray<UnitSyncTime>();
    }

    /// <summary>
    /// Constructor MyCurrentSystemTime_Event with all component fields.
    /// </summary>
    public MyCurrentSystemTime_Event(TArray<UnitSyncTime>  unit):
        base()
    {
      // Stores the given array as is; a null argument leaves the field null and ToBinaryStream
      // would then throw.
      this.unit = unit;
    }

    /// <summary>
    /// Property gets and sets the unit
    /// </summary>
    public UnitSyncTime[] Unit { get { return (UnitSyncTime[])this.unit; } set { this.unit = (TArray<UnitSyncTime>)value; } }

    /// <summary>
    /// Must equal the Id constant 115.
    /// </summary>
    public override byte Func_Id{ get {return (byte)115; }}

    [DefaultValue(false)]
    public override bool IsInternal { get {return (bool) false;}}

    public override string Func_Name{ get {return "MyCurrentSystemTime"; }}

    public override byte Func_InterfaceId{ get {return (byte)1; }}
 #region Serialization_
    /// <summary>
    /// Serialization from C# MyCurrentSystemTime_Event to ServerEvent comand to Brimeto's ServerSystem
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try{

        // The array writes its own payload; ParseBinaryStream reads it back through Globals.UnPack
        // and must stay symmetric.
        unit.ToBinaryStream(writer);
      }catch(Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// UnSerialization from ServerEvent's ServerSystem to C# MyCurrentSystemTime_Event event.
    /// </summary>
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try{

        // Replaces the field with the unpacked array; count is not used to limit the read.
        Globals.UnPack<TArray<UnitSyncTime>>(reader, out this.unit);

        Parsed = ParsedStatus.Complete;
      }catch(Exception)
      {Parsed = ParsedStatus.Failed;
        throw;
      }
    }
    #endregion
  }

}
