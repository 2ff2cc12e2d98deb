/*
 * Holds a list of DataRegisterPair entries as the flip settings variable, with its identifier,
 * category and interface number fixed by the overrides. Writing passes the list straight to its
 * own ToBinaryStream. Reading rebuilds it through Globals.UnPack and marks Parsed Complete or
 * Failed. Equality compares the lists of two instances of exactly this type.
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
    class Var_FlipSettings : VariableType
    {
		public const ushort VariableId= 0x1B04;	
        TArray<DataRegisterPair> dataRegisterPairs;

		// Default Constructor.
		public Var_FlipSettings()
		{
			dataRegisterPairs = new TArray<DataRegisterPair>();
		}

		// Class Constructors.
		public Var_FlipSettings(TArray<Brimeto.Sally.CameraS.DataRegisterPair> dataRegisterPairs)
		{
			// No copy is made here, so later changes to the caller's list are visible through this
			// instance. A null list breaks Equals and ToBinaryStream.
			this.dataRegisterPairs = dataRegisterPairs;
		}

        public Brimeto.Sally.CameraS.DataRegisterPair[] DataRegisterPairs
        {
            get { return (Brimeto.Sally.CameraS.DataRegisterPair[])dataRegisterPairs; }
            set { dataRegisterPairs = (TArray<Brimeto.Sally.CameraS.DataRegisterPair>)value;}
        }

		public override ushort Variable_Id
		{
			// 6916 equals VariableId 0x1B04, so the constant and this property agree.
			get { return 6916; }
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
			return 0 ;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			// Requiring the exact type keeps derived classes out of the list comparison; they are
			// handled by base.Equals.
			if (obj.GetType() == typeof ( Brimeto.Sally.CameraS.Var_FlipSettings))
			{
				 Brimeto.Sally.CameraS.Var_FlipSettings imp = (Brimeto.Sally.CameraS.Var_FlipSettings)obj;

                if (!dataRegisterPairs.Equals(imp.dataRegisterPairs))
                    return false;

				return true;
			}

		    return base.Equals(obj);
		}

		public static bool operator ==(Brimeto.Sally.CameraS.Var_FlipSettings a, Brimeto.Sally.CameraS.Var_FlipSettings b)
		{
			// Both null gives true. A null left side against a non-null right gives false.
			// Otherwise the result is a.Equals(b).
			if ((object)a == null && (object)b == null) return true;
			if ((object)a == null) return false;
			return ( a.Equals(b) );
		}

		public static bool operator !=(Brimeto.Sally.CameraS.Var_FlipSettings a, Brimeto.Sally.CameraS.Var_FlipSettings b)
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
				// Complete is reached only after UnPack returns and the field has been replaced.
				// On an exception the status becomes Failed and the exception propagates
				// unchanged.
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
