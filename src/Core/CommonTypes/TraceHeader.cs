/*
 * Describes one trace record: who sent it, when, on which channel and code, and whether it carries
 * an array. ToBinaryStream writes the ten fields in declaration order and ParseBinaryStream reads
 * them in the same order, with the timestamp delegating to TSyncTime for its own two parts. Equals
 * checks every field, reserved ones included, and stops at the first mismatch. Parsed ends as
 * Complete after a full read, or Failed when any step throws.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.CommonTypes
{
  /// <summary>
  /// The serial number of the device that sent the current trace.
  /// The timestamp from the device that sent the data.
  /// The type of DeviceTrace e.g. Tpeed or Timestamp.
  /// The channel of the DeviceTrace.
  /// The trace code.
  /// Client specified presentation information for data replay.
  /// The enumerated value of the CalrivoDeviceClass.
  /// False if the trace contains normal trace data that is not an array of data, or True if the trace contains an array of data, such as NMEA sentence.
  /// </summary>
  [Data]
  internal class TraceHeader : DeviceValueType
  {
    TU32 deviceSerial;
    /// <summary>
    /// This is a nested TSyncTime rather than a primitive wrapper; its own ToBinaryStream and
    /// Equals handle the low and high parts.
    /// </summary>
    TSyncTime timestamp;
    TU16 dataTypeId;
    TU16 traceChannel;
    TU16 traceCode;
    TU16 presentation;
    TU8 deviceType;
    TBool isArray;
    /// <summary>
    /// The reserved fields carry no meaning here but still take part in serialization and equality,
    /// so they must stay in place to keep the stream layout intact.
    /// </summary>
    TU16 reserved1;
    TU32 reserved2;
 
    /// <summary>
    /// Every field gets a fresh instance, including a new TSyncTime, so a default header can be
    /// written or compared at once.
    /// </summary>
    public TraceHeader()
    {
      deviceSerial = new TU32();
      timestamp = new TSyncTime();
      dataTypeId = new TU16();
      traceChannel = new TU16();
      traceCode = new TU16();
      presentation = new TU16();
      deviceType = new TU8();
      isArray = new TBool();
      reserved1 = new TU16();
      reserved2 = new TU32();
    }

    /// <summary>
    /// The arguments are stored as given, with no checks.
    /// </summary>
    public TraceHeader(TU32 deviceSerial, TSyncTime timestamp, TU16 dataTypeId, TU16 traceChannel, TU16 traceCode, TU16 presentation, TU8 deviceType, TBool isArray, TU16 reserved1, TU32 reserved2)
    {
      this.deviceSerial = deviceSerial;
      this.timestamp = timestamp;
      this.dataTypeId = dataTypeId;
      this.traceChannel = traceChannel;
      this.traceCode = traceCode;
      this.presentation = presentation;
      this.deviceType = deviceType;
      this.isArray = isArray;
      this.reserved1 = reserved1;
      this.reserved2 = reserved2;
    }
    
    public TU32 DeviceSerial
    {
      get { return deviceSerial; }
      set { deviceSerial = value; }
    }
    
    public TSyncTime Timestamp
    {
      get { return timestamp; }
      set { timestamp = value; }
    }
    
    public TU16 DataTypeId
    {
      get { return dataTypeId; }
      set { dataTypeId = value; }
    }
    
    public TU16 TraceChannel
    {
      get { return traceChannel; }
      set { traceChannel = value; }
    }
    
    public TU16 TraceCode
    {
      get { return traceCode; }
      set { traceCode = value; }
    }
    
    public TU16 Presentation
    {
      get { return presentation; }
      set { presentation = value; }
    }
    
    public TU8 DeviceType
    {
      get { return deviceType; }
      set { deviceType = value; }
    }
    
    public TBool IsArray
    {
      get { return isArray; }
      set { isArray = value; }
    }
    
    public TU16 Reserved1
    {
      get { return reserved1; }
      set { reserved1 = value; }
    }
    
    public TU32 Reserved2
    {
      get { return reserved2; }
      set { reserved2 = value; }
    }

    public const UInt16 TypeId = 1040;
    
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

      if (obj.GetType() == typeof(TraceHeader))
      {
        TraceHeader o = (TraceHeader)obj;
        if (!this.deviceSerial.Equals(o.deviceSerial))
          return false;
        // The timestamp comparison goes through TSyncTime.Equals, which compares low and high. Two
        // headers that differ only in the high part of the time stamp are therefore unequal.
        if (!this.timestamp.Equals(o.timestamp))
          return false;
        if (!this.dataTypeId.Equals(o.dataTypeId))
          return false;
        if (!this.traceChannel.Equals(o.traceChannel))
          return false;
        if (!this.traceCode.Equals(o.traceCode))
          return false;
        if (!this.presentation.Equals(o.presentation))
          return false;
        if (!this.deviceType.Equals(o.deviceType))
          return false;
        if (!this.isArray.Equals(o.isArray))
          return false;
        if (!this.reserved1.Equals(o.reserved1))
          return false;
        if (!this.reserved2.Equals(o.reserved2))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    /// <summary>
    /// Example: comparing a header with a null reference through == yields false, because
    /// a.Equals(null) returns false at its first check.
    /// </summary>
    public static bool operator == (TraceHeader a, TraceHeader b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (TraceHeader a, TraceHeader b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The write order defines the stream layout: serial, both time stamp parts, data type,
        // channel, code, presentation, device type, array flag, then the two reserved values.
        this.deviceSerial.ToBinaryStream(writer);
        this.timestamp.ToBinaryStream(writer);
        this.dataTypeId.ToBinaryStream(writer);
        this.traceChannel.ToBinaryStream(writer);
        this.traceCode.ToBinaryStream(writer);
        this.presentation.ToBinaryStream(writer);
        this.deviceType.ToBinaryStream(writer);
        this.isArray.ToBinaryStream(writer);
        this.reserved1.ToBinaryStream(writer);
        this.reserved2.ToBinaryStream(writer);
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
        // These reads must match the write order above field for field; inserting or moving one
        // field would shift every later value read from the stream.
        Globals.UnPack(reader, out deviceSerial);
        Globals.UnPack(reader, out timestamp);
        Globals.UnPack(reader, out dataTypeId);
        Globals.UnPack(reader, out traceChannel);
        Globals.UnPack(reader, out traceCode);
        Globals.UnPack(reader, out presentation);
        Globals.UnPack(reader, out deviceType);
        Globals.UnPack(reader, out isArray);
        Globals.UnPack(reader, out reserved1);
        Globals.UnPack(reader, out reserved2);
        // This line is reached only when all ten reads succeed; a throw at any step goes to the
        // catch instead, which sets Failed and rethrows.
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class TraceHeader
} // end namespace Brimeto.Core.CommonTypes
