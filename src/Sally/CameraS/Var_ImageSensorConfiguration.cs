/*
 * Wraps a list of ImageSensorConfiguration entries as a device variable whose identity comes from
 * the fixed values returned by the VariableType overrides below. ToBinaryStream writes the list
 * out, and ParseBinaryStream replaces it from a reader and records the outcome in Parsed. Two
 * instances are equal when their lists are equal under the list's own Equals.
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
    class Var_ImageSensorConfiguration : VariableType
    {
		public const ushort VariableId= 0x1B02;	
        TArray<ImageSensorConfiguration> imageSensorConfiguration;

		// Default Constructor.
		public Var_ImageSensorConfiguration()
		{
			imageSensorConfiguration = new TArray<Brimeto.Sally.CameraS.ImageSensorConfiguration>();
		}

		// Class Constructors.
		public Var_ImageSensorConfiguration(TArray< Brimeto.Sally.CameraS.ImageSensorConfiguration> imageSensorConfiguration)
		{
			// The list is stored as passed, not copied here, and must not be null, because Equals
			// and ToBinaryStream call into it directly.
			this.imageSensorConfiguration = imageSensorConfiguration;
		}

        public Brimeto.Sally.CameraS.ImageSensorConfiguration[] ImageSensorConfiguration
        {
            get { return (Brimeto.Sally.CameraS.ImageSensorConfiguration[])imageSensorConfiguration; }
            set { imageSensorConfiguration = (TArray<Brimeto.Sally.CameraS.ImageSensorConfiguration>)value;}
        }

		public override ushort Variable_Id
		{
			// 6914 is the decimal form of VariableId 0x1B02 (27 × 256 + 2), so both name the same
			// variable.
			get { return 6914; }
		}
		public override ushort Category
		{
			get { return 16; }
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

			// The exact-type test means a derived instance never matches here and falls through to
			// base.Equals.
			if (obj.GetType() == typeof ( Brimeto.Sally.CameraS.Var_ImageSensorConfiguration))
			{
				 Brimeto.Sally.CameraS.Var_ImageSensorConfiguration imp = (Brimeto.Sally.CameraS.Var_ImageSensorConfiguration)obj;

                if (!imageSensorConfiguration.Equals(imp.imageSensorConfiguration))
                    return false;

				return true;
			}

		    return base.Equals(obj);
		}

		public static bool operator ==(Brimeto.Sally.CameraS.Var_ImageSensorConfiguration a, Brimeto.Sally.CameraS.Var_ImageSensorConfiguration b)
		{
			// Two null references are equal, and a null left side with a non-null right is not. A
			// non-null left side hands off to Equals, which returns false for a null argument.
			if ((object)a == null && (object)b == null) return true;
			if ((object)a == null) return false;
			return ( a.Equals(b) );
		}

		public static bool operator !=(Brimeto.Sally.CameraS.Var_ImageSensorConfiguration a, Brimeto.Sally.CameraS.Var_ImageSensorConfiguration b)
		{
			return !(a==b);
		}

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
					imageSensorConfiguration.ToBinaryStream(writer);
			}
			catch(Exception)
			{ 
				throw;
			}
		}


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {	Globals.UnPack<Brimeto.Types.TArray<Brimeto.Sally.CameraS.ImageSensorConfiguration>>(reader, out imageSensorConfiguration);
				// This line runs only after UnPack returns normally, so Complete means the field
				// now holds the newly read list. Any exception instead marks the status Failed and
				// is rethrown to the caller.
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
