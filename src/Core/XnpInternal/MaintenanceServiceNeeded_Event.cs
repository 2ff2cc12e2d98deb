using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Core.XnpInternal
{
  /// <summary>
  /// [XnpIf_MaintenanceServiceNeeded] The time for total station instrument's service is overdue.
  /// </summary>
  [DeviceEvent]
  internal class MaintenanceServiceNeeded_Event : DeviceEventFromServer<MaintenanceServiceNeeded_Event>
  {
  #region Private_


    #endregion

  /// <summary>
  /// Id 1 is also the interface id of every event here, but Func_Id and Func_InterfaceId are
  /// separate values and do not clash.
  /// </summary>
  public const byte Id = (byte)1;
    /// <summary>
    /// Property Default constructor for MaintenanceServiceNeeded_Event
    /// </summary>
    public MaintenanceServiceNeeded_Event():
      base()
    {
    }

    /// <summary>
    /// Must stay equal to the Id constant 1.
    /// </summary>
    public override byte Func_Id{ get {return (byte)1; }}

    [DefaultValue(false)]
    public override bool IsInternal { get {return (bool) false;}}

    public override string Func_Name{ get {return "MaintenanceServiceNeeded"; }}

    public override byte Func_InterfaceId{ get {return (byte)1; }}
 #region Serialization_
    /// <summary>
    /// Serialization from C# MaintenanceServiceNeeded_Event to ServerEvent comand to Brimeto's ServerSystem
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    /// <summary>
    /// UnSerialization from ServerEvent's ServerSystem to C# MaintenanceServiceNeeded_Event event.
    /// </summary>
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      // Nothing is read, so Parsed always becomes Complete and count is ignored.
      try{

        Parsed = ParsedStatus.Complete;
      }catch(Exception)
      {Parsed = ParsedStatus.Failed;
        throw;
      }
    }
    #endregion
  }

}
