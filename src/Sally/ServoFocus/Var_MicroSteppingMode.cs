/*
 * Holds which micro-stepping mode the focus motor driver uses, as a single enum variable. The
 * default is full steps, and the Mode property can replace it. The mode travels as one enum
 * through the shared CalrivoSerializeRoot helpers, so the sender and receiver must agree on the
 * MicroSteppingMode values to see the same mode.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Micro stepping mode
    /// </summary>
    [Brimeto.Types.Variable]
    internal class Var_MicroSteppingMode : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// The only field, so it alone decides both equality and the stream content.
        /// </summary>
        private MicroSteppingMode mode;

        // This id is defined in scan
        public const ushort VariableId = 5642;

        public Var_MicroSteppingMode()
        {
            // Full steps apply until a value is set or read from the device.
            mode = MicroSteppingMode.FullSteps;
        }

        /// <summary>
        /// Stores the mode as given.
        /// </summary>
        public Var_MicroSteppingMode(MicroSteppingMode mode) {
            this.mode = mode;
            
		}


        /// <summary>
        /// Micro-stepping-mode selection:
        /// Micro-steping FullSteps HalfSteps Quarter,
        /// Eighth, Sixteenth, Compensated16, RestrictedQuarter,
        /// Off
        /// </summary>
        public MicroSteppingMode Mode
        {
            get {
                return mode;
            }
            set {
                mode = value;
            }
        }

        /// <summary>
        /// Must stay equal to the VariableId constant.
        /// </summary>
        public override ushort Variable_Id
        {
            get {
                return 5642;
            }
        }
        
        /// <summary>
        /// Same category as the other two motor movement variables.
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

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Equal only for an object of exactly this type holding the same mode, and any other
        /// object goes to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
		  if (obj == null)
		  {
                return false;
            }

            //if we have the same type of object then compare
            //the components
            if (obj.GetType() == typeof(Var_MicroSteppingMode))
            {
                Var_MicroSteppingMode compVariable = (Var_MicroSteppingMode)obj;

                if(!this.mode.Equals(compVariable.mode))
                {
                    return false;
                }

                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and a null left side equals nothing else. Otherwise Equals decides,
        /// and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(Var_MicroSteppingMode a, Var_MicroSteppingMode b)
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
        
        public static bool operator !=(Var_MicroSteppingMode a, Var_MicroSteppingMode b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Writes the mode with WriteEnum, the same helper the movement configuration uses for its
        /// motor current, so both enums share one encoding.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                	  ushort index;
		  for(index = 0; index < 1; index ++)
		  {
                    switch(index)
			   {
                        case 0:
                            Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<MicroSteppingMode>(mode, writer);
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
        /// Reads the mode back with ReadEnum. Parsed becomes Complete only when that read succeeds,
        /// and otherwise Failed is recorded before the exception is passed on to the caller.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                for (ushort index = 0; index < 1; index++)
                {
                    switch (index)
                    {
                        case 0:
                            mode = (MicroSteppingMode)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<MicroSteppingMode>(reader);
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
