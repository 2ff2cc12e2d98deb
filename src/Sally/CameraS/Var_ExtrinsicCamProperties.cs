/*
 * Wraps an array of ExtrinsicCamProperties as device variable 6919, in category 0x0001 on
 * interface 0x1B, and serializes it. Its category differs from the intrinsic record's 0x0002,
 * though both use the same interface. Writing delegates to the TArray and reading to
 * Globals.UnPack into the same field, and Parsed tracks how the last read ended. Comparisons pass
 * from the operators to Equals and then to the array.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Marked obsolete, so each reference produces a compiler warning.
    /// </summary>
    [Obsolete]
	[Variable]
	internal class Var_ExtrinsicCamProperties : VariableType
	{
		/// <summary>
		/// Gives the field a value from the start, because every member below dereferences it.
		/// </summary>
		public Var_ExtrinsicCamProperties()
		{
			extrinsicCamProperties = new TArray<ExtrinsicCamProperties>();
		}
		
		public Var_ExtrinsicCamProperties(TArray<ExtrinsicCamProperties> extrinsicCamProperties)
		{
			this.extrinsicCamProperties = extrinsicCamProperties;
		}
		
		//Properties
		
		
		public ExtrinsicCamProperties[] ExtrinsicCamProperties
		{
			// Exposes the field as ExtrinsicCamProperties[]; whatever is assigned through the
			// setter is what the next write sends.
			get
			{
					return extrinsicCamProperties;
			}
			set
			{
					extrinsicCamProperties = value;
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
        /// Every instance shares hash 0, so equal records always hash alike, even if their arrays
        /// change after being used as keys.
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
            if (obj.GetType() == typeof(Var_ExtrinsicCamProperties))
            {
                Var_ExtrinsicCamProperties p = (Var_ExtrinsicCamProperties)obj;
                // Return true if the fields match:
                   if (!(extrinsicCamProperties.Equals(p.extrinsicCamProperties))) return false;
                // Reached only when the two arrays compare equal.
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(Var_ExtrinsicCamProperties a, Var_ExtrinsicCamProperties b)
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

        /// <summary>
        /// Negates == rather than repeating its null logic.
        /// </summary>
        public static bool operator !=(Var_ExtrinsicCamProperties a, Var_ExtrinsicCamProperties b)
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
		    extrinsicCamProperties.ToBinaryStream(writer);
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
		    Globals.UnPack<TArray<ExtrinsicCamProperties>>(reader, out extrinsicCamProperties);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// After marking the failure, the bare throw keeps the original exception and its
				// stack.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<ExtrinsicCamProperties> extrinsicCamProperties;
		public const UInt16 VariableId = 6919;
	}
}
