/*
 * Holds the five movement settings of the focus motor and sends them as one variable: resting
 * current, settle time, step pause, slow steps and overshoot. The host builds an instance with
 * defaults or from five given values, then reads and sets the fields through the properties. It
 * then either writes the fields with ToBinaryStream or fills them from a received stream with
 * ParseBinaryStream. Both stream methods walk the fields in the same fixed order, index 0 to 4, so
 * the byte layout is the field order and the two methods must be changed together. Equality
 * compares all five fields, while the id, category and interface id tell the transport which
 * variable this is.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Basic movement variables for focus lense servo
    /// </summary>
    [Brimeto.Types.Variable]
    internal class Var_MovementConfiguration : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// Written first in the stream as an enum through CalrivoSerializeRoot, and the four
        /// byte-sized settings follow it.
        /// </summary>
        private MotorCurrent restingCurrent;
        private Brimeto.Types.TU8 settleTime;
        private Brimeto.Types.TU8 stepPause;
        private Brimeto.Types.TU8 slowSteps;
        private Brimeto.Types.TU8 overShoot;

        // This id is defined in scan
        public const ushort VariableId = 5640;

        /// <summary>
        /// These defaults apply until values are set or read from the device: motor current off, no
        /// settle time, no step pause, no slow steps, and an overshoot of 15 steps.
        /// </summary>
        public Var_MovementConfiguration()
        {
            restingCurrent = MotorCurrent.Off;
            settleTime = new Brimeto.Types.TU8(0);
            stepPause = new Brimeto.Types.TU8(0);
            slowSteps = new Brimeto.Types.TU8(0);
            overShoot = new Brimeto.Types.TU8(15);
        }

        /// <summary>
        /// Stores the values as given, with no range check, so any TU8 value is kept and later
        /// written as it is.
        /// </summary>
        public Var_MovementConfiguration(
            MotorCurrent restingCurrent, 
            Brimeto.Types.TU8 settleTime, 
            Brimeto.Types.TU8 stepPause, 
            Brimeto.Types.TU8 slowSteps, 
            Brimeto.Types.TU8 overShoot) {
            this.restingCurrent = restingCurrent;
            this.settleTime = settleTime;
            this.stepPause = stepPause;
            this.slowSteps = slowSteps;
            this.overShoot = overShoot;
            
		}


        /// <summary>
        /// Current while motor is not moving.
        /// </summary>
        public MotorCurrent RestingCurrent
        {
            get {
                return restingCurrent;
            }
            set {
                restingCurrent = value;
            }
        }
        /// <summary>
        /// Time to wait before taking camera image, after driving focus to new position
        /// </summary>
        public Brimeto.Types.TU8 SettleTime
        {
            get {
                return settleTime;
            }
            set {
                settleTime = value;
            }
        }
        /// <summary>
        /// Maximum number of steps to move motor before pausing motor
        /// </summary>
        public Brimeto.Types.TU8 StepPause
        {
            get {
                return stepPause;
            }
            set {
                stepPause = value;
            }
        }
        /// <summary>
        /// Number of steps at beginning and end of motor movement for which to move the motor at a slower speed
        /// </summary>
        public Brimeto.Types.TU8 SlowSteps
        {
            get {
                return slowSteps;
            }
            set {
                slowSteps = value;
            }
        }
        /// <summary>
        /// Number of steps to overshoot in direction opposite of focus run.
        /// After overshootcompensation is driven, occurring backlash is taken up and focus
        /// position is in top of focus curve.
        /// To compensate for backlash in the other direction, overshoot is also done in the other direction.
        /// </summary>
        public Brimeto.Types.TU8 OverShoot
        {
            get {
                return overShoot;
            }
            set {
                overShoot = value;
            }
        }

        /// <summary>
        /// Returns the same number as the VariableId constant, so if one of them changes the other
        /// must change with it. Otherwise the id the transport sees differs from the one callers
        /// look up.
        /// </summary>
        public override ushort Variable_Id
        {
            get {
                return 5640;
            }
        }
        
        /// <summary>
        /// The step speed and micro-stepping variables use this same category, while the laser
        /// pointer curve variables use 1 and the user calibration uses 8.
        /// </summary>
        public override ushort Category
        {
            get {
                return 2;
            }
        }
        
        public override byte Func_InterfaceId
        {
            get {
                return 22;
            }
        }

        /// <summary>
        /// A constant hash keeps the rule that equal objects hash alike, since Equals compares
        /// field values.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Two instances are equal only when the runtime type is exactly this class and all five
        /// fields match, and any other object goes to the base class comparison. For example, two
        /// default instances that differ only in overshoot, 15 against 20, are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
		  if (obj == null)
		  {
                return false;
            }

            //if we have the same type of object then compare
            //the components
            if (obj.GetType() == typeof(Var_MovementConfiguration))
            {
                Var_MovementConfiguration compVariable = (Var_MovementConfiguration)obj;

                if(!this.restingCurrent.Equals(compVariable.restingCurrent))
                {
                    return false;
                }

                if(!this.settleTime.Equals(compVariable.settleTime))
                {
                    return false;
                }

                if(!this.stepPause.Equals(compVariable.stepPause))
                {
                    return false;
                }

                if(!this.slowSteps.Equals(compVariable.slowSteps))
                {
                    return false;
                }

                if(!this.overShoot.Equals(compVariable.overShoot))
                {
                    return false;
                }

                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal, and a null left side never equals a set one. When the
        /// left side is set, Equals decides, and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(Var_MovementConfiguration a, Var_MovementConfiguration b)
        {            
            //check for null        
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            else if ((object)a == null)
            {
                return false;
            }
            
            return a.Equals(b);
        }
        
        public static bool operator !=(Var_MovementConfiguration a, Var_MovementConfiguration b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Writes the fields one after another in index order: resting current, settle time, step
        /// pause, slow steps, overshoot. ParseBinaryStream expects exactly this order, so
        /// reordering the cases here without doing the same there would shift every field after the
        /// change.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                	  ushort index;
		  for(index = 0; index < 5; index ++)
		  {
                    switch(index)
			   {
                        case 0:
                            Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<MotorCurrent>(restingCurrent, writer);
                        break;
					case 1:
                            settleTime.ToBinaryStream(writer);
                        break;
					case 2:
                            stepPause.ToBinaryStream(writer);
                        break;
					case 3:
                            slowSteps.ToBinaryStream(writer);
                        break;
					case 4:
                            overShoot.ToBinaryStream(writer);
                        break;
		  	}
                	  }

            }
            catch
            {
                throw;
            }	  
		  }
        
        /// <summary>
        /// Reads the five fields back in the order ToBinaryStream wrote them, overwriting the
        /// current values as it goes. Parsed becomes Complete only after the last field is read. If
        /// any read throws, Parsed is set to Failed and the exception passes on to the caller,
        /// while fields read before the failure keep their new values.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                for (ushort index = 0; index < 5; index++)
                {
                    switch (index)
                    {
                        case 0:
                            restingCurrent = (MotorCurrent)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<MotorCurrent>(reader);
                        break;
                        case 1:
                            Brimeto.Types.Globals.UnPack(reader, out settleTime);
                        break;
                        case 2:
                            Brimeto.Types.Globals.UnPack(reader, out stepPause);
                        break;
                        case 3:
                            Brimeto.Types.Globals.UnPack(reader, out slowSteps);
                        break;
                        case 4:
                            Brimeto.Types.Globals.UnPack(reader, out overShoot);
                        break;
                    }
                }
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }                
            catch
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

		
    }
}
