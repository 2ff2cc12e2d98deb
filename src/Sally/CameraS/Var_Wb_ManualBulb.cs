/*
 * Wraps a DataRegisterPair array as device variable 6927, with category 0x0001 and interface 0x1B,
 * and serializes it in binary. Construction, the property, the equality members and both stream
 * methods all go through one private field. Reading replaces that field and records the outcome in
 * Parsed; writing sends it unchanged.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Obsolete, so every compiled reference carries a warning; the class is internal to this
    /// assembly.
    /// </summary>
    [Obsolete]
	[Variable]
	internal class Var_Wb_ManualBulb : VariableType
	{
		/// <summary>
		/// A new TArray gives the field a value, so Equals and ToBinaryStream work on a default
		/// instance.
		/// </summary>
		public Var_Wb_ManualBulb()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		public Var_Wb_ManualBulb(TArray<DataRegisterPair> dataRegisterPairs)
		{
			this.dataRegisterPairs = dataRegisterPairs;
		}
		
		//Properties
		
		
		public DataRegisterPair[] DataRegisterPairs
		{
			// Converts the TArray field to DataRegisterPair[] on the way out.
			get
			{
					return dataRegisterPairs;
			}
			set
			{
					dataRegisterPairs = value;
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

        public override Int32 GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Returns false for null, compares arrays for an exact Var_Wb_ManualBulb, and otherwise
        /// defers to base.Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of this type, compare the fields.
            if (obj.GetType() == typeof(Var_Wb_ManualBulb))
            {
                Var_Wb_ManualBulb p = (Var_Wb_ManualBulb)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Handles nulls itself, because calling Equals on a null left operand would throw.
        /// </summary>
        public static bool operator ==(Var_Wb_ManualBulb a, Var_Wb_ManualBulb b)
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

        public static bool operator !=(Var_Wb_ManualBulb a, Var_Wb_ManualBulb b)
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
		    // Writes only the array; the record's id and category are not part of these bytes.
		    dataRegisterPairs.ToBinaryStream(writer);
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
		    // Reads back what ToBinaryStream wrote, into the same field.
		    Globals.UnPack<TArray<DataRegisterPair>>(reader, out dataRegisterPairs);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<DataRegisterPair> dataRegisterPairs;
		public const UInt16 VariableId = 6927;
	}
}
