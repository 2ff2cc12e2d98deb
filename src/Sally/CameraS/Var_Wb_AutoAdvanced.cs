/*
 * Makes one DataRegisterPair array available as device variable 6926, in category 0x0001 on
 * interface 0x1B, and writes and reads it in binary. Every member shares the array field: the
 * constructors set it, the property hands it out as a plain array, ToBinaryStream writes it, and
 * ParseBinaryStream refills it and marks Parsed. The operators and Equals compare instances
 * through that array.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Obsolete]
	[Variable]
	internal class Var_Wb_AutoAdvanced : VariableType
	{
		/// <summary>
		/// Starts with a new TArray so the field is set before any member uses it.
		/// </summary>
		public Var_Wb_AutoAdvanced()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		public Var_Wb_AutoAdvanced(TArray<DataRegisterPair> dataRegisterPairs)
		{
			this.dataRegisterPairs = dataRegisterPairs;
		}
		
		//Properties
		
		
		public DataRegisterPair[] DataRegisterPairs
		{
			get
			{
					return dataRegisterPairs;
			}
			// Setting a new array replaces what ToBinaryStream will write next and what Equals
			// will compare.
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

        /// <summary>
        /// A constant hash means equal instances always share a hash, whatever their arrays
        /// contain.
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
            if (obj.GetType() == typeof(Var_Wb_AutoAdvanced))
            {
                // The exact type was checked above, so this cast cannot fail.
                Var_Wb_AutoAdvanced p = (Var_Wb_AutoAdvanced)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(Var_Wb_AutoAdvanced a, Var_Wb_AutoAdvanced b)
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
        /// Delegates to == so that null handling is defined in one place.
        /// </summary>
        public static bool operator !=(Var_Wb_AutoAdvanced a, Var_Wb_AutoAdvanced b)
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
		    // Parsed becomes Complete only if this unpack returns normally.
		    Globals.UnPack<TArray<DataRegisterPair>>(reader, out dataRegisterPairs);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Any exception from UnPack lands here; the record is flagged Failed and the
				// exception continues to the caller.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<DataRegisterPair> dataRegisterPairs;
		public const UInt16 VariableId = 6926;
	}
}
