/*
 * Holds a four-part version number (major, minor, build and revision) as TU32 wrappers with a
 * fixed type id. The parts are written and read in that order, and Equals requires all four to
 * match. Only equality is provided, with no ordering comparison.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.CommonTypes
{
  /// <summary>
  /// The major version parts of this structure shal follow semantic versioning rules. (http://semver.org)
  /// </summary>
  [Data]
  internal class VersionNumber : DeviceValueType
  {
    TU32 major;
    TU32 minor;
    TU32 build;
    TU32 revision;
 
    /// <summary>
    /// Each part starts as a new TU32, so a default version can be serialized and compared straight
    /// away.
    /// </summary>
    public VersionNumber()
    {
      major = new TU32();
      minor = new TU32();
      build = new TU32();
      revision = new TU32();
    }

    public VersionNumber(TU32 major, TU32 minor, TU32 build, TU32 revision)
    {
      this.major = major;
      this.minor = minor;
      this.build = build;
      this.revision = revision;
    }
    
    public TU32 Major
    {
      get { return major; }
      set { major = value; }
    }
    
    public TU32 Minor
    {
      get { return minor; }
      set { minor = value; }
    }
    
    public TU32 Build
    {
      get { return build; }
      set { build = value; }
    }
    
    public TU32 Revision
    {
      get { return revision; }
      set { revision = value; }
    }

    public const UInt16 TypeId = 55;
    
    override public UInt16 Type_Id
    {
      get { return TypeId; }
    }
    
    override public int GetHashCode()
    {
      // A single constant hash for all versions keeps equal versions hashing alike, at the cost of
      // spreading nothing in hash tables.
      return 0;
    }

    override public bool Equals(object obj)
    {
      if (obj == null)
        return false;

      if (obj.GetType() == typeof(VersionNumber))
      {
        VersionNumber o = (VersionNumber)obj;
        if (!this.major.Equals(o.major))
          return false;
        if (!this.minor.Equals(o.minor))
          return false;
        if (!this.build.Equals(o.build))
          return false;
        if (!this.revision.Equals(o.revision))
          return false;

        return true;
      }
      else
      {
        return base.Equals(obj);
      }
    }

    public static bool operator == (VersionNumber a, VersionNumber b)
    {
      // Optimization for a common success case.
      if ((object)a == null && (object)b == null)
        return true;

      // If one is null, but not both, return false.
      if ((object)a == null)
        return false;

      return a.Equals(b);
    }

    public static bool operator != (VersionNumber a, VersionNumber b)
    {
      return !(a == b);
    }

    override public void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // Major is written first and revision last; readers of the stream depend on this fixed
        // order.
        this.major.ToBinaryStream(writer);
        this.minor.ToBinaryStream(writer);
        this.build.ToBinaryStream(writer);
        this.revision.ToBinaryStream(writer);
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
        // The reads follow the write order exactly, so the value written as build comes back as
        // build.
        Globals.UnPack(reader, out major);
        Globals.UnPack(reader, out minor);
        Globals.UnPack(reader, out build);
        Globals.UnPack(reader, out revision);
        // This line is reached only when all four parts are read; otherwise the catch sets Failed
        // and rethrows.
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }


  }; // end class VersionNumber
} // end namespace Brimeto.Core.CommonTypes
