/*
 * Describes one device mounted on a hub: its capability id, position text, serial, hub chain and
 * an executable command string. The five fields are written in declaration order and read back in
 * the same order. Equals compares all of them and stops at the first mismatch. ParseBinaryStream
 * marks Parsed Complete after a full read, or Failed when any read throws, and then rethrows the
 * exception.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.CommonTypes
{
  /// <summary>
  /// The capability Id of the device (i.e., Capability::Id)
  /// The name of the device
  /// The serial number of the device
  /// The Hub Chain of the device. The hub chain is represented by an unsigned 32-bit integer where each hex digit specifies the hub port of each device in the chain.
  /// Name of the command to start the device s executable
  /// </summary>
  [Data]
  internal class MountedDeviceV1 : DeviceValueType
  {
    TU16 deviceCapabilityId;
    TStringA devicePosition;
    TU32 deviceSerial;
    TU32 hubChain;
    TStringA executableCommand;
 
    /// <summary>
    /// All five fields start as fresh wrappers, so serialization and Equals work on a default
    /// instance.
    /// </summary>
    public MountedDeviceV1()
    {
      deviceCapabilityId = new TU16();
      devicePosition = new TStringA();
      deviceSerial = new TU32();
      hubChain = new TU32();
      executableCommand = new TStringA();
    }

    public MountedDeviceV1(TU16 deviceCapabilityId, TStringA devicePosition, TU32 deviceSerial, TU32 hubChain, TStringA executableCommand)
    {
      this.deviceCapabilityId = deviceCapabilityId;
      this.devicePosition = devicePosition;
      this.deviceSerial = deviceSerial;
      this.hubChain = hubChain;
      this.executableCommand = executableCommand;
    }
    
    public TU16 DeviceCapabilityId
    {
      get { return deviceCapabilityId; }
      set { deviceCapabilityId = value; }
    }
    
    public TStringA DevicePosition
    {
      get { return devicePosition; }
      set { devicePosition = value; }
    }
    
    public TU32 DeviceSerial
    {
      get { return deviceSerial; }
      set { deviceSerial = value; }
    }
    
    public TU32 HubChain
    {
      get { return hubChain; }
      set { hubChain = value; }
    }
    
    public TStringA ExecutableCommand
    {
      get { return executableCommand; }
      set { executableCommand = value; }
    }

    public const UInt16 TypeId = 53;
    
    override public UInt16 Type_Id
    {
      get { return TypeId; }
    }
    
    override public int GetHashCode()
    {
      return 0;
    }

    override public bool Equals(object obj)
    {
      if (obj == null)
        return false;

      // This is an exact type test: a subclass instance goes to base.Equals rather than being
      // compared field by field.
      if (obj.GetType() == typeof(MountedDeviceV1))
      {
        MountedDeviceV1 o = (MountedDeviceV1)obj;
        // Example: two devices with the same capability id and position but different serials fail
        // at the serial check and compare unequal.
        if (!this.deviceCapabilityId.Equals(o.deviceCapabilityId))
          return false;
        if (!this.devicePosition.Equals(o.devicePosition))
          return false;
        if (!this.deviceSerial.Equals(o.deviceSerial))
          return false;
        if (!this.hubChain.Equals(o.hubChain))
          return false;
        if (!this.executableCommand.Equals(o.executableCommand))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    /// <summary>
    /// If both operands are null the result is true, and a null left operand alone gives false. A
    /// null right operand reaches Equals(null), which gives false.
    /// </summary>
    public static bool operator == (MountedDeviceV1 a, MountedDeviceV1 b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (MountedDeviceV1 a, MountedDeviceV1 b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The write order here is the stream layout; ParseBinaryStream must read the same five
        // items in the same order.
        this.deviceCapabilityId.ToBinaryStream(writer);
        this.devicePosition.ToBinaryStream(writer);
        this.deviceSerial.ToBinaryStream(writer);
        this.hubChain.ToBinaryStream(writer);
        this.executableCommand.ToBinaryStream(writer);
      }
      catch (Exception)
      {
        throw;
      }
    }

    override public void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
        // These reads mirror the write order; reading a string out of place would misread the
        // numeric fields that follow.
        Globals.UnPack(reader, out deviceCapabilityId);
        Globals.UnPack(reader, out devicePosition);
        Globals.UnPack(reader, out deviceSerial);
        Globals.UnPack(reader, out hubChain);
        Globals.UnPack(reader, out executableCommand);
        // This line is reached only after all five reads; a failure in any of them skips it and
        // sets Failed in the catch.
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class MountedDeviceV1
} // end namespace Brimeto.Core.CommonTypes
