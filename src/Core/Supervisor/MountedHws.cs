/*
 * Defines eleven supervisor variables. Each is a VariableType subclass holding one or two typed
 * fields, written by ToBinaryStream and restored by ParseBinaryStream in the same field order.
 * Every class exposes its fixed id twice, as the VariableId constant and through the Variable_Id
 * override, alongside fixed Category and Func_InterfaceId values. A read sets the inherited Parsed
 * status to Complete only after every field is unpacked, or to Failed when any step throws, and
 * the exception still reaches the caller. Equality compares the fields one by one, == routes
 * through Equals, and GetHashCode returns the same value for every instance.
 */
using System;
using System.IO;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
  /// <summary>
  /// Holds the list of mounted hardware entries as a single TArray, which makes up the whole
  /// written and parsed payload; the Obsolete attribute flags references to the class, but it reads
  /// and writes like its siblings.
  /// </summary>
  [Obsolete]
  [Variable]
  internal class MountedHws : VariableType
  {

    // Attributes
    private TArray<MountedHw> hardwares;


    /// <summary>
    /// The id in hex, equal to the 65299 that Variable_Id returns; the classes here use consecutive
    /// ids from 0xFF13 through 0xFF1D, one each.
    /// </summary>
    public const UInt16 VariableId = 0xFF13;

    /// <summary>
    /// Starts from a fresh TArray instead of null, so ToBinaryStream and Equals can run on a new
    /// instance before any parse.
    /// </summary>
    public MountedHws()
    {
      hardwares = new TArray<MountedHw>();
    }

    /// <summary>
    /// Stores the argument as given; passing null leaves the field null, and the later
    /// hardwares.ToBinaryStream or hardwares.Equals call then throws NullReferenceException.
    /// </summary>
    public MountedHws(TArray<MountedHw> hardwares)
    {
      this.hardwares = hardwares;
    }

    /// <summary>
    /// Callers see a plain array while the field stays a TArray for serialization; both directions
    /// go through TArray's explicit conversion operators.
    /// </summary>
    public MountedHw[] Hardwares
    {
      get { return (MountedHw[])hardwares; }
      set { hardwares = (TArray<MountedHw>)value; }
    }

    public override UInt16 Variable_Id
    {
      // Must stay equal to VariableId; if only one of the two is changed, the constant and the
      // override report different ids.
      get { return 65299; }
    }

    public override UInt16 Category
    {
      // Most classes here report category 2; PinCode uses 16 and FakeOptions 32.
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    /// <summary>
    /// A constant hash keeps equal instances hashing equal whatever their contents, so hash-based
    /// containers put every instance in one bucket and compare candidates with Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return 0;
    }

    /// <summary>
    /// Only an exact runtime type match takes the field comparison path; a subclass instance or any
    /// other type falls through to VariableType's Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(MountedHws))
      {
        MountedHws compareObj = (MountedHws)obj;

        // Element-by-element comparison, if any, is left to TArray's Equals.
        if (!hardwares.Equals(compareObj.hardwares)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    /// <summary>
    /// Nulls are settled before Equals runs: two nulls are equal and a null left side is unequal; a
    /// null right side reaches a.Equals(null), which returns false at its first check.
    /// </summary>
    public static bool operator ==(MountedHws a, MountedHws b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    /// <summary>
    /// Defined as the negation of ==, so the two operators can never disagree.
    /// </summary>
    public static bool operator !=(MountedHws a, MountedHws b)
    {
      return !(a == b);
    }

    /// <summary>
    /// The payload is exactly what the TArray writes for itself. The bare throw rethrows the same
    /// exception with its stack trace, so writer failures reach the caller unchanged.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        hardwares.ToBinaryStream(writer);
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Globals.UnPack assigns the field directly through its out parameter, replacing the previous
    /// array.
    /// </summary>
    public override void ParseBinaryStream(BinaryReader reader, int count)
    {
      try
      {
        Globals.UnPack<TArray<MountedHw>>(reader, out hardwares);
        // Set only after UnPack has returned, so Complete never marks an object whose read stopped
        // partway.
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        // Records the failure on the object before the exception continues to the caller.
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Holds two arrays, the radio LED patterns and the switching pattern, carried in that order in
  /// both directions.
  /// </summary>
  [Variable]
  internal class LedControllerDataRadio : VariableType
  {

    // Attributes
    private TArray<RadioLedPattern> radioLedPatterns;
    /// <summary>
    /// Second on the wire, directly after radioLedPatterns.
    /// </summary>
    private TArray<LedCycleDuty> switchingRadioPattern;


    /// <summary>
    /// Equals the 65300 returned by Variable_Id.
    /// </summary>
    public const UInt16 VariableId = 0xFF14;

    /// <summary>
    /// Both arrays start as fresh instances so that neither field is null on a default-built
    /// object.
    /// </summary>
    public LedControllerDataRadio()
    {
      radioLedPatterns = new TArray<RadioLedPattern>();
      switchingRadioPattern = new TArray<LedCycleDuty>();
    }

    public LedControllerDataRadio(TArray<RadioLedPattern> radioLedPatterns, TArray<LedCycleDuty> switchingRadioPattern)
    {
      this.radioLedPatterns = radioLedPatterns;
      this.switchingRadioPattern = switchingRadioPattern;
    }

    /// <summary>
    /// Converts through TArray's explicit operators just like the other array properties in this
    /// document.
    /// </summary>
    public RadioLedPattern[] RadioLedPatterns
    {
      get { return (RadioLedPattern[])radioLedPatterns; }
      set { radioLedPatterns = (TArray<RadioLedPattern>)value; }
    }

    public LedCycleDuty[] SwitchingRadioPattern
    {
      get { return (LedCycleDuty[])switchingRadioPattern; }
      set { switchingRadioPattern = (TArray<LedCycleDuty>)value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65300; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(LedControllerDataRadio))
      {
        LedControllerDataRadio compareObj = (LedControllerDataRadio)obj;

        // Returns at the first mismatch, so switchingRadioPattern is compared only when the
        // pattern arrays are equal.
        if (!radioLedPatterns.Equals(compareObj.radioLedPatterns)) return false;
        if (!switchingRadioPattern.Equals(compareObj.switchingRadioPattern)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(LedControllerDataRadio a, LedControllerDataRadio b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(LedControllerDataRadio a, LedControllerDataRadio b)
    {
      return !(a == b);
    }

    /// <summary>
    /// The write order fixes the layout: ParseBinaryStream reads radioLedPatterns first and then
    /// the switching pattern, so changing the order on only one side makes each field read the
    /// other's bytes.
    /// </summary>
    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        radioLedPatterns.ToBinaryStream(writer);
        switchingRadioPattern.ToBinaryStream(writer);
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
        Globals.UnPack<TArray<RadioLedPattern>>(reader, out radioLedPatterns);
        // If this read throws, radioLedPatterns already holds the array read just before it, so
        // the object mixes new and old data while Parsed becomes Failed.
        Globals.UnPack<TArray<LedCycleDuty>>(reader, out switchingRadioPattern);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Holds a PIN string together with a count of tries left, written in that order.
  /// </summary>
  [Variable]
  internal class PinCode : VariableType
  {

    // Attributes
    private TStringA pinCodeValue;
    /// <summary>
    /// Written and read after the PIN string.
    /// </summary>
    private TU8 pinTriesLeft;


    /// <summary>
    /// Equals the 65301 returned by Variable_Id.
    /// </summary>
    public const UInt16 VariableId = 0xFF15;

    /// <summary>
    /// A default instance carries the PIN "0000" with 10 tries left, and it writes those values if
    /// nothing else is set.
    /// </summary>
    public PinCode()
    {
      pinCodeValue = new TStringA("0000");
      pinTriesLeft = new TU8(10);
    }

    public PinCode(TStringA pinCodeValue, TU8 pinTriesLeft)
    {
      this.pinCodeValue = pinCodeValue;
      this.pinTriesLeft = pinTriesLeft;
    }

    public TStringA PinCodeValue
    {
      get { return pinCodeValue; }
      set { pinCodeValue = value; }
    }

    public TU8 PinTriesLeft
    {
      get { return pinTriesLeft; }
      set { pinTriesLeft = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65301; }
    }

    public override UInt16 Category
    {
      // Uses category 16, unlike the category 2 of most siblings.
      get { return 16; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(PinCode))
      {
        PinCode compareObj = (PinCode)obj;

        // The cast to object selects the Equals(object) overload for both scalar fields, which is
        // the same form used for the other single-value fields here.
        if (!pinCodeValue.Equals((object)compareObj.pinCodeValue)) return false;
        if (!pinTriesLeft.Equals((object)compareObj.pinTriesLeft)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(PinCode a, PinCode b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(PinCode a, PinCode b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // PIN string first, then the tries count; ParseBinaryStream must keep this order.
        pinCodeValue.ToBinaryStream(writer);
        pinTriesLeft.ToBinaryStream(writer);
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
        // Reads the string first, matching the write order, before the tries count.
        Globals.UnPack<TStringA>(reader, out pinCodeValue);
        Globals.UnPack<TU8>(reader, out pinTriesLeft);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Pairs an enabled flag with an array of key strings; the flag is always written and read first.
  /// </summary>
  [Variable]
  internal class ConfigurationKeys : VariableType
  {

    // Attributes
    private TBool enabled;
    /// <summary>
    /// Second field on the wire, after the flag.
    /// </summary>
    private TArray<TStringA> keyArray;


    public const UInt16 VariableId = 0xFF16;

    /// <summary>
    /// A default instance is disabled and holds a fresh key array.
    /// </summary>
    public ConfigurationKeys()
    {
      enabled = new TBool(false);
      keyArray = new TArray<TStringA>();
    }

    public ConfigurationKeys(TBool enabled, TArray<TStringA> keyArray)
    {
      this.enabled = enabled;
      this.keyArray = keyArray;
    }

    public TBool Enabled
    {
      get { return enabled; }
      set { enabled = value; }
    }

    /// <summary>
    /// Exposes the keys as a plain TStringA array through TArray's explicit conversions.
    /// </summary>
    public TStringA[] KeyArray
    {
      get { return (TStringA[])keyArray; }
      set { keyArray = (TArray<TStringA>)value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65302; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(ConfigurationKeys))
      {
        ConfigurationKeys compareObj = (ConfigurationKeys)obj;

        // Called without an object cast, so C# overload resolution picks whichever TBool Equals
        // overload best matches a TBool argument.
        if (!enabled.Equals(compareObj.enabled)) return false;
        if (!keyArray.Equals(compareObj.keyArray)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(ConfigurationKeys a, ConfigurationKeys b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(ConfigurationKeys a, ConfigurationKeys b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The flag goes out before the key array, and ParseBinaryStream reads them back in that
        // order.
        enabled.ToBinaryStream(writer);
        keyArray.ToBinaryStream(writer);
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
        // Flag first, then keys, mirroring ToBinaryStream.
        Globals.UnPack<TBool>(reader, out enabled);
        Globals.UnPack<TArray<TStringA>>(reader, out keyArray);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Wraps a single flag that makes up the entire payload.
  /// </summary>
  [Variable]
  internal class FakeOptions : VariableType
  {

    // Attributes
    private TBool enabled;

    public const UInt16 VariableId = 0xFF17;

    public FakeOptions()
    {
      // Defaults to true, unlike ConfigurationKeys, whose flag starts false.
      enabled = new TBool(true);
    }

    public FakeOptions(TBool enabled)
    {
      this.enabled = enabled;
    }

    public TBool Enabled
    {
      get { return enabled; }
      set { enabled = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65303; }
    }

    public override UInt16 Category
    {
      // Uses category 32, unlike the category 2 of most siblings.
      get { return 32; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(FakeOptions))
      {
        FakeOptions compareObj = (FakeOptions)obj;

        if (!enabled.Equals(compareObj.enabled)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(FakeOptions a, FakeOptions b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(FakeOptions a, FakeOptions b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        enabled.ToBinaryStream(writer);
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
        // A failed read leaves Parsed as Failed and rethrows, the same as the multi-field classes.
        Globals.UnPack<TBool>(reader, out enabled);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Carries two retry counts, the same-radio count followed by the change-radio count.
  /// </summary>
  [Variable]
  internal class ChangeRadioRetryCount : VariableType
  {

    // Attributes
    private TU32 sameRadioRetryNumber;
    /// <summary>
    /// Second count on the wire, after sameRadioRetryNumber.
    /// </summary>
    private TU32 changeRadioRetryNumber;


    /// <summary>
    /// Equals the 65304 returned by Variable_Id.
    /// </summary>
    public const UInt16 VariableId = 0xFF18;

    public ChangeRadioRetryCount()
    {
      // A default instance has 0 same-radio retries and 3 change-radio retries.
      sameRadioRetryNumber = new TU32(0);
      changeRadioRetryNumber = new TU32(3);
    }

    public ChangeRadioRetryCount(TU32 sameRadioRetryNumber, TU32 changeRadioRetryNumber)
    {
      this.sameRadioRetryNumber = sameRadioRetryNumber;
      this.changeRadioRetryNumber = changeRadioRetryNumber;
    }

    public TU32 SameRadioRetryNumber
    {
      get { return sameRadioRetryNumber; }
      set { sameRadioRetryNumber = value; }
    }

    public TU32 ChangeRadioRetryNumber
    {
      get { return changeRadioRetryNumber; }
      set { changeRadioRetryNumber = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65304; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(ChangeRadioRetryCount))
      {
        ChangeRadioRetryCount compareObj = (ChangeRadioRetryCount)obj;

        // Both counts must match for equality, and the same-radio count is checked first.
        if (!sameRadioRetryNumber.Equals((object)compareObj.sameRadioRetryNumber)) return false;
        if (!changeRadioRetryNumber.Equals((object)compareObj.changeRadioRetryNumber)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(ChangeRadioRetryCount a, ChangeRadioRetryCount b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(ChangeRadioRetryCount a, ChangeRadioRetryCount b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // Both fields share the TU32 type, so a swapped order on one side would still parse
        // without error but put each count into the other field.
        sameRadioRetryNumber.ToBinaryStream(writer);
        changeRadioRetryNumber.ToBinaryStream(writer);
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
        // Reads in write order: the same-radio count, then the change-radio count.
        Globals.UnPack<TU32>(reader, out sameRadioRetryNumber);
        Globals.UnPack<TU32>(reader, out changeRadioRetryNumber);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Holds one array of LedPatternPair values as its whole payload.
  /// </summary>
  [Variable]
  internal class Var_LedPatterns : VariableType
  {

    // Attributes
    private TArray<LedPatternPair> patterns;


    /// <summary>
    /// Equals the 65305 returned by Variable_Id.
    /// </summary>
    public const UInt16 VariableId = 0xFF19;

    public Var_LedPatterns()
    {
      patterns = new TArray<LedPatternPair>();
    }

    public Var_LedPatterns(TArray<LedPatternPair> patterns)
    {
      this.patterns = patterns;
    }

    public LedPatternPair[] Patterns
    {
      get { return (LedPatternPair[])patterns; }
      set { patterns = (TArray<LedPatternPair>)value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65305; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(Var_LedPatterns))
      {
        Var_LedPatterns compareObj = (Var_LedPatterns)obj;

        // Array equality is left entirely to TArray's Equals.
        if (!patterns.Equals(compareObj.patterns)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(Var_LedPatterns a, Var_LedPatterns b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(Var_LedPatterns a, Var_LedPatterns b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        patterns.ToBinaryStream(writer);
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
        // Replaces the whole array with the newly unpacked one.
        Globals.UnPack<TArray<LedPatternPair>>(reader, out patterns);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Wraps a single PackageVersion, which writes and reads its own fields.
  /// </summary>
  [Variable]
  internal class LowestAllowedFwVersion : VariableType
  {

    // Attributes
    private PackageVersion current;


    public const UInt16 VariableId = 0xFF1A;

    public LowestAllowedFwVersion()
    {
      // Starts from the parameterless PackageVersion rather than null, so serialization and Equals
      // work on a default instance.
      current = new PackageVersion();
    }

    public LowestAllowedFwVersion(PackageVersion current)
    {
      this.current = current;
    }

    public PackageVersion Current
    {
      get { return current; }
      set { current = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65306; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(LowestAllowedFwVersion))
      {
        LowestAllowedFwVersion compareObj = (LowestAllowedFwVersion)obj;

        // Compares through PackageVersion's Equals(object), selected by the cast.
        if (!current.Equals((object)compareObj.current)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(LowestAllowedFwVersion a, LowestAllowedFwVersion b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(LowestAllowedFwVersion a, LowestAllowedFwVersion b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The payload is exactly what PackageVersion writes for itself.
        current.ToBinaryStream(writer);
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
        // On success the field holds a new PackageVersion from the stream.
        Globals.UnPack<PackageVersion>(reader, out current);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Wraps one TSyncTime value as the complete payload.
  /// </summary>
  [Variable]
  internal class MaintenanceNextService : VariableType
  {

    // Attributes
    private TSyncTime nextServiceDate;


    /// <summary>
    /// Equals the 65307 returned by Variable_Id.
    /// </summary>
    public const UInt16 VariableId = 0xFF1B;

    public MaintenanceNextService()
    {
      // Begins with a parameterless TSyncTime, so the field is never null on a default-built
      // object.
      nextServiceDate = new TSyncTime();
    }

    public MaintenanceNextService(TSyncTime nextServiceDate)
    {
      this.nextServiceDate = nextServiceDate;
    }

    public TSyncTime NextServiceDate
    {
      get { return nextServiceDate; }
      set { nextServiceDate = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65307; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(MaintenanceNextService))
      {
        MaintenanceNextService compareObj = (MaintenanceNextService)obj;

        // Equality rests entirely on TSyncTime's Equals(object).
        if (!nextServiceDate.Equals((object)compareObj.nextServiceDate)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(MaintenanceNextService a, MaintenanceNextService b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(MaintenanceNextService a, MaintenanceNextService b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The payload is just the TSyncTime's own encoding.
        nextServiceDate.ToBinaryStream(writer);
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
        // Replaces the date with the value unpacked from the stream.
        Globals.UnPack<TSyncTime>(reader, out nextServiceDate);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Has the same shape as MaintenanceNextService, a single TSyncTime, and differs only in its id
  /// and field name.
  /// </summary>
  [Variable]
  internal class HardwareWarranty : VariableType
  {

    // Attributes
    private TSyncTime warrantyDate;


    /// <summary>
    /// Equals the 65308 returned by Variable_Id.
    /// </summary>
    public const UInt16 VariableId = 0xFF1C;

    public HardwareWarranty()
    {
      // Begins with a parameterless TSyncTime, like MaintenanceNextService.
      warrantyDate = new TSyncTime();
    }

    public HardwareWarranty(TSyncTime warrantyDate)
    {
      this.warrantyDate = warrantyDate;
    }

    public TSyncTime WarrantyDate
    {
      get { return warrantyDate; }
      set { warrantyDate = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65308; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(HardwareWarranty))
      {
        HardwareWarranty compareObj = (HardwareWarranty)obj;

        // Equality rests entirely on TSyncTime's Equals(object).
        if (!warrantyDate.Equals((object)compareObj.warrantyDate)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(HardwareWarranty a, HardwareWarranty b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(HardwareWarranty a, HardwareWarranty b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // Writes only the date, so the payload has the same layout as MaintenanceNextService.
        warrantyDate.ToBinaryStream(writer);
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
        // Reads the single TSyncTime, which completes the payload.
        Globals.UnPack<TSyncTime>(reader, out warrantyDate);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }

  /// <summary>
  /// Carries a single TU32 hash value as its whole payload.
  /// </summary>
  [Variable]
  internal class FirmwareIntegrityHash : VariableType
  {

    // Attributes
    private TU32 hashValue;


    /// <summary>
    /// Equals the 65309 returned by Variable_Id and is the last of the consecutive ids here.
    /// </summary>
    public const UInt16 VariableId = 0xFF1D;

    public FirmwareIntegrityHash()
    {
      // Built with TU32's parameterless constructor, unlike ChangeRadioRetryCount, which passes
      // explicit starting values.
      hashValue = new TU32();
    }

    public FirmwareIntegrityHash(TU32 hashValue)
    {
      this.hashValue = hashValue;
    }

    public TU32 HashValue
    {
      get { return hashValue; }
      set { hashValue = value; }
    }

    public override UInt16 Variable_Id
    {
      get { return 65309; }
    }

    public override UInt16 Category
    {
      get { return 2; }
    }

    public override byte Func_InterfaceId
    {
      get { return 255; }
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (obj.GetType() == typeof(FirmwareIntegrityHash))
      {
        FirmwareIntegrityHash compareObj = (FirmwareIntegrityHash)obj;

        // Compares through TU32's Equals(object), selected by the cast.
        if (!hashValue.Equals((object)compareObj.hashValue)) return false;

        return true;
      }
      return base.Equals(obj);
    }

    public static bool operator ==(FirmwareIntegrityHash a, FirmwareIntegrityHash b)
    {
      if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
      {
        return true;
      }

      if (ReferenceEquals(a, null))
      {
        return false;
      }

      return a.Equals(b);
    }

    public static bool operator !=(FirmwareIntegrityHash a, FirmwareIntegrityHash b)
    {
      return !(a == b);
    }

    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
        // The payload is only this single TU32.
        hashValue.ToBinaryStream(writer);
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
        // Replaces the stored hash with the value read from the stream.
        Globals.UnPack<TU32>(reader, out hashValue);
        Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        // Records the failed read before the exception reaches the caller.
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
  }
}
