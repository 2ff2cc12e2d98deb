/*
 * Two wrapper classes hold one tilt calibration record each, the field record in use and the
 * factory record, and move it between the object and the device's binary stream. ToBinaryStream
 * hands writing to the record itself, while ParseBinaryStream fills the record through
 * Globals.UnPack and sets the Parsed status to Complete or Failed. Each class reports a fixed
 * variable id, category and function interface id for the stream layer. Equality compares only the
 * wrapped records, and the hash code is the same constant for every instance.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Tilt
{
    /// <summary>
    /// Operation Variable - Manufacturing Config Variable
    /// <para>
    /// The Tilt Module is calibrated during manufacture and the calibration
    /// constants are stored in local memory. They are used to calculate tilt
    /// angles from the measured accelerometer values.
    /// </para>
    /// <para>
    /// Note that this structure contains the currently used values. These are
    /// just copies of the actual calibration constants read in TiltGetFCconfig()
    /// or TiltGetAxisScaling(). They can be overwritten by using TiltSetAxisScaling().
    /// </para>
    /// </summary>
    [Variable]
    class Var_TiltFieldCalibration : VariableType
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public Var_TiltFieldCalibration()
        {
            // Starts with a fresh record so that ToBinaryStream and Equals, which both call
            // methods on the record, work on a newly built variable before anything has been
            // parsed.
            calibrationParams = new TiltFieldCalibration();
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public Var_TiltFieldCalibration(TiltFieldCalibration calibrationParams)
        {
            // Stores the given record unchecked; ToBinaryStream and Equals later call methods on
            // it, so it must be usable.
            this.calibrationParams = calibrationParams;
        }

        #region Properties

        /// <summary>
        /// Calibration parameter values (Raw and Scaled)
        /// </summary>
        public TiltFieldCalibration CalibrationParams
        {
            get { return calibrationParams; }
            // Replacing the record changes what is written and what Equals compares, but never the
            // hash code, which is constant.
            set { calibrationParams = value; }
        }

        #endregion Properties

        #region Serialization

        /// <summary>
        /// Writes the contents of this object to a binary stream
        /// </summary>
        /// <param name="writer">An reference to a BinaryWriter object.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The record writes its own fields. The bare rethrow below passes any writer
                // exception to the caller unchanged, with its original stack trace.
                calibrationParams.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses this object from a binary stream.
        /// </summary>
        /// <param name="reader">Reference to a BinaryReader object.</param>
        /// <param name="count">The number of bytes available in the stream.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The record is replaced by what UnPack reads. How many bytes are consumed is left
                // to UnPack, not to the count argument.
                Globals.UnPack(reader, out calibrationParams);

                // Complete is set only once UnPack has returned without throwing.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed is marked Failed before rethrowing, so a caller that catches the
                // exception can still read the failed status on this object.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion Serialization

        #region Fields

        private TiltFieldCalibration calibrationParams;
        /// <summary>
        /// Id 1025 identifies the field calibration; the factory variable below uses 1026, so the
        /// two never share an id.
        /// </summary>
        public const ushort VariableId = 1025;

        #endregion Fields

        #region Virtual Properties

        /// <summary>
        /// The section variable id.
        /// </summary>
        public override ushort Variable_Id
        {
            get
            {
                // Returns the constant, so the static id and the instance property cannot
                // disagree.
                return Var_TiltFieldCalibration.VariableId;
            }
        }

        /// <summary>
        /// variable category.
        /// 
        /// Standard STX defintions.
        ///       Section Variable Categories
        ///       The following variable categories are defined for use.
        ///       1....... Calibration values
        ///       2....... Management variables
        ///       3....... Control variables
        ///       4....... Extreme values
        ///       5....... Traceability
        ///       6....... Reserved for internal use.
        ///       7....... Diagnostic results. Included in the MF.
        ///       8....... Operational variables. Output over TX57 using NPS Function and ST_170/ST_570 using Service Function.
        ///       9....... Pass-through variables (data exchange). Output over TX57 using NPS Function and ST_170/ST_570 using Service Function.
        ///       A....... Diagnostic Operational results.
        ///       B........................ Data logging
        /// </summary>
        public override ushort Category
        {
            // 8 places the field calibration among the operational variables in the list above;
            // the factory variable instead returns 1, calibration values.
            get { return 8; }
        }

        /// <summary>
        /// Function interface id.
        /// 
        /// FUNC_DUAL_AXIS = 0x01
        /// FUNC_IMG_STN_RCS = 0x02
        /// FUNC_PULSE_DETAIL = 0x03
        /// FUNC_TILT = 0x04
        /// </summary>
        public override byte Func_InterfaceId
        {
            // 4 is FUNC_TILT in the list above; both tilt variables report it.
            get { return 4; }
        }

        #endregion Virtual Properties

        #region Public Methods

        public override int GetHashCode()
        {
            // Every instance returns 0, so two objects that Equals calls equal always share a hash
            // code, even after the record is replaced through the setter.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact type test means a derived type does not take this branch and goes to
            // base.Equals instead.
            if (obj.GetType() == typeof(Var_TiltFieldCalibration))
            {
                Var_TiltFieldCalibration objToCompare = (Var_TiltFieldCalibration)obj;
                // Equality rests entirely on the record's own Equals; nothing else in the wrapper
                // is compared.
                if (!this.calibrationParams.Equals(objToCompare.calibrationParams))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Objects of any other type are judged by VariableType's Equals.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(Var_TiltFieldCalibration a, Var_TiltFieldCalibration b)
        {
            // Worked cases: null == null gives true here; null == x gives false below; x == null
            // reaches Equals, which returns false on a null argument.
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }
            if ((object)a == null)
            {
                return false;
            }
            return a.Equals(b);
        }
        public static bool operator !=(Var_TiltFieldCalibration a, Var_TiltFieldCalibration b)
        {
            // Defined as the exact negation of ==, so the two operators always agree.
            return !(a == b);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Follows the field calibration pattern exactly but wraps the factory record, with id 1026 and
    /// category 1.
    /// </summary>
    [Variable]
    class Var_TiltFactoryCalibration : VariableType
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public Var_TiltFactoryCalibration()
        {
            // A default record keeps ToBinaryStream and Equals from calling into a missing record
            // before parsing.
            calibrationParams = new TiltFactoryCalibration();
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public Var_TiltFactoryCalibration(TiltFactoryCalibration calibrationParams)
        {
            this.calibrationParams = calibrationParams;
        }

        #region Properties

        /// <summary>
        /// Offset, Sensitivty, and Mounting parameter values
        /// read from the nonvolatile memory
        /// </summary>
        public TiltFactoryCalibration CalibrationParams
        {
            get { return calibrationParams; }
            set { calibrationParams = value; }
        }

        #endregion Properties

        #region Serialization

        /// <summary>
        /// Writes the contents of this object to a binary stream
        /// </summary>
        /// <param name="writer">An reference to a BinaryWriter object.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writing is delegated to the factory record; the rethrow only passes failures on
                // unchanged.
                calibrationParams.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses this object from a binary stream.
        /// </summary>
        /// <param name="reader">Reference to a BinaryReader object.</param>
        /// <param name="count">The number of bytes available in the stream.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // As for the field variable, UnPack decides how much is read and replaces the
                // whole record.
                Globals.UnPack(reader, out calibrationParams);

                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                // Parsed stays Failed after the rethrow, so a later reader of the status sees the
                // failure.
                throw;
            }
        }

        #endregion Serialization

        #region Fields

        private TiltFactoryCalibration calibrationParams;
        /// <summary>
        /// Kept distinct from 1025 so the stream layer can tell factory from field data.
        /// </summary>
        public const ushort VariableId = 1026;

        #endregion Fields

        #region Virtual Properties

        /// <summary>
        /// The section variable id.
        /// </summary>
        public override ushort Variable_Id
        {
            get
            {
                return Var_TiltFactoryCalibration.VariableId;
            }
        }

        /// <summary>
        /// variable category.
        /// 
        /// Standard STX defintions.
        ///       Section Variable Categories
        ///       The following variable categories are defined for use.
        ///       1....... Calibration values
        ///       2....... Management variables
        ///       3....... Control variables
        ///       4....... Extreme values
        ///       5....... Traceability
        ///       6....... Reserved for internal use.
        ///       7....... Diagnostic results. Included in the MF.
        ///       8....... Operational variables. Output over TX57 using NPS Function and ST_170/ST_570 using Service Function.
        ///       9....... Pass-through variables (data exchange). Output over TX57 using NPS Function and ST_170/ST_570 using Service Function.
        ///       A....... Diagnostic Operational results.
        ///       B........................ Data logging
        /// </summary>
        public override ushort Category
        {
            // 1 is the calibration values category, unlike the field variable's 8.
            get { return 1; }
        }

        /// <summary>
        /// Function interface id.
        /// 
        /// FUNC_DUAL_AXIS = 0x01
        /// FUNC_IMG_STN_RCS = 0x02
        /// FUNC_PULSE_DETAIL = 0x03
        /// FUNC_TILT = 0x04
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 4; }
        }

        #endregion Virtual Properties

        #region Public Methods

        public override int GetHashCode()
        {
            // Constant for all instances, which keeps the hash code consistent with Equals
            // whatever the record holds.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Only an exact Var_TiltFactoryCalibration is compared by record; a field variable
            // passed in falls through to base.Equals.
            if (obj.GetType() == typeof(Var_TiltFactoryCalibration))
            {
                Var_TiltFactoryCalibration objToCompare = (Var_TiltFactoryCalibration)obj;
                if (!this.calibrationParams.Equals(objToCompare.calibrationParams))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(Var_TiltFactoryCalibration a, Var_TiltFactoryCalibration b)
        {
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }
            if ((object)a == null)
            {
                return false;
            }
            // Reached only when a is not null; if b is null, Equals returns false.
            return a.Equals(b);
        }
        public static bool operator !=(Var_TiltFactoryCalibration a, Var_TiltFactoryCalibration b)
        {
            return !(a == b);
        }

        #endregion Public Methods
    }
}
