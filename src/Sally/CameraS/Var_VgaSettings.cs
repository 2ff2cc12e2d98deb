/*
 * Represents the VGA settings variable as a list of DataRegisterPair entries, using the same
 * layout as the flip settings variable but its own identifier. The list is serialized by its own
 * ToBinaryStream and read back through Globals.UnPack, with Parsed recording success or failure.
 * Instances compare equal only when they are of exactly this type and their lists are equal.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
#pragma warning disable 1591, 1658
	[Variable]
    [Obsolete]
    class Var_VgaSettings : VariableType
    {
		public const ushort VariableId= 0x1B05;	
        TArray<DataRegisterPair> dataRegisterPairs;

		// Default Constructor.
		public Var_VgaSettings()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}

		// Class Constructors.
		public Var_VgaSettings(TArray<Brimeto.Sally.CameraS.DataRegisterPair> dataRegisterPairs)
		{
			// The caller's list is stored by reference and must be non-null, since Equals and
			// ToBinaryStream call methods on it.
			this.dataRegisterPairs = dataRegisterPairs;
		}

        public Brimeto.Sally.CameraS.DataRegisterPair[] DataRegisterPairs
        {
            // These accessors convert through operators declared on TArray rather than touching
            // elements here.
            get { return (Brimeto.Sally.CameraS.DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<Brimeto.Sally.CameraS.DataRegisterPair>)value;}
        }

		public override ushort Variable_Id
		{
			// 6917 is VariableId 0x1B05 expressed in decimal.
			get { return 6917; }
		}
		public override ushort Category
		{
			get { return 32; }
		}

        public override byte Func_InterfaceId
        {
            get { return 27; }
        }

		// Operator Overrides.
		public override int GetHashCode()
		{
			// Every instance hashes to 0, so instances that Equals treats as equal always share a
			// hash.
			return 0 ;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			if (obj.GetType() == typeof ( Brimeto.Sally.CameraS.Var_VgaSettings))
			{
				 Brimeto.Sally.CameraS.Var_VgaSettings imp = (Brimeto.Sally.CameraS.Var_VgaSettings)obj;

                if (!dataRegisterPairs.Equals(imp.dataRegisterPairs))
                    return false;

				return true;
			}

		    return base.Equals(obj);
		}

		public static bool operator ==(Brimeto.Sally.CameraS.Var_VgaSettings a, Brimeto.Sally.CameraS.Var_VgaSettings b)
		{
			if ((object)a == null && (object)b == null) return true;
			// A null left operand is unequal to any non-null right. A non-null left operand defers
			// to Equals, which rejects null.
			if ((object)a == null) return false;
			return ( a.Equals(b) );
		}

		public static bool operator !=(Brimeto.Sally.CameraS.Var_VgaSettings a, Brimeto.Sally.CameraS.Var_VgaSettings b)
		{
			return !(a==b);
		}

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


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {	Globals.UnPack<Brimeto.Types.TArray<Brimeto.Sally.CameraS.DataRegisterPair>>(reader, out dataRegisterPairs);
				// Parsed becomes Complete only after the list has been read into the field. Any
				// failure sets it to Failed and rethrows, so the caller sees both the status and
				// the exception.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{ 
				Parsed = ParsedStatus.Failed;
				throw;
			}

        }
    };
}
#pragma warning restore 1591, 1658
