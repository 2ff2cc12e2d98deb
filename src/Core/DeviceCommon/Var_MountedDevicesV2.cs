/*
 * Reports the devices mounted on a hub as a variable with fixed id, category and interface
 * constants. It has the same shape as the capability list variable: one TArray payload written by
 * ToBinaryStream, refilled by ParseBinaryStream and compared by Equals, with == and != delegating
 * to Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{
  /// <summary>
  /// This variable is sent from the device to the host to describe all of the devices currently mounted on the hub (used by Gyro-Theodolite).
  /// </summary>
  [Variable]
  internal class Var_MountedDevicesV2 : VariableType
  {
    TArray<MountedDeviceV2> deviceList;
 
    public Var_MountedDevicesV2()
    {
      deviceList = new TArray<MountedDeviceV2>();
    }

    public Var_MountedDevicesV2(TArray<MountedDeviceV2> deviceList)
    {
      this.deviceList = deviceList;
    }
    
    public MountedDeviceV2[] DeviceList
    {
      get { return deviceList; }
      set { deviceList = value; }
    }

    public const UInt16 VariableId = 516;
    
    override public UInt16 Variable_Id
    {
      get { return VariableId; }
    }
    
    override public UInt16 Category
    {
      get { return 2; }
    }
    
    override public byte Func_InterfaceId
    {
      get { return 2; }
    }
    
    override public int GetHashCode()
    {
      return 0;
    }

    override public bool Equals(object obj)
    {
      if (obj == null)
        return false;

      // Only an object of exactly this type is compared by its device list; a derived type or any
      // other object is judged by base.Equals.
      if (obj.GetType() == typeof(Var_MountedDevicesV2))
      {
        Var_MountedDevicesV2 o = (Var_MountedDevicesV2)obj;
        if (!this.deviceList.Equals(o.deviceList))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    public static bool operator == (Var_MountedDevicesV2 a, Var_MountedDevicesV2 b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (Var_MountedDevicesV2 a, Var_MountedDevicesV2 b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      // The catch only rethrows, so writer errors reach the caller unchanged.
      try
      {
        this.deviceList.ToBinaryStream(writer);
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
        // Parsed becomes Complete only after the list is read. If UnPack throws, Parsed is set to
        // Failed and the same exception is rethrown, so the caller sees the original error and the
        // object reports Failed.
        Globals.UnPack(reader, out deviceList);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class Var_MountedDevicesV2
} // end namespace Brimeto.Core.DeviceCommon
