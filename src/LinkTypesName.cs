/*
 * Holds four records exchanged with a surveying instrument's radio: the active link together with
 * its adapter's name and description, the bare link type, an LED pattern tied to a state and link,
 * and a status LED pattern. Each one reports a fixed TypeId, compares its fields for equality and
 * writes its fields to a binary stream in a set order. ParseBinaryStream reads the fields back in
 * that same order and sets Parsed to Complete or Failed. Writer and reader must keep the same
 * field order, or every later field is read wrongly.
 */
using System;

// ATTENTION: DATA CLASS NOT TO BE MODIFIED.
// --- Machine generated. ---


namespace Brimeto {
    namespace Core {
        namespace Supervisor {

            /// <summary>a data type linking to a special adapter at the radio</summary>
            [Brimeto.Types.Data()]
            internal class LinkTypeInstance : Brimeto.Types.Devices.DeviceValueType {
                // --- CLASS CONSTANTS: ---

                /// <summary>Forced Type ID</summary>
                public const ushort TypeId = 0xFF0A; // 0xFF0A = 65290

                // --- DATA FIELDS: ---

                private LinkTypes type;

                /// <summary>
                /// Name of the adapter that carries the link; it is written after the link type and
                /// before the description.
                /// </summary>
                private Brimeto.Types.TStringW adapterName;

                private Brimeto.Types.TStringW adapterDescription;

                // --- PROPERTIES: ---

                public LinkTypeInstance() {
                    // The defaults give an Invalid link and empty string objects instead of null,
                    // so Equals and ToBinaryStream can run on a new instance before parsing fills
                    // it.
                    this.type = LinkTypes.Invalid;
                    this.adapterName = new Brimeto.Types.TStringW();
                    this.adapterDescription = new Brimeto.Types.TStringW();
                }

                /// <summary>
                /// Stores the arguments as given, without checks; neither string may be null,
                /// because Equals and ToBinaryStream call members on both.
                /// </summary>
                public LinkTypeInstance(LinkTypes type, Brimeto.Types.TStringW adapterName, Brimeto.Types.TStringW adapterDescription) {
                    this.type =  type;
                    this.adapterName =  adapterName;
                    this.adapterDescription =  adapterDescription;
                }

                public LinkTypes Type {
                    get {
                        return this.type; 
                    } 
                    set {
                        this.type = value;
                    } 
                } 

                public Brimeto.Types.TStringW AdapterName {
                    get {
                        return this.adapterName; 
                    } 
                    set {
                        this.adapterName = value;
                    } 
                } 

                public Brimeto.Types.TStringW AdapterDescription {
                    get {
                        return this.adapterDescription; 
                    } 
                    set {
                        this.adapterDescription = value;
                    } 
                } 

                /// <summary>
                /// Returns the class constant, so every instance has the same identifier whatever
                /// its content; the four records in this namespace use the distinct values 0xFF09
                /// to 0xFF0C.
                /// </summary>
                public override ushort Type_Id {
                    get {
                        return TypeId;
                    }
                }

                // --- FUNCTION OVERRIDES: ---

                public override int GetHashCode() {
                    // Returns zero for every instance; this always agrees with the content-based
                    // Equals, even after a property setter changes the fields.
                    return default(int);
                }

                public override bool Equals(Object obj) {
                    if (obj == null) {
                        return false;
                    }
                    // Only an object whose runtime type is exactly LinkTypeInstance is compared
                    // field by field; a derived type or any other object goes to the base
                    // comparison.
                    if (obj.GetType() == typeof(LinkTypeInstance)) {
                        LinkTypeInstance cs = (LinkTypeInstance)obj;
                        // Fields are checked in declaration order and the first mismatch returns
                        // false; the two strings are compared by TStringW's own Equals.
                        if ( !(this.type.Equals(cs.type))) {
                            return false;
                        } 
                        if ( !(this.adapterName.Equals(cs.adapterName))) {
                            return false;
                        } 
                        if ( !(this.adapterDescription.Equals(cs.adapterDescription))) {
                            return false;
                        } 
                        return true;
                    }
                    return base.Equals(obj);
                }

                /// <summary>
                /// Casting to object keeps the null checks from calling this operator again.
                /// Example: null == null is true, null == x is false, and x == null reaches Equals,
                /// which returns false for a null argument.
                /// </summary>
                public static Boolean operator == (LinkTypeInstance cs1, LinkTypeInstance cs2) {
                    if ( (object)cs1 == null &&  (object)cs2 == null) {
                        return true;
                    }
                    if ( (object)cs1 == null) {
                        return false;
                    }
                    return cs1.Equals(cs2);
                }

