/*
 * Defines the deflection-model calibration variables exchanged with the instrument, each a
 * VariableType subclass tagged with the Variable attribute. Every class pairs a fixed numeric id
 * with a category and function block 14, holds one or more typed fields, and exposes them through
 * plain get/set properties. ToBinaryStream writes the fields in declaration order, and
 * ParseBinaryStream reads them back in that same order, so the two must always change together. A
 * successful parse sets Parsed to Complete; any failure sets Failed and then rethrows. Equality
 * compares fields only for an exact runtime-type match, and every class returns a constant hash so
 * that equal values always hash alike.
 */
using System;
using System.IO;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Sally.InstrumentManager
{
  /// <summary>
  /// Prism angle (deflection model)
  /// </summary>
  [Brimeto.Types.Variable]
  class DeflectionPrismAngle : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3585;

    /// <summary>
    /// Prism angle
    /// </summary>
    private Brimeto.Types.TD64 prismAngle;

    /// <summary>
    /// Prism angle (deflection model)
    /// </summary>
    public DeflectionPrismAngle()
      : base()
    {
      // Starts from a fixed default so a fresh instance already serializes a defined angle;
      // ParseBinaryStream or the setter replaces it.
      this.prismAngle = new Brimeto.Types.TD64(0.64577);
    }

    /// <summary>
    /// Prism angle (deflection model)
    /// </summary>
    /// <param name="prismAngle"></param>
    public DeflectionPrismAngle(Brimeto.Types.TD64 prismAngle)
      : base()
    {
      // Stores the caller's value as given, with no range check, so ToBinaryStream later writes
      // whatever was passed in.
      this.prismAngle = prismAngle;
    }

    /// <summary>
    /// Prism angle (in rad) (-2pi,2pi)
    /// </summary>
    public Brimeto.Types.TD64 PrismAngle { get { return this.prismAngle; } set { this.prismAngle = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Returns the class constant, so the instance id and the static VariableId can never
      // disagree.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1 is shared by every class here except TrackerCollimationError, which returns 8.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Every class here returns function block 14, so only Variable_Id tells these records apart.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays consistent with the field-based Equals even after setters change
      // fields on an instance already stored in a set or dictionary. The trade-off is that all
      // instances land in one hash bucket, so lookups degrade to linear comparison.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null never equals an instance, so a == null is false for any non-null a.
      if (obj == null)
        return false;

      // Requires an exact runtime-type match. A subclass instance or an unrelated type skips the
      // field comparison and goes to the base class's Equals.
      if (obj.GetType() == typeof(DeflectionPrismAngle))
      {
        DeflectionPrismAngle p = ((DeflectionPrismAngle)obj);

        // Only the prism angle decides equality, using TD64's own Equals. For example, two
        // separately built instances holding the same angle compare equal.
        if (!this.prismAngle.Equals(p.prismAngle))
          return false;

        return true;
      }
      // Reached only when the types differ; the result is whatever the base class decides.
      return base.Equals(obj);
    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(DeflectionPrismAngle a, DeflectionPrismAngle b)
    {
      // Casting to object forces plain reference null checks, so this operator does not recurse
      // into itself.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left operand with a non-null right operand is unequal. The opposite case reaches
      // Equals, which returns false for null.
      if ((object)a == null)
        return false;

      // Delegates to Equals, so the operator and Equals always give the same answer for non-null
      // left operands.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(DeflectionPrismAngle a, DeflectionPrismAngle b)
    {
      // Exact negation of ==, including the null cases: two nulls give false here.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {
      // The catch only rethrows with throw;, which keeps the original stack trace, so writer
      // errors reach the caller unchanged.
      try
      {
        // The payload is just the angle's TD64 encoding; neither the id nor a length is written
        // here.
        this.prismAngle.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      // The count argument is ignored; the field's own unpacking decides how many bytes are
      // consumed from the reader.
      try
      {
        // Writes straight into the field through out, replacing the default or any earlier angle.
        Brimeto.Types.Globals.UnPack(reader, out this.prismAngle);
        // Set only after the read returns normally, so Complete means the field holds data read
        // from the stream.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // Marks the instance Failed before the exception propagates, so a caller that catches it
        // can still inspect the status.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// Variable interface ID:  14
  /// Variable category:  Layer 1 (Calibrations)
  /// Variable VarId: 3586
  /// </summary>
  [Brimeto.Types.Variable]
  class DeflectionCalibration : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3586;

    /// <summary>
    /// Calibration data for facet 1
    /// </summary>
    private DeflectionCalibrationData facet1;

    /// <summary>
    /// Calibration data for facet 2
    /// </summary>
    private DeflectionCalibrationData facet2;

    /// <summary>
    /// Calibration data for facet 3
    /// </summary>
    private DeflectionCalibrationData facet3;

    /// <summary>
    /// Calibration data for facet 4
    /// </summary>
    private DeflectionCalibrationData facet4;

    /// <summary>
    /// Calibration data for facet 5
    /// </summary>
    private DeflectionCalibrationData facet5;

    /// <summary>
    /// Calibration data for facet 6
    /// </summary>
    private DeflectionCalibrationData facet6;

    /// <summary>
    /// Calibration data for facet 7
    /// </summary>
    private DeflectionCalibrationData facet7;

    /// <summary>
    /// Calibration data for facet 8
    /// </summary>
    private DeflectionCalibrationData facet8;

    /// <summary>
    /// Constructor
    /// </summary>
    public DeflectionCalibration()
    {
      // The layout has exactly eight facets. Each starts as a default object so that Equals and
      // both marshalling methods always have a facet to call on. The implicit base constructor
      // still runs first.
      facet1 = new DeflectionCalibrationData();
      facet2 = new DeflectionCalibrationData();
      facet3 = new DeflectionCalibrationData();
      facet4 = new DeflectionCalibrationData();
      facet5 = new DeflectionCalibrationData();
      facet6 = new DeflectionCalibrationData();
      facet7 = new DeflectionCalibrationData();
      facet8 = new DeflectionCalibrationData();

    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="facet1">Calibration data facet 1</param>
    /// <param name="facet2">Calibration data facet 2</param>
    /// <param name="facet3">Calibration data facet 3</param>
    /// <param name="facet4">Calibration data facet 4</param>
    /// <param name="facet5">Calibration data facet 5</param>
    /// <param name="facet6">Calibration data facet 6</param>
    /// <param name="facet7">Calibration data facet 7</param>
    /// <param name="facet8">Calibration data facet 8</param>
    public DeflectionCalibration(
      DeflectionCalibrationData facet1, DeflectionCalibrationData facet2, DeflectionCalibrationData facet3, DeflectionCalibrationData facet4,
      DeflectionCalibrationData facet5, DeflectionCalibrationData facet6, DeflectionCalibrationData facet7, DeflectionCalibrationData facet8)
    {
      // Arguments are stored in facet order 1 to 8, which is also the write order. Swapping two
      // arguments therefore swaps their bytes on the wire.
      this.facet1 = facet1;
      this.facet2 = facet2;
      this.facet3 = facet3;
      this.facet4 = facet4;
      this.facet5 = facet5;
      this.facet6 = facet6;
      this.facet7 = facet7;
      this.facet8 = facet8;
    }
    /// <summary>
    /// Calibration data for Facet1
    /// </summary>
    public DeflectionCalibrationData Facet1 { get { return this.facet1; } set { this.facet1 = value; } }

    /// <summary>
    /// Calibration data for Facet2
    /// </summary>
    public DeflectionCalibrationData Facet2 { get { return this.facet2; } set { this.facet2 = value; } }

    /// <summary>
    /// Calibration data for Facet3
    /// </summary>
    public DeflectionCalibrationData Facet3 { get { return this.facet3; } set { this.facet3 = value; } }

    /// <summary>
    /// Calibration data for Facet4
    /// </summary>
    public DeflectionCalibrationData Facet4 { get { return this.facet4; } set { this.facet4 = value; } }

    /// <summary>
    /// Calibration data for Facet5
    /// </summary>
    public DeflectionCalibrationData Facet5 { get { return this.facet5; } set { this.facet5 = value; } }

    /// <summary>
    /// Calibration data for Facet6
    /// </summary>
    public DeflectionCalibrationData Facet6 { get { return this.facet6; } set { this.facet6 = value; } }

    /// <summary>
    /// Calibration data for Facet7
    /// </summary>
    public DeflectionCalibrationData Facet7 { get { return this.facet7; } set { this.facet7 = value; } }

    /// <summary>
    /// Calibration data for Facet8
    /// </summary>
    public DeflectionCalibrationData Facet8 { get { return this.facet8; } set { this.facet8 = value; } }


    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Returns the class constant, keeping the instance id tied to VariableId.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Same category as the other deflection-model records in this group.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable. 
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Shares function block 14 with every other class here.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // Constant hash, consistent with the eight-facet Equals whatever the facets hold; every
      // instance falls into the same bucket.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal, which makes the operators return false when exactly one side is null.
      if (obj == null)
        return false;

      // Only an exact DeflectionCalibration gets the facet comparison; other types go to the base
      // implementation.
      if (obj.GetType() == typeof(DeflectionCalibration))
      {
        DeflectionCalibration p = ((DeflectionCalibration)obj);

        // Facets are compared in order 1 to 8 using each facet's own Equals. The first mismatch
        // returns false, so if only facet 3 differs, facets 4 to 8 are never compared.
        if (!this.facet1.Equals(p.facet1))
          return false;

        if (!this.facet2.Equals(p.facet2))
          return false;

        if (!this.facet3.Equals(p.facet3))
          return false;

        if (!this.facet4.Equals(p.facet4))
          return false;

        if (!this.facet5.Equals(p.facet5))
          return false;

        if (!this.facet6.Equals(p.facet6))
          return false;

        if (!this.facet7.Equals(p.facet7))
          return false;

        if (!this.facet8.Equals(p.facet8))
          return false;

        // Reached only when all eight facets matched.
        return true;
      }
      // For a different runtime type, the answer comes from the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(DeflectionCalibration a, DeflectionCalibration b)
    {
      // Reference null checks through object avoid calling this operator recursively.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side with a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // For a non-null left side, equality is exactly Equals, including false for a null right
      // side.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(DeflectionCalibration a, DeflectionCalibration b)
    {
      // Negation of ==, so two null references are not different.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      // The catch rethrows unchanged, so callers see the writer's own exception.
      try
      {
        // The eight facets are written back to back in order 1 to 8 with no count or separator, so
        // a reader must already know there are eight. If writing fails part-way, the earlier
        // facets are already in the stream.
        this.facet1.ToBinaryStream(writer);
        this.facet2.ToBinaryStream(writer);
        this.facet3.ToBinaryStream(writer);
        this.facet4.ToBinaryStream(writer);
        this.facet5.ToBinaryStream(writer);
        this.facet6.ToBinaryStream(writer);
        this.facet7.ToBinaryStream(writer);
        this.facet8.ToBinaryStream(writer);

      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      // The count argument is ignored; each facet's unpacking decides how much it reads.
      try
      {

        // Reads facets in the same order 1 to 8 that ToBinaryStream writes them. Changing one
        // order without the other breaks round trips with the device.
        Brimeto.Types.Globals.UnPack(reader, out this.facet1);
        Brimeto.Types.Globals.UnPack(reader, out this.facet2);
        Brimeto.Types.Globals.UnPack(reader, out this.facet3);
        Brimeto.Types.Globals.UnPack(reader, out this.facet4);
        Brimeto.Types.Globals.UnPack(reader, out this.facet5);
        Brimeto.Types.Globals.UnPack(reader, out this.facet6);
        Brimeto.Types.Globals.UnPack(reader, out this.facet7);
        Brimeto.Types.Globals.UnPack(reader, out this.facet8);

        // Complete only after all eight facets have been read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // If, say, facet 5 fails to read, facets 1 to 4 already hold newly parsed data and facets
        // 6 to 8 keep their earlier values, while Parsed reports Failed.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// Zero position (deflection model)
  /// </summary>
  [Brimeto.Types.Variable]
  class DeflectionZeroPosition : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3587;

    /// <summary>
    /// Static measured position
    /// </summary>
    private Brimeto.Types.TD64 staticMeasurePosition;
    /// <summary>
    /// Dynamic measured position
    /// </summary>
    private TSyncTime dynamicMeasurePosition;

    /// <summary>
    /// Zero position (deflection model)
    /// </summary>
    public DeflectionZeroPosition()
      : base()
    {
      // The static part starts at zero and the dynamic part at a default TSyncTime, so both fields
      // are always set before any comparison or write.
      this.staticMeasurePosition = new Brimeto.Types.TD64(0.0);
      this.dynamicMeasurePosition = new TSyncTime();
    }

    /// <summary>
    /// Zero position (deflection model)
    /// </summary>
    /// <param name="staticMeasurePosition"></param>
    /// <param name="dynamicMeasurePosition"></param>
    public DeflectionZeroPosition(Brimeto.Types.TD64 staticMeasurePosition, TSyncTime dynamicMeasurePosition)
      : base()
    {
      // Stores both parts as given; they are written later in this same order, static first.
      this.staticMeasurePosition = staticMeasurePosition;
      this.dynamicMeasurePosition = dynamicMeasurePosition;
    }

    /// <summary>
    /// Static measured position
    /// </summary>
    public Brimeto.Types.TD64 StaticMeasurePosition { get { return this.staticMeasurePosition; } set { this.staticMeasurePosition = value; } }
    /// <summary>
    /// Dynamic measured position
    /// </summary>
    public TSyncTime DynamicMeasurePosition { get { return this.dynamicMeasurePosition; } set { this.dynamicMeasurePosition = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, like the other deflection-model records.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14, shared across this group.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays valid for Equals even though both parts are settable.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // A null argument is never equal.
      if (obj == null)
        return false;

      // The two-part field comparison runs only for an exact DeflectionZeroPosition.
      if (obj.GetType() == typeof(DeflectionZeroPosition))
      {
        DeflectionZeroPosition p = ((DeflectionZeroPosition)obj);

        // The static position is checked first; a mismatch there returns false without comparing
        // the TSyncTime part.
        if (!this.staticMeasurePosition.Equals(p.staticMeasurePosition))
          return false;

        // Both parts must match for the positions to be equal.
        if (!this.dynamicMeasurePosition.Equals(p.dynamicMeasurePosition))
          return false;

        return true;
      }
      // Other runtime types are judged by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(DeflectionZeroPosition a, DeflectionZeroPosition b)
    {
      // Both null counts as equal; the object casts keep the checks from re-entering this
      // operator.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // Equals handles a null right side by returning false.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(DeflectionZeroPosition a, DeflectionZeroPosition b)
    {
      // Always the opposite of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // The layout is the TD64 static position followed immediately by the TSyncTime value, with
        // nothing between them.
        this.staticMeasurePosition.ToBinaryStream(writer);
        this.dynamicMeasurePosition.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // The static position must be read first because it comes first in the stream.
        Brimeto.Types.Globals.UnPack(reader, out this.staticMeasurePosition);
        Brimeto.Types.Globals.UnPack(reader, out this.dynamicMeasurePosition);
        // Set only once both parts have been read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // If reading the dynamic part fails, the newly read static position stays in place and
        // Parsed reports Failed.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// EDM temperature correction (deflection model)
  /// </summary>
  [Brimeto.Types.Variable]
  class EdmTemperatureCorrection : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3588;

    /// <summary>
    /// Horizontal correction coefficients
    /// </summary>
    private CorrectionCoefficients ha;
    /// <summary>
    /// Vertical correction coefficients
    /// </summary>
    private CorrectionCoefficients va;

    /// <summary>
    /// EDM temperature correction (deflection model)
    /// </summary>
    public EdmTemperatureCorrection()
      : base()
    {
      // Both coefficient sets start as defaults so comparison and serialization always have two
      // objects to work on.
      ha = new CorrectionCoefficients();
      va = new CorrectionCoefficients();
    }

    /// <summary>
    /// EDM temperature correction (deflection model)
    /// </summary>
    /// <param name="ha"></param>
    /// <param name="va"></param>
    public EdmTemperatureCorrection(CorrectionCoefficients ha, CorrectionCoefficients va)
      : base()
    {
      // Stores the horizontal set first and the vertical set second, matching their order on the
      // wire.
      this.ha = ha;
      this.va = va;
    }

    /// <summary>
    /// Horizontal correction coefficients
    /// </summary>
    public CorrectionCoefficients Ha { get { return this.ha; } set { this.ha = value; } }
    /// <summary>
    /// Vertical correction coefficients
    /// </summary>
    public CorrectionCoefficients Va { get { return this.va; } set { this.va = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, shared with the other deflection-model records.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14, as in every class here.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays consistent with the coefficient-based Equals.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // The exact-type check means only an EdmTemperatureCorrection takes the coefficient path.
      if (obj.GetType() == typeof(EdmTemperatureCorrection))
      {
        EdmTemperatureCorrection p = ((EdmTemperatureCorrection)obj);

        // Horizontal coefficients are compared before vertical ones, and both must match.
        if (!this.ha.Equals(p.ha))
          return false;

        if (!this.va.Equals(p.va))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(EdmTemperatureCorrection a, EdmTemperatureCorrection b)
    {
      // Casting to object keeps these null checks from calling the operator again.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // Delegates to Equals, which returns false for a null right side.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(EdmTemperatureCorrection a, EdmTemperatureCorrection b)
    {
      // The exact negation of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      // The catch only rethrows, leaving the original exception and stack trace intact.
      try
      {
        // Writes horizontal then vertical coefficients with no separator.
        // LaserPointerTemperatureCorrection writes the same pair layout.
        this.ha.ToBinaryStream(writer);
        this.va.ToBinaryStream(writer);

      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Mirrors the write order: ha first, then va.
        Brimeto.Types.Globals.UnPack(reader, out this.ha);
        Brimeto.Types.Globals.UnPack(reader, out this.va);

        // Set once both coefficient sets have been read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // If va fails to read, ha already holds the new data while Parsed reports Failed.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion

  };

  /// <summary>
  /// Trunnion axis error.
  /// </summary>
  [Brimeto.Types.Variable]
  class TrunnionAxisError : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3589;

    /// <summary>
    /// Error angle
    /// </summary>
    private Brimeto.Types.TD64 angle;

    /// <summary>
    /// Trunnion axis error (deflection model)
    /// </summary>
    public TrunnionAxisError()
      : base()
    {
      // The error angle defaults to zero.
      this.angle = new Brimeto.Types.TD64(0.0);
    }

    /// <summary>
    /// Trunnion Axis Error (deflection model)
    /// </summary>
    /// <param name="angle"></param>
    public TrunnionAxisError(Brimeto.Types.TD64 angle)
      : base()
    {
      // Stores the angle as given, with no range check.
      this.angle = angle;
    }

    /// <summary>
    /// Error angle
    /// </summary>
    public Brimeto.Types.TD64 Angle { get { return this.angle; } set { this.angle = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, like the other deflection-model records.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14, shared by the whole group.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash keeps hashing consistent with the angle-based Equals.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // Only an exact TrunnionAxisError compares angles.
      if (obj.GetType() == typeof(TrunnionAxisError))
      {
        TrunnionAxisError p = ((TrunnionAxisError)obj);

        // Equality rests solely on the angle's own Equals.
        if (!this.angle.Equals(p.angle))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(TrunnionAxisError a, TrunnionAxisError b)
    {
      // Both null counts as equal; the object casts avoid recursion.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // Equals returns false for a null right side, which covers the remaining null case.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(TrunnionAxisError a, TrunnionAxisError b)
    {
      // Always the opposite of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // The payload is the single TD64 angle.
        this.angle.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Replaces the angle directly from the stream; count plays no part.
        Brimeto.Types.Globals.UnPack(reader, out this.angle);
        // Complete only after the angle was read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // On a read error, Parsed becomes Failed and the exception continues to the caller.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// Tracker Collimation Error.
  /// </summary>
  [Brimeto.Types.Variable]
  class TrackerCollimationError : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3600;

    /// <summary>
    /// Collimation error
    /// </summary>
    private CollimationError error;

    /// <summary>
    /// Tracker Collimation Error (IFMod)
    /// </summary>
    public TrackerCollimationError()
      : base()
    {
      // Starts with a default CollimationError so Equals and ToBinaryStream always have an object
      // to call on.
      this.error = new CollimationError();
    }

    /// <summary>
    /// Tracker Collimation Error (IFMod)
    /// </summary>
    /// <param name="error"></param>
    public TrackerCollimationError(CollimationError error)
      : base()
    {
      // Stores the given error value as is.
      this.error = error;
    }

    /// <summary>
    /// Collimation Error
    /// </summary>
    public CollimationError Error { get { return this.error; } set { this.error = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // The id 3600 lies outside the run 3585 to 3593 used by the other classes here.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 8, the only class in this group not in category 1, even though its function block
      // stays 14.
      get { return 8; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // The same function block as the deflection-model records.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays consistent with Equals.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // Only an exact TrackerCollimationError takes the field comparison.
      if (obj.GetType() == typeof(TrackerCollimationError))
      {
        TrackerCollimationError p = ((TrackerCollimationError)obj);

        // Equality depends only on the CollimationError's own Equals.
        if (!this.error.Equals(p.error))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(TrackerCollimationError a, TrackerCollimationError b)
    {
      // Reference checks through object keep the operator from re-entering itself.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // For a non-null left side, the result is exactly Equals.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(TrackerCollimationError a, TrackerCollimationError b)
    {
      // Negation of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // The whole payload is the CollimationError's own encoding.
        this.error.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Overwrites the error field from the stream; count is ignored.
        Brimeto.Types.Globals.UnPack(reader, out this.error);
        // Set only after a normal return from the read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // Failed is recorded before the exception propagates.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// Calibration temperature (deflection model)
  /// </summary>
  [Brimeto.Types.Variable]
  class DeflectionCalibrationTemperature : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3590;

    /// <summary>
    /// Calibration temperature
    /// </summary>
    private Brimeto.Types.TD32 temperature;

    /// <summary>
    /// Calibration temperature (deflection model)
    /// </summary>
    public DeflectionCalibrationTemperature()
      : base()
    {
      // The default temperature is held as a TD32, unlike the TD64 angle fields, so it is written
      // in TD32's encoding.
      this.temperature = new Brimeto.Types.TD32(30);
    }

    /// <summary>
    /// Calibration temperature (deflection model)
    /// </summary>
    /// <param name="temperature"></param>
    public DeflectionCalibrationTemperature(Brimeto.Types.TD32 temperature)
      : base()
    {
      // Stores the temperature as given, with no range check.
      this.temperature = temperature;
    }

    /// <summary>
    /// Calibration temperature
    /// </summary>
    public Brimeto.Types.TD32 Temperature { get { return this.temperature; } set { this.temperature = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, like the rest of the deflection-model group.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays valid while the temperature is mutable.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // Only an exact DeflectionCalibrationTemperature compares temperatures.
      if (obj.GetType() == typeof(DeflectionCalibrationTemperature))
      {
        DeflectionCalibrationTemperature p = ((DeflectionCalibrationTemperature)obj);

        // Uses TD32's own Equals, so the comparison follows that type's rules.
        if (!this.temperature.Equals(p.temperature))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(DeflectionCalibrationTemperature a, DeflectionCalibrationTemperature b)
    {
      // Both null counts as equal; the object casts avoid recursion.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // Equals covers a null right side by returning false.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(DeflectionCalibrationTemperature a, DeflectionCalibrationTemperature b)
    {
      // Always the opposite of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // The payload is the single TD32 value, so its size follows TD32's encoding, not TD64's.
        this.temperature.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Reads through TD32's unpacking; the reader must be positioned at a TD32 value.
        Brimeto.Types.Globals.UnPack(reader, out this.temperature);
        // Complete only after the temperature was read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // On a read error, the status becomes Failed before the exception is rethrown.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// EDM translation (deflection model)
  /// </summary>
  [Brimeto.Types.Variable]
  class EdmTranslation : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3591;

    /// <summary>
    /// Beam translation
    /// </summary>
    private BeamTranslation translation;

    /// <summary>
    /// EDM translation (deflection model)
    /// </summary>
    public EdmTranslation()
      : base()
    {
      // Starts with a default BeamTranslation so the field is never unset.
      this.translation = new BeamTranslation();
    }

    /// <summary>
    /// EDM translation (deflection model)
    /// </summary>
    /// <param name="translation"></param>
    public EdmTranslation(BeamTranslation translation)
      : base()
    {
      // Stores the translation as given.
      this.translation = translation;
    }

    /// <summary>
    /// Beam translation
    /// </summary>
    public BeamTranslation Translation { get { return this.translation; } set { this.translation = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, shared with the other deflection-model records.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash keeps hashing consistent with the translation-based Equals.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // Only an exact EdmTranslation takes the translation comparison.
      if (obj.GetType() == typeof(EdmTranslation))
      {
        EdmTranslation p = ((EdmTranslation)obj);

        // Equality is delegated entirely to BeamTranslation's Equals.
        if (!this.translation.Equals(p.translation))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(EdmTranslation a, EdmTranslation b)
    {
      // Reference null checks through object avoid re-entering this operator.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // For a non-null left side, the result is Equals.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(EdmTranslation a, EdmTranslation b)
    {
      // Negation of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // The payload is the BeamTranslation's own encoding, with nothing added around it.
        this.translation.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Replaces the translation from the stream; count is ignored.
        Brimeto.Types.Globals.UnPack(reader, out this.translation);
        // Set after a normal return from the read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // Failed is recorded, then the original exception continues to the caller.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// Servo delay (deflection model)
  /// </summary>
  [Brimeto.Types.Variable]
  class ScanServoDelay : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3592;

    /// <summary>
    /// Time for servo movement to complete
    /// </summary>
    private Brimeto.Types.TS32 delay;

    /// <summary>
    /// Servo delay (deflection model)
    /// </summary>
    public ScanServoDelay()
      : base()
    {
      // The default delay is a signed TS32. Neither the constructors nor the setter bound it, so
      // any stored value, including a negative one, is written as is.
      this.delay = new Brimeto.Types.TS32(220);
    }

    /// <summary>
    /// Servo delay (deflection model)
    /// </summary>
    /// <param name="delay"></param>
    public ScanServoDelay(Brimeto.Types.TS32 delay)
      : base()
    {
      // Stores the delay exactly as passed.
      this.delay = delay;
    }

    /// <summary>
    /// Delay in milliseconds
    /// </summary>
    public Brimeto.Types.TS32 Delay { get { return this.delay; } set { this.delay = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, like the rest of the deflection-model group.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays consistent with the delay-based Equals.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // Only an exact ScanServoDelay compares delays.
      if (obj.GetType() == typeof(ScanServoDelay))
      {
        ScanServoDelay p = ((ScanServoDelay)obj);

        // Equality rests on TS32's own Equals of the two delays.
        if (!this.delay.Equals(p.delay))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(ScanServoDelay a, ScanServoDelay b)
    {
      // Both null counts as equal; the object casts avoid recursion.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // Equals returns false for a null right side.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(ScanServoDelay a, ScanServoDelay b)
    {
      // Always the opposite of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // The payload is the single TS32 delay.
        this.delay.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Reads the delay from the stream, replacing the default; count is ignored.
        Brimeto.Types.Globals.UnPack(reader, out this.delay);
        // Complete only after the delay was read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // On a read error, Parsed becomes Failed before the rethrow.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion
  };

  /// <summary>
  /// LaserPointer temperature correction (deflection model)
  /// </summary>
  [System.Obsolete]
  [Brimeto.Types.Variable]
  class LaserPointerTemperatureCorrection : Brimeto.Types.Devices.VariableType
  {
    /// <summary>
    /// Variable ID
    /// </summary>
    public const ushort VariableId = 3593;

    /// <summary>
    /// Horizontal correction coefficients
    /// </summary>
    private CorrectionCoefficients ha;
    /// <summary>
    /// Vertical correction coefficients
    /// </summary>
    private CorrectionCoefficients va;

    /// <summary>
    /// LaserPointer temperature correction (deflection model)
    /// </summary>
    public LaserPointerTemperatureCorrection()
      : base()
    {
      // Has the same two-coefficient shape and defaults as EdmTemperatureCorrection; only the id
      // and the type differ. The class is marked System.Obsolete but still carries the Variable
      // attribute.
      ha = new CorrectionCoefficients();
      va = new CorrectionCoefficients();
    }

    /// <summary>
    /// LaserPointer temperature correction (deflection model)
    /// </summary>
    /// <param name="ha"></param>
    /// <param name="va"></param>
    public LaserPointerTemperatureCorrection(CorrectionCoefficients ha, CorrectionCoefficients va)
      : base()
    {
      // Stores the horizontal set, then the vertical set, in the order they are written.
      this.ha = ha;
      this.va = va;
    }

    /// <summary>
    /// Horizontal correction coefficients
    /// </summary>
    public CorrectionCoefficients Ha { get { return this.ha; } set { this.ha = value; } }
    /// <summary>
    /// Vertical correction coefficients
    /// </summary>
    public CorrectionCoefficients Va { get { return this.va; } set { this.va = value; } }

    /// <summary>
    /// Identifier of this variable.
    /// </summary>
    public override ushort Variable_Id
    {
      // Ties the instance id to the VariableId constant.
      get { return VariableId; }
    }

    /// <summary>
    /// Category of this variable.
    /// </summary>
    public override ushort Category
    {
      // Category 1, like the other deflection-model records.
      get { return 1; }
    }

    /// <summary>
    /// Reference to the function block that gathers the operation of this variable.
    /// </summary>
    public override byte Func_InterfaceId
    {
      // Function block 14.
      get { return 14; }
    }

    #region Object methods

    /// <summary>
    /// Returns hash code of the object
    /// </summary>
    /// <returns>Hash code of this class</returns>
    public override int GetHashCode()
    {
      // A constant hash stays consistent with the coefficient-based Equals.
      return 0;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this class
    /// </summary>
    /// <param name="obj">An object to test</param>
    /// <returns>Result of the equality comparison</returns>
    public override bool Equals(object obj)
    {
      // Null is never equal.
      if (obj == null)
        return false;

      // The exact-type check means an EdmTemperatureCorrection with identical coefficients does
      // not take this comparison path, even though its fields and bytes match.
      if (obj.GetType() == typeof(LaserPointerTemperatureCorrection))
      {
        LaserPointerTemperatureCorrection p = ((LaserPointerTemperatureCorrection)obj);

        // Horizontal coefficients are compared first; a mismatch returns false before the vertical
        // set is compared.
        if (!this.ha.Equals(p.ha))
          return false;

        if (!this.va.Equals(p.va))
          return false;

        return true;
      }
      // Other runtime types are decided by the base class.
      return base.Equals(obj);

    }

    /// <summary>
    /// Determines whether of this class equals to an another class.
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator ==(LaserPointerTemperatureCorrection a, LaserPointerTemperatureCorrection b)
    {
      // Both null counts as equal; the casts to object avoid recursion.
      if ((object)a == null && (object)b == null)
        return true;

      // A null left side against a non-null right side is unequal.
      if ((object)a == null)
        return false;

      // For a non-null left side, the result is exactly Equals.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether this class differs with the other class
    /// </summary>
    /// <param name="a">Object to compare</param>
    /// <param name="b">Object to compare</param>
    /// <returns>Result of a comparison</returns>
    public static bool operator !=(LaserPointerTemperatureCorrection a, LaserPointerTemperatureCorrection b)
    {
      // Negation of ==.
      return !(a == b);
    }

    #endregion

    #region Marshalling methods

    /// <summary>
    /// Converts object to the stream of bytes.
    /// </summary>
    /// <param name="writer">Stream writer for byte serialization</param>
    public override void ToBinaryStream(BinaryWriter writer)
    {

      try
      {
        // Writes ha then va with no separator, the same pair layout as the EDM correction.
        this.ha.ToBinaryStream(writer);
        this.va.ToBinaryStream(writer);

      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Converts stream of bytes to the object.
    /// </summary>
    /// <param name="reader">Stream reader for byte marshalling</param>
    /// <param name="count">Not used</param>
    public override void ParseBinaryStream(BinaryReader reader, Int32 count)
    {
      try
      {

        // Reads in the same order as the write: ha first, then va.
        Brimeto.Types.Globals.UnPack(reader, out this.ha);
        Brimeto.Types.Globals.UnPack(reader, out this.va);

        // Set once both coefficient sets have been read.
        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // If va fails to read, ha already holds the new data while Parsed reports Failed.
        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

    #endregion

  };}
