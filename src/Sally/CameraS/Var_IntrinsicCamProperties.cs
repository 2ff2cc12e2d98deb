/*
 * Exposes an array of IntrinsicCamProperties as device variable 6913, with category 0x0002 and
 * interface 0x1B, and writes and reads it in binary. Unlike most records here, it carries no
 * Obsolete mark. The private field declared after Func_InterfaceId is its only state: the
 * constructors set it, the property converts it to and from a plain array, ToBinaryStream writes
 * it, ParseBinaryStream replaces it and sets Parsed, and Equals compares it.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
	[Variable]
	internal class Var_IntrinsicCamProperties : VariableType
	{
		public Var_IntrinsicCamProperties()
		{
			intrinsicCamProperties = new TArray<IntrinsicCamProperties>();
		}
		
		/// <summary>
		/// Takes the given array as the record's content, so a null argument would make later
		/// Equals and ToBinaryStream calls fail.
		/// </summary>
		public Var_IntrinsicCamProperties(TArray<IntrinsicCamProperties> intrinsicCamProperties)
		{
			this.intrinsicCamProperties = intrinsicCamProperties;
		}
		
		//Properties
		
		
		public IntrinsicCamProperties[] IntrinsicCamProperties
		{
			get
			{
					return intrinsicCamProperties;
			}
			set
			{
					intrinsicCamProperties = value;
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
				return 0x0002;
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
		//Tarrays
		private TArray<IntrinsicCamProperties> intrinsicCamProperties;
		
		
		/*!
			\brief See Brimeto.Types.Devices.VariableType
		*/
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
		    // Writes only the array; this method does not write Variable_Id, Category or
		    // Func_InterfaceId.
		    intrinsicCamProperties.ToBinaryStream(writer);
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
		    Globals.UnPack<TArray<IntrinsicCamProperties>>(reader, out intrinsicCamProperties);
		// Set only after UnPack returns, so an exception skips this line and the catch records
		// Failed instead.
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
        public override Int32 GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Compares exact types, so a subclass instance falls through to base.Equals rather than
        /// being compared by its array.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of this type, compare the fields.
            if (obj.GetType() == typeof(Var_IntrinsicCamProperties))
            {
                Var_IntrinsicCamProperties p = (Var_IntrinsicCamProperties)obj;
                // Return true if the fields match:
                   if (!(intrinsicCamProperties.Equals(p.intrinsicCamProperties))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// ReferenceEquals covers both the both-null case and the same-instance case without
        /// calling Equals.
        /// </summary>
        public static bool operator ==(Var_IntrinsicCamProperties a, Var_IntrinsicCamProperties b)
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

        public static bool operator !=(Var_IntrinsicCamProperties a, Var_IntrinsicCamProperties b)
        {
            return !(a == b);
        }		
		//Variables
		public const UInt16 VariableId = 6913;
	}
}