                public static Boolean operator != (LinkTypeInstance cs1, LinkTypeInstance cs2) {
                    return !(cs1 == cs2);
                }

                /// <summary>
                /// Writes the link type, then the adapter name, then the description;
                /// ParseBinaryStream reads in the same sequence.
                /// </summary>
                public override void ToBinaryStream(System.IO.BinaryWriter writer) {
                    try {
                        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<LinkTypes>(this.type, writer);
                        this.adapterName.ToBinaryStream(writer);
                        this.adapterDescription.ToBinaryStream(writer);
                    }
                    catch (Exception) {
                        throw;
                    }
                }

                public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
                    try {
                        // Reads the fields in the order ToBinaryStream writes them; the record is
                        // marked Complete only after all three reads succeed.
                        this.type = (LinkTypes)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<LinkTypes>(reader);
                        Brimeto.Types.Globals.UnPack(reader, out this.adapterName);
                        Brimeto.Types.Globals.UnPack(reader, out this.adapterDescription);
                        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
                    }
                    catch (Exception) {
                        // Marks the record Failed and rethrows; fields read before the failure
                        // keep their new values, so the instance can hold a mix of old and new
                        // data.
                        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                        throw;
                    }
                }
            }

            /// <summary>a data type to pass the link status to the mmi</summary>
            [Brimeto.Types.Data()]
            internal class LinkTypeWrap : Brimeto.Types.Devices.DeviceValueType {
                // --- CLASS CONSTANTS: ---

                /// <summary>Forced Type ID</summary>
                public const ushort TypeId = 0xFF09; // 0xFF09 = 65289

                // --- DATA FIELDS: ---

                private LinkTypes type;

                // --- PROPERTIES: ---

                public LinkTypeWrap() {
                    // The default is an Invalid link, so an unparsed record never looks like a
                    // real link type.
                    this.type = LinkTypes.Invalid;
                }

                public LinkTypeWrap(LinkTypes type) {
                    this.type =  type;
                }

                public LinkTypes Type {
                    get {
                        return this.type; 
                    } 
                    set {
                        this.type = value;
                    } 
                } 

                /// <summary>
                /// Uses 0xFF09, which sets this record apart from LinkTypeInstance even though both
                /// carry a LinkTypes value.
                /// </summary>
                public override ushort Type_Id {
                    get {
                        return TypeId;
                    }
                }

                // --- FUNCTION OVERRIDES: ---

                public override int GetHashCode() {
                    // Zero for every instance, which keeps it consistent with Equals.
                    return default(int);
                }

                public override bool Equals(Object obj) {
                    if (obj == null) {
                        return false;
                    }
                    // Compares only the link type when the runtime type is exactly LinkTypeWrap;
                    // any other object goes to the base comparison.
                    if (obj.GetType() == typeof(LinkTypeWrap)) {
                        LinkTypeWrap cs = (LinkTypeWrap)obj;
                        if ( !(this.type.Equals(cs.type))) {
                            return false;
                        } 
                        return true;
                    }
                    return base.Equals(obj);
                }

                /// <summary>
                /// Same null handling as the other records: two nulls are equal, a null left side
                /// is unequal, and otherwise Equals decides.
                /// </summary>
                public static Boolean operator == (LinkTypeWrap cs1, LinkTypeWrap cs2) {
                    if ( (object)cs1 == null &&  (object)cs2 == null) {
                        return true;
                    }
                    if ( (object)cs1 == null) {
                        return false;
                    }
                    return cs1.Equals(cs2);
                }

                public static Boolean operator != (LinkTypeWrap cs1, LinkTypeWrap cs2) {
                    return !(cs1 == cs2);
                }

                /// <summary>
                /// Only the enum is written, in whatever encoding WriteEnum uses.
                /// </summary>
                public override void ToBinaryStream(System.IO.BinaryWriter writer) {
                    try {
                        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<LinkTypes>(this.type, writer);
                    }
                    catch (Exception) {
                        throw;
                    }
                }

                public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
                    try {
                        // Reads the single enum written by ToBinaryStream; Parsed becomes Complete
                        // only if that read succeeds.
                        this.type = (LinkTypes)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<LinkTypes>(reader);
                        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
                    }
                    catch (Exception) {
                        // On failure the record is marked Failed before the exception goes on to
                        // the caller.
                        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                        throw;
                    }
                }
            }

