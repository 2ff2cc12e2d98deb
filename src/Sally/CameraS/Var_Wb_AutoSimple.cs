/*
 * Represents device variable 6925, with category 0x0001 and interface 0x1B, whose content is one
 * DataRegisterPair array, and handles its binary form. Both stream methods act only on that array
 * and leave the id and category to the overridden properties. Equals checks the exact type and
 * then the array, the operators wrap Equals with null handling, and GetHashCode is constant.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Marked obsolete, so each compiled reference warns.
    /// </summary>
    [Obsolete]
	[Variable]
	internal class Var_Wb_AutoSimple : VariableType
	{
		public Var_Wb_AutoSimple()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		/// <summary>
		/// Takes over the given TArray as the record's content; a null argument makes later Equals
		/// and ToBinaryStream calls throw.
		/// </summary>
		public Var_Wb_AutoSimple(TArray<DataRegisterPair> dataRegisterPairs)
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
        /// Checks the exact runtime type, so a subclass instance is never compared by its array
        /// here.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of this type, compare the fields.
            if (obj.GetType() == typeof(Var_Wb_AutoSimple))
            {
                Var_Wb_AutoSimple p = (Var_Wb_AutoSimple)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(Var_Wb_AutoSimple a, Var_Wb_AutoSimple b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                // Exactly one side is null at this point, and that is never equal.
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(Var_Wb_AutoSimple a, Var_Wb_AutoSimple b)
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
		    // The written bytes are whatever TArray.ToBinaryStream produces; ParseBinaryStream
		    // reads them back through Globals.UnPack.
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
		    Globals.UnPack<TArray<DataRegisterPair>>(reader, out dataRegisterPairs);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Records the failure before rethrowing, so callers that catch the exception can
				// still see Parsed as Failed.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<DataRegisterPair> dataRegisterPairs;
		public const UInt16 VariableId = 6925;
	}
}
