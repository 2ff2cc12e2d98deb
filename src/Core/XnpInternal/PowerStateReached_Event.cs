using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Core.XnpInternal
{
  /// <summary>
  /// [XnpIf_PowerStateReached] Notification from the unit that its power state has reached the requested level.
  /// </summary>
  [DeviceEvent]
  internal class PowerStateReached_Event : DeviceEventFromServer<PowerStateReached_Event>
  {
  #region Private_


    /// <summary>
    /// Holds the only payload field; the default constructor sets it to DevicePowerState.None until
    /// a stream is parsed.
    /// </summary>
    private DevicePowerState devicePowerState;

    #endregion

  public const byte Id = (byte)112;
    /// <summary>
    /// Property Default constructor for PowerStateReached_Event
    /// </summary>
    public PowerStateReached_Event():
      base()
    {
      this.devicePowerState = DevicePowerState.None;
    }

    /// <summary>
    /// Constructor PowerStateReached_Event with all component fields.
    /// </summary>
    public PowerStateReached_Event(DevicePowerState devicePowerState):
        base()
    {
      this.devicePowerState = devicePowerState;
    }

    /// <summary>
    /// Property gets and sets the powerState
    /// </summary>
    public DevicePowerState DevicePowerState { get { return this.devicePowerState; } set { this.devicePowerState = value; } }

    /// <summary>
    /// Must stay equal to the Id constant above; both carry 112 and are not tied together by the
    /// code.
    /// </summary>
    public override byte Func_Id{ get {return (byte)112; }}

    [DefaultValue(false)]
    public override bool IsInternal { get {return (bool) false;}}

    public override string Func_Name{ get {return "PowerStateReached"; }}

    public override byte Func_InterfaceId{ get {return (byte)1; }}
 #region Serialization_
    /// <summary>
    /// Serialization from C# PowerStateReached_Event to ServerEvent comand to Brimeto's ServerSystem
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try{

        // Writes exactly one enum value, in the same form ParseBinaryStream reads, so the two must
        // change together.
        CalrivoSerializeRoot.WriteEnum<DevicePowerState>( devicePowerState, writer);

      }catch(Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// UnSerialization from ServerEvent's ServerSystem to C# PowerStateReached_Event event.
    /// </summary>
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try{

        // The count argument is not used; the payload is read as one enum regardless of its
        // length.
        devicePowerState = (DevicePowerState)CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);

        // Parsed is set to Complete only after the read succeeds; on any exception it becomes
        // Failed and the exception is rethrown.
        Parsed = ParsedStatus.Complete;
      }catch(Exception)
      {Parsed = ParsedStatus.Failed;
        throw;
      }
    }
    #endregion
  }

}