            /// <summary>a data type to prgram the LED pattern per link type</summary>
            [Brimeto.Types.Data()]
            internal class RadioLedPattern : Brimeto.Types.Devices.DeviceValueType {
                // --- CLASS CONSTANTS: ---

                /// <summary>Forced Type ID</summary>
                public const ushort TypeId = 0xFF0B; // 0xFF0B = 65291

                // --- DATA FIELDS: ---

                private StateId state;

                /// <summary>
                /// Link type that this pattern applies to; it is written second, after the state.
                /// </summary>
                private LinkTypes radio;

                /// <summary>
                /// Sequence of LedCycleDuty entries for this state and link; the TArray holds the
                /// list and writes and reads itself on the stream.
                /// </summary>
                private Brimeto.Types.TArray<LedCycleDuty> pattern;

                // --- PROPERTIES: ---

                public RadioLedPattern() {
                    // Defaults are no state, an Invalid link and an empty pattern, so every field
                    // is non-null before parsing.
                    this.state = StateId.None;
                    this.radio = LinkTypes.Invalid;
                    this.pattern = new Brimeto.Types.TArray<LedCycleDuty>();
                }

                /// <summary>
                /// Stores the pattern reference as given; it must not be null, because Equals and
                /// ToBinaryStream call members on it.
                /// </summary>
                public RadioLedPattern(StateId state, LinkTypes radio, Brimeto.Types.TArray<LedCycleDuty> pattern) {
                    this.state =  state;
                    this.radio =  radio;
                    this.pattern =  pattern;
                }

                public StateId State {
                    get {
                        return this.state; 
                    } 
                    set {
                        this.state = value;
                    } 
                } 

                public LinkTypes Radio {
                    get {
                        return this.radio; 
                    } 
                    set {
                        this.radio = value;
                    } 
                } 

                /// <summary>
                /// Converts between the TArray field and a plain array in both directions, using
                /// the conversions TArray defines.
                /// </summary>
                public LedCycleDuty[] Pattern {
                    get {
                        return (LedCycleDuty[])this.pattern; 
                    } 
                    set {
                        this.pattern = (Brimeto.Types.TArray<LedCycleDuty>)value;
                    } 
                } 

                public override ushort Type_Id {
                    get {
                        return TypeId;
                    }
                }

                // --- FUNCTION OVERRIDES: ---

                public override int GetHashCode() {
                    // Zero for every instance, consistent with the field-by-field Equals.
                    return default(int);
                }

                public override bool Equals(Object obj) {
                    if (obj == null) {
                        return false;
                    }
                    if (obj.GetType() == typeof(RadioLedPattern)) {
                        RadioLedPattern cs = (RadioLedPattern)obj;
                        // Compares state, then link, then pattern; the pattern comparison relies
                        // on TArray's own Equals.
                        if ( !(this.state.Equals(cs.state))) {
                            return false;
                        } 
                        if ( !(this.radio.Equals(cs.radio))) {
                            return false;
                        } 
                        if ( !(this.pattern.Equals(cs.pattern))) {
                            return false;
                        } 
                        return true;
                    }
                    return base.Equals(obj);
                }

                /// <summary>
                /// Two nulls are equal, a null left side is unequal, and a null right side reaches
                /// Equals, which returns false.
                /// </summary>
                public static Boolean operator == (RadioLedPattern cs1, RadioLedPattern cs2) {
                    if ( (object)cs1 == null &&  (object)cs2 == null) {
                        return true;
                    }
                    if ( (object)cs1 == null) {
                        return false;
                    }
                    return cs1.Equals(cs2);
                }

                public static Boolean operator != (RadioLedPattern cs1, RadioLedPattern cs2) {
                    return !(cs1 == cs2);
                }

                /// <summary>
                /// Writes the state, then the link, then the pattern; ParseBinaryStream reads in
                /// this exact order.
                /// </summary>
                public override void ToBinaryStream(System.IO.BinaryWriter writer) {
                    try {
                        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<StateId>(this.state, writer);
                        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<LinkTypes>(this.radio, writer);
                        this.pattern.ToBinaryStream(writer);
                    }
                    catch (Exception) {
                        throw;
                    }
                }

