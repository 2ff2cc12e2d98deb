/*
 * Holds the user's focus offsets for the laser pointer, one for face 1 and one for face 2, each
 * measured from the focus at that face's vertical angle reading. Both offsets start at 0 and can
 * be set individually. They are written and read as two TD64 values, face 1 first. Its category,
 * 8, differs from the 1 of the curve variables and the 2 of the movement variables.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Calibration when using focus measurements for collimation
    /// </summary>
    [Brimeto.Types.Variable]
    internal class Var_UserLaserFocusCalibration : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// Kept separately so each face can be corrected on its own.
        /// </summary>
        private Brimeto.Types.TD64 offsetFace1;
        private Brimeto.Types.TD64 offsetFace2;

        // This id is defined in scan
        public const ushort VariableId = 5645;

        /// <summary>
        /// Both offsets default to exactly 0, so an instance not yet read from the device shifts
        /// neither face.
        /// </summary>
        public Var_UserLaserFocusCalibration()
        {
            offsetFace1 = new Brimeto.Types.TD64(0d);
            offsetFace2 = new Brimeto.Types.TD64(0d);
        }

        /// <summary>
        /// Stores both offsets as given, in face order.
        /// </summary>
        public Var_UserLaserFocusCalibration(Brimeto.Types.TD64 offsetFace1, Brimeto.Types.TD64 offsetFace2) {
            this.offsetFace1 = offsetFace1;
            this.offsetFace2 = offsetFace2;
            
		}


        /// <summary>
        /// Focus offset from focus at face 1 vertical angle reading on laserpointer.
        /// </summary>
        public Brimeto.Types.TD64 OffsetFace1
        {
            get {
                return offsetFace1;
            }
            set {
                offsetFace1 = value;
            }
        }
        /// <summary>
        /// Focus offset from focus at face 2 vertical angle reading on laserpointer.
        /// </summary>
        public Brimeto.Types.TD64 OffsetFace2
        {
            get {
                return offsetFace2;
            }
            set {
                offsetFace2 = value;
            }
        }

        /// <summary>
        /// Must return the same number as the VariableId constant.
        /// </summary>
        public override ushort Variable_Id
        {
            get {
                return 5645;
            }
        }
        
        public override ushort Category
        {
            get {
                return 8;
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
        /// Equal only for an object of exactly this type with both offsets matching. For example,
        /// 0.0 against 0.1 on face 2 alone makes two instances unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
		  if (obj == null)
		  {
                return false;
            }

            //if we have the same type of object then compare
            //the components
            if (obj.GetType() == typeof(Var_UserLaserFocusCalibration))
            {
                Var_UserLaserFocusCalibration compVariable = (Var_UserLaserFocusCalibration)obj;

                if(!this.offsetFace1.Equals(compVariable.offsetFace1))
                {
                    return false;
                }

                if(!this.offsetFace2.Equals(compVariable.offsetFace2))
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
        public static bool operator ==(Var_UserLaserFocusCalibration a, Var_UserLaserFocusCalibration b)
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
        
        public static bool operator !=(Var_UserLaserFocusCalibration a, Var_UserLaserFocusCalibration b)
        {
            return !(a == b);
        }
        
        /// <summary>
        /// Writes face 1 before face 2. The parser reads in the same order, so swapping the cases
        /// here alone would apply each face's offset to the other face.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                	  ushort index;
		  for(index = 0; index < 2; index ++)
		  {
                    switch(index)
			   {
                        case 0:
                            offsetFace1.ToBinaryStream(writer);
                        break;
					case 1:
                            offsetFace2.ToBinaryStream(writer);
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
        /// Reads face 1 and then face 2. Parsed is Complete only when both have arrived. A failing
        /// read marks it Failed and passes the exception on, so face 1 may already be replaced when
        /// face 2 fails.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                for (ushort index = 0; index < 2; index++)
                {
                    switch (index)
                    {
                        case 0:
                            Brimeto.Types.Globals.UnPack(reader, out offsetFace1);
                        break;
                        case 1:
                            Brimeto.Types.Globals.UnPack(reader, out offsetFace2);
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
