/*
 * Holds a device time stamp as two TU32 parts named low and high, with a fixed type id used in the
 * data stream. Serialization writes low and then high, parsing reads them back in the same order,
 * and Equals requires both parts to match.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.CommonTypes
{
  /// <summary>
  /// Device Seconds since 2/9/2036. The resolution of this clock is not defined.
  /// </summary>
  [Data]
  internal class TSyncTime : DeviceValueType
  {
    /// <summary>
    /// Both parts are created in the default constructor, so a fresh TSyncTime serializes and
    /// compares without null fields.
    /// </summary>
    TU32 low;
    TU32 high;
 
    public TSyncTime()
    {
      low = new TU32();
      high = new TU32();
    }

    public TSyncTime(TU32 low, TU32 high)
    {
      this.low = low;
      this.high = high;
    }
    
    public TU32 Low
    {
      get { return low; }
      set { low = value; }
    }
    
    public TU32 High
    {
      get { return high; }
      set { high = value; }
    }

    public const UInt16 TypeId = 30;
    
    override public UInt16 Type_Id
    {
      get { return TypeId; }
    }
    
    /// <summary>
    /// A constant hash keeps the hash consistent with Equals for any pair of equal time stamps.
    /// </summary>
    override public int GetHashCode()
    {
      return 0;
    }

    override public bool Equals(object obj)
    {
      if (obj == null)
        return false;

      if (obj.GetType() == typeof(TSyncTime))
      {
        TSyncTime o = (TSyncTime)obj;
        // Example: with low equal but high different, Equals returns false at the second check; it
        // returns true only when both match.
        if (!this.low.Equals(o.low))
          return false;
        if (!this.high.Equals(o.high))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    public static bool operator == (TSyncTime a, TSyncTime b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (TSyncTime a, TSyncTime b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        this.low.ToBinaryStream(writer);
        this.high.ToBinaryStream(writer);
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
        // The read order must mirror ToBinaryStream; swapping these two lines would put the high
        // value into low and the reverse.
        Globals.UnPack(reader, out low);
        Globals.UnPack(reader, out high);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class TSyncTime
} // end namespace Brimeto.Core.CommonTypes
