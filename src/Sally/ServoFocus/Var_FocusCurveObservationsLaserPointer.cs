/*
 * Carries the raw laser pointer focus observations as one array variable. The array is kept as a
 * TArray of Observation and offered to callers as a plain Observation array, converted in both
 * directions by the property. It is written and read as a single element with the same index loop
 * the other variables use. Both equality and the stream format rest on TArray.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Laserpointer focus calibration data
    /// 3 valid observations from each face is required to get a proper adaption.
    /// </summary>
    [Brimeto.Types.Variable]
    internal class Var_FocusCurveObservationsLaserPointer : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// Starts as an empty TArray, and the property converts between this and Observation[] on
        /// every get and set.
        /// </summary>
        private Brimeto.Types.TArray<Observation> observations;

        // This id is defined in scan
        public const ushort VariableId = 5644;

        public Var_FocusCurveObservationsLaserPointer()
        {
            observations = new Brimeto.Types.TArray<Observation>();
        }

        /// <summary>
        /// Takes the array as given. Neither this constructor nor the setter checks how many
        /// observations it holds, so the three per face are left to whoever fills it.
        /// </summary>
        public Var_FocusCurveObservationsLaserPointer(Brimeto.Types.TArray<Observation> observations) {
            this.observations = observations;
            
		}


        /// <summary>
        /// Observation logs: 6 observations
        /// </summary>
        public Observation[] Observations
        {
            // Each get goes through the explicit conversion from TArray to Observation[].
            get {
                return (Observation[])observations;
            }
            // Each set converts the plain array back to a TArray before storing it.
            set {
                observations = (Brimeto.Types.TArray<Observation>)value;
            }
        }

        public override ushort Variable_Id
        {
            get {
                return 5644;
            }
        }
        
        public override ushort Category
        {
            get {
                return 1;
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
        /// Equal when the other object is exactly this type and the two TArray values are equal
        /// according to TArray's own Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
		  if (obj == null)
		  {
                return false;
            }

            //if we have the same type of object then compare
            //the components
            if (obj.GetType() == typeof(Var_FocusCurveObservationsLaserPointer))
            {
                Var_FocusCurveObservationsLaserPointer compVariable = (Var_FocusCurveObservationsLaserPointer)obj;

                if(!this.observations.Equals(compVariable.observations))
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
        public static bool operator ==(Var_FocusCurveObservationsLaserPointer a, Var_FocusCurveObservationsLaserPointer b)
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
        
        public static bool operator !=(Var_FocusCurveObservationsLaserPointer a, Var_FocusCurveObservationsLaserPointer b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// The whole array is written by TArray's own ToBinaryStream as the only element.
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
                            observations.ToBinaryStream(writer);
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
        /// Replaces the array with the one unpacked from the stream. Parsed becomes Complete after
        /// that read, or Failed before the exception is passed on to the caller.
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
                            Brimeto.Types.Globals.UnPack(reader, out observations);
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
