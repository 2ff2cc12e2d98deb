/*
 * Keeps a DataRegisterPair array as device variable 6929, of category 0x0001 on interface 0x1B,
 * and converts it to and from binary. Unlike the white-balance and JPEG records, it is not marked
 * obsolete. The single array field links all members: the constructors set it, the property
 * converts it, Equals compares it, ToBinaryStream writes it, and ParseBinaryStream replaces it
 * while setting Parsed.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
	[Variable]
	internal class Var_GammaCorrectionTc : VariableType
	{
		/// <summary>
		/// Starts with a new TArray so a default instance can be written or compared at once.
		/// </summary>
		public Var_GammaCorrectionTc()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		/// <summary>
		/// Uses the given array directly; callers must not pass null, because later members
		/// dereference it.
		/// </summary>
		public Var_GammaCorrectionTc(TArray<DataRegisterPair> dataRegisterPairs)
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

        /// <summary>
        /// Every instance returns 0, which keeps hashing consistent with Equals.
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
            if (obj.GetType() == typeof(Var_GammaCorrectionTc))
            {
                Var_GammaCorrectionTc p = (Var_GammaCorrectionTc)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// True for two nulls or the same instance, false when exactly one side is null, and
        /// otherwise the result of Equals.
        /// </summary>
        public static bool operator ==(Var_GammaCorrectionTc a, Var_GammaCorrectionTc b)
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

        public static bool operator !=(Var_GammaCorrectionTc a, Var_GammaCorrectionTc b)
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
		    // UnPack assigns the field through out, and Parsed is set to Complete only once it
		    // returns.
		    Globals.UnPack<TArray<DataRegisterPair>>(reader, out dataRegisterPairs);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// A failed read is flagged before the original exception is rethrown.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<DataRegisterPair> dataRegisterPairs;
		public const UInt16 VariableId = 6929;
	}
}
