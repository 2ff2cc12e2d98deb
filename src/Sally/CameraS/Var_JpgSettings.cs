/*
 * Wraps one DataRegisterPair array as device variable 6918, with category 0x0020 and interface
 * 0x1B, and moves it to and from a binary stream. ToBinaryStream writes the array through its own
 * TArray serializer, and ParseBinaryStream refills the same field through Globals.UnPack, so the
 * two must stay symmetric for a round trip. Parsed records whether the last read finished or
 * failed. Equality and the == and != operators all lead into Equals, which compares the held
 * arrays.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    /// <summary>
    /// Marked obsolete, so the compiler warns at each use. Its category 0x0020 differs from the
    /// 0x0001 and 0x0002 used by the other records here.
    /// </summary>
    [Obsolete]
	[Variable]
	internal class Var_JpgSettings : VariableType
	{
		/// <summary>
		/// Starts with a freshly constructed TArray so that Equals and ToBinaryStream, which call
		/// members on the field, do not meet null.
		/// </summary>
		public Var_JpgSettings()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}
		
		public Var_JpgSettings(TArray<DataRegisterPair> dataRegisterPairs)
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
				return 0x0020;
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
            if (obj.GetType() == typeof(Var_JpgSettings))
            {
                Var_JpgSettings p = (Var_JpgSettings)obj;
                // Return true if the fields match:
                   if (!(dataRegisterPairs.Equals(p.dataRegisterPairs))) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// The casts to object before the null tests stop those checks from re-entering this
        /// operator and recursing.
        /// </summary>
        public static bool operator ==(Var_JpgSettings a, Var_JpgSettings b)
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

        public static bool operator !=(Var_JpgSettings a, Var_JpgSettings b)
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
		    // The field is passed as out, so UnPack assigns it directly. Parsed is set to Complete
		    // only when this call returns without throwing.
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
		public const UInt16 VariableId = 6918;
	}
}
