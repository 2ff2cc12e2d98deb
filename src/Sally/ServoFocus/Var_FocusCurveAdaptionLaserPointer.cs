/*
 * Stores the result of fitting the laser pointer focus curve: four coefficients of a third-order
 * polynomial and the error of that fit. The coefficients are read and set through the C0 to C3
 * properties, all compared together in Equals, and sent as five TD64 values in the fixed order c0,
 * c1, c2, c3, fitting error. Writing and parsing follow that same index order, so both switches
 * must change in step. Its category, 1, is the same as that of the laser pointer observations
 * variable.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Variables used for calibrating servofocus has to/for laserpointerobs
    /// </summary>
    [Brimeto.Types.Variable]
    internal class Var_FocusCurveAdaptionLaserPointer : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// Coefficients of a third-order polynomial, from c0 for the constant term up to c3 for the
        /// cubic term. For example, c0 = 10, c1 = 2, c2 = 0.5 and c3 = 0 give 10 + 6 + 4.5 = 20.5
        /// at an input of 3. Nothing in this class evaluates the polynomial.
        /// </summary>
        private Brimeto.Types.TD64 c0;
        private Brimeto.Types.TD64 c1;
        private Brimeto.Types.TD64 c2;
        private Brimeto.Types.TD64 c3;
        /// <summary>
        /// Stored next to the coefficients so whoever reads them can judge the fit. This class only
        /// carries the value and applies no limit to it.
        /// </summary>
        private Brimeto.Types.TD64 fittingError;

        // This id is defined in scan
        public const ushort VariableId = 5643;

        /// <summary>
        /// Each value is made with the parameterless TD64 constructor, whereas the user calibration
        /// passes 0 explicitly.
        /// </summary>
        public Var_FocusCurveAdaptionLaserPointer()
        {
            c0 = new Brimeto.Types.TD64();
            c1 = new Brimeto.Types.TD64();
            c2 = new Brimeto.Types.TD64();
            c3 = new Brimeto.Types.TD64();
            fittingError = new Brimeto.Types.TD64();
        }

        /// <summary>
        /// Stores the five values as given, and nothing checks that they come from the same fit.
        /// </summary>
        public Var_FocusCurveAdaptionLaserPointer(Brimeto.Types.TD64 c0, Brimeto.Types.TD64 c1, Brimeto.Types.TD64 c2, Brimeto.Types.TD64 c3, Brimeto.Types.TD64 fittingError) {
            this.c0 = c0;
            this.c1 = c1;
            this.c2 = c2;
            this.c3 = c3;
            this.fittingError = fittingError;
            
		}


        /// <summary>
        /// Zero order polynomial coefficients
        /// </summary>
        public Brimeto.Types.TD64 C0
        {
            get {
                return c0;
            }
            set {
                c0 = value;
            }
        }
        /// <summary>
        /// First
        /// </summary>
        public Brimeto.Types.TD64 C1
        {
            get {
                return c1;
            }
            set {
                c1 = value;
            }
        }
        /// <summary>
        /// Second
        /// </summary>
        public Brimeto.Types.TD64 C2
        {
            get {
                return c2;
            }
            set {
                c2 = value;
            }
        }
        /// <summary>
        /// Third order polynomial coefficients
        /// </summary>
        public Brimeto.Types.TD64 C3
        {
            get {
                return c3;
            }
            set {
                c3 = value;
            }
        }
        /// <summary>
        /// Fitting error for checking if fit is OK
        /// </summary>
        public Brimeto.Types.TD64 FittingError
        {
            get {
                return fittingError;
            }
            set {
                fittingError = value;
            }
        }

        /// <summary>
        /// Must return the same number as the VariableId constant.
        /// </summary>
        public override ushort Variable_Id
        {
            get {
                return 5643;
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
        /// Equal only when the other object is exactly this type and all five TD64 values match.
        /// The comparison returns at the first field that differs.
        /// </summary>
        public override bool Equals(object obj)
        {
		  if (obj == null)
		  {
                return false;
            }

            //if we have the same type of object then compare
            //the components
            if (obj.GetType() == typeof(Var_FocusCurveAdaptionLaserPointer))
            {
                Var_FocusCurveAdaptionLaserPointer compVariable = (Var_FocusCurveAdaptionLaserPointer)obj;

                if(!this.c0.Equals(compVariable.c0))
                {
                    return false;
                }

                if(!this.c1.Equals(compVariable.c1))
                {
                    return false;
                }

                if(!this.c2.Equals(compVariable.c2))
                {
                    return false;
                }

                if(!this.c3.Equals(compVariable.c3))
                {
                    return false;
                }

                if(!this.fittingError.Equals(compVariable.fittingError))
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
        public static bool operator ==(Var_FocusCurveAdaptionLaserPointer a, Var_FocusCurveAdaptionLaserPointer b)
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
        
        public static bool operator !=(Var_FocusCurveAdaptionLaserPointer a, Var_FocusCurveAdaptionLaserPointer b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Writes the coefficients from zero order upwards and the fitting error last.
        /// ParseBinaryStream reads them in this same order, so swapping two cases here would, for
        /// example, load c1 into c0 on the receiving side.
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
                            c0.ToBinaryStream(writer);
                        break;
					case 1:
                            c1.ToBinaryStream(writer);
                        break;
					case 2:
                            c2.ToBinaryStream(writer);
                        break;
					case 3:
                            c3.ToBinaryStream(writer);
                        break;
					case 4:
                            fittingError.ToBinaryStream(writer);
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
        /// Fills the coefficients and then the fitting error. Parsed is Complete only after all
        /// five reads. A failing read marks it Failed and passes the exception on, so the caller
        /// may find the first coefficients already replaced.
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
                            Brimeto.Types.Globals.UnPack(reader, out c0);
                        break;
                        case 1:
                            Brimeto.Types.Globals.UnPack(reader, out c1);
                        break;
                        case 2:
                            Brimeto.Types.Globals.UnPack(reader, out c2);
                        break;
                        case 3:
                            Brimeto.Types.Globals.UnPack(reader, out c3);
                        break;
                        case 4:
                            Brimeto.Types.Globals.UnPack(reader, out fittingError);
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
