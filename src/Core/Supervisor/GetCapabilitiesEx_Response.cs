/*
 * Carries the reply to function 32 as one array of CapabilityV2 records. ToBinaryStream hands the
 * whole TArray to its own writer, and ParseBinaryStream rebuilds it with Globals.UnPack before
 * setting Parsed to Complete. Any exception during the read sets Parsed to Failed and is rethrown.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// Capabilities fo the instrument.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Response]
  internal class GetCapabilitiesEx_Response : DeviceResponse<GetCapabilitiesEx_Response>
  {
    #region Constructor(s)
    public GetCapabilitiesEx_Response()
    {
      // Starting with a TArray instance lets a newly built response be serialized without first
      // setting Caps.
      _caps = new TArray<CommonTypes.CapabilityV2>();
    }
    public GetCapabilitiesEx_Response(TArray<CommonTypes.CapabilityV2> caps)
    {
      _caps = caps;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    /// <summary>
    /// Keep 32 equal to GetCapabilitiesEx_Request and to the Id constant below.
    /// </summary>
    public override byte Func_Id            { get { return 32; } }
    public override string Func_Name        { get { return "GetCapabilitiesEx"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private TArray<CommonTypes.CapabilityV2> _caps;

    /// <summary>
    /// Caps converts between the array form and the TArray field by cast, and serialization always
    /// uses the field.
    /// </summary>
    public CommonTypes.CapabilityV2[] Caps { get { return (CommonTypes.CapabilityV2[])_caps; } set { _caps = (TArray<CommonTypes.CapabilityV2>)value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      _caps.ToBinaryStream(writer);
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
      // UnPack replaces _caps with the instance it produces, so Caps then returns the parsed
      // records.
      Globals.UnPack(reader, out _caps);
      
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

    public const byte Id = 32;

    #endregion
  }
}
