/*
 * Sends function 35 with a TU8 device type followed by a TU32 device serial. ToBinaryStream and
 * ParseBinaryStream walk the two fields in that order, so the differently typed fields must line
 * up on both sides. The parse sets Parsed to Complete after both reads, or to Failed before
 * rethrowing.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  /// Permission: TSIC_PERM_SBASIC
  /// Read the device trace settings.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class ReadDeviceTraceSettings_Request : DeviceRequest<ReadDeviceTraceSettings_Request>
  {
    #region Constructor(s)
    public ReadDeviceTraceSettings_Request()
    {
      // Fresh instances let a default request be serialized without setting either property.
      DeviceType = new TU8();
      DeviceSerial = new TU32();
    }
    public ReadDeviceTraceSettings_Request(TU8 deviceType, TU32 deviceSerial)
    {
      DeviceType = deviceType;
      DeviceSerial = deviceSerial;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 35; } }
    public override string Func_Name        { get { return "ReadDeviceTraceSettings"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    /// <summary>
    /// This request waits 5 by default, longer than the 2 or 3 used by the session and system time
    /// messages.
    /// </summary>
    public override TU16 DefaultTimeOut     { get { return 5; } }
#endregion
 
    #region Public Members
    
    private TU8 _deviceType;
    private TU32 _deviceSerial;

    public TU8 DeviceType { get { return _deviceType; } set { _deviceType = value; } }
    public TU32 DeviceSerial { get { return _deviceSerial; } set { _deviceSerial = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // The TU8 type goes before the TU32 serial, and reading them in any other order would
      // misalign the serial.
      DeviceType.ToBinaryStream(writer);
      DeviceSerial.ToBinaryStream(writer);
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
      // The type of the out argument selects which UnPack runs, so _deviceType and _deviceSerial
      // must keep their declared types.
      Globals.UnPack(reader, out _deviceType);
      Globals.UnPack(reader, out _deviceSerial);
      
      Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
#endregion

    #region Public method(s) (non virtual)

    public const byte Id = 35;

    #endregion
  }
}
