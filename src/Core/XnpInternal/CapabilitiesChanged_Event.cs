using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Core.XnpInternal
{
  /// <summary>
  /// [XnpIf_CapabilitiesChanged] Notification from the unit that its abilities have changed.
  /// </summary>
  [DeviceEvent]
  internal class CapabilitiesChanged_Event : DeviceEventFromServer<CapabilitiesChanged_Event>
  {
  #region Private_


    #endregion

  public const byte Id = (byte)113;
    /// <summary>
    /// Property Default constructor for CapabilitiesChanged_Event
    /// </summary>
    public CapabilitiesChanged_Event():
      base()
    {
    }

    /// <summary>
    /// Must match the Id constant 113; the two values are kept in step by hand.
    /// </summary>
    public override byte Func_Id{ get {return (byte)113; }}

    [DefaultValue(false)]
    public override bool IsInternal { get {return (bool) false;}}

    public override string Func_Name{ get {return "CapabilitiesChanged"; }}

    /// <summary>
    /// Interface id 1 is shared with the other events here; the function id tells them apart.
    /// </summary>
    public override byte Func_InterfaceId{ get {return (byte)1; }}
 #region Serialization_
    /// <summary>
    /// Serialization from C# CapabilitiesChanged_Event to ServerEvent comand to Brimeto's ServerSystem
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
    }

    /// <summary>
    /// UnSerialization from ServerEvent's ServerSystem to C# CapabilitiesChanged_Event event.
    /// </summary>
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      // Reads nothing from the stream, so parsing always ends as Complete and the count argument
      // is ignored.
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
