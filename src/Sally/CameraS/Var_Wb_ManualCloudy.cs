/*
 * Holds a DataRegisterPair array as device variable 6923, with category 0x0001 and interface 0x1B,
 * and reads and writes it in binary. It has the same shape as the other white-balance, JPEG and
 * gamma records; only the id sets it apart, plus the category in the JPEG record's case. Its one
 * field is set by the constructors or the setter, written by ToBinaryStream and replaced by
 * ParseBinaryStream, which also sets Parsed.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Obsolete, so references compile with a warning.
    /// </summary>
    [Obsolete]
	[Variable]
	internal class Var_Wb_ManualCloudy : VariableType
	{
		public Var_Wb_ManualCloudy()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		/// <summary>
		/// Adopts the given array. It should not be null, because Equals and ToBinaryStream call it
		/// without a check.
		/// </summary>
		public Var_Wb_ManualCloudy(TArray<DataRegisterPair> dataRegisterPairs)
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
        /// A subclass instance is not an exact match, so it is never compared by its array and goes
        /// to base.Equals instead.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of this type, compare the fields.
            if (obj.GetType() == typeof(Var_Wb_ManualCloudy))
            {
                Var_Wb_ManualCloudy p = (Var_Wb_ManualCloudy)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Used for == between two Var_Wb_ManualCloudy references. It returns true for two nulls
        /// and false when only one side is null.
        /// </summary>
        public static bool operator ==(Var_Wb_ManualCloudy a, Var_Wb_ManualCloudy b)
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

        public static bool operator !=(Var_Wb_ManualCloudy a, Var_Wb_ManualCloudy b)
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
		    // UnPack must consume the bytes in the order ToBinaryStream produced them for a write
		    // and read to round trip.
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
		public const UInt16 VariableId = 6923;
	}
}
