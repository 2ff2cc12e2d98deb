/*
 * Stores a DataRegisterPair array as device variable 6924, of category 0x0001 on interface 0x1B,
 * and converts it to and from binary. The id is available without an instance from the VariableId
 * constant, or from an instance through the Variable_Id override. Reading sets Parsed to Complete
 * or Failed; writing passes the array to its own serializer.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Obsolete]
	[Variable]
	internal class Var_Wb_ManualDayLight : VariableType
	{
		/// <summary>
		/// A default instance holds a new TArray, so it can be written or compared before any
		/// parse.
		/// </summary>
		public Var_Wb_ManualDayLight()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		public Var_Wb_ManualDayLight(TArray<DataRegisterPair> dataRegisterPairs)
		{
			this.dataRegisterPairs = dataRegisterPairs;
		}
		
		//Properties
		
		
		public DataRegisterPair[] DataRegisterPairs
		{
			// Returns the field converted to DataRegisterPair[] by TArray's conversion.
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

        /// <summary>
        /// Returns the same value for every instance, so it stays consistent with Equals no matter
        /// what the array holds.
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
            if (obj.GetType() == typeof(Var_Wb_ManualDayLight))
            {
                Var_Wb_ManualDayLight p = (Var_Wb_ManualDayLight)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// The object casts make the null tests use reference comparison instead of calling this
        /// operator again.
        /// </summary>
        public static bool operator ==(Var_Wb_ManualDayLight a, Var_Wb_ManualDayLight b)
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

        public static bool operator !=(Var_Wb_ManualDayLight a, Var_Wb_ManualDayLight b)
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
		    // Because the field is an out argument, UnPack writes straight into it; if the call
		    // fails, anything it wrote before throwing stays in place.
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
		public const UInt16 VariableId = 6924;
	}
}
