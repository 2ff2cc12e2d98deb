/*
 * Packs an array of Mount values into device variable 6922, of category 0x0002 on interface 0x1B,
 * and converts it to and from binary. ToBinaryStream and ParseBinaryStream both act on the single
 * mount field and leave the serialized form to TArray and Globals.UnPack. Equality runs from the
 * operators through Equals to the array's own comparison, and the hash code is constant.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Obsolete]
	[Variable]
	internal class O_Var_CamMounts : VariableType
	{
		public O_Var_CamMounts()
		{
			// A fresh TArray here means a default instance can be written or compared before
			// anything is parsed into it.
			mount = new TArray<Mount>();
		}
		
		public O_Var_CamMounts(TArray<Mount> mount)
		{
			this.mount = mount;
		}
		
		//Properties
		
		
		public Mount[] Mount
		{
			// Although the property is named Mount, it yields the whole array, converted from the
			// TArray field.
			get
			{
					return mount;
			}
			set
			{
					mount = value;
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
            if (obj.GetType() == typeof(O_Var_CamMounts))
            {
                // Only the mount array decides equality; Parsed is not compared.
                O_Var_CamMounts p = (O_Var_CamMounts)obj;
                // Return true if the fields match:
                   if (!(mount.Equals(p.mount))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(O_Var_CamMounts a, O_Var_CamMounts b)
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
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(O_Var_CamMounts a, O_Var_CamMounts b)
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
		    mount.ToBinaryStream(writer);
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
		    // Replaces the field in place. Once UnPack assigns it, this record no longer holds the
		    // previous array.
		    Globals.UnPack<TArray<Mount>>(reader, out mount);
		Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
		//Tarrays
		private TArray<Mount> mount;
		public const UInt16 VariableId = 6922;
	}
}
