/*
 * Carries a list of PrincipalPoint entries as a device variable with a fixed identifier, category
 * and interface number. The list is serialized as-is by ToBinaryStream, and ParseBinaryStream
 * refills it from a reader. Both paths record nothing beyond the Parsed status set while reading.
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
    class O_Var_PrincipalPoint : VariableType
    {
		public const ushort VariableId= 0x1B03;	
        TArray<PrincipalPoint> principalPoint;

		// Default Constructor.
		public O_Var_PrincipalPoint()
		{
			principalPoint = new TArray<PrincipalPoint>();
		}

		// Class Constructors.
		public O_Var_PrincipalPoint(TArray<PrincipalPoint> principalPoint)
		{
			// The given list is kept by reference; passing null leaves later Equals and
			// ToBinaryStream calls with nothing to call into.
			this.principalPoint = principalPoint;
		}

        public PrincipalPoint[] PrincipalPoint
        {
            // The getter and setter depend on conversion operators defined by TArray to switch
            // between array and list forms.
            get { return (PrincipalPoint[])principalPoint; }
            set { principalPoint = (TArray<Brimeto.Sally.CameraS.PrincipalPoint>)value;}
        }

		public override ushort Variable_Id
		{
			// 6915 matches VariableId 0x1B03 written in decimal.
			get { return 6915; }
		}
		public override ushort Category
		{
			get { return 1; }
		}

        public override byte Func_InterfaceId
        {
            get { return 27; }
        }

		// Operator Overrides.
		public override int GetHashCode()
		{
			// Returning one constant keeps any two instances that Equals accepts on the same hash,
			// at the cost of every instance sharing it.
			return 0 ;
		}

		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			// Only an object of exactly this type is compared by its list; anything else is judged
			// by base.Equals.
			if (obj.GetType() == typeof ( Brimeto.Sally.CameraS.O_Var_PrincipalPoint))
			{
				 Brimeto.Sally.CameraS.O_Var_PrincipalPoint imp = (Brimeto.Sally.CameraS.O_Var_PrincipalPoint)obj;

                if (!principalPoint.Equals(imp.principalPoint))
                    return false;

				return true;
			}

		    return base.Equals(obj);
		}

		public static bool operator ==(Brimeto.Sally.CameraS.O_Var_PrincipalPoint a, Brimeto.Sally.CameraS.O_Var_PrincipalPoint b)
		{
			if ((object)a == null && (object)b == null) return true;
			if ((object)a == null) return false;
			return ( a.Equals(b) );
		}

		public static bool operator !=(Brimeto.Sally.CameraS.O_Var_PrincipalPoint a, Brimeto.Sally.CameraS.O_Var_PrincipalPoint b)
		{
			return !(a==b);
		}

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
					principalPoint.ToBinaryStream(writer);
			}
			catch(Exception)
			{ 
				throw;
			}
		}


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {	Globals.UnPack<Brimeto.Types.TArray<Brimeto.Sally.CameraS.PrincipalPoint>>(reader, out principalPoint);
				// Complete is set only once UnPack has returned and assigned the field. A failure
				// sets Failed before rethrowing, so the status and the exception agree.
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
