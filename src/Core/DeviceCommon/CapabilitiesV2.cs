/*
 * Carries a device's capability list to the host as a variable tagged by the fixed id, category
 * and interface constants below. The whole payload is one TArray field: ToBinaryStream writes it,
 * and ParseBinaryStream refills it and then records Complete or Failed in Parsed. Equals compares
 * the arrays, and == and != route through Equals once null operands are settled.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.DeviceCommon
{
  /// <summary>
  /// This variable is sent from a device to the host to describe all of the capabilities of the device, including the
  /// device software itself. Each capability is part of a hierarchy with dependent capabilities being listed after the
  /// supporting device capability. For example, Leica_TPS_FineAdjust depends on a Leica_TPS_Base be connected either
  /// directly or through a hub. The list of capabilities is terminated with a null capability.
  /// </summary>
  [Variable]
  internal class CapabilitiesV2 : VariableType
  {
    TArray<CapabilityV2> capabilityList;
 
    public CapabilitiesV2()
    {
      // Starting with an empty array rather than null lets Equals and ToBinaryStream call into the
      // field on a default-built object.
      capabilityList = new TArray<CapabilityV2>();
    }

    public CapabilitiesV2(TArray<CapabilityV2> capabilityList)
    {
      this.capabilityList = capabilityList;
    }
    
    public CapabilityV2[] CapabilityList
    {
      get { return capabilityList; }
      set { capabilityList = value; }
    }

    public const UInt16 VariableId = 514;
    
    override public UInt16 Variable_Id
    {
      get { return VariableId; }
    }
    
    override public UInt16 Category
    {
      get { return 4; }
    }
    
    override public byte Func_InterfaceId
    {
      get { return 2; }
    }
    
    override public int GetHashCode()
    {
      // Every instance returns the same hash, so equal objects always hash alike, but hash tables
      // put all instances in one bucket.
      return 0;
    }

    override public bool Equals(object obj)
    {
      if (obj == null)
        return false;

      if (obj.GetType() == typeof(CapabilitiesV2))
      {
        CapabilitiesV2 o = (CapabilitiesV2)obj;
        if (!this.capabilityList.Equals(o.capabilityList))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    /// <summary>
    /// Example: a null and b null gives true, and a null alone gives false. If only b is null, the
    /// call reaches a.Equals(null), which also gives false.
    /// </summary>
    public static bool operator == (CapabilitiesV2 a, CapabilitiesV2 b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (CapabilitiesV2 a, CapabilitiesV2 b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        this.capabilityList.ToBinaryStream(writer);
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
        Globals.UnPack(reader, out capabilityList);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class CapabilitiesV2
} // end namespace Brimeto.Core.DeviceCommon
