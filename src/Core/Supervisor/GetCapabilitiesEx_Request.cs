/*
 * Builds and parses the request with function id 32, which carries a TBool flag, a capability type
 * enum and an array of TU16 capability ids. Serialization writes these three fields in that fixed
 * order and parsing reads them back in the same order. Adding or moving a field therefore means
 * changing both methods together. The array is held in a TArray<TU16> field and is exposed as a
 * plain TU16[] through casts.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// ASCII
  ///
  /// Gets all capabilities of this instrument.
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Request]
  internal class GetCapabilitiesEx_Request : DeviceRequest<GetCapabilitiesEx_Request>
  {
    #region Constructor(s)
    public GetCapabilitiesEx_Request()
    {
      Actual = new TBool();
      Type = CommonTypes.CapabilityType.None;
      // The array is assigned to the field rather than through CapIds, so ToBinaryStream has a
      // TArray to write instead of null.
      _capIds = new TArray<TU16>();
    }
    public GetCapabilitiesEx_Request(TBool actual, CommonTypes.CapabilityType type, TArray<TU16> capIds)
    {
      Actual = actual;
      Type = type;
      _capIds = capIds;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 32; } }
    public override string Func_Name        { get { return "GetCapabilitiesEx"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    public override TU16 DefaultTimeOut     { get { return 3; } }
#endregion
 
    #region Public Members
    
    private TBool _actual;
    private TArray<TU16> _capIds;

    public TBool Actual { get { return _actual; } set { _actual = value; } }
    public CommonTypes.CapabilityType Type { get; set; }
    /// <summary>
    /// Both the getter and the setter cast between TArray&lt;TU16&gt; and TU16[], so the wire form
    /// always comes from the TArray held in _capIds.
    /// </summary>
    public TU16[] CapIds { get { return (TU16[])_capIds; } set { _capIds = (TArray<TU16>)value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      Actual.ToBinaryStream(writer);
      // CalrivoSerializeRoot writes the enum rather than a T-type, so that helper sets its
      // encoding and ReadEnum must be used to read it back.
      CalrivoSerializeRoot.WriteEnum<CommonTypes.CapabilityType>(Type, writer);
      _capIds.ToBinaryStream(writer);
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
      Globals.UnPack(reader, out _actual);
      // The result of ReadEnum is cast back to CapabilityType. This read must sit between the flag
      // and the array to mirror the write order.
      Type = (CommonTypes.CapabilityType)CalrivoSerializeRoot.ReadEnum<CommonTypes.CapabilityType>(reader);
      Globals.UnPack(reader, out _capIds);
      
      // This line is reached only once all three fields have been read.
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