                public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
                    try {
                        // Each enum read uses the type written at the same position; for example,
                        // reading the link before the state would swap the two values.
                        this.state = (StateId)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<StateId>(reader);
                        this.radio = (LinkTypes)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<LinkTypes>(reader);
                        // UnPack replaces the pattern field with the array read from the stream.
                        Brimeto.Types.Globals.UnPack(reader, out this.pattern);
                        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
                    }
                    catch (Exception) {
                        // The record is marked Failed and the exception is rethrown; a state or
                        // link already read stays in the fields.
                        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                        throw;
                    }
                }
            }

            /// <summary>a data type to program the status led patterns</summary>
            [Brimeto.Types.Data()]
            internal class LedPatternPair : Brimeto.Types.Devices.DeviceValueType {
                // --- CLASS CONSTANTS: ---

                /// <summary>Forced Type ID</summary>
                public const ushort TypeId = 0xFF0C; // 0xFF0C = 65292

                // --- DATA FIELDS: ---

                private LedPatternType type;

                /// <summary>
                /// LED duty entries for the status pattern named by the type field; the array is
                /// written after that type.
                /// </summary>
                private Brimeto.Types.TArray<LedCycleDuty> pattern;

                // --- PROPERTIES: ---

                public LedPatternPair() {
                    // Defaults are no pattern type and an empty array, so the record can be
                    // compared or written before it is parsed.
                    this.type = LedPatternType.None;
                    this.pattern = new Brimeto.Types.TArray<LedCycleDuty>();
                }

                /// <summary>
                /// Keeps the given array reference; a null pattern would make Equals and
                /// ToBinaryStream throw.
                /// </summary>
                public LedPatternPair(LedPatternType type, Brimeto.Types.TArray<LedCycleDuty> pattern) {
                    this.type =  type;
                    this.pattern =  pattern;
                }

                public LedPatternType Type {
                    get {
                        return this.type; 
                    } 
                    set {
                        this.type = value;
                    } 
                } 

                /// <summary>
                /// Gives and takes a plain array, converted through the conversions TArray defines.
                /// </summary>
                public LedCycleDuty[] Pattern {
                    get {
                        return (LedCycleDuty[])this.pattern; 
                    } 
                    set {
                        this.pattern = (Brimeto.Types.TArray<LedCycleDuty>)value;
                    } 
                } 

                /// <summary>
                /// Uses 0xFF0C, the last of the four identifiers in this namespace.
                /// </summary>
                public override ushort Type_Id {
                    get {
                        return TypeId;
                    }
                }

                // --- FUNCTION OVERRIDES: ---

                public override int GetHashCode() {
                    // Zero for every instance, in step with the content-based Equals.
                    return default(int);
                }

                public override bool Equals(Object obj) {
                    if (obj == null) {
                        return false;
                    }
                    // Matches only an exact LedPatternPair, then compares the pattern type and the
                    // array in that order.
                    if (obj.GetType() == typeof(LedPatternPair)) {
                        LedPatternPair cs = (LedPatternPair)obj;
                        if ( !(this.type.Equals(cs.type))) {
                            return false;
                        } 
                        if ( !(this.pattern.Equals(cs.pattern))) {
                            return false;
                        } 
                        return true;
                    }
                    return base.Equals(obj);
                }

                /// <summary>
                /// Null handling is the same as in the other records: both null is true, a null
                /// left side is false, and otherwise Equals decides.
                /// </summary>
                public static Boolean operator == (LedPatternPair cs1, LedPatternPair cs2) {
                    if ( (object)cs1 == null &&  (object)cs2 == null) {
                        return true;
                    }
                    if ( (object)cs1 == null) {
                        return false;
                    }
                    return cs1.Equals(cs2);
                }

                public static Boolean operator != (LedPatternPair cs1, LedPatternPair cs2) {
                    return !(cs1 == cs2);
                }

                /// <summary>
                /// The pattern type is written before the array, matching the order that
                /// ParseBinaryStream reads.
                /// </summary>
                public override void ToBinaryStream(System.IO.BinaryWriter writer) {
                    try {
                        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<LedPatternType>(this.type, writer);
                        this.pattern.ToBinaryStream(writer);
                    }
                    catch (Exception) {
                        throw;
                    }
                }

                public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
                    try {
                        // The type is read first, because it was written first.
                        this.type = (LedPatternType)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<LedPatternType>(reader);
                        // UnPack fills the pattern from the stream; the record is marked Complete
                        // only after this read returns.
                        Brimeto.Types.Globals.UnPack(reader, out this.pattern);
                        this.Parsed = Brimeto.Types.ParsedStatus.Complete;
                    }
                    catch (Exception) {
                        // Marks the record Failed and rethrows; a type already read stays in place
                        // even though the pattern read failed.
                        this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                        throw;
                    }
                }
            }
        }
    }
}
