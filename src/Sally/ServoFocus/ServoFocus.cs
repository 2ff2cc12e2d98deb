/*
 * Holds seven servo focus records, each a VariableType subclass that pairs a constant variable id,
 * a category and interface 22 with one or more typed fields. Outgoing data goes through
 * ToBinaryStream, which hands each field to its own ToBinaryStream in declaration order. Incoming
 * data goes through ParseBinaryStream, which pulls the same fields back with Globals.UnPack in the
 * same order and then records the outcome in Parsed. The record itself puts no marker between
 * fields, so both methods of a record must list the same fields in the same order, or every later
 * value shifts on a round trip. Equality is field by field and applies only to the exact same
 * runtime type, and the records share no state with each other.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.IO;

namespace Brimeto.Sally.ServoFocus
{
    #region Var_LastServoFocusPos

    /// <summary>
    ///1.1	Var_LastServoFocusPos<br/>
    /// The time stamped position of the Servo Focus Ring from the last Total Station Face
    /// the Servo Focus Deviceserviced.  Valid after INITIALIZE_PARAMETER is complete.
    /// </summary>
    [Variable]
    class Var_LastServoFocusPos : VariableType
    {
        /// <summary>
        /// This is the record's only field and its whole payload. Serialising writes one TS16 and
        /// parsing reads one TS16 back into this same field.
        /// </summary>
        private TS16 value;

        /// <summary>
        /// Variable_Id returns this value. Each record in this file has its own id, running from
        /// 5633 to 5639 in file order.
        /// </summary>
        public const ushort VariableId = 5633;

        /// <summary>
        /// Initializes a Var_LastServoFocusPos with default value.
        /// </summary>
        public Var_LastServoFocusPos()
        {
            // Starts the field at zero so that a record built without arguments still has a value
            // for ToBinaryStream and Equals to use.
            value = new TS16(0);
        }

        /// <summary>
        /// Initializes an Var_LastServoFocusPos with a designated value.
        /// </summary>
        /// <param name="value">
        /// An <see cref="TS16"/> that designates the initial value of the <see cref="VariableType"/>
        /// </param>
        public Var_LastServoFocusPos(TS16 value)
        {
            // Stores the given TS16 as it is, with no range check. A later ParseBinaryStream
            // replaces it.
            this.value = value;
        }

        /// <summary>
        /// Accessor method for member: value.<br/>
        /// Can be used to get and set the value of the member.
        /// </summary>
        public TS16 Value { get { return this.value; } set { this.value = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // Returns the public constant, so the id can be read from the type itself or from any
            // instance and always gives the same number.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // This record and Var_UserAutoFocusCalibration are the two records here in the
            // UserData category. Four others use Generic, and the hysteresis record uses
            // TransformationParameters.
            get { return (ushort)VariableCategory.UserData; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Every record in this file returns interface 22, so the variable id is the only one
            // of these three values that tells them apart.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns the same constant for every instance, whatever the field holds, so the hash
            // stays consistent with Equals even after Value is changed.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // obj is typed object here, so this is a plain reference check, and a null argument is
            // never equal.
            if (null == obj) { return false; }

            // Matches the exact runtime type only, so an instance of a type derived from this one
            // skips the field comparison and falls through to the base comparison.
            if (obj.GetType() == typeof(Var_LastServoFocusPos))
            {
                Var_LastServoFocusPos value = (Var_LastServoFocusPos)obj;

                // Equality rests only on TS16's own Equals. Parsed is not compared, so a freshly
                // built record and a parsed one with the same position are equal.
                if (!this.value.Equals(value.value)) { return false; }
                
                return true;
            }

            // Any other type is handed to the VariableType comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_LastServoFocusPos"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_LastServoFocusPos"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(Var_LastServoFocusPos a, Var_LastServoFocusPos b)
        {
            if (null == a && null == b) { return true; }

            if (null == a) { return false; }

            // For a non-null left operand the result is exactly what Equals returns, so == and
            // Equals always agree.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_LastServoFocusPos"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_LastServoFocusPos"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(Var_LastServoFocusPos a, Var_LastServoFocusPos b)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(a == b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes only the position and leaves the byte layout to TS16. On an exception the
            // bare throw passes it up with its stack trace intact, and nothing already written to
            // the writer is undone.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                value.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Unpacks one TS16 straight into the field through the out argument. The amount taken
            // from the reader is whatever Globals.UnPack consumes for that type.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out value);
                // Complete is set only after the unpack has returned, so a Complete status means
                // the field now holds stream data.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // Parsed is set to Failed before rethrowing, so a caller that catches the
                // exception can still see from the record that the parse did not finish.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

    #region Var_FocusOffset

    /// <summary>
    /// 1.2	Var_FocusOffset<br/>
    /// Offset between focus curve and positioning of the  focus ring. The offset is used 
    /// to add the focus position observed at face 1 to the focus position when positioning on face 2.
    /// </summary>
    [Variable]
    class Var_FocusOffset : VariableType
    {
        /// <summary>
        /// A TU16 is the single value this record carries, while the position and hysteresis
        /// records carry a TS16.
        /// </summary>
        private TU16 steps;

        /// <summary>
        /// Exposed through Variable_Id. This is the second id in the run this file uses.
        /// </summary>
        public const ushort VariableId = 5634;

        /// <summary>
        /// Initializes a Var_FocusOffset with default value.
        /// </summary>
        public Var_FocusOffset()
        {
            // The other single-value records start at zero, but this one starts at 170 when built
            // without arguments. That value is what ToBinaryStream writes if Steps is never set.
            steps = new TU16(170);
        }

        /// <summary>
        /// Initializes an Var_FocusOffset with a designated value.
        /// </summary>
        /// <param name="steps">
        /// An <see cref="TU16"/> that designates the initial value of the <see cref="VariableType"/>
        /// </param>
        public Var_FocusOffset(TU16 steps)
        {
            // Keeps the caller's TU16 unchanged. No bound on the number of steps is enforced
            // anywhere in this record.
            this.steps = steps;
        }

        /// <summary>
        /// Accessor method for member: steps.<br/>
        /// Can be used to get and set the value of the member.
        /// </summary>
        public TU16 Steps { get { return this.steps; } set { this.steps = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // Reports the class constant, so the id stays the same whether it is read through the
            // type or through an instance.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // Generic category, shared with the two curve coefficient records and the observation
            // record.
            get { return (ushort)VariableCategory.Generic; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 22, the same as every other record in this file.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash never depends on Steps, so changing the offset after the record is put in a
            // hashed collection does not move it there.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument is rejected before any cast is tried.
            if (null == obj) { return false; }

            // Only an object of exactly this type is compared by its steps.
            if (obj.GetType() == typeof(Var_FocusOffset))
            {
                Var_FocusOffset value = (Var_FocusOffset)obj;

                // Compares through TU16's own Equals. The steps value is the only state that
                // decides equality.
                if (!this.steps.Equals(value.steps)) { return false; }
                
                return true;
            }

            // Objects of other types get the VariableType comparison instead.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_FocusOffset"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_FocusOffset"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(Var_FocusOffset a, Var_FocusOffset b)
        {
            if (null == a && null == b) { return true; }

            if (null == a) { return false; }

            // A non-null left side always defers to Equals, which returns false for a null right
            // side.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_FocusOffset"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_FocusOffset"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(Var_FocusOffset a, Var_FocusOffset b)
        {
            // Negates the == result, so != follows the same field comparison.
            return !(a == b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes the single TU16 and rethrows any writer failure unchanged. Bytes already sent
            // to the writer before the failure stay there.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                steps.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Reads one TU16 into steps. If the read throws, Parsed is set to Failed and the
            // exception is passed up.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out steps);
                // Marks the record Complete only after steps has been replaced by the unpacked
                // value.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // Rethrows after setting Parsed to Failed, so the failure and the status are both
                // visible to the caller.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

    #region OVar_FocusCurveAdaption

    /// <summary>
    /// 1.3	OVar_FocusCurveAdaption<br/>
    /// Coefficients of the current Sally instrument focus/focus model which are empirically derived using default alignment parameters during calibration. 
    /// This output variable will only be available in the AUTOFOCUS calibration mode.<br/>
    /// focus position = c<sub>0</sub>+ c<sub>1</sub>&nbsp;*&nbsp;|sin(<span style="font-size: x-large;">&beta;</span>)| +&nbsp;c<sub>2</sub>&nbsp;*&nbsp;sin<sup>&nbsp;2</sup>&nbsp;(<span style="font-size: x-large;">&beta;</span>)
    /// </summary>
    [Variable]
    class OVar_FocusCurveAdaption : VariableType
    {
        /// <summary>
        /// Constant term of the three-term model given in the summary. This record only carries the
        /// coefficients and never evaluates the formula.
        /// </summary>
        private TD64 c0;

        /// <summary>
        /// Coefficient of the absolute sine term in that model, written second on the wire.
        /// </summary>
        private TD64 c1;

        /// <summary>
        /// Coefficient of the squared sine term, written last.
        /// </summary>
        private TD64 c2;

        /// <summary>
        /// This id differs from Var_FocusCurveAdaption's, although both name fields c0 to c2. This
        /// record carries three values and the other carries five, so the id is what identifies the
        /// layout.
        /// </summary>
        public const ushort VariableId = 5635;

        /// <summary>
        /// Initializes a OVar_FocusCurveAdaption with default value.
        /// </summary>
        public OVar_FocusCurveAdaption()
        {
            // All three coefficients start from TD64's parameterless constructor.
            // Var_UserAutoFocusCalibration instead passes 0.0 explicitly.
            c0 = new TD64();
            c1 = new TD64();
            c2 = new TD64();
        }

        /// <summary>
        /// Initializes an OVar_FocusCurveAdaption with a designated value.
        /// </summary>
        /// <param name="c0">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c0"/>
        /// </param>
        /// <param name="c1">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c1"/>
        /// </param>
        /// <param name="c2">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c2"/>
        /// </param>
        public OVar_FocusCurveAdaption(
            TD64 c0, 
            TD64 c1,
            TD64 c2)
        {
            // Assigns in parameter order. The constructor's argument order c0, c1, c2 is also the
            // order in which the values are written and read.
            this.c0 = c0;
            this.c1 = c1;
            this.c2 = c2;
        }

        /// <summary>
        /// Accessor method for member: c0.<br/>
        /// Can be used to get and set the value of member: c0.
        /// </summary>
        public TD64 C0 { get { return this.c0; } set { this.c0 = value; } }

        /// <summary>
        /// Accessor method for member: c1.<br/>
        /// Can be used to get and set the value of member: c1.
        /// </summary>
        public TD64 C1 { get { return this.c1; } set { this.c1 = value; } }

        /// <summary>
        /// Accessor method for member: c2.<br/>
        /// Can be used to get and set the value of member: c2.
        /// </summary>
        public TD64 C2 { get { return this.c2; } set { this.c2 = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // Returns the class constant for this three-coefficient layout.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // Generic category, like the four-term Var_FocusCurveAdaption.
            get { return (ushort)VariableCategory.Generic; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 22, as for all records in this file.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // Gives the same hash for every coefficient set, so it never conflicts with the
            // field-based Equals.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument cannot match and is answered before any cast.
            if (null == obj)
            {
                return false;
            }

            // Requires exactly this runtime type. A Var_FocusCurveAdaption with the same c0 to c2
            // values is a different type, so it is not compared field by field.
            if (obj.GetType() == typeof(OVar_FocusCurveAdaption))
            {
                OVar_FocusCurveAdaption value = (OVar_FocusCurveAdaption) obj;
                
                // Coefficients are compared in wire order, and the first mismatch returns false.
                // If c0 differs, c1 and c2 are never examined.
                if (!this.c0.Equals(value.c0))
                {
                    return false;
                }

                // Reached only when c0 matched.
                if (!this.c1.Equals(value.c1))
                {
                    return false;
                }

                // Last coefficient check. Reaching it means c0 and c1 already matched.
                if (!this.c2.Equals(value.c2))
                {
                    return false;
                }
                
                // Returns true only when all three coefficients are equal by TD64's Equals.
                return true;
            }

            // Any other type gets the VariableType comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="OVar_FocusCurveAdaption"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="OVar_FocusCurveAdaption"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(OVar_FocusCurveAdaption a, OVar_FocusCurveAdaption b)
        {
            if (null == a && null == b)
            {
                return true;
            }

            if (null == a)
            {
                return false;
            }

            // A non-null left operand defers to Equals, so == compares all three coefficients.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="OVar_FocusCurveAdaption"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="OVar_FocusCurveAdaption"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(OVar_FocusCurveAdaption a, OVar_FocusCurveAdaption b)
        {
            // Inverts ==, so any single differing coefficient makes this true.
            return !(a==b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes c0, c1 and c2 in that order. ParseBinaryStream reads them back in the same
            // order, so swapping two writes here without swapping the reads would exchange those
            // coefficients on a round trip.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                c0.ToBinaryStream(writer);
                // Follows c0 directly, with nothing written between them by this record.
                c1.ToBinaryStream(writer);
                // Last value of the payload. Nothing else follows from this record.
                c2.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Reads the three coefficients one after another into their fields. An exception from
            // any read sets Parsed to Failed and is rethrown.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out c0);
                // If this read throws, c0 already holds stream data while c1 and c2 keep their
                // earlier values.
                Globals.UnPack(reader, out c1);
                // If this read throws, c0 and c1 already hold stream data while c2 keeps its
                // earlier value.
                Globals.UnPack(reader, out c2);
                // Complete is set only after all three coefficients have been replaced.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // Passes the exception up after setting Parsed to Failed, leaving any coefficients
                // already read in place.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

    #region Var_FocusCurveObservations

    /// <summary>
    /// 1.4	Var_FocusCurveObservations<br/>
    /// Collection of focus observations obtained from the current Sally instrument during calibration.<br/>
    /// This output variable will only be available in the AUTOFOCUS calibration mode.<br/>
    /// </summary>
    [Variable]
    class Var_FocusCurveObservations : VariableType
    {
        /// <summary>
        /// The whole payload is this one array. How its length and elements are framed is left to
        /// TArray's ToBinaryStream and to Globals.UnPack.
        /// </summary>
        private TArray<Observation> observations;

        /// <summary>
        /// Returned by Variable_Id. This is the fourth id in the run used here.
        /// </summary>
        public const ushort VariableId = 5636;

        /// <summary>
        /// Initializes a Var_FocusCurveObservations with default value.
        /// </summary>
        public Var_FocusCurveObservations()
        {
            // Starts as an array built by TArray's parameterless constructor, so ToBinaryStream
            // and Equals have an array to work on before any parse.
            observations = new TArray<Observation>();
        }

        /// <summary>
        /// Initializes an Var_FocusCurveObservations with a designated value.
        /// </summary>
        /// <param name="observations">
        /// An <see cref="TArray"/> that designates the initial value of the <see cref="VariableType"/>
        /// </param>
        public Var_FocusCurveObservations(TArray<Observation> observations)
        {
            // Assigns the given array directly. No copy is made in this constructor.
            this.observations = observations;
        }

        /// <summary>
        /// Accessor method for member: observations.<br/>
        /// Can be used to get and set the value of member: observations.
        /// </summary>
        public Observation[] Observations { get { return (Observation[])this.observations; } set { this.observations = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // Same constant as the public VariableId field.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // Generic category, like both curve coefficient records.
            get { return (ushort)VariableCategory.Generic; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 22, shared with every record here.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns a constant and never touches the array, so the hash costs nothing however
            // many observations are held.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // Rejects null before the type test.
            if (null == obj) { return false; }

            // Only an exact Var_FocusCurveObservations is compared by its contents.
            if (obj.GetType() == typeof(Var_FocusCurveObservations))
            {
                Var_FocusCurveObservations value = (Var_FocusCurveObservations)obj;

                // Compares the two arrays through TArray's own Equals. Whether that check is
                // element by element or by identity is decided by TArray, not by this record.
                if (!this.observations.Equals(value.observations)) { return false; }
                
                return true;
            }

            // Other types go to the VariableType comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_FocusCurveObservations"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_FocusCurveObservations"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(Var_FocusCurveObservations a, Var_FocusCurveObservations b)
        {
            if (null == a && null == b) { return true; }

            if (null == a) { return false; }

            // Defers to Equals for a non-null left side, so the array comparison above decides the
            // result.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_FocusCurveObservations"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_FocusCurveObservations"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(Var_FocusCurveObservations a, Var_FocusCurveObservations b)
        {
            // Negation of ==, so the result also depends on TArray's Equals.
            return !(a == b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Serialises the array in a single call. Both the element count and the element layout
            // come from TArray.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                observations.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Replaces the array with the one Globals.UnPack reads from the stream. On failure
            // Parsed becomes Failed and the exception is rethrown.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out observations);
                // Complete is set only once the new array has been assigned.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // Rethrows after marking the parse Failed.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

    #region Var_FocusCurveAdaption

    /// <summary>
    /// 1.5	Var_FocusCurveAdaption<br/>
    /// Coefficients of the current Sally instrument focus/focus model which are empirically derived using default alignment parameters during calibration. <br/>
    /// This output variable will only be available in the AUTOFOCUS calibration mode.<br/>
    /// focus position = <br/>
    /// c<sub>0</sub>+ c<sub>1</sub>&nbsp;*&nbsp;|sin(<span style="font-size: x-large;">&beta;</span>)| + c<sub>2</sub>&nbsp;*&nbsp;sin<sup>&nbsp;2</sup>&nbsp;(<span style="font-size: x-large;">&beta;</span>) + c<sub>3</sub>&nbsp;*&nbsp;cos<sup>&nbsp;2</sup>&nbsp;(<span style="font-size: x-large;">&beta;</span>)
    /// </summary>
    [Variable]
    class Var_FocusCurveAdaption : VariableType
    {
        /// <summary>
        /// Constant term of the four-term model in the summary, which adds a squared cosine term to
        /// the three-term model of OVar_FocusCurveAdaption.
        /// </summary>
        private TD64 c0;

        /// <summary>
        /// Coefficient of the absolute sine term, second in the payload.
        /// </summary>
        private TD64 c1;

        /// <summary>
        /// Coefficient of the squared sine term, third in the payload.
        /// </summary>
        private TD64 c2;

        /// <summary>
        /// Coefficient of the squared cosine term. This is the term this record has and
        /// OVar_FocusCurveAdaption does not.
        /// </summary>
        private TD64 c3;

        /// <summary>
        /// Not a model coefficient. It travels as the fifth and last value and counts in Equals
        /// just like the coefficients.
        /// </summary>
        private TD64 fittingError;

        /// <summary>
        /// Returned by Variable_Id. It differs from the three-coefficient record's id, and that
        /// difference is what separates the five-value layout from the three-value one.
        /// </summary>
        public const ushort VariableId = 5637;

        /// <summary>
        /// Initializes a Var_FocusCurveAdaption with default value.
        /// </summary>
        public Var_FocusCurveAdaption()
        {
            // All five values, including the fitting error, start from TD64's parameterless
            // constructor.
            c0 = new TD64();
            c1 = new TD64();
            c2 = new TD64();
            c3 = new TD64();
            fittingError = new TD64();
        }

        /// <summary>
        /// Initializes an Var_FocusCurveAdaption with a designated value.
        /// </summary>
        /// <param name="c0">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c0"/>
        /// </param>
        /// <param name="c1">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c1"/>
        /// </param>
        /// <param name="c2">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c2"/>
        /// </param>
        /// <param name="c3">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="c3"/>
        /// </param>
        /// <param name="fittingError">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="fittingError"/>
        /// </param>
        public Var_FocusCurveAdaption(
            TD64 c0, 
            TD64 c1,
            TD64 c2,
            TD64 c3,
            TD64 fittingError)
        {
            // The four coefficients are assigned in the same order as their parameters and their
            // wire positions.
            this.c0 = c0;
            this.c1 = c1;
            this.c2 = c2;
            this.c3 = c3;
            // The fitting error is stored last, matching its place at the end of the payload.
            this.fittingError = fittingError;
        }

        /// <summary>
        /// Accessor method for member: c0.<br/>
        /// Can be used to get and set the value of member: c0.
        /// </summary>
        public TD64 C0 { get { return this.c0; } set { this.c0 = value; } }

        /// <summary>
        /// Accessor method for member: c1.<br/>
        /// Can be used to get and set the value of member: c1.
        /// </summary>
        public TD64 C1 { get { return this.c1; } set { this.c1 = value; } }

        /// <summary>
        /// Accessor method for member: c2.<br/>
        /// Can be used to get and set the value of member: c2.
        /// </summary>
        public TD64 C2 { get { return this.c2; } set { this.c2 = value; } }

        /// <summary>
        /// Accessor method for member: c3.<br/>
        /// Can be used to get and set the value of member: c3.
        /// </summary>
        public TD64 C3 { get { return this.c3; } set { this.c3 = value; } }

        /// <summary>
        /// Accessor method for member: fittingError.<br/>
        /// Can be used to get and set the value of member: fittingError.
        /// </summary>
        public TD64 FittingError { get { return this.fittingError; } set { this.fittingError = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // Returns the class constant for the five-value layout.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // Generic category, like OVar_FocusCurveAdaption.
            get { return (ushort)VariableCategory.Generic; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 22, as for every record here.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // A constant hash, independent of all five values.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal.
            if (null == obj)
            {
                return false;
            }

            // Requires exactly this runtime type. An OVar_FocusCurveAdaption never matches, even
            // with identical c0 to c2.
            if (obj.GetType() == typeof(Var_FocusCurveAdaption))
            {
                Var_FocusCurveAdaption value = (Var_FocusCurveAdaption) obj;
                
                // Values are compared in wire order, and the first difference returns false
                // without looking at the rest.
                if (!this.c0.Equals(value.c0))
                {
                    return false;
                }

                // Runs only when c0 matched.
                if (!this.c1.Equals(value.c1))
                {
                    return false;
                }

                // Runs only when c0 and c1 matched.
                if (!this.c2.Equals(value.c2))
                {
                    return false;
                }

                // The cosine coefficient is checked after the three sine-model coefficients.
                if (!this.c3.Equals(value.c3))
                {
                    return false;
                }

                // The fitting error is compared as strictly as the coefficients. Two fits with the
                // same curve but a different reported error are not equal.
                if (!this.fittingError.Equals(value.fittingError))
                {
                    return false;
                }
                
                // True only when all five values match.
                return true;
            }

            // Any other type gets the VariableType comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_FocusCurveAdaption"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_FocusCurveAdaption"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(Var_FocusCurveAdaption a, Var_FocusCurveAdaption b)
        {
            if (null == a && null == b)
            {
                return true;
            }

            if (null == a)
            {
                return false;
            }

            // A non-null left operand defers to Equals, so all five values take part.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_FocusCurveAdaption"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_FocusCurveAdaption"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(Var_FocusCurveAdaption a, Var_FocusCurveAdaption b)
        {
            // True whenever any of the five values differs, or when == is false for any other
            // reason.
            return !(a==b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes c0, c1, c2, c3 and then fittingError. ParseBinaryStream reads the same five
            // in the same order, so both lists must change together.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                c0.ToBinaryStream(writer);
                // Written directly after c0.
                c1.ToBinaryStream(writer);
                // Third value in the stream.
                c2.ToBinaryStream(writer);
                // Fourth value. The three-coefficient record has nothing at this position.
                c3.ToBinaryStream(writer);
                // The fitting error goes last, after all four coefficients, and ParseBinaryStream
                // reads it last as well.
                fittingError.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Reads the five values in wire order into their fields. Any failure sets Parsed to
            // Failed and rethrows.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out c0);
                // If this read throws, c0 already holds stream data and the other four keep their
                // old values.
                Globals.UnPack(reader, out c1);
                // Failing here leaves c0 and c1 updated and c2, c3 and fittingError unchanged.
                Globals.UnPack(reader, out c2);
                // Failing here leaves the three sine-model coefficients updated and c3 and
                // fittingError unchanged.
                Globals.UnPack(reader, out c3);
                // This is the last read. If it fails, all four coefficients already hold stream
                // data while fittingError keeps its old value.
                Globals.UnPack(reader, out fittingError);
                // Complete is set only after all five values have been replaced.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // Rethrows after marking the parse Failed, leaving any values already read in
                // place.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

    #region Var_PositioningHysteresis

    /// <summary>
    /// 1.6	Var_PositioningHysteresis<br/>
    /// Defines how many motor steps of the focus ring precedes the target position.
    /// </summary>
    [Variable]
    class Var_PositioningHysteresis : VariableType
    {
        /// <summary>
        /// The pass-by step count is the only payload. It is a TS16, the same type as the position
        /// in Var_LastServoFocusPos.
        /// </summary>
        private TS16 passbySteps;

        /// <summary>
        /// Returned by Variable_Id. This is the sixth id in the run used by this file.
        /// </summary>
        public const ushort VariableId = 5638;

        /// <summary>
        /// Initializes a Var_PositioningHysteresis with default value.
        /// </summary>
        public Var_PositioningHysteresis()
        {
            // Defaults to zero steps, unlike Var_FocusOffset, which defaults to 170.
            passbySteps = new TS16(0);
        }

        /// <summary>
        /// Initializes an Var_PositioningHysteresis with a designated value.
        /// </summary>
        /// <param name="passbySteps">
        /// An <see cref="TS16"/> that designates the initial value of the <see cref="VariableType"/>
        /// </param>
        public Var_PositioningHysteresis(TS16 passbySteps)
        {
            // Stores the caller's TS16 without any bound check.
            this.passbySteps = passbySteps;
        }

        /// <summary>
        /// Accessor method for member: passbySteps.<br/>
        /// Can be used to get and set the value of member: passbySteps.
        /// </summary>
        public TS16 PassbySteps { get { return this.passbySteps; } set { this.passbySteps = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // The same constant as VariableId.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // The only record in this file placed in the TransformationParameters category.
            get { return (ushort)VariableCategory.TransformationParameters; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 22, like the rest of the file.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns a constant that ignores the step count.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // Null is never equal.
            if (null == obj) { return false; }

            // Only the exact type is compared by its pass-by steps.
            if (obj.GetType() == typeof(Var_PositioningHysteresis))
            {
                Var_PositioningHysteresis value = (Var_PositioningHysteresis)obj;

                // The step count alone decides equality, through TS16's Equals.
                if (!this.passbySteps.Equals(value.passbySteps)) { return false; }
                
                return true;
            }

            // Other types get the VariableType comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_PositioningHysteresis"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_PositioningHysteresis"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(Var_PositioningHysteresis a, Var_PositioningHysteresis b)
        {
            if (null == a && null == b) { return true; }

            if (null == a) { return false; }

            // A non-null left side defers to Equals, so == compares the pass-by steps.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_PositioningHysteresis"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_PositioningHysteresis"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(Var_PositioningHysteresis a, Var_PositioningHysteresis b)
        {
            // Negation of ==.
            return !(a == b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes the single TS16 and rethrows any failure unchanged.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                passbySteps.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Unpacks one TS16 into passbySteps, and on any exception marks the parse Failed and
            // rethrows.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out passbySteps);
                // Complete is set only after the step count has been replaced.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // The exception goes up after Parsed records the failure.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

    #region Var_UserAutoFocusCalibration

    /// <summary>
    /// 1.7	Var_UserAutoFocusCalibration<br/>
    /// User auto focus calibration offsets
    /// </summary>
    [Variable]
    class Var_UserAutoFocusCalibration : VariableType
    {
        /// <summary>
        /// Offset for face 1. It is always written and read before the face 2 offset.
        /// </summary>
        private TD64 offsetFace1;

        /// <summary>
        /// Offset for face 2. It is the second and last value of the payload.
        /// </summary>
        private TD64 offsetFace2;

        /// <summary>
        /// This is the last id in the run this file uses.
        /// </summary>
        public const ushort VariableId = 5639;

        /// <summary>
        /// Initializes a Var_UserAutoFocusCalibration with default value.
        /// </summary>
        public Var_UserAutoFocusCalibration()
        {
            // Both offsets start at an explicit 0.0 through TD64's double constructor, rather than
            // its parameterless one.
            offsetFace1 = new TD64(0.0d);
            offsetFace2 = new TD64(0.0d);
        }

        /// <summary>
        /// Initializes an Var_UserAutoFocusCalibration with a designated value.
        /// </summary>
        /// <param name="offsetFace1">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="offsetFace1"/>
        /// </param>
        /// <param name="offsetFace2">
        /// An <see cref="TD64"/> that designates the intial value of member: <see cref="offsetFace2"/>
        /// </param>
        public Var_UserAutoFocusCalibration(
            TD64 offsetFace1, 
            TD64 offsetFace2)
        {
            // The two offsets are stored in parameter order, which is also their wire order.
            this.offsetFace1 = offsetFace1;
            this.offsetFace2 = offsetFace2;
        }

        /// <summary>
        /// Accessor method for member: offsetFace1.<br/>
        /// Can be used to get and set the value of member: offsetFace1.
        /// </summary>
        public TD64 OffsetFace1 { get { return this.offsetFace1; } set { this.offsetFace1 = value; } }

        /// <summary>
        /// Accessor method for member: offsetFace2.<br/>
        /// Can be used to get and set the value of member: offsetFace2.
        /// </summary>
        public TD64 OffsetFace2 { get { return this.offsetFace2; } set { this.offsetFace2 = value; } }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the variable id that identifies the variable type.
        /// </summary>
        public override ushort Variable_Id
        {
            // Returns the class constant.
            get { return VariableId; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the category that identifies the variable type.
        /// </summary>
        public override ushort Category
        {
            // UserData category, the same as Var_LastServoFocusPos.
            get { return (ushort)VariableCategory.UserData; }
        }

        /// <summary>
        /// Implementation of abstract class VariableType<br/>
        /// Returns the interface that identifies the variable type.
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 22, as for all records here.
            get { return 22; }
        }

        #region Operators

        /// <summary>
        /// Should never be called.
        /// </summary>
        public override int GetHashCode()
        {
            // A constant hash, independent of both offsets.
            return 0;
        }

        /// <summary>
        /// Compares to a variable of the same type for equality.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public override bool Equals(object obj)
        {
            // Null is rejected first.
            if (null == obj)
            {
                return false;
            }

            // Only an exact Var_UserAutoFocusCalibration is compared by its offsets.
            if (obj.GetType() == typeof(Var_UserAutoFocusCalibration))
            {
                Var_UserAutoFocusCalibration value = (Var_UserAutoFocusCalibration) obj;
                
                // The face 1 offset is checked first, and a mismatch returns false without looking
                // at face 2.
                if (!this.offsetFace1.Equals(value.offsetFace1))
                {
                    return false;
                }

                // Reached only when the face 1 offsets matched.
                if (!this.offsetFace2.Equals(value.offsetFace2))
                {
                    return false;
                }
                
                // True only when both offsets are equal by TD64's Equals.
                return true;
            }

            // Other types get the VariableType comparison.
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks for equality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_UserAutoFocusCalibration"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_UserAutoFocusCalibration"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator ==(Var_UserAutoFocusCalibration a, Var_UserAutoFocusCalibration b)
        {
            if (null == a && null == b)
            {
                return true;
            }

            if (null == a)
            {
                return false;
            }

            // A non-null left operand defers to Equals, so both offsets are compared.
            return a.Equals(b);
        }

        /// <summary>
        /// Checks for inequality.
        /// </summary>
        /// <param name="a">
        /// A <see cref="Var_UserAutoFocusCalibration"/>
        /// </param>
        /// <param name="b">
        /// A <see cref="Var_UserAutoFocusCalibration"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool operator !=(Var_UserAutoFocusCalibration a, Var_UserAutoFocusCalibration b)
        {
            // True when either offset differs, as the negation of ==.
            return !(a==b);
        }

        #endregion

        /// <summary>
        /// Pack this variable type into the binary stream.
        /// </summary>
        /// <param name="writer">
        /// A <see cref="BinaryWriter"/>
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes face 1 and then face 2. ParseBinaryStream must read them in the same order,
            // or the two offsets would trade places.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream]
                offsetFace1.ToBinaryStream(writer);
                // The face 2 offset ends the payload.
                offsetFace2.ToBinaryStream(writer);
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ToBinaryStream_catch]
                throw;
                // ADOC-END [Brimeto.Types.Variable.ToBinaryStream_catch]
            }
        }

        /// <summary>
        /// Unpack the packed binary stream into this variable type.
        /// </summary>
        /// <param name="reader">
        /// A <see cref="BinaryReader"/>
        /// </param>
        /// <param name="count">
        /// The number of expected bytes in this variable type that will be taken off the binary stream.
        /// </param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            // Reads the two offsets in wire order. On failure Parsed becomes Failed and the
            // exception is rethrown.
            try
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream]
                Globals.UnPack(reader, out offsetFace1);
                // If this read throws, the face 1 offset already holds stream data while the face
                // 2 offset keeps its previous value.
                Globals.UnPack(reader, out offsetFace2);
                // Complete is set only after both offsets have been replaced.
                Parsed = ParsedStatus.Complete;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream]
            }
            catch (Exception ex)
            {
                // ADOC-BEGIN [Brimeto.Types.Variable.ParseBinaryStream_catch]
                Parsed = ParsedStatus.Failed;
                // Passes the exception up after marking the parse Failed.
                throw;
                // ADOC-END [Brimeto.Types.Variable.ParseBinaryStream_catch]
            }
        }
    }
    #endregion

} // namespace Brimeto.Sally.ServoFocus
