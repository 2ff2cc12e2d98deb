/*
 * Carries one floating point factor that scales the focus motor's initial step speed, as a
 * variable of its own with the same interface id and category as the movement configuration. It is
 * built with the default factor or a given one and compared by that factor alone. It is written to
 * or read from a stream as a single value, using the same index loop as the larger variables.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.ServoFocus
{
    [Brimeto.Types.Variable]
    internal class Var_StepSpeedMultiplier : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// Serialised by its own ToBinaryStream and restored through Globals.UnPack.
        /// </summary>
        private Brimeto.Types.TD32 multiplier;

        // This id is defined in scan
        public const ushort VariableId = 5641;

        /// <summary>
        /// The default factor of 1 leaves the initial speed as it is, while 0.5 would halve it, so
        /// an initial 400 becomes 200 before validation.
        /// </summary>
        public Var_StepSpeedMultiplier()
        {
            multiplier = new Brimeto.Types.TD32(1f);
        }

        /// <summary>
        /// Takes the factor as given, with no check for zero or negative values.
        /// </summary>
        public Var_StepSpeedMultiplier(Brimeto.Types.TD32 multiplier) {
            this.multiplier = multiplier;
            
		}


        /// <summary>
        /// Initail step speed, before validation, multiplied by this factor
        /// </summary>
        public Brimeto.Types.TD32 Multiplier
        {
            get {
                return multiplier;
            }
            set {
                multiplier = value;
            }
        }

        /// <summary>
        /// Must return the same number as the VariableId constant.
        /// </summary>
        public override ushort Variable_Id
        {
            get {
                return 5641;
            }
        }
        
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
        /// Equal only when the other object is exactly this type and its multiplier equals this
        /// one. Any other object goes to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
		  if (obj == null)
		  {
                return false;
            }

            //if we have the same type of object then compare
            //the components
            if (obj.GetType() == typeof(Var_StepSpeedMultiplier))
            {
                Var_StepSpeedMultiplier compVariable = (Var_StepSpeedMultiplier)obj;

                if(!this.multiplier.Equals(compVariable.multiplier))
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
        public static bool operator ==(Var_StepSpeedMultiplier a, Var_StepSpeedMultiplier b)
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
        
        public static bool operator !=(Var_StepSpeedMultiplier a, Var_StepSpeedMultiplier b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Writes the multiplier as the only element of the loop, the same layout ParseBinaryStream
        /// reads back.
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
                            multiplier.ToBinaryStream(writer);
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
        /// Replaces the multiplier with the value read from the stream and marks Parsed as
        /// Complete. A failing read marks it Failed and passes the exception on to the caller.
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
                            Brimeto.Types.Globals.UnPack(reader, out multiplier);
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
