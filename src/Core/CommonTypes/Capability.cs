/*
 * Describes one device capability: its kind, id, error and calibration flags, name, revision,
 * serial and the entries it depends on. ToBinaryStream writes these in declaration order and
 * ParseBinaryStream reads them back in that order. The kind is an enum handled through
 * CalrivoSerializeRoot rather than a wrapped value. Equals compares all nine fields in order and
 * fails at the first difference, and == and != rely on it.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.CommonTypes
{
  /// <summary>
  /// The type of the capability.
  /// The id of the capability.
  /// Don’t use this device if an error was detected
  /// True if the device was factory calibrated
  /// True if the device was user calibrated (e.g. instrument constant has been stored)
  /// The defined device name.
  /// The software version.
  /// The defined device or subsystem serial number.
  /// The list of dependencies.
  /// </summary>
  [Data]
  internal class Capability : DeviceValueType
  {
    /// <summary>
    /// Unlike the other fields, this is a plain CapabilityType enum, so it is never null and is
    /// compared by value.
    /// </summary>
    CapabilityType type;
    TU16 id;
    TBool errorDetected;
    TBool calibrated;
    TBool userCalibrated;
    TStringA name;
    TStringA revision;
    TStringA serial;
    /// <summary>
    /// The dependency entries are TU16 values, the same type as id, held in a TArray that the
    /// default constructor starts empty.
    /// </summary>
    TArray<TU16> dependencies;
 
    public Capability()
    {
      // None is the starting kind, so a default-built capability serializes a defined enum value
      // before any field is set.
      type = CapabilityType.None;
      id = new TU16();
      errorDetected = new TBool();
      calibrated = new TBool();
      userCalibrated = new TBool();
      name = new TStringA();
      revision = new TStringA();
      serial = new TStringA();
      dependencies = new TArray<TU16>();
    }

    public Capability(CapabilityType type, TU16 id, TBool errorDetected, TBool calibrated, TBool userCalibrated, TStringA name, TStringA revision, TStringA serial, TArray<TU16> dependencies)
    {
      this.type = type;
      this.id = id;
      this.errorDetected = errorDetected;
      this.calibrated = calibrated;
      this.userCalibrated = userCalibrated;
      this.name = name;
      this.revision = revision;
      this.serial = serial;
      this.dependencies = dependencies;
    }
    
    public CapabilityType Type
    {
      get { return type; }
      set { type = value; }
    }
    
    public TU16 Id
    {
      get { return id; }
      set { id = value; }
    }
    
    public TBool ErrorDetected
    {
      get { return errorDetected; }
      set { errorDetected = value; }
    }
    
    public TBool Calibrated
    {
      get { return calibrated; }
      set { calibrated = value; }
    }
    
    public TBool UserCalibrated
    {
      get { return userCalibrated; }
      set { userCalibrated = value; }
    }
    
    public TStringA Name
    {
      get { return name; }
      set { name = value; }
    }
    
    public TStringA Revision
    {
      get { return revision; }
      set { revision = value; }
    }
    
    public TStringA Serial
    {
      get { return serial; }
      set { serial = value; }
    }
    
    public TU16[] Dependencies
    {
      get { return dependencies; }
      set { dependencies = value; }
    }

    public const UInt16 TypeId = 52;
    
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

      if (obj.GetType() == typeof(Capability))
      {
        Capability o = (Capability)obj;
        // Enum Equals compares the underlying values. The remaining checks use each wrapper's own
        // Equals, so the strings and the dependency array compare however those types define it.
        if (!this.type.Equals(o.type))
          return false;
        if (!this.id.Equals(o.id))
          return false;
        if (!this.errorDetected.Equals(o.errorDetected))
          return false;
        if (!this.calibrated.Equals(o.calibrated))
          return false;
        if (!this.userCalibrated.Equals(o.userCalibrated))
          return false;
        if (!this.name.Equals(o.name))
          return false;
        if (!this.revision.Equals(o.revision))
          return false;
        if (!this.serial.Equals(o.serial))
          return false;
        if (!this.dependencies.Equals(o.dependencies))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    public static bool operator == (Capability a, Capability b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (Capability a, Capability b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The enum goes through WriteEnum, and ParseBinaryStream uses the matching ReadEnum, so
        // changing either side alone would break the round trip.
        CalrivoSerializeRoot.WriteEnum<CapabilityType>(this.type, writer);
        this.id.ToBinaryStream(writer);
        this.errorDetected.ToBinaryStream(writer);
        this.calibrated.ToBinaryStream(writer);
        this.userCalibrated.ToBinaryStream(writer);
        // The three strings follow the flags in the order name, revision, serial, and the parser
        // reads them in exactly this order.
        this.name.ToBinaryStream(writer);
        this.revision.ToBinaryStream(writer);
        this.serial.ToBinaryStream(writer);
        this.dependencies.ToBinaryStream(writer);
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
        // ReadEnum's result is cast back to CapabilityType before the remaining fields are
        // unpacked.
        type = (CapabilityType)CalrivoSerializeRoot.ReadEnum<CapabilityType>(reader);
        Globals.UnPack(reader, out id);
        Globals.UnPack(reader, out errorDetected);
        Globals.UnPack(reader, out calibrated);
        Globals.UnPack(reader, out userCalibrated);
        Globals.UnPack(reader, out name);
        Globals.UnPack(reader, out revision);
        Globals.UnPack(reader, out serial);
        // The dependency array is the last item, so it is read only after every fixed field and
        // string has been consumed.
        Globals.UnPack(reader, out dependencies);
        // Parsed is set only after all nine items are read; any exception from the enum read or an
        // UnPack call marks the object Failed and is rethrown.
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class Capability
} // end namespace Brimeto.Core.CommonTypes
