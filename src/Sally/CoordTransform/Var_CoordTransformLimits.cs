/*
 * Holds four TD64 limits and moves them to and from a binary stream. ToBinaryStream writes them in
 * field order: moving limit, distance-valid limit, maximum, minimum. ParseBinaryStream reads them
 * back in that same order, so the two methods must change together. Equality compares all four
 * values.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CoordTransform
{
  /// <summary>
  ///  XNP driver var object 
  /// </summary>
  [Brimeto.Types.Variable]
  class Var_CoordTransformLimits : VariableType
  {
    Brimeto.Types.TD64 isMovingLimit;
    Brimeto.Types.TD64 isDistanceValidLimit;
    Brimeto.Types.TD64 maxDistance;
    Brimeto.Types.TD64 minDistance;
    /// <summary>
    /// Variable_Id returns the literal 0x2601 rather than this constant, so both must be kept
    /// equal.
    /// </summary>
    public const ushort VariableId = 0x2601;
    /// <summary>
    /// Defaults are a moving limit of 0.0001, a distance-valid limit of 0.007, a maximum of 100.0
    /// and a minimum of 1.0.
    /// </summary>
    public Var_CoordTransformLimits() : base()
    {    
       isMovingLimit = new TD64(1.0E-4);
       isDistanceValidLimit = new TD64(0.007);
       maxDistance =  new TD64(100.0);
       minDistance = new TD64(1.0);
    }

    /// <summary>
    /// Values are stored as given, without range checks between minimum and maximum.
    /// </summary>
    public Var_CoordTransformLimits(TD64 isMovingLimit, TD64 isDistanceValidLimit, TD64 maxDistance, TD64 minDistance)
    {
      this.isMovingLimit = isMovingLimit;
      this.isDistanceValidLimit = isDistanceValidLimit;
      this.maxDistance = maxDistance;
      this.minDistance = minDistance;
    }

    public TD64 IsMovingLimit
    {
      get { return (isMovingLimit); }
      set { isMovingLimit = value; }
    }
    public TD64 IsDistanceValidLimit
    {
      get { return (isDistanceValidLimit); }
      set { isDistanceValidLimit = value; }
    }
    public TD64 MaxDistance
    {
      get { return (maxDistance); }
      set { maxDistance = value; }
    }
    public TD64 MinDistance
    {
      get { return (minDistance); }
      set { minDistance = value; }
    }
    public override ushort Variable_Id
    {
      get
      {
        return 0x2601;
      }
    }
    public override ushort Category
    {
      get
      {
        return 0x40;
      }
    }
    public override byte Func_InterfaceId
    {
      get
      {
        return 38;
      }
    }

    public override int GetHashCode()
    {
      // Every instance hashes to 0, which stays consistent with Equals however the four values
      // change.
      return (0);
    }
    public override bool Equals(object obj)
    {
      if (obj == null) return (false);


      // The exact type must match, so a derived object falls through to base.Equals instead of a
      // value comparison.
      if (obj.GetType() == typeof(Var_CoordTransformLimits))
      {
        Var_CoordTransformLimits other = (Var_CoordTransformLimits)obj;

        if (!isMovingLimit.Equals(other.isMovingLimit)) return (false);
        if (!isDistanceValidLimit.Equals(other.isDistanceValidLimit)) return (false);
        if (!maxDistance.Equals(other.maxDistance)) return (false);
        if (!minDistance.Equals(other.minDistance)) return (false);
        return (true);
      }
      return (base.Equals(obj));
    }
    public static bool operator ==(Var_CoordTransformLimits a, Var_CoordTransformLimits b)
    {
      // Two nulls compare equal. A null left side never equals a non-null right side. Otherwise
      // Equals decides, and it returns false for a null argument.
      if (((object)a == null) && ((object)b == null)) return (true);
      if ((object)a == null) return (false);
      return (a.Equals(b));
    }
    public static bool operator !=(Var_CoordTransformLimits a, Var_CoordTransformLimits b)
    {
      return (!(a == b));
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
       isMovingLimit.ToBinaryStream(writer);
       isDistanceValidLimit.ToBinaryStream(writer);
       maxDistance.ToBinaryStream(writer);
       minDistance.ToBinaryStream(writer);
      }
      catch
      {
        // The rethrow keeps the original exception and stack for the caller.
        throw;
      }
    }

    //Parse the packets .
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
        Globals.UnPack<TD64>(reader, out isMovingLimit);
         Globals.UnPack<TD64>(reader, out isDistanceValidLimit);
         Globals.UnPack<TD64>(reader, out maxDistance);
         Globals.UnPack<TD64>(reader, out minDistance);

        // Parsed becomes Complete only after all four values are read. Any read failure sets it to
        // Failed and rethrows.
        Parsed = ParsedStatus.Complete;
      }
      catch
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }
}
