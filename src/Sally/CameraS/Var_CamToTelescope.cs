/*
 * Holds an array of TransformParams as device variable 6920, in category 0x0001 on interface 0x1B,
 * and serializes it in binary. The array sits in one private field shared by both constructors,
 * the TransformParams property, Equals and the two stream methods, so replacing it through the
 * setter changes what the next ToBinaryStream writes. ParseBinaryStream overwrites that field from
 * a reader and flags the outcome in Parsed. Comparison goes from the operators to Equals and from
 * there to the array's own Equals.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Obsolete]
	[Variable]
	internal class Var_CamToTelescope : VariableType
	{
		public Var_CamToTelescope()
		{
			transformParams = new TArray<TransformParams>();
		}
		
		/// <summary>
		/// Stores the given array as is, so the caller must pass a non-null one: Equals and
		/// ToBinaryStream call members on it without a check.
		/// </summary>
		public Var_CamToTelescope(TArray<TransformParams> transformParams)
		{
			this.transformParams = transformParams;
		}
		
		//Properties
		
		
		public TransformParams[] TransformParams
		{
			// Returns the TArray field as TransformParams[] through a conversion that TArray
			// provides; the setter converts the other way.
			get
			{
					return transformParams;
			}
			set
			{
					transformParams = value;
			}
		
		}
		

        public override UInt16 Variable_Id
		{
			get
			{
				return VariableId;
			}
		}
		
		//Overrides
		/*!
			\brief See Brimeto.Types.Devices.VariableType
		*/
		public override UInt16 Category
		{
			get
			{
				return 0x0001;
			}
		}
		
		/*!
			\brief See Brimeto.Types.Devices.VariableType
		*/
		public override byte Func_InterfaceId
		{
			get
			{
				return 0x1B;
			}
		}

        /// <summary>
        /// A constant hash keeps GetHashCode consistent with Equals however the array changes,
        /// since equal objects must hash alike.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return 0;
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of this type, compare the fields.
            if (obj.GetType() == typeof(Var_CamToTelescope))
            {
                Var_CamToTelescope p = (Var_CamToTelescope)obj;
                // Return true if the fields match:
                   if (!(transformParams.Equals(p.transformParams))) return false;
                return true;
            }
            // An object of a different runtime type, including a subclass, is left to the base
            // class comparison.
            return base.Equals(obj);
        }

        public static bool operator ==(Var_CamToTelescope a, Var_CamToTelescope b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(Var_CamToTelescope a, Var_CamToTelescope b)
        {
            return !(a == b);
        }
        		
		/*!
		\brief See  Brimeto.Types.Devices.VariableType
		*/
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
		    transformParams.ToBinaryStream(writer);
			}
			catch(Exception)
			{
				throw;
			}
		}
		
		/*!
		\brief See Brimeto.Types.Devices.VariableType
		*/
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
		    Globals.UnPack<TArray<TransformParams>>(reader, out transformParams);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<TransformParams> transformParams;
		public const UInt16 VariableId = 6920;
	}
}
